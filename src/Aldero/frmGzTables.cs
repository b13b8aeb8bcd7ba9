/*
 * Shows a grid of salary tables for the year and Gzzt chosen in the toolbar, with create, open,
 * delete, count, close-out, save and bank-export actions. GzTablesClass in data loads, edits and
 * saves the rows; the grid runs in virtual mode and reads and writes cells straight through
 * data.dView, matched to columns by GridFields. Changing either combo reloads the grid, asking
 * first whether to save pending changes. Closing the form asks the same question.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using ObvoTra;

using Aldero.BaseData;
using Aldero.BaseData.LinqToDb;

using static Aldero.GzMFunctionClass;
using static Aldero.BaseData.GzCommonClass;


namespace Aldero
{
    public partial class   frmGzTables : Form
    {
        /// <summary>
        /// Created in InitGrid and set to null on FormClosing; every handler works through it.
        /// </summary>
        GzTablesClass data;
        /// <summary>
        /// Field names in grid column order, used by the virtual-mode callbacks to map a column
        /// index to a dView field.
        /// </summary>
        List<string> GridFields = null;


        public frmGzTables()
        {
            InitializeComponent();
        }


        private void GzTablesForm_Load(object sender, EventArgs e)
        {
            init();
        }

        /// <summary>
        /// ShowData uses data and is reached from the combos' SelectedIndexChanged handlers, so the
        /// grid and data are set up before the combos are filled.
        /// </summary>
        void init()
        {
            this.Icon = Aldero.Properties.Resources._205;

            InitGrid();
            GzCommonClass.FillGzYearCombo(Year_ToolStripComboBox.ComboBox,true);
            FillGzztCombox(Gzzt_ToolStripComboBox.ComboBox, true, "");
        }
        /// <summary>
        /// Columns come from the stored field list keyed "GzTablesForm", and the sum row from
        /// data.GetSumFields.
        /// </summary>
        void InitGrid()
        {
            data = new GzTablesClass();
            data.MyGrid = exGrid1;
            exGrid1.AutoGenerateColumns = false;

             
            ShowGridClass showGrid = new ShowGridClass();
            showGrid.FillGridFromFieldList("GzTablesForm", ref exGrid1, data.Tbl);

            exGrid1.ExDataView = data.dView;
            exGrid1.exCheckDataYn = true;

            exGrid1.exAddSumGrid(data.GetSumFields());
            exGrid1.exAddStatusStrip();
            exGrid1.exAutoSumSelectCellsYn = true;


            GridFields = GridFunctions.FillGridFieldLst(exGrid1, data.Tbl);

            // exGrid1 was passed by ref above, so it is assigned again to keep data bound to
            // whatever instance exGrid1 now holds.
            data.MyGrid = exGrid1;
        }
        void AddCheckBox()
        {
        }

        /// <summary>
        /// Does nothing until both combos have a selection.
        /// </summary>
        void ShowData()
        {
            if (Gzzt_ToolStripComboBox.SelectedIndex >-1 && Year_ToolStripComboBox.SelectedIndex>-1)
            {
                if (data.DataChangeYn)
                {
                    if (MessageBox.Show("数据发生改动,是否保存?", "提示", System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SaveData();
                    }
                }
                int xh = (int)(Gzzt_ToolStripComboBox.ComboBox.SelectedValue);

                // Year index 0 is passed as -1; any other index passes the parsed year text, e.g.
                // "2023" gives 2023.
                int theYear = Year_ToolStripComboBox.SelectedIndex == 0 ? -1 : DataClass.GetIntValue(Year_ToolStripComboBox.Text);


                // Row count drops to 0 before the reload so the virtual grid asks for no cells
                // while dView changes, then is set to the new view count.
                exGrid1.RowCount = 0;
                data.LoadData(theYear, xh);
                exGrid1.RowCount = data.dView.Count;
                exGrid1.exCalcAllColSum();
            }
        }


        /// <summary>
        /// The dialog works on data directly; rows are saved and reloaded only when it reports
        /// OkYn.
        /// </summary>
        void AddNew()
        {
            frmGzTableAdd gzTblAdd = new frmGzTableAdd();
            gzTblAdd.gzTb = data;
            gzTblAdd.ShowDialog();
            if (gzTblAdd.OkYn)
            {
                data.SaveData_Sqlite();
                ShowData();
            }
            gzTblAdd.Dispose();
        }


        /// <summary>
        /// Removes the selected rows and writes to the database at once, with no confirmation here.
        /// </summary>
        void Delete()
        {
            data.DeleteRows(exGrid1);
            data.SaveData_Sqlite();//更新数据库 
        }

        void SaveData()
        {
            // Clearing the current cell ends any open edit, so its value is pushed into dView
            // before the save.
            exGrid1.CurrentCell = null;
            data.SaveData_Sqlite();
        }


        void OpenGzData()
        {
            if (exGrid1.CurrentRow != null)
            {
                data.OpenGzTable(exGrid1.CurrentRow.Index);
            }
        }

        /// <summary>
        /// Needs at least one selected row; each grid row index is used as the same position in
        /// dView, which holds because the virtual grid shows dView in order.
        /// </summary>
        void CountGz()
        {
            if (Gzzt_ToolStripComboBox.SelectedIndex > -1 && Year_ToolStripComboBox.SelectedIndex>-1)
            {
                if (exGrid1.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow dr in exGrid1.SelectedRows)
                    {
                        DataRowView wRow = (DataRowView)data.dView[dr.Index];
                        data.CountGz(wRow);
                    }

                    exGrid1.CurrentCell = null;
                    exGrid1.exCalcAllColSum();
                }
                else
                {
                    commonClass.ShowOkBox("请至少选择1行才能统计汇总！");
                }
            }
        }

        void  CountTheMonGz(int theYear,int theMonth,int ztbh)
        { 
        }


        /// <summary>
        /// Virtual-mode read: the value comes from dView by row index and GridFields.
        /// </summary>
        private void exGrid1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridFunctions.GridCellValueNeeded(exGrid1, e, data.dView, GridFields);
        }


        /// <summary>
        /// Virtual-mode write: the edited value goes back into dView.
        /// </summary>
        private void exGrid1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridFunctions.GridCellValuePushed(exGrid1, e, data.dView, GridFields);
        }

        private void ToolStripComboBox_Ztmc_SelectedIndexChanged(object sender, EventArgs e)
        {
       
        }


        private void Exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Year_ToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void Gzzt_ToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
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
          data.Finish(exGrid1);
        }

        private void OPen_ToolStripButton_Click(object sender, EventArgs e)
        {
            OpenGzData();
        }

        private void exGrid1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column index -1 is the row header; editable columns keep double-click for editing,
            // so only read-only ones open the table.
            if (e.ColumnIndex>-1 && exGrid1.Columns[e.ColumnIndex].ReadOnly==true )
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
            if (data.DataChangeYn )
            {
                if (MessageBox.Show ("数据发生改动,是否保存?" ,"提示",MessageBoxButtons.YesNo ,MessageBoxIcon.Question)==DialogResult.Yes )
                {
                    SaveData();
                }
            }
            data = null;
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // The error is only logged and cancelled, so the grid shows no error dialog.
            Console.WriteLine("表格错误:{0}", e.Exception.Message);

            e.Cancel = true;
        }

        private void Bank_toolStripButton_Click(object sender, EventArgs e)
        {
           data.ExportToBank(exGrid1);
        }
    }
}
