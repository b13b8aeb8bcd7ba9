/*
 * Shows and edits one month's contribution rows for a selected year, month and department, in a
 * personal or an enterprise category. Toolbar events feed the shared department object bxInit.Dw
 * and the single monPay data object; the grid exGrid1 is bound to monPay.dView, and column sums
 * feed both the grid's totals row and printed reports. On Load, init must wire the department
 * callback, fill the combos and only then clear InitYn, so that data is loaded once every
 * selection has a value. Unsaved edits, tracked by monPay.DataChangeYn, trigger a save prompt
 * before a reload and again when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 社保月缴费用列表窗体
    /// </summary>
    public partial class MonpayForm : Form
    {
        /// <summary>
        /// Grid layout files passed to FillGridFromReport: the _Gr file is used for category index
        /// 0 (personal) and the _Qy file for index 1 (enterprise); monPay is created with the
        /// personal one.
        /// </summary>
        private const string GridViewFile_Gr = "月缴费明细_个人.xml";
        private const string GridViewFile_Qy = "月缴费明细_企业.xml";

        /// <summary>
        /// File names returned by FillReportCombox; print methods use them to turn the report
        /// combo's selection into a file name. Refilled on each category switch and after report
        /// settings change.
        /// </summary>
        private List<string> PrintFileNames;
        /// <summary>
        /// Report key, "MonPayForm_Gr" or "MonPayForm_Qy", set by initGrid; it stays null until
        /// initGrid has run.
        /// </summary>
        private string FormName;

        /// <summary>
        /// The one data object behind every load, edit, save and print on this form.
        /// </summary>
        Aldero.BaseData.MonPayDataClass monPay = new BaseData.MonPayDataClass(GridViewFile_Gr);
        /// <summary>
        /// ShowData returns at once while this is true, so filling the combos during init does not
        /// load data early.
        /// </summary>
        bool InitYn = true;
        /// <summary>
        /// Filter text from the advanced filter dialog, passed to every LoadData call; empty means
        /// no extra filter.
        /// </summary>
        string AdvFilterSql = "";

        /// <summary>
        /// 构造方法
        /// </summary>
        public MonpayForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化窗体
        /// </summary>
        private void init()
        {           
            // Must run before ShowData so the department tree and its reload callback exist.
            SetControl();
            // Setting the category combo to index 0 here raises its SelectedIndexChanged event,
            // which runs initGrid and binds the grid before any data is loaded.
            SetCombo();
            InitYn = false;
            ShowData();
            // Sorts the bound view once, after the first load.
            dataClass.ViewSort(this.exGrid1.ExDataView);
        }

        /// <summary>
        /// 设置部门树窗口
        /// </summary>
        private void SetControl()
        {
            bxInit.Dw.CurrentYn = false;      
            // Choosing a department calls back into ShowData; the callback is cleared in
            // FormClosing.
            bxInit.Dw.dw_after = this.ShowData;
            bxInit.Dw.DwTree = this.DwTreeView;
        }
        /// <summary>
        /// 设置年度、月份
        /// </summary>
        private void SetCombo()
        {
            // Year and month handlers call ShowData, which returns early here because InitYn is
            // still true.
            commonClass.FillYearCombo(this.YearToolStripComboBox.ComboBox);
            commonClass.FillMonthCombo(this.MonthToolStripComboBox.ComboBox);
            this.JfLbtoolStripComboBox.SelectedIndex = 0;            
        }
        /// <summary>
        /// 加载初始表格
        /// </summary>
        private void initGrid()
        {
            this.monPay.MyGrid = this.exGrid1;
            // Unbinds the grid before its columns are rebuilt from the layout file; the view is
            // bound again further down.
            this.exGrid1.ExDataView = null;

            // Index 0 is the personal category; GrYn tells monPay which category is loaded.
            if (this.JfLbtoolStripComboBox.SelectedIndex == 0)
            {
                ShowGridClass gridclass = new ShowGridClass();
                gridclass.FillGridFromReport(GridViewFile_Gr, ref this.exGrid1, monPay.Tbl,null,true);
                gridclass = null;
                monPay.GrYn = true;

                this.FormName = "MonPayForm_Gr";
            }
            else
            {
                ShowGridClass gridclass = new ShowGridClass();
                gridclass.FillGridFromReport(GridViewFile_Qy, ref this.exGrid1, monPay.Tbl, null, true);
                gridclass = null;
                monPay.GrYn = false;

                this.FormName = "MonPayForm_Qy";
            }

            #region 打印报表
            // The report list depends on FormName, so it is rebuilt whenever the category changes.
            this.PrintFileNames = PrintCommon.FillReportCombox(FormName, this.ReportToolStripComboBox.ComboBox);
            #endregion

            // Only the columns defined in the layout file are shown.
            exGrid1.AutoGenerateColumns = false;
            exGrid1.ExDataView = monPay.dView;

            // Lets exFind search column "xm" under the header text "姓名".
            Dictionary<string, string> values = new Dictionary<string, string>();
            values.Add("xm", "姓名");
            exGrid1.ExFindColValues = values;

            //统计行
            exGrid1.exAddSumGrid(monPay.GetSumFields());
            // The totals grid copies the main grid's column count and widths so each sum lines up
            // under its column.
            exGrid1.exSumGrid.ColumnCount = exGrid1.ColumnCount;
            for (int i = 0; i < exGrid1.ColumnCount; i++)
            {
                exGrid1.exSumGrid.Columns[i].Width = exGrid1.Columns[i].Width;
            }
            //统计栏
            exGrid1.exAddStatusStrip();
            //合计
            exGrid1.exAutoSumSelectCellsYn = true;
            exGrid1.exCalcAllColSum();            
        }
        #region 数据操作
        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData()
        {
            // Skips loading during init and while no department is selected.
            if (InitYn | ((bxInit.Dw.CurrentKey) == null))
            {
                return;
            }
            // Answering No drops the edits: the flag is cleared below and LoadData replaces the
            // rows.
            if (monPay.DataChangeYn)
            {
                if(MessageBox.Show("数据发生改动,是否保存?", "提示",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
                {
                    SaveData();
                }
            }
            monPay.DataChangeYn = false;

            // The selection is also stored in bxInit so other code sees the current year and
            // month.
            int year =  dataClass.GetIntValue(YearToolStripComboBox.Text);
            int month = dataClass.GetIntValue(MonthToolStripComboBox.Text);
            bxInit.CurrentYear = year;
            bxInit.CurrentMonth = month;
            int dwbm = bxInit.Dw.CurrentDwCode;
            // Loads by year, month, department code and any advanced filter.
            monPay.LoadData(year, month,dwbm,AdvFilterSql);
            //统计
            exGrid1.exCalcAllColSum();
            commonClass.ShowInfo(this.exGrid1);
        }
        /// <summary>
        /// 删除行
        /// </summary>
        private void DeleteRow()
        {
            // Deletes the grid's selected rows, then refreshes the totals and the info display.
            monPay.DeleteRows(exGrid1);
            exGrid1.exCalcAllColSum();
            commonClass.ShowInfo(this.exGrid1);
        }
        /// <summary>
        /// 读入人员姓名
        /// </summary>
        private void AppendData()
        {
            if (bxInit.Dw.CurrentKey != null)
            {
                // Int32.Parse throws if the combo text is not a number, unlike GetIntValue in
                // ShowData.
                int year = Int32.Parse(YearToolStripComboBox.Text);
                int dwbm = bxInit.Dw.CurrentDwCode;
                int month = Int32.Parse(MonthToolStripComboBox.Text);

                // The grid is disabled and put in batch mode while rows are appended, and both are
                // restored afterwards.
                exGrid1.Enabled = false;
                exGrid1.BatchChangeValueYn = true;
                string appendCount = monPay.AppendData(year, month, dwbm).ToString();
                exGrid1.Enabled = true;
                exGrid1.BatchChangeValueYn = false;
                // Setting ScrollBars to None and back to Both makes the grid rebuild its scroll
                // bars for the new row count.
                exGrid1.ScrollBars = ScrollBars.None;
                exGrid1.ScrollBars = ScrollBars.Both;
                appendCount = String.Format("共读入 {0} 条记录!", appendCount);
                MessageBox.Show(appendCount, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                commonClass.ShowInfo(this.exGrid1);
            }
            else
            {
                MessageBox.Show("请选择部门！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 全部填写自动缴纳标准
        /// </summary>
        private void AutoWriteJnbz()
        {
            // Works only on fully selected rows. Each row's grid index is passed with the zero
            // flag false (write the standard) and a flag telling whether the personal category is
            // active.
            if (exGrid1.SelectedRows.Count > 0)
            {
                this.exGrid1.BatchChangeValueYn = true;
                foreach (DataGridViewRow r in exGrid1.SelectedRows)
                {
                    monPay.AutoWrite(false,JfLbtoolStripComboBox.SelectedIndex==0, r.Index);
                }
                this.exGrid1.BatchChangeValueYn = false;
            }
            else
            {
                MessageBox.Show("您未选择人员!");
            }
        }
        /// <summary>
        /// 全部填零
        /// </summary>
        private void AutoWriteZero()
        {
            if (exGrid1.SelectedRows.Count > 0)
            {
                this.exGrid1.BatchChangeValueYn = true;
                foreach (DataGridViewRow r in exGrid1.SelectedRows)
                {
                    // Same as AutoWriteJnbz, but the first argument true writes zeros.
                    monPay.AutoWrite(true, JfLbtoolStripComboBox.SelectedIndex == 0, r.Index);
                }
                this.exGrid1.BatchChangeValueYn = false;
            }
            else
            {
                MessageBox.Show("您未选择人员!");
            }
            // Clearing the current cell ends any cell edit in progress.
            this.exGrid1.CurrentCell = null;
        }
        /// <summary>
        /// 从工资表读入
        /// </summary>
        private void WriteFromGz()
        {
            exGrid1.BatchChangeValueYn = true;
            // Returns how many rows were filled from the payroll; the menu handler allows this
            // only for the personal category.
            int iCount = monPay.WriteFromGz();
            exGrid1.BatchChangeValueYn = false;
            exGrid1.CurrentCell = null;

            MessageBox.Show("从本月工资表中读入 " + iCount.ToString() + " 条记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        /// <summary>
        /// 补差
        /// </summary>
        private void AutoBuCha()
        {
            // On No nothing happens; on Yes pending edits are committed and saved before the
            // adjustment is computed for the chosen year and month.
            if (MessageBox.Show("在填写补差之前将会保存数据,你确定继续吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                exGrid1.CurrentCell = null;
                monPay.SaveData();
                int year = Int32.Parse(YearToolStripComboBox.Text);
                int month = Int32.Parse(MonthToolStripComboBox.Text);

                exGrid1.BatchChangeValueYn = true;
                monPay.AutoWriteBucha(year, month);
                exGrid1.BatchChangeValueYn = false;
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void SaveData()
        {
            // Clearing the current cell first commits the value being edited, so it is included in
            // the save.
            this.exGrid1.CurrentCell = null;
            monPay.SaveData();
        }
        #endregion

        /// <summary>
        /// 表格数据校验后改变行已编辑标记
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exGrid1_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row. Grid row index e.RowIndex is used directly on dView,
            // so grid and view row order must match.
            if (e.RowIndex > -1)
            {
                monPay.dView[e.RowIndex].EndEdit();
            }
        }
        /// <summary>
        /// 显示高级条件筛选窗口
        /// </summary>
        private void ShowFilterAdv()
        {
            FilterAdv filterForm = new FilterAdv();
            filterForm.ShowDialog();
            // The filter text is taken even when the dialog is cancelled, but the data is reloaded
            // only on OK; a cancelled filter therefore applies at the next reload.
            AdvFilterSql = filterForm.FilterSql;
            if (filterForm.OkYn)
            {
                ShowData();
            }
            filterForm.Dispose();
        }

        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any toolbar click hides the department tree.
            this.DwTreeView.Visible = false;
        }
        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(this.DwToolStripButton, DwTreeView);
        }
        private void YearToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void MonthToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void AppenToolStripButton_Click(object sender, EventArgs e)
        {
            AppendData();
        }

        private void AutoWriteJnbzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoWriteJnbz();
        }

        private void AutoWriteZeroToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoWriteZero();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            DeleteRow();
        }

        private void buChaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AutoBuCha();
        }

        private void JfLbtoolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rebuilds the columns, binding and report list for the new category; it does not call
            // LoadData.
            initGrid();
        }

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }

        private void JfLbtoolStripComboBox_Click(object sender, EventArgs e)
        {
            
        }

        private void WriteFromGzToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Payroll import is offered only for the personal category (index 0).
            if (JfLbtoolStripComboBox.SelectedIndex == 0)
            {
                WriteFromGz();
            }
            else
            {
                MessageBox.Show("企业缴纳不能读入!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        /// <summary>
        /// 高级条件筛选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripButton_FilterAdv_Click(object sender, EventArgs e)
        {
            ShowFilterAdv();
        }
        private void MonpayForm_Load(object sender, EventArgs e)
        {
            init();
        }

        private void MonpayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same save prompt as ShowData, given before the form closes.
            if (monPay.DataChangeYn)
            {
                if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                }
            }
            monPay.DataChangeYn = false;
            bxInit.Dw.dw_after = null;  //因为dw_after是在公共初始化类处理,所以在窗体关闭时需要置空,否则会出现错误!
        }


        #region 打印报表
        /// <summary>
        /// 打印预览
        /// </summary>
        private void PrintView()
        {
            // The report file path is PrintViewPath plus the file chosen in the report combo; if
            // it cannot be opened, a message is shown and nothing is printed.
            xlsPrint.xReport rpt = new xlsPrint.xReport(this.exGrid1, true);
            if (!rpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(this.ReportToolStripComboBox.ComboBox, PrintFileNames)))
            {
                MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SetReplaceTextDict(rpt);
            SetSumRowData(rpt);
            rpt.PrintPreview(1);
        }
        /// <summary>
        /// 打印
        /// </summary>
        private void Print()
        {
            xlsPrint.xReport rpt = new xlsPrint.xReport(this.exGrid1, true);
            if (!rpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(this.ReportToolStripComboBox.ComboBox, PrintFileNames)))
            {
                MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            SetReplaceTextDict(rpt);
            SetSumRowData(rpt);
            rpt.Print(1);
        }
        /// <summary>
        /// 设置部门、年、月文本替换字典
        /// </summary>
        /// <param name="xpt"></param>
        private void SetReplaceTextDict(xlsPrint.xReport xpt)
        {
            if (bxInit.Dw.CurrentKey != null)
            {
                // Fills the {部门}, {年} and {月} placeholders; with no department selected none is
                // added.
                xpt.ReplaceTextDict.Add("{部门}", bxInit.Dw.DwNameDict[bxInit.Dw.CurrentDwCode]);
                xpt.ReplaceTextDict.Add("{年}", this.YearToolStripComboBox.Text);
                xpt.ReplaceTextDict.Add("{月}", this.MonthToolStripComboBox.Text);
            }
        }
        private void SetSumRowData(xlsPrint.xReport xpt)
        {
            // Keys are the sum field names in lower case, for example a field "Je" becomes key
            // "je", and each value is that column's sum as text.
            xpt.SumFieldValues.Clear();
            string[] fields = monPay.GetSumFields();
            foreach (string t in fields)
            {
                xpt.SumFieldValues.Add(t.ToLower(), monPay.GetColSum(t).ToString());
            }
        }
        #endregion

        private void PrintViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintView();
        }

        private void Print_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void SetReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The report list is reloaded only when SetReport returns true.
            if (PrintCommon.SetReport(this.FormName))
            {
                this.PrintFileNames = PrintCommon.FillReportCombox(FormName, this.ReportToolStripComboBox.ComboBox);
            }
        }
        /// <summary>
        /// 打印设置
        /// </summary>
        private void PrintSet()
        {
            // Opens the selected report the same way as printing, then shows its print settings.
            xlsPrint.xReport rpt = new xlsPrint.xReport(this.exGrid1, true);
            rpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(this.ReportToolStripComboBox.ComboBox, PrintFileNames));
            rpt.PrintSet();
        }
        private void PrintSet_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintSet();
        }
    }
}
