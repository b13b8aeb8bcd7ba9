/*
 * Shows and edits the records for one department and one period in exGrid1, with all data held in
 * the shared jnbz object. init sets the department tree's after-selection callback to ShowData,
 * fills the period list and builds the grid before the first load; InitYn keeps ShowData from
 * loading anything until that setup is done. Toolbar actions add people, pull wages, recompute
 * selected rows, delete and save through jnbz, and most of them recalculate the column sums
 * afterwards. Unsaved changes bring up a save prompt before a reload and again when the form
 * closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
///===========================
// 该窗体用于 缴纳基数的录入 
//==========================
namespace Aldero
{
    /// <summary>
    /// 缴纳标准维护
    /// </summary>
    public partial class jnBzForm : Form
    {
        /// <summary>
        /// The same file name is passed to JnbzClass and to FillGridFromReport, so the data object
        /// and the grid layout are built from one definition.
        /// </summary>
        private const string GridViewFile = "缴纳标准.xml";
        /// <summary>
        /// Set by ShowFilterAdv every time the dialog closes, even when the user does not confirm,
        /// and passed to LoadData on each later reload.
        /// </summary>
        string AdvFilterSql = "";
        BaseData.JnbzClass jnbz = new BaseData.JnbzClass(GridViewFile);
        /// <summary>
        /// Stays true until the grid is built, because ShowData needs jnbz.MyGrid and the grid
        /// columns to be in place before it loads.
        /// </summary>
        bool InitYn = true;

        /// <summary>
        /// 构造
        /// </summary>
        public jnBzForm()
        {
            InitializeComponent();
        }
       
        /// <summary>
        /// 初始加载
        /// </summary>
        private void jnBzForm_Load(object sender, EventArgs e)
        {
            init();
        }

        private void init()
        {
            // The department tree calls ShowData after each selection, so picking a department
            // reloads the grid just as changing the period does.
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = this.DwTreeView;

            SetCombo();
            initGrid();
            // Cleared only after the combo and grid are ready. The call below then runs a real
            // load if a department and a period are already selected.
            InitYn = false;
            ShowData();
           
        }

        private void SetCombo()
        {
            this.YearToolStripComboBox.ComboBox.Items.AddRange(BaseData.JnbzClass.GetQsZzList().ToArray());
        }
        /// <summary>
        /// 初始化表格
        /// </summary>
        private void initGrid()
        {
            jnbz.MyGrid = this.exGrid1;
            this.exGrid1.AutoGenerateColumns = false;
            ShowGridClass EC = new ShowGridClass();
            EC.TableName = "jnbz";
            EC.FillGridFromReport(GridViewFile, ref  this.exGrid1, jnbz.Tbl, null, true);
            EC = null;

            this.exGrid1.ExDataView = jnbz.dView;
            this.exGrid1.ExFindDefColName = "xm";
            this.exGrid1.Visible = true;
            this.exGrid1.exAddSumGrid(jnbz.GetSumFields());
            this.exGrid1.exAddStatusStrip();
            this.exGrid1.exAutoSumSelectCellsYn = true;
            foreach (DataGridViewColumn dgvc in this.exGrid1.Columns)
            {
                // The name check ignores case, and every column except jnbz_pjgz is locked, so the
                // user can type only into that one column.
                if (dgvc.Name.ToLower() != "jnbz_pjgz")
                {
                    dgvc.ReadOnly = true;
                }
            }
            dataClass.ViewSort(this.exGrid1.ExDataView);
        }
        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData()
        {
            // Loads only when a department is selected, a period is chosen and setup is finished;
            // otherwise the current grid contents stay as they are.
            if (bxInit.Dw.CurrentKey != null && this.YearToolStripComboBox.SelectedIndex > -1 && !InitYn )
            {
                if (jnbz.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {//先保存
                    SaveData();
                }

                string q = this.YearToolStripComboBox.Text;
                // The period text is read by fixed positions: 0-3 start year, 4-5 start month,
                // 7-10 end year, 11-12 end month, so it needs at least 13 characters. For example,
                // 201807?201906 (any one character at index 6) gives 2018, 7, 2019 and 6.
                string startdate = q.Substring(0, 4) + "-" + q.Substring(4, 2) + "-01"; //取年月
                jnbz.yearInfo = BxInfoDataClass.GetYearInfo(startdate);

                int iy = dataClass.GetIntValue(q.Substring(0, 4));
                int im = dataClass.GetIntValue(q.Substring(4, 2));
                int ey = dataClass.GetIntValue(q.Substring(7, 4));
                int em = dataClass.GetIntValue(q.Substring(11, 2));
                int dw = bxInit.Dw.CurrentDwCode;
                jnbz.LoadData(iy, im, ey, em, dw, AdvFilterSql);
                exGrid1.exCalcAllColSum();
                commonClass.ShowInfo(exGrid1);
            }

        }
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            // Clearing the current cell ends any open cell edit, so the value being typed is
            // committed to the data before jnbz saves.
            exGrid1.CurrentCell = null;
            jnbz.SaveData();

        }
        /// <summary>
        /// 读入数据
        /// </summary>
        private void AppendData()
        {

            if (bxInit.Dw.CurrentKey != null && this.YearToolStripComboBox.SelectedIndex > -1)
            {
                int dw = bxInit.Dw.CurrentDwCode;
                string q = this.YearToolStripComboBox.Text;
                int iy = dataClass.GetIntValue(q.Substring(0, 4));
                int im = dataClass.GetIntValue(q.Substring(4, 2));
                int ey = dataClass.GetIntValue(q.Substring(7, 4));
                int em = dataClass.GetIntValue(q.Substring(11, 2));
                // The grid is disabled while the rows are added, and turned back on afterwards
                // whatever count comes back.
                this.exGrid1.Enabled = false;
                int i = jnbz.AppendDataFromJbxx(iy, im, ey, em, dw);
                if (i > 0)
                {
                    this.exGrid1.exCalcAllColSum();

                }
                this.exGrid1.Enabled = true;
                // Switching the scroll bars off and on again makes the grid set them up anew for
                // the rows that were just added.
                exGrid1.ScrollBars = ScrollBars.None;
                exGrid1.ScrollBars = ScrollBars.Both;

                string msg = String.Format("共读入 {0} 条记录!", i);//转成字符串
                MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                commonClass.ShowInfo(exGrid1);
            }
            else
            {
                MessageBox.Show("请选择部门和起止年月！");
            }

        }
        /// <summary>
        /// 读入工资
        /// </summary>
        /// <param name="lastYearYn"></param>
        private void AppendGz(bool lastYearYn)
        {
            // Runs only when the grid already has rows. The start month is not read, since only
            // the year is shifted back.
            if (exGrid1.RowCount > 0)
            {
                string q = this.YearToolStripComboBox.Text;
                int iy = dataClass.GetIntValue(q.Substring(0, 4));
                int ey = dataClass.GetIntValue(q.Substring(7, 4));
                int em = dataClass.GetIntValue(q.Substring(11, 2));
                if (lastYearYn)
                {
                    // For a period that starts in 2018, this asks for 2017 wages, and the other
                    // branch asks for 2016. The checked state of the overwrite menu item decides
                    // whether existing nonzero wages are replaced.
                    iy = iy - 1;
                }
                else
                {
                    iy = iy - 2;
                }
                int dw = bxInit.Dw.CurrentDwCode;
                jnbz.AppendGz(iy, ey, em, dw, this.OverWriteToolStripMenuItem.Checked);
            }
        }
        /// <summary>
        /// 自动计算
        /// </summary>
        private void AutoCalc()
        {
            if (exGrid1.RowCount > 0)
            {
                // Only whole selected rows are recomputed; a selection of single cells with no
                // full rows selected ends up at the prompt instead.
                if (exGrid1.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow dgr in exGrid1.SelectedRows)
                    {
                        DataRowView dbi = dgr.DataBoundItem as DataRowView;
                        jnbz.AutoCalc(dbi);
                    }
                    exGrid1.exCalcAllColSum();

                }
                else
                {
                    commonClass.ShowOkBox("请选择人员!");
                }
            }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        private void Delete()
        {
            // jnbz receives the grid itself, so it removes the rows that are selected there.
            jnbz.DeleteRows(exGrid1);
            exGrid1.exCalcAllColSum();

        }
        /// <summary>
        /// 显示高级筛选
        /// </summary>
        private void ShowFilterAdv()
        {
            FilterAdv fa = new FilterAdv();
            fa.ShowDialog();
            this.AdvFilterSql = fa.FilterSql;
            if (fa.OkYn)
            {
                // Reloads only when the dialog reports OK, but the new filter text was stored
                // above either way.
                ShowData();
            }
            fa.Dispose();
        }
        /// <summary>
        /// 退出
        /// </summary>
        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 部门
        /// </summary>
        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(this.DwToolStripButton, this.DwTreeView);
        }
        /// <summary>
        /// 单击工具条隐藏部门选择
        /// </summary>
        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            DwTreeView.Visible = false;
        }
        /// <summary>
        /// 续保时间变化
        /// </summary>
        private void YearToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }
        /// <summary>
        /// 读入 数据
        /// </summary>
        private void AppenToolStripButton_Click(object sender, EventArgs e)
        {
            AppendData();
        }
        /// <summary>
        /// 读入上年平均工资
        /// </summary>
        private void AppendPreYearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppendGz(true);
            exGrid1.exCalcAllColSum();

        }
        /// <summary>
        /// 读入前年平均工资
        /// </summary>
        private void AppendLastTwoToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AppendGz(false);
            exGrid1.exCalcAllColSum();
        }
        /// <summary>
        /// 自动计算
        /// </summary>
        private void AutoCalctoolStripButton_Click(object sender, EventArgs e)
        {
            AutoCalc();
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        /// <summary>
        /// 删除
        /// </summary>
        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            Delete();
        }
        /// <summary>
        /// 高级筛选
        /// </summary>
        private void toolStripButton_FilterAdv_Click(object sender, EventArgs e)
        {
            ShowFilterAdv();
        }
        /// <summary>
        /// 关闭时
        /// </summary>
        private void jnBzForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (jnbz.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {//先保存
                SaveData();
            }
            // The flag is cleared after the prompt, whatever the answer, so the data is not
            // reported as changed again while the form closes.
            jnbz.DataChangeYn = false;
            jnbz = null;

        }
        /// <summary>
        /// 查找
        /// </summary>
        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }

        private void exGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A row index of -1 means the header row, which has no data row behind it.
            if (e.RowIndex > -1)
            {
                // The row is taken from jnbz.dView by grid index, so the grid's row order has to
                // match that view.
                DataRowView dbi = jnbz.dView[e.RowIndex];
                // After a block change the grid sets this flag, and then the per-row recalculation
                // is skipped. After a single edit, the row is recalculated and its edit ended so
                // the new values are committed.
                if (!exGrid1.BatchChangeValueYn)//不是数据块修改
                {
                    jnbz.AutoCalc(dbi);
                    dbi.EndEdit();
                }
            }
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event keeps the grid from showing its default error dialog when a
            // typed value cannot be converted.
            e.Cancel = true;
        }
    }
}
