/*
 * Shows yearly wage income statistics for one department in a grid backed by a gzCountClass
 * instance. Load runs init, which fills the year list, registers ShowData as the department-change
 * callback, builds the grid from the layout file, and only then clears InitYn so that ShowData may
 * load rows. A year change, a department pick and the advanced filter all reload through ShowData,
 * which first offers to save pending edits. Bulk operations set BatchChangeValueYn around their gz
 * calls so the CellValueChanged handler skips per-row recalculation, and the print commands open
 * the chosen report and fill in its placeholders and sum values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ObvoTra;
using Aldero.BaseData;

namespace Aldero
{
    public partial class gz_countForm : Form
    {
        /// <summary>
        /// Layout file name, used both to build gz and to create the grid columns in initGrid.
        /// </summary>
        const string GridViewFile = "工资收入统计.xml";
        /// <summary>
        /// Filter text handed to gz.LoadData; empty until the advanced filter dialog has been
        /// closed once.
        /// </summary>
        private string AdvFilterSql = "";
        /// <summary>
        /// While true, ShowData does nothing, so a call that arrives during setup (such as the year
        /// combo firing SelectedIndexChanged while it is filled) cannot reach gz before initGrid
        /// creates it.
        /// </summary>
        private bool InitYn = true;
        /// <summary>
        /// Holds the table, its view and the change flag; created in initGrid and set to null when
        /// the form closes.
        /// </summary>
        private gzCountClass gz;
        /// <summary>
        /// Report file list matched to the entries of ReportToolStripComboBox; refreshed after the
        /// report settings change.
        /// </summary>
        private List<string> PrintFileNames;
        /// <summary>
        /// Key under which report settings are stored and looked up.
        /// </summary>
        string FormName = "gz_countForm";

        public gz_countForm()
        {
            InitializeComponent();
        }

        #region 方法
        /// <summary>
        /// The order matters: the grid must exist before InitYn is cleared and ShowData loads the
        /// first data.
        /// </summary>
        private void init()
        {
            SetControl();
            initGrid();
            InitYn = false;
            ShowData();
            PrintFileNames = PrintCommon.FillReportCombox(FormName, ReportToolStripComboBox.ComboBox);
        }


        /// <summary>
        /// Hooks the shared department selector to this form, so choosing a department in
        /// DwTreeView calls ShowData.
        /// </summary>
        private void SetControl()
        {
            commonClass.FillYearCombo(YearToolStripComboBox.ComboBox);
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = DwTreeView;
        }


        /// <summary>
        /// Creates gz and binds the grid to gz.dView, then adds the sum row, the status strip,
        /// read-only column settings and the view sort order.
        /// </summary>
        private void initGrid()
        {
            gz = new gzCountClass(GridViewFile);
            gz.MyGrid = exGrid1;
            exGrid1.AutoGenerateColumns = false;
            ShowGridClass sg = new ShowGridClass();
            sg.TableName = "gz_count";
            sg.FillGridFromReport(GridViewFile, ref exGrid1, gz.Tbl, null, true);
            exGrid1.ExDataView = gz.dView;
            exGrid1.exCheckDataYn = true;
            exGrid1.ExFindDefColName = "xm";
            exGrid1.exAddSumGrid(gz.GetSumFields());   //设置要计算合计值的字段	
            exGrid1.exAddStatusStrip();
            exGrid1.exAutoSumSelectCellsYn = true;
            //设置编辑性
            GridFunctions.SetColReadonly(exGrid1);
            //列排序
            dataClass.ViewSort(exGrid1.ExDataView);
        }

        /// <summary>
        /// Runs only after init and once a department is chosen. Unsaved changes are offered for
        /// saving before the new year and department replace them, and the shared current month is
        /// reset to 1.
        /// </summary>
        private void ShowData()
        {
            if (!InitYn && bxInit.Dw.CurrentKey != null)
            {
                //保存改动的数据
                if (gz.DataChangeYn)
                {
                    if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        SaveData();
                    }
                }
                // int.Parse throws if the combo text is not a number, for example when the list is
                // empty.
                int iYear = int.Parse(YearToolStripComboBox.Text);

                bxInit.CurrentYear = iYear;
                bxInit.CurrentMonth = 1;
                //当前显示的单位
                int iDwCode = bxInit.Dw.CurrentDwCode;
                //显示
                gz.LoadData(iYear, iDwCode, AdvFilterSql);
                commonClass.ShowInfo(this.exGrid1);
                exGrid1.exCalcAllColSum();
            }
        }

        /// <summary>
        /// Adds employees for the chosen year and department. The grid is disabled and in batch
        /// mode while rows are added, so CellValueChanged does not recalculate each new row.
        /// Switching ScrollBars off and on refreshes the scroll bars for the new row count. The
        /// count is shown in a message, for example 共读入 5 条记录!.
        /// </summary>
        private void AppendData()
        {
            if (bxInit.Dw.CurrentKey != null)
            {
                int iYear = int.Parse(YearToolStripComboBox.Text);
                int iDwCode = bxInit.Dw.CurrentDwCode;
                exGrid1.Enabled = false;
                exGrid1.BatchChangeValueYn = true;
                string s = gz.AppendDataFromJbxx(iYear, iDwCode).ToString();
                exGrid1.BatchChangeValueYn = false;
                exGrid1.Enabled = true;
                exGrid1.ScrollBars = ScrollBars.None;
                exGrid1.ScrollBars = ScrollBars.Both;
                s = string.Format("共读入 {0} 条记录!", s);
                MessageBox.Show(s);
                commonClass.ShowInfo(this.exGrid1);
            }
            else
            {
                MessageBox.Show("请先选择部门！");
            }
        }

        /// <summary>
        /// Fills wage figures into the rows already loaded, so it refuses to run on an empty grid;
        /// afterwards every column sum is recomputed.
        /// </summary>
        private void AppendFromGzData()
        {
            if (exGrid1.RowCount > 0)
            {
                exGrid1.BatchChangeValueYn = true;
                gz.AppendFromGzData();
                exGrid1.BatchChangeValueYn = false;
                exGrid1.exCalcAllColSum();
            }
            else
            {
                MessageBox.Show("请先读入人员信息!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }

        /// <summary>
        /// Sets the attendance months in batch mode, then recomputes only the count_pjgz column
        /// sum, the only total this step updates.
        /// </summary>
        private void SetCq12()
        {
            if (exGrid1.RowCount > 0)
            {
                exGrid1.BatchChangeValueYn = true;
                gz.SetCq12();
                exGrid1.BatchChangeValueYn = false;
                exGrid1.exCalcColSum(exGrid1.Columns["count_pjgz"].Index);
            }
        }

        /// <summary>
        /// Same flow as SetCq12, but gz derives each row's attendance months instead of setting a
        /// fixed value.
        /// </summary>
        private void AutoSetCq()
        {
            if (exGrid1.RowCount > 0)
            {
                exGrid1.BatchChangeValueYn = true;
                gz.AutoSetCq();
                exGrid1.BatchChangeValueYn = false;
                exGrid1.exCalcColSum(exGrid1.Columns["count_pjgz"].Index);
            }
        }

        /// <summary>
        /// After gz removes the selected rows, the sums and the info display are refreshed.
        /// </summary>
        private void DeleteRow()
        {
            gz.DeleteRows(exGrid1);
            exGrid1.exCalcAllColSum();
            commonClass.ShowInfo(this.exGrid1);
        }

        /// <summary>
        /// Clearing CurrentCell ends any cell edit in progress, so the typed value is in the view
        /// before gz.SaveData runs.
        /// </summary>
        private void SaveData()
        {
            this.exGrid1.CurrentCell = null;
            gz.SaveData();
        }

        /// <summary>
        /// The returned filter is stored every time the dialog closes, but the data reloads only
        /// when OkYn is true.
        /// </summary>
        private void ShowFilterAdv()
        {
            FilterAdv ff = new FilterAdv();
            ff.ShowDialog();
            AdvFilterSql = ff.FilterSql;
            if (ff.OkYn)
            {
                ShowData();
            }
            ff.Dispose();
        }
        #endregion

        #region 事件
        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(DwToolStripButton, DwTreeView);
        }
        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }

        private void AppenToolStripButton_Click(object sender, EventArgs e)
        {
            AppendData();
        }

        /// <summary>
        /// Any click on a toolbar item hides the department tree.
        /// </summary>
        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            DwTreeView.Visible = false;
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void YearToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void ToolStripMenuItem_Cq_Click(object sender, EventArgs e)
        {
            SetCq12();
        }

        private void ToolStripMenuItem_FilterAdv_Click(object sender, EventArgs e)
        {
            ShowFilterAdv();
        }

        private void AppendFromGzData_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AppendFromGzData();
        }

        private void ToolStripMenuItem_SetCqAuto_Click(object sender, EventArgs e)
        {
            AutoSetCq();
        }

        private void AppendFromGz_ToolStripButton_Click(object sender, EventArgs e)
        {
            AppendFromGzData();
        }

        private void gz_countForm_Load(object sender, EventArgs e)
        {
            init();
        }

        private void gz_countForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Unsaved changes may be saved. The callback is then detached so that later department
        /// changes no longer call ShowData on this closed form.
        /// </summary>
        private void gz_countForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (gz.DataChangeYn)
            {
                if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                }
            }
            gz.DataChangeYn = false;
            gz = null;
            bxInit.Dw.dw_after = null;
        }

        /// <summary>
        /// Header-row events carry RowIndex -1 and are skipped. The grid row index is used directly
        /// as the index into gz.dView, the view bound to the grid. In batch mode the row is neither
        /// recalculated nor committed.
        /// </summary>
        private void exGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                DataRowView drv = gz.dView[e.RowIndex];
                if (!exGrid1.BatchChangeValueYn)
                {
                    gz.CalcGz(drv);
                    drv.EndEdit();
                }
            }
        }

        #endregion

        /// <summary>
        /// Recalculates every row through gz.CalcGzAll.
        /// </summary>
        private void toolStripMenuItem_AutoCalc_Click(object sender, EventArgs e)
        {
            gz.CalcGzAll();
        }

        #region 打印
        /// <summary>
        /// Opens the report chosen in the combo from PrintViewPath, fills in the placeholders and
        /// sum values, then shows the preview.
        /// </summary>
        private void PrintView()
        {
            xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
            if (xpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames)))
            {
                SetReplaceTextDict(xpt);
                SetSumRowData(xpt); //设置合计行数据 
                xpt.PrintPreview(1);
            }
            else
            {
                MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Same steps as PrintView but sends the report to the printer.
        /// </summary>
        private void Print()
        {
            xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
            if (xpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames)))
            {
                SetReplaceTextDict(xpt);
                SetSumRowData(xpt); //设置合计行数据 
                xpt.Print(1);
            }
            else
            {
                MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The placeholders are filled only when a department is chosen; otherwise they stay in the
        /// report as written.
        /// </summary>
        private void SetReplaceTextDict(xlsPrint.xReport xpt)
        {
            //替换参数赋值
            if (bxInit.Dw.CurrentKey != null)
            {
                xpt.ReplaceTextDict.Add("{部门}", bxInit.Dw.DwNameDict[bxInit.Dw.CurrentDwCode]);
                xpt.ReplaceTextDict.Add("{年}", YearToolStripComboBox.Text);
            }
        }

        /// <summary>
        /// Fills the report's sum values from gz's column totals, using lower-case field names as
        /// keys.
        /// </summary>
        private void SetSumRowData(xlsPrint.xReport xpt)
        {
            //打印要求显示的合计行值
            xpt.SumFieldValues.Clear();
            string[] sf = gz.GetSumFields();
            foreach (string s in sf)
            {
                xpt.SumFieldValues.Add(s.ToLower(), gz.GetColSum(s).ToString());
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

        /// <summary>
        /// Reloads the report list only when PrintCommon.SetReport returns true.
        /// </summary>
        private void SetReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PrintCommon.SetReport(FormName))
            {
                PrintFileNames = PrintCommon.FillReportCombox(FormName, ReportToolStripComboBox.ComboBox);
            }
        }

        /// <summary>
        /// Does nothing when no report file is selected; otherwise opens the print setup for that
        /// report.
        /// </summary>
        private void PrintSet()
        {
            xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
            string ReportFileName = PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames);
            if (ReportFileName != "")
            {
                if (xpt.OpenXml(bxInit.PrintViewPath + ReportFileName))
                {
                    xpt.PrintSet();
                }
                else
                {
                    MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void PrintSet_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintSet();
        }

        #endregion
    }
}
