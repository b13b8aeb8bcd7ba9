/*
 * Main launcher window. During Load it attaches hover colouring to the buttons in the group boxes,
 * adds a tooltip, fills the sort menu from a list of field names that runs parallel to it,
 * restores the saved sort field and sets the title from bxInit.ZcYn. Each button and most menu
 * items open one dialog modally and dispose it once it closes, so only one child dialog runs at a
 * time. The chosen sort field is written both to stored settings through dataClass and to the
 * shared bxInit.SortOnFieldName, which other forms can read. Backup, compact, restore and
 * initialise calls go to DataBase, and closing the window closes the connections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Data.OleDb;
using System.Diagnostics;
using Aldero.BaseData;
using ObvoTra;

namespace Aldero
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Field names parallel to the sort combo items: the item at index i maps to Fields[i], and
        /// an empty string means no sorting. FillSortCombox must fill this before GetSort or the
        /// sort handler reads it.
        /// </summary>
        List<string> Fields;
        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            init();
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // Runs on Shown, after Load has finished, so bxInit.Dw is built once the window is
            // first displayed rather than during initialisation.
            bxInit.Dw = new DwTreeClass(true);
        }

        /// <summary>
        /// 程序初始化
        /// </summary>
        private void init()
        {
            // Order matters: FillSortCombox must run before GetSort, because GetSort searches
            // Fields and sets an index into the combo items added there.
            SetButton();
            SetToolTip();
            FillSortCombox();
            GetSort();
            if (bxInit.ZcYn)
            {
                this.Text = "恒远人事工资社保管理软件";
            }
            else
            {
                this.Text = "恒远人事工资社保管理软件--未注册";
            }
        }

        /// <summary>
        /// 给排序组合框赋值
        /// </summary>
        private void FillSortCombox()
        {
            Fields = new List<string>();
            // These three entries must stay in the same order as the three combo items below. For
            // example, "按顺序号排序" sits at index 1 and maps to "shx".
            Fields.Add("xm"); Fields.Add("shx"); Fields.Add("");
            ToolStripComboBox_Sort.ComboBox.Items.Add("按姓名排序");
            ToolStripComboBox_Sort.ComboBox.Items.Add("按顺序号排序");
            ToolStripComboBox_Sort.ComboBox.Items.Add("不排序");
        }

        /// <summary>
        /// 加载排序设置
        /// </summary>
        private void GetSort()
        {
            string field = dataClass.GetSysSetStr("SortField");
            // FindIndex returns -1 when the stored value matches no entry, and SelectedIndex = -1
            // leaves the combo with no selection.
            int ix = Fields.FindIndex(s => s == field);
            // When the index changes, this raises SelectedIndexChanged, which writes the same
            // field back to settings and to bxInit.
            ToolStripComboBox_Sort.SelectedIndex = ix;
            // The raw stored string is assigned even when it matched no entry in Fields.
            bxInit.SortOnFieldName = field;
        }

        private void SetSort()
        {

        }

        private void SetButton() {
              // Only direct children of MainPanel whose type is exactly GroupBox are scanned, and
              // only their direct children of exact type Button. Subclasses and controls nested
              // deeper get no hover handlers.
              foreach (Control c in this.MainPanel.Controls) {
                  if (c.GetType() == typeof(GroupBox)) {
                     foreach (Control b in c.Controls) {
                          if (b.GetType() == typeof(Button))
                          {
                              Button btn = b as Button;
                              btn.MouseHover += new System.EventHandler(btn_MouseHover);
                              btn.MouseEnter += new System.EventHandler(btn_MouseEnter);
                              btn.MouseLeave += new System.EventHandler(btn_MouseLeave);
                          }
                      }
                  }
              }
        }

        private void btn_MouseEnter(object sender, EventArgs e)
        {
            Button b = sender as Button;
            // The three handlers form a small colour cycle: fuchsia on enter, red after a delayed
            // hover if the mouse is still on the button, and black on leave.
            b.ForeColor = Color.Fuchsia;
        }

        private void btn_MouseHover(object sender, EventArgs e)
        {
            Button b = sender as Button;
            // The delegate's BeginInvoke runs SetHoverColor on a thread-pool thread, so its 400 ms
            // sleep does not freeze the UI.
            Action<Button> action1 = new Action<Button>(SetHoverColor);
            action1.BeginInvoke(b, null, null);
        }      
        
        private void btn_MouseLeave(object sender, EventArgs e)
        {
            Button b = sender as Button;
            // Black is the marker SetHoverColor checks: once the mouse has left, a pending hover
            // callback does nothing.
            b.ForeColor = Color.Black;
        }

        private void SetHoverColor(Button button1) {
            // Runs off the UI thread, so the wait does not block input. The colour change is sent
            // back through Control.BeginInvoke because a control may only be changed on the thread
            // that owns it.
            Thread.Sleep(400);
            button1.BeginInvoke(new Action(() => {
                // If MouseLeave already reset the colour to black during the 400 ms wait, red is
                // skipped. Otherwise the button turns from fuchsia to red.
                if (button1.ForeColor != Color.Black) {
                    button1.ForeColor = Color.Red;
                }
            }));


        }
        private void SetToolTip() {
            // Only Button_Relevance gets a tooltip, and it shows in the balloon style and title
            // set on toolTip1.
            toolTip1.SetToolTip(Button_Relevance, "人员关联工资账套,成批选择工资账套");      
        }

        /// <summary>
        /// 部门维护
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DwButton_Click(object sender, EventArgs e)
        {
            // Every dialog handler uses this pattern: ShowDialog blocks until the child closes,
            // and Dispose then frees it, since a form shown modally is not disposed when it
            // closes.
            dwForm fm = new dwForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        /// <summary>
        /// 人员基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jbxxButton_Click(object sender, EventArgs e)
        {

        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {         
            // Runs for both the window's close box and the Exit menu. The dataClass connection is
            // closed first, then bxInit.conn is disposed.
            dataClass.CloseConn();
            bxInit.conn.Dispose();
        }

        /// <summary>
        /// 单位工资统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Gz_CountButton_Click(object sender, EventArgs e)
        {
            gz_countForm fm = new gz_countForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        /// <summary>
        /// 缴纳标准
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JnbzButton_Click(object sender, EventArgs e)
        {
           jnBzForm fm =new jnBzForm();
           fm.ShowDialog();
           fm.Dispose();
        }
        /// <summary>
        /// 月缴纳明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MonthPaybutton_Click(object sender, EventArgs e)
        {
           MonpayForm fm =new MonpayForm();
           fm.ShowDialog();
           fm.Dispose();

        }
        /// <summary>
        /// 补差明细
        /// </summary>
        private void BuChaButton_Click(object sender, EventArgs e)
        {
          BuChaForm fm =new BuChaForm();
          fm.ShowDialog();
          fm.Dispose();

        }

        /// <summary>
        /// 人员调动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MoveButton_Click(object sender, EventArgs e)
        {
            moveToForm fm =new moveToForm();
            fm.ShowDialog();
            fm.Dispose();

        }

        /// <summary>
        /// 人员减少
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void jyButton_Click(object sender, EventArgs e)
        {
            ryjsForm fm=new ryjsForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        /// <summary>
        /// 年度缴纳明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void payYear_button_Click(object sender, EventArgs e)
        {
            pay_Year fm = new pay_Year();
            fm.ShowDialog();
            fm.Dispose();
        }
        /// <summary>
        /// 系统项目管理
        /// </summary>
        private void XiangMubutton_Click(object sender, EventArgs e)
        {
            XiangMuForm fm =new XiangMuForm();
            fm.ShowDialog();
            fm.Dispose();

        }

        /// <summary>
        /// 工资科目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_GzKm_Click(object sender, EventArgs e)
        {
            GzKmSetForm fm =new GzKmSetForm();
            fm.ShowDialog();
            fm.Dispose();

        }

        /// <summary>
        /// 工资账套
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_gzztMc_Click(object sender, EventArgs e)
        {
            GzztMcForm fm = new GzztMcForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void button_gzStandard_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// 数据成批输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportDataButton_Click(object sender, EventArgs e)
        {
            BatchAppendInfo fm = new BatchAppendInfo();
            fm.ShowDialog();      
            fm.Dispose();
        }

        /// <summary>
        /// 人员基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Jbxx_button_Click(object sender, EventArgs e)
        {
            PersonForm fm = new PersonForm();
            fm.ShowDialog();
            fm.Dispose();
        }
        /// <summary>
        /// 考勤项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KqXiangMuButton_Click(object sender, EventArgs e)
        {
            KqXiangMu fm = new KqXiangMu();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void KqHolidayButton_Click(object sender, EventArgs e)
        {
            HolidayForm fm =new HolidayForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void KqBanciButton_Click(object sender, EventArgs e)
        {
            BanCiSetForm fm =new BanCiSetForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void KqPaibanButton_Click(object sender, EventArgs e)
        {
            kqPaiBanForm fm = new kqPaiBanForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void KqMonButton_Click(object sender, EventArgs e)
        {
            kqMonDataForm fm = new kqMonDataForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void CalendarButton_Click(object sender, EventArgs e)
        {
            CalendarForm  fm = new CalendarForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void Jfbl_button_Click(object sender, EventArgs e)
        {
            JfbxInfo  fm = new JfbxInfo();
            fm.ShowDialog();
            fm.Dispose();          
        }
       

        private void Button_Relevance_Click(object sender, EventArgs e)
        {          
            RelevanceForm fm = new RelevanceForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void Button_GzTables_Click(object sender, EventArgs e)
        {
            GzTablesForm fm = new GzTablesForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void Button_GrSdsZxKc_Click(object sender, EventArgs e) {
            GrSdsZxKcForm fm = new GrSdsZxKcForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void Button_GrSdsCalcMon_Click(object sender, EventArgs e)
        {
            GrSdsCalcMonForm fm = new GrSdsCalcMonForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void Button_GrSdsSet_Click(object sender, EventArgs e)
        {
            GrSdsSetForm fm = new GrSdsSetForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void Report_Button_Click(object sender, EventArgs e)
        {
            ReportForm fm = new ReportForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        #region
        /// <summary>
        /// 数据库压缩
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Compact_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Delegates to CompactData, which calls DataBase.CompactMainDb.
            this.CompactData();
        }

        /// <summary>
        /// 数据备份
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Backup_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The whole backup is done by DataBase.BackupData; this form adds no prompt or path of
            // its own.
            DataBase.BackupData();
          
        }




        /// <summary>
        /// 用户管理
        /// </summary>
        private void User_ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            UserForm fm = new UserForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        private void ToolStripComboBox_Sort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard matters because the index is -1 when GetSort found no matching field.
            // Fields[-1] would throw ArgumentOutOfRangeException.
            if (ToolStripComboBox_Sort.SelectedIndex > -1)
            {
                // The choice is saved first, then applied to the shared setting. For example,
                // picking "不排序" (index 2) stores an empty string under "SortField" and sets
                // bxInit.SortOnFieldName to empty.
                dataClass.SetSysSetStr("SortField", Fields[ToolStripComboBox_Sort.SelectedIndex]);
                bxInit.SortOnFieldName = Fields[ToolStripComboBox_Sort.SelectedIndex];
            }
        }

        /// <summary>
        /// 注册软件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Register_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZcForm fm = new ZcForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void About_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm fm = new AboutForm();
            fm.ShowDialog();
            fm.Dispose();
        }

        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewHelp_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file path is bxInit.MyPath with "help.chm" appended directly, so MyPath is
            // expected to end with a path separator. Process.Start opens the file through the
            // shell's association for .chm files.
            Process.Start(bxInit.MyPath + "help.chm");

        }

        private void CompactData()
        {

            DataBase.CompactMainDb();

        }

        /// <summary>
        /// 关闭软件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Exit_ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // Close raises FormClosed, so MainForm_FormClosed still closes the database
            // connections when the menu is used to exit.
            Close();
        }

        private void InitDb_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Initialisation is left entirely to DataBase.InitDb; this form shows no confirmation
            // of its own before calling it.
            DataBase.InitDb();

        }

        private void ResortDb_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Restoring is left entirely to DataBase.RestoreDb, and the form does not reload its
            // sort setting afterwards.
            DataBase.RestoreDb();

        }

        #endregion

    }
}
