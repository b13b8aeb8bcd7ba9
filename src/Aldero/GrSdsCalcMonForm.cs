/*
 * Shows and edits monthly calculation rows held by a GrSdsCalcMonClass instance (sds) in exGrid1,
 * for the period picked in the year and month combos and the department picked in the tree. On
 * load, init registers ShowData as the department-change callback, fills the combos, builds the
 * grid, clears InitYn and performs the first load. Every reload, and closing the form, first
 * offers to save pending changes. Editing a cell recalculates that row, unless BatchChangeValueYn
 * is set; the append and generate actions set it around their bulk writes. Printing fills an
 * xlsPrint template chosen from ReportToolStripComboBox with placeholder text and column sums.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ObvoTra;
using Aldero.BaseData;

namespace Aldero
{
    public partial class GrSdsCalcMonForm : Form
    {
        /// <summary>
        /// Serves both as the file passed to the GrSdsCalcMonClass constructor and as the layout
        /// that FillGridFromReport builds the columns from.
        /// </summary>
        private const string GridViewFile = "个人所得税月计算明细.xml";
        /// <summary>
        /// Passed to sds.LoadData on every reload; set only by ShowFilterAdv.
        /// </summary>
        private string AdvFilterSql = "";
        /// <summary>
        /// Stays true until the grid and sds exist, so ShowData ignores any SelectedIndexChanged
        /// raised while init fills the combos.
        /// </summary>
        private bool InitYn = true;
        private GrSdsCalcMonClass sds;
        private string FormName = "GrSdsCalcMonForm";
        /// <summary>
        /// Holds the template files matching ReportToolStripComboBox entries;
        /// GetPrintReportFileName resolves the selected entry through this list.
        /// </summary>
        private List<string> PrintFileNames;

        public GrSdsCalcMonForm()
        {
            InitializeComponent();
        }

        private void GrSdsCalcMonForm_Load(object sender, EventArgs e)
        {
            init();
        }

        private void init()
        {
            // After this, picking a department in DwTreeView calls ShowData to reload the grid.
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = DwTreeView;

            commonClass.FillYearCombo(YearToolStripComboBox.ComboBox);
            commonClass.FillMonthCombo(MonthToolStripComboBox.ComboBox);

            initGrid();
            // Cleared only after initGrid has created sds, so the ShowData call that follows
            // actually loads data.
            InitYn = false;
            ShowData();
            PrintFileNames = PrintCommon.FillReportCombox(FormName, ReportToolStripComboBox.ComboBox);
        }

        private void initGrid()
        {
            // sds owns the table and view that the grid shows, and gets the grid reference back
            // through MyGrid.
            sds = new GrSdsCalcMonClass(GridViewFile);
            sds.MyGrid = exGrid1;
            exGrid1.AutoGenerateColumns = false;

            ShowGridClass g = new ShowGridClass
            {
                TableName = sds.TableName
            };
            // Columns come from the layout file and bind to sds.Tbl; AutoGenerateColumns was
            // turned off first so no extra columns are added.
            g.FillGridFromReport(GridViewFile, ref exGrid1, sds.Tbl, null, true);

            exGrid1.ExDataView = sds.dView;
            exGrid1.exCheckDataYn = true;
            exGrid1.exAddSumGrid(sds.GetSumFields());
            exGrid1.exAddStatusStrip();
            exGrid1.exAutoSumSelectCellsYn = true;
            GridFunctions.SetColReadonly(exGrid1);
            dataClass.ViewSort(exGrid1.ExDataView);
        }

        private void ShowData()
        {
            // CurrentKey null means no department is selected yet, so nothing is loaded.
            if (!InitYn && bxInit.Dw.CurrentKey != null)
            {
                // LoadData replaces the rows, so unsaved edits would be lost without this prompt.
                if (sds.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                }

                // Copied before loading so calculations made during and after the load follow the
                // current menu check state.
                sds.NotLessZeroYn = toolStripMenuItem_NotLessZeroYn.Checked;

                int yearVal = dataClass.GetIntValue(YearToolStripComboBox.Text);
                int monVal = dataClass.GetIntValue(MonthToolStripComboBox.Text);
                // Stores the period in bxInit as well as passing it to LoadData.
                bxInit.CurrentYear = yearVal;
                bxInit.CurrentMonth = monVal;
                int dwVal = bxInit.Dw.CurrentDwCode;
                sds.LoadData(yearVal, monVal, dwVal, AdvFilterSql);

                commonClass.ShowInfo(exGrid1);
                exGrid1.exCalcAllColSum();
            }
        }

        private void AppendFromJbxx()
        {
            if (bxInit.Dw.CurrentKey != null)
            {
                // Suppresses per-cell recalculation in exGrid1_CellValueChanged while many values
                // are written; it is reset once the append returns.
                exGrid1.BatchChangeValueYn = true;
                int num = sds.AppendFromGzData();
                exGrid1.BatchChangeValueYn = false;
                MessageBox.Show("共追加了" + num.ToString() + "条记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                commonClass.ShowInfo(exGrid1);
            }
        }

        private void MakeData()
        {
            exGrid1.BatchChangeValueYn = true;
            sds.MakeData();
            exGrid1.BatchChangeValueYn = false;
        }

        private void SaveData()
        {
            // Clearing the current cell ends any cell still in edit mode, so its value reaches the
            // data before sds.SaveData runs.
            exGrid1.CurrentCell = null;
            sds.SaveData();
        }

        private void ShowFilterAdv()
        {
            FilterAdv f = new FilterAdv();
            f.ShowDialog();
            // FilterSql is stored whether or not OK was pressed; only OK reloads at once,
            // otherwise the stored value applies at the next ShowData.
            AdvFilterSql = f.FilterSql;
            if (f.OkYn)
            {
                ShowData();
            }
            f.Dispose();
        }

        #region 事件
        private void YearToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void MonthToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(DwToolStripButton, DwTreeView);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AppenToolStripButton_Click(object sender, EventArgs e)
        {
            AppendFromJbxx();
        }

        private void exGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row; other indexes map one to one onto sds.dView
            // positions.
            if (e.RowIndex > -1)
            {
                DataRowView r = sds.dView[e.RowIndex];
                if (!exGrid1.BatchChangeValueYn)
                {
                    // CalcHj recalculates the row's derived values, and EndEdit commits that
                    // DataRowView.
                    sds.CalcHj(r);
                    r.EndEdit();
                }
            }
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            // Column sums are recomputed after rows are removed so the sum row stays current.
            sds.DeleteRows(exGrid1);
            exGrid1.exCalcAllColSum();
        }

        private void AutoCalcToolStripButton_Click(object sender, EventArgs e)
        {
            sds.CalcAll();
        }

        private void toolStripDropDownButton_MakeData_Click(object sender, EventArgs e)
        {
            MakeData();
        }

        private void ToolStripMenuItem_FilterAdv_Click(object sender, EventArgs e)
        {
            ShowFilterAdv();
        }

        private void toolStripMenuItem_NotLessZeroYn_Click(object sender, EventArgs e)
        {
            // Takes effect for later calculations without a reload.
            sds.NotLessZeroYn = toolStripMenuItem_NotLessZeroYn.Checked;
        }

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }

        private void GrSdsCalcMonForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same prompt as in ShowData; sds is dropped afterwards, so no handler that uses it
            // can run once the form has closed.
            if (sds.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }

            sds = null;
        }
        #endregion

        #region 打印部分
        private void PrintView()
        {
            #region
            // The template path is PrintViewPath joined with the file picked in
            // ReportToolStripComboBox.
            xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
            if (xpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames)))
            {
                // Placeholders and sums are set before previewing, so the template shows current
                // values.
                SetReplaceTextDict(xpt);
                SetSumRowData(xpt);
                xpt.PrintPreview(1);
            }
            else
            {
                MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            #endregion
        }

        private void Print()
        {
            #region
            xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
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
            #endregion
        }

        /// <summary>
        /// 设置替换文本
        /// </summary>
        /// <param name="xpt"></param>
        private void SetReplaceTextDict(xlsPrint.xReport xpt)
        {
            #region
            // Without a selected department nothing is added, and the placeholders remain as
            // written in the template.
            if (bxInit.Dw.CurrentKey != null)
            {
                // The department name is looked up in DwNameDict using CurrentDwCode.
                xpt.ReplaceTextDict.Add("{部门}", bxInit.Dw.DwNameDict[bxInit.Dw.CurrentDwCode]);
                xpt.ReplaceTextDict.Add("{年}", YearToolStripComboBox.Text);
                xpt.ReplaceTextDict.Add("{月}", MonthToolStripComboBox.Text);
            }
            #endregion
        }

        /// <summary>
        /// 设置合计数据
        /// </summary>
        /// <param name="xpt"></param>
        private void SetSumRowData(xlsPrint.xReport xpt)
        {
            #region
            // One entry per sum field, keyed in lowercase: for example, a field "Gz" gives key
            // "gz" with sds.GetColSum("Gz") as text.
            xpt.SumFieldValues.Clear();
            string[] s = sds.GetSumFields();
            if (s != null)
            {
                foreach (string t in s)
                {
                    xpt.SumFieldValues.Add(t.ToLower(), sds.GetColSum(t).ToString());
                }
            }
            #endregion
        }

        //打印预览
        private void PrintViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintView();
        }

        private void Print_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Print();
        }
        #endregion

        #region 报表模板设置
        private void SetReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The report list is refilled only when SetReport returns true.
            if (PrintCommon.SetReport(FormName))
            {
                PrintFileNames = PrintCommon.FillReportCombox(FormName, ReportToolStripComboBox.ComboBox);
            }
        }

        private void PrintSet()
        {
            xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
            string fileName = PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames);

            // An empty name means no template is selected, and the print setup dialog is not
            // opened.
            if (fileName != "")
            {
                xpt.OpenXml(bxInit.PrintViewPath + fileName);
                xpt.PrintSet();
            }
        }

        private void PrintSet_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintSet();
        }
        #endregion
    }
}
