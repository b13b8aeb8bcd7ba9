/*
 * Lets a user pick a year and a payroll account set, loads the matching rows into the grid through
 * a GzTablesClass instance, and offers commands to generate, open, finish, delete and save them.
 * Loading the form builds the grid and binds it to the instance's view before the combos are
 * filled. Both combo selection handlers call ShowData, which uses that instance, so it must
 * already exist when the combos are filled. Unsaved changes are offered for saving before a reload
 * and on closing, after which the instance is released.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Aldero.BaseData;

namespace Aldero
{
    public partial class GzTablesForm : Form
    {
        public GzTablesForm()
        {
            InitializeComponent();
        }

        private void GzTablesForm_Load(object sender, EventArgs e)
        {
            init();
        }

        void init()
        {
            // InitGrid must come first because it creates gzTb, which the combos' selection
            // handlers rely on.
            InitGrid();
            GzCommonClass.FillGzYearCombo(this.Year_ToolStripComboBox.ComboBox, true);
            GzCommonClass.FillGzztCombox(Gzzt_ToolStripComboBox.ComboBox, true);
        }
        /// <summary>
        /// 初始化表格
        /// </summary>

        void InitGrid()
        {
            // The grid is handed to gzTb before binding, so gzTb's own operations work against
            // this same grid.
            this.gzTb = new GzTablesClass();
            gzTb.MyGrid = this.exGrid1;
            // With auto-generation off, only the columns built from the field list saved under
            // this form's Name appear, not every column of gzTb.Tbl.
            this.exGrid1.AutoGenerateColumns = false;

            ShowGridClass sg = new ShowGridClass();
            sg.FillGridFromFieldList(this.Name, ref exGrid1, gzTb.Tbl, null);
            sg = null;
            exGrid1.ExDataView = gzTb.dView;
            exGrid1.exCheckDataYn = true;
            // The sum row totals only the fields gzTb.GetSumFields returns, and selected cells are
            // summed as well.
            exGrid1.exAddSumGrid(gzTb.GetSumFields());
            exGrid1.exAddStatusStrip();            
            exGrid1.exAutoSumSelectCellsYn = true;
        }

        void AddCheckBox()
        {
          
        }

        private GzTablesClass gzTb;
        /// <summary>
        /// 显示工资数据
        /// </summary>
        void ShowData()
        {
            // Nothing loads until both combos have a selection.
            if (Gzzt_ToolStripComboBox.SelectedIndex > -1 && Year_ToolStripComboBox.SelectedIndex > -1)
            {
                // LoadData replaces the current rows, so pending edits are offered for saving
                // first; answering No discards them.
                if (gzTb.DataChangeYn)
                {
                    if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.SaveData();
                    }
                }
                // The cast requires the account combo's SelectedValue to be a boxed int.
                int ztbh =(int) Gzzt_ToolStripComboBox.ComboBox.SelectedValue;
                // The first year entry is passed as -1 instead of being parsed; any other entry is
                // parsed from its displayed text.
                int year = Year_ToolStripComboBox.SelectedIndex == 0 ? -1 : dataClass.GetIntValue(Year_ToolStripComboBox.Text);

                gzTb.LoadData(year, ztbh);
                // Totals are recomputed after the reload because the rows have changed.
                exGrid1.exCalcAllColSum();
            }
             
        }

        /// <summary>
        /// 新建并生成指定月份的工资数据
        /// </summary>
        void AddNew()
        {
             
            // The dialog shares this form's gzTb, and generation runs only when it reports OK,
            // using the year, month and account it returns.
            GzTableAddForm frm = new GzTableAddForm();
            frm.gzTb = gzTb;
            frm.ShowDialog();

            if (frm.OkYn)
            {
                this.CountTheMonGz(frm.YfYear, frm.YfMonth, frm.ztbh);
            }
            frm.Dispose();
        }

        /// <summary>
        /// 删除工资数据
        /// </summary>
        void Delete()
        {
            gzTb.DeleteRows(this.exGrid1);           
            // Deletion is saved straight away, with no separate Save step.
            gzTb.SaveData();

            
        }

        /// <summary>
        /// 保存数据
        /// </summary>
        void SaveData()
        {
            // Clearing the current cell ends any cell edit in progress, so the typed value reaches
            // the data before it is saved.
            this.exGrid1.CurrentCell = null;
            gzTb.SaveData();
        }

        /// <summary>
        /// 打开工资表
        /// </summary>
        void OpenGzData()
        {
            gzTb.OpenGzTable(exGrid1);
        }
        /// <summary>
        /// 生成工资数据
        /// </summary>
        void CountGz()
        {
            if (Gzzt_ToolStripComboBox.SelectedIndex > -1 && Year_ToolStripComboBox.SelectedIndex > -1)
            {
                int ztbh = (int)Gzzt_ToolStripComboBox.ComboBox.SelectedValue;
                int year = Year_ToolStripComboBox.SelectedIndex == 0 ? -1 : dataClass.GetIntValue(Year_ToolStripComboBox.Text);
                
                // Month is passed as -1 here, whereas CountTheMonGz passes the month the user
                // chose.
                gzTb.CountGz( ztbh, year,-1);
            }
        }
        //指定年月份，重新生成工资
        void CountTheMonGz(int theYear,int theMonth,int ztbh)
        {
            gzTb.CountGz(ztbh, theYear, theMonth);
        }

        private void ToolStripComboBox_Ztmc_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void Exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Year_ToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void Gzzt_ToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void GridSet_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridFunctions.GridSet(this.Name, exGrid1, false, false);
        }

        private void SaveGridStyle_ToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            ShowGridClass sg = new ShowGridClass();
            sg.SaveGridStyle(ref exGrid1, this.Name);
            sg = null;
        }

 

        private void AddNew_ToolStripButton_Click(object sender, EventArgs e)
        {
            AddNew();
        }

        private void Del_ToolStripButton_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void Finish_ToolStripButton_Click(object sender, EventArgs e)
        {
            gzTb.Finish(this.exGrid1);
        }

        private void OPen_ToolStripButton_Click(object sender, EventArgs e)
        {
            OpenGzData();
        }
 

  

        private void exGrid1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A ColumnIndex of -1 is the row header and is skipped. Only read-only columns open
            // the table, so double-clicking an editable cell still edits it.
            if (e.ColumnIndex > -1 && exGrid1.Columns[e.ColumnIndex].ReadOnly)
            {
                OpenGzData();
            }
        }

        private void Refresh_ToolStripButton_Click(object sender, EventArgs e)
        {
            CountGz();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void GzTablesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is never cancelled: answering No discards unsaved changes.
            if (gzTb.DataChangeYn)
            {
                if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.SaveData();
                }
            }

            gzTb = null;
        }
    }
}
