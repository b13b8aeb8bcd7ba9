/*
 * Shows one year's payments for one insurance type in the current department, with column totals,
 * and prints them through report templates. Load fills the pickers, wires the department tree,
 * builds the grid from a layout file bound to payYearClass's view, and then loads the data.
 * Changing year, insurance type or department reloads through ShowData, which maps the insurance
 * index to a monthly field name. Printing opens the chosen template from PrintViewPath and fills
 * its placeholders and column sums. It then previews, prints or opens print settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 年缴纳明细：某年某险种各人各月的实缴额、全年应缴额及差额
    /// </summary>
    public partial class pay_Year : Form
    {
        /// <summary>
        /// The same layout file goes to payYearClass and FillGridFromReport, so the table and the
        /// columns share one layout.
        /// </summary>
        const string GridViewFile = "年缴纳明细.xml";
        /// <summary>
        /// Key under which PrintCommon lists and sets up this form's report templates.
        /// </summary>
        string FormName = "pay_Year";
        private bool InitYn = true;
        private BaseData.payYearClass pay;
        /// <summary>
        /// Report file names that PrintCommon pairs with the entries of ReportToolStripComboBox;
        /// refreshed after report setup.
        /// </summary>
        private List<string> PrintFileNames;

        // 与险种下拉框的项目一一对应的月缴纳字段
        private readonly string[] XzFields = new string[] { "m_ylbx_gr", "m_ylbx_qy", "m_sybx_gr", "m_sybx_qy", "m_yb_gr",
                                                            "m_yb_qy", "m_gs_qy", "m_shengyu_qy" };

        public pay_Year()
        {
            InitializeComponent();
        }

        #region 方法
        private void init()
        {
            // SetControl runs before initGrid, and its SelectedIndex change fires ShowData. InitYn
            // still being true makes that call do nothing, which matters because pay is null until
            // initGrid.
            SetControl();
            initGrid();
            InitYn = false;
            ShowData();
            PrintFileNames = PrintCommon.FillReportCombox(FormName, ReportToolStripComboBox.ComboBox);
        }

        private void SetControl()
        {
            commonClass.FillYearCombo(YearToolStripComboBox.ComboBox);
            // Selecting the first insurance type keeps SelectedIndex above -1, which ShowData
            // requires.
            XzToolStripComboBox.SelectedIndex = 0;
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = DwTreeView;
        }

        private void initGrid()
        {
            // pay owns the table and view that the grid binds to, and the sums come from it too.
            pay = new BaseData.payYearClass(GridViewFile);
            pay.MyGrid = exGrid1;
            exGrid1.AutoGenerateColumns = false;
            ShowGridClass sg = new ShowGridClass();
            sg.FillGridFromReport(GridViewFile, ref exGrid1, pay.Tbl, null, true);
            exGrid1.ExDataView = pay.dView;
            exGrid1.ReadOnly = true;
            exGrid1.ExFindDefColName = "xm";
            // The sum row uses GetSumFields, the same list SetSumRowData uses for printed sums.
            exGrid1.exAddSumGrid(pay.GetSumFields());
            exGrid1.exAddStatusStrip();
            exGrid1.exAutoSumSelectCellsYn = true;
            dataClass.ViewSort(exGrid1.ExDataView);
        }

        private void ShowData()
        {
            // Loads only when init is done, a department is current and an insurance type is
            // selected.
            if (!InitYn && bxInit.Dw.CurrentKey != null && XzToolStripComboBox.SelectedIndex > -1)
            {
                int iYear = dataClass.GetIntValue(YearToolStripComboBox.Text);
                // The selected year is also stored in bxInit.CurrentYear.
                bxInit.CurrentYear = iYear;
                int iDwCode = bxInit.Dw.CurrentDwCode;
                // The insurance index picks the monthly field. For example, index 2, 失业保险(个人),
                // selects m_sybx_gr, so XzFields must keep the combo's item order and length.
                pay.LoadData(iYear, iDwCode, XzFields[XzToolStripComboBox.SelectedIndex]);
                // Totals are recomputed after each load because the rows have been replaced.
                exGrid1.exCalcAllColSum();
                commonClass.ShowInfo(this.exGrid1);
            }
        }
        #endregion

        #region 事件
        private void pay_Year_Load(object sender, EventArgs e)
        {
            init();
        }

        private void pay_Year_FormClosing(object sender, FormClosingEventArgs e)
        {
            bxInit.Dw.dw_after = null;
        }

        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            DwTreeView.Visible = false;
        }

        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(DwToolStripButton, DwTreeView);
        }

        private void YearToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void XzToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region 打印
        private void PrintView()
        {
            // PrintView and Print differ only in their final call. Both open the template chosen
            // in ReportToolStripComboBox under PrintViewPath.
            xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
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
        }

        private void SetReplaceTextDict(xlsPrint.xReport xpt)
        {
            // The {部门}, {年} and {险种} placeholders are added only when a department is current.
            if (bxInit.Dw.CurrentKey != null)
            {
                xpt.ReplaceTextDict.Add("{部门}", bxInit.Dw.DwNameDict[bxInit.Dw.CurrentDwCode]);
                xpt.ReplaceTextDict.Add("{年}", YearToolStripComboBox.Text);
                xpt.ReplaceTextDict.Add("{险种}", XzToolStripComboBox.Text);
            }
        }

        private void SetSumRowData(xlsPrint.xReport xpt)
        {
            xpt.SumFieldValues.Clear();
            foreach (string s in pay.GetSumFields())
            {
                // Each sum field is added under its lowercase name, with pay.GetColSum's total as
                // text.
                xpt.SumFieldValues.Add(s.ToLower(), pay.GetColSum(s).ToString());
            }
        }

        private void PrintSet()
        {
            string ReportFileName = PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames);
            // Unlike PrintView and Print, nothing happens when no report file name comes back.
            if (ReportFileName != "")
            {
                xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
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

        private void PrintViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintView();
        }

        private void Print_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Print();
        }

        private void PrintSet_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintSet();
        }

        private void SetReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The report list is refilled only when SetReport returns true.
            if (PrintCommon.SetReport(FormName))
            {
                PrintFileNames = PrintCommon.FillReportCombox(FormName, ReportToolStripComboBox.ComboBox);
            }
        }
        #endregion
    }
}
