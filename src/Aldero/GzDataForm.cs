/*
 * Loads, edits and prints one pay period's salary table. The form builds a GzDataClass from the
 * period and account properties, binds its data view to exGrid1, and reloads whenever a department
 * is picked in the shared department tree. Every toolbar action goes through gz. Edit actions
 * first pass the ReadOnlyYn check and set exGrid1.BatchChangeValueYn around bulk updates, so that
 * per-cell formula recalculation in CalcRow stays off until the bulk update is done. gz is created
 * in init and cleared in FormClosing, so the properties must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Aldero.BaseData;
using xlsPrint;

namespace Aldero
{
    /// <summary>
    /// 数据导入窗体类
    /// </summary>
    public partial class GzDataForm : Form
    {
        /// <summary>
        /// The period and account values here are read only by init. Changing them after the form
        /// has loaded has no effect on gz or the grid.
        /// </summary>
        public bool WholeMonthYn { get; set; }

        public int yfYear { get; set; }

        public int yfMonth { get; set; }

        public int sf_Year { get; set; }

        public int sf_Month { get; set; }

        public int ztbh { get; set; }

        /// <summary>
        /// When true, the grid is read-only and every edit action stops at ReadOnlyYn.
        /// </summary>
        public bool JzYn{ get; set; }

        /// <summary>
        /// Grid column indexes of the formula fields that actually appear in the grid. CalcRow uses
        /// them to refresh only those column sums.
        /// </summary>
        private List<int> FmaFieldIndexs;

        /// <summary>
        /// Filter text from the last advanced-filter dialog, passed to every LoadData call.
        /// </summary>
        private string AdvFilterSql = "";

        private GzDataClass gz;

        /// <summary>
        /// Report file names that match the entries of ReportToolStripComboBox. PrintCommon uses
        /// them to turn the selected entry into a file name.
        /// </summary>
        private List<string> PrintFileNames;

        /// <summary>
        /// Mirrors the checked state of AutoCalcYnToolStripMenuItem; both start as true.
        /// </summary>
        private bool AutoCalcYn = true;

        public GzDataForm()
        {
            InitializeComponent();
        }

        private void GzDataForm_Load(object sender, EventArgs e)
        {
            init();
        }

        public void init()
        {
            // gz must exist before InitGrid and ShowData, because both read its table, view and
            // field lists.
            gz = new GzDataClass(yfYear, yfMonth, ztbh, WholeMonthYn);
            gz.sf_Year = sf_Year;
            gz.sf_Month = sf_Month;
            InitGrid();
            ShowData();
            PrintFileNames = PrintCommon.FillReportCombox(gz.FormName, ReportToolStripComboBox.ComboBox);
            // Registers ShowData as the callback that runs after a department is chosen, so the
            // grid reloads for the new department.
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = DwTreeView;
        }

        private void InitGrid()
        {
            gz.MyGrid = exGrid1;
            // A closed period makes the grid read-only as well as blocking the toolbar actions.
            exGrid1.ReadOnly = JzYn;
            exGrid1.Columns.Clear();
            // Only the columns from the saved field list are shown, not one column per table
            // field.
            exGrid1.AutoGenerateColumns = false;
            ShowGridClass sc = new ShowGridClass();
            sc.SpecialComboxCols = gz.SpecialComboxCols();
            sc.GzYn = true;
            sc.current_Year = yfYear;
            sc.current_Month = yfMonth;
            sc.current_ztbh = ztbh;
            sc.FillGridFromFieldList(gz.FormName, ref exGrid1, gz.Tbl, null);

            sc = null;
            exGrid1.exCheckDataYn = true;
            exGrid1.ExFindDefColName = "xm";
            exGrid1.exAddSumGrid(gz.GetSumFields());
            exGrid1.exAutoSumSelectCellsYn = true;
            exGrid1.exAddStatusStrip();
            exGrid1.ExDataView = gz.dView;
            FmaFieldIndexs = new List<int>();
            // Formula fields that are not shown are skipped. For example, three formula names with
            // two of them in the grid give a list of two indexes.
            foreach (string fieldname in gz.FormulaFieldNames)
            {
                if (exGrid1.Columns.Contains(fieldname))
                {
                    FmaFieldIndexs.Add(exGrid1.Columns[fieldname].Index);
                }
            }
            dataClass.ViewSort(exGrid1.ExDataView);
        }


        private void ShowData()
        {
            // With no department selected there is nothing to load, and the current rows stay as
            // they are.
            if (bxInit.Dw.CurrentKey != null)
            {
                // The unsaved-changes prompt comes before LoadData, so pending edits can be saved
                // before the table is replaced.
                if (gz.DataChangeYn)
                {
                    if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SaveData();
                    }
                }
                int dwCode = bxInit.Dw.CurrentDwCode;
                gz.LoadData(dwCode, AdvFilterSql);
                exGrid1.exCalcAllColSum();
                commonClass.ShowInfo(exGrid1);
            }
        }

        private void AppendData()
        {
            if (ReadOnlyYn)
            {
                return;
            }
            // The batch flag keeps CellValueChanged from recalculating each appended row one at a
            // time.
            exGrid1.BatchChangeValueYn = true;
            int num = gz.AppendFromJbxx(bxInit.Dw.CurrentDwCode);
            exGrid1.BatchChangeValueYn = false;
            MessageBox.Show("共追加了" + num.ToString() + "条记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            commonClass.ShowInfo(exGrid1);
        }

        private void AutoCalc()
        {
            exGrid1.BatchChangeValueYn = true;
            gz.AutoCalc(exGrid1);
            exGrid1.BatchChangeValueYn = false;
        }

        private void AppendFromLastMon()
        {
            if (ReadOnlyYn)
            {
                return;
            }
            exGrid1.BatchChangeValueYn = true;
            // The checked state decides whether non-zero salaries are overwritten too, or only
            // salaries that are zero, as the menu item's tooltip states.
            gz.AppendLastMonGz(OverWrite_ToolStripMenuItem.Checked);
            exGrid1.BatchChangeValueYn = false;
            // Clearing the current cell ends any cell edit and leaves no cell focused after the
            // bulk change.
            exGrid1.CurrentCell = null;
        }

        private void AppendFromJnbz()
        {
            if (ReadOnlyYn)
            {
                return;
            }
            exGrid1.BatchChangeValueYn = true;
            gz.AppendFromJnbz(OverWrite_ToolStripMenuItem.Checked);
            // Formulas are recalculated here in one pass, because the batch flag suppressed the
            // per-row recalculation.
            gz.AutoCalc(exGrid1);
            exGrid1.BatchChangeValueYn = false;
            exGrid1.CurrentCell = null;
        }

        private void AppendGrSds()
        {
            if (ReadOnlyYn)
            {
                return;
            }
            exGrid1.BatchChangeValueYn = true;
            int rowNum = gz.AppendFromGrsds();
            gz.AutoCalc(exGrid1);
            exGrid1.BatchChangeValueYn = false;
            MessageBox.Show("共更新了" + rowNum.ToString() + "条记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void UpdateFromJbxx()
        {
            if (ReadOnlyYn)
            {
                return;
            }
            exGrid1.BatchChangeValueYn = true;
            gz.UpdateFromJbxx();
            exGrid1.BatchChangeValueYn = false;
            exGrid1.CurrentCell = null;
        }

        /// <summary>
        /// Shows a message on every read while JzYn is true, so each action reads it only once, at
        /// its start.
        /// </summary>
        private bool ReadOnlyYn
        {
            get
            {
                if (JzYn)
                {
                    MessageBox.Show("工资表已结账,不能修改!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                return JzYn;
            }
        }
        private void CalcRow(int rowIndex)
        {
            if (ReadOnlyYn)
            {
                return;
            }
            // A row index of -1 (a header cell) and bulk updates in progress are both ignored.
            if (AutoCalcYn && rowIndex > -1 && !exGrid1.BatchChangeValueYn)
            {

                // The grid row index is used directly as the index into ExDataView, so grid rows
                // must stay in the view's order.
                DataRowView drv = exGrid1.ExDataView[rowIndex];
                gz.CalcRowFormula(drv);

                // Commits the pending row edit so the values written by CalcRowFormula are kept in
                // the row.
                drv.EndEdit();
   

                // Only the formula columns can have changed, so only their sums are recalculated.
                foreach (int item in FmaFieldIndexs)
                {
                    exGrid1.exCalcColSum(item);
                }
            }
        }

        private void SaveData()
        {
            if (ReadOnlyYn)
            {
                return;
            }
            // Clearing the current cell first pushes any value still being edited into the data
            // before saving.
            exGrid1.CurrentCell = null;
            gz.SaveData();
        }

        private void ShowFilterAdv()
        {
            FilterAdv FilterAdv1 = new FilterAdv();
            FilterAdv1.ShowDialog();
            // The filter text is taken even if the dialog is not confirmed, but the data reloads
            // only when OkYn is true.
            AdvFilterSql = FilterAdv1.FilterSql;
            if (FilterAdv1.OkYn)
            {
                ShowData();
            }
            FilterAdv1.Dispose();
        }



        #region 工具栏事件

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close(); 
        }

        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(DwToolStripButton, DwTreeView);
        }

        private void SaveGridStyle_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowGridClass sc = new ShowGridClass();
            sc.SaveGridStyle(ref exGrid1, gz.FormName);
            sc = null;

        }

        private void AppenToolStripButton_Click(object sender, EventArgs e)
        {
            AppendData();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void AppendLastMonGz_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppendFromLastMon();
        }

        private void AutoCalcToolStripButton_Click(object sender, EventArgs e)
        {
            AutoCalc();
        }

        private void exGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            CalcRow(e.RowIndex);
        }

        private void AppendJnbz_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppendFromJnbz();
        }

        private void ToolStripMenuItem_FilterAdv_Click(object sender, EventArgs e)
        {
            ShowFilterAdv();
        }

        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any toolbar click hides the department tree.
            DwTreeView.Visible = false;
        }

        private void UpdateJbxx_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateFromJbxx();
        }

        #endregion

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event at all stops the grid's default error dialog for values that
            // cannot be converted.
            e.Cancel = true;
        }

        private void Del_ToolStripButton_Click(object sender, EventArgs e)
        {
            if (ReadOnlyYn)
            {
                return;
            }
            gz.DeleteRows(exGrid1);
            // After deleting rows, every column sum is recalculated, not just the formula columns.
            exGrid1.exCalcAllColSum();
        }

        private void AutoCalcYnToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            AutoCalcYn = AutoCalcYnToolStripMenuItem.Checked;
        }

        private void AppendGrSds_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppendGrSds();
        }

        private void GzDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The form closes whether or not the user chooses to save. gz is dropped afterwards,
            // so no handler may run after closing.
            if (gz.DataChangeYn)
            {
                if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                }
            }
            gz = null;
        }

        private void PrintView()
        {
            xReport xpt = new xReport(exGrid1, false);
            // The report file path is the print folder plus the file matching the selected combo
            // entry.
            if (xpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames)))
            {
                SetReplaceTextDict(xpt);
                SetSumRowData(xpt);
                xpt.PrintPreview(1);
            }
            else
            {
                MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        private void Print()
        {
            xReport xpt = new xReport(exGrid1, true);
            if (xpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames)))
            {
                SetReplaceTextDict(xpt);
                SetSumRowData(xpt);
                xpt.Print(1);
            }
            else
            {
                MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void SetReplaceTextDict(xReport xpt)
        {
            // The placeholders are filled only when a department is selected; otherwise they are
            // left out.
            if (bxInit.Dw.CurrentKey != null)
            {
                xpt.ReplaceTextDict.Add("{部门}", bxInit.Dw.DwNameDict[bxInit.Dw.CurrentDwCode]);
                xpt.ReplaceTextDict.Add("{年}", yfYear.ToString());
                xpt.ReplaceTextDict.Add("{月}", yfMonth.ToString());
            }
        }

        private void SetSumRowData(xReport xpt)
        {
            xpt.SumFieldValues.Clear();
            string[] sumCols = gz.GetSumFields();
            foreach (string item in sumCols)
            {
                // Each sum is keyed by the column's header text, so every sum field must also be a
                // grid column.
                xpt.SumFieldValues.Add(exGrid1.Columns[item].HeaderText, gz.GetColSum(item).ToString());
            }
        }

        private void SetReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refills the report list only when the settings dialog reports a change.
            if (PrintCommon.SetReport(gz.FormName))
            {
                PrintFileNames = PrintCommon.FillReportCombox(gz.FormName, ReportToolStripComboBox.ComboBox);
            }
        }

        private void PrintViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintView();
        }

        private void Print_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void PrintSet()
        {
            // Opens the selected report before showing its print settings.
            xReport xpt = new xReport(exGrid1, true);
            xpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames));
            xpt.PrintSet();
        }

        private void PrintSet_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintSet();
        }
    }
}
