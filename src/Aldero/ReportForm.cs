/*
 * Builds one of four department-level summary reports, chosen in a combo, and shows it in a
 * read-only grid whose department rows can be expanded and folded. Load fills the year, month,
 * account-set, item-field and department-level combos, then selects the first report. That
 * selection enables only the inputs the chosen report reads. Counting reads the combos and clears
 * the grid, then has ReportClass fill RptTbl. Columns then come from a fixed list, from the list
 * ReportGz returns, or from ReportClass configuring the grid itself. RptTbl's default view is
 * bound last, and expand, fold and export act on that result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Aldero.BaseData;
using Aldero.BxStruct;

namespace Aldero
{
    /// <summary>
    /// 报表汇总：按部门层级统计
    /// </summary>
    public partial class ReportForm : Form
    {
        /// <summary>
        /// One ReportClass serves the form's whole life. Each count reuses it and reads its RptTbl
        /// afterwards.
        /// </summary>
        private ReportClass rpt = new ReportClass();

        public ReportForm()
        {
            InitializeComponent();
        }

        private void ReportForm_Load(object sender, EventArgs e)
        {
            Report_ToolStripComboBox.Items.AddRange(new object[] { "工资收入统计", "人员分类统计", "社保月缴纳统计", "工资项目统计" });
            commonClass.FillYearCombo(StartYear_ToolStripComboBox.ComboBox);
            commonClass.FillMonthCombo(StartMonth_ToolStripComboBox.ComboBox);
            // The start month defaults to 1, while the end month keeps whatever FillMonthCombo
            // leaves selected.
            StartMonth_ToolStripComboBox.Text = "1";
            commonClass.FillYearCombo(EndYear_ToolStripComboBox.ComboBox);
            commonClass.FillMonthCombo(EndMonth_ToolStripComboBox.ComboBox);
            GzCommonClass.FillGzztCombox(Gzzt_ToolStripComboBox.ComboBox, true);
            DataTable fieldTb = new XiangMuClass().GetXiangMuTb();
            Field_ToolStripComboBox.ComboBox.DisplayMember = "title";
            Field_ToolStripComboBox.ComboBox.ValueMember = "FieldName";
            Field_ToolStripComboBox.ComboBox.DataSource = fieldTb;
            rpt.FillDwClassCombox(DwClass_ToolStripComboBox.ComboBox);
            // Runs after all combos are filled, so the SelectedIndexChanged handler sets their
            // enabled state for the first report.
            Report_ToolStripComboBox.SelectedIndex = 0;
            exGrid1.AutoGenerateColumns = false;
            exGrid1.ReadOnly = true;
        }

        private static SimpleColFieldInfo Col(string field, string title, int width)
        {
            return new SimpleColFieldInfo { FieldName = field, Title = title, ColWidth = width };
        }

        /// <summary>
        /// 按所选报表统计并重建表格
        /// </summary>
        private void CountReport()
        {
            int sy = dataClass.GetIntValue(StartYear_ToolStripComboBox.Text);
            int sm = dataClass.GetIntValue(StartMonth_ToolStripComboBox.Text);
            int ey = dataClass.GetIntValue(EndYear_ToolStripComboBox.Text);
            int em = dataClass.GetIntValue(EndMonth_ToolStripComboBox.Text);
            // The chosen department level is handed to ReportClass before any report is built.
            rpt.ShowChildDwClass = dataClass.GetIntValue(DwClass_ToolStripComboBox.Text);
            // Unbinds the view and clears both the columns and the grid's column settings, so
            // nothing from the previous report survives into the new layout.
            exGrid1.ExDataView = null;
            exGrid1.Columns.Clear();
            exGrid1.ExColPros.Clear();
            List<SimpleColFieldInfo> cols = new List<SimpleColFieldInfo>();
            switch (Report_ToolStripComboBox.SelectedIndex)
            {
                case 0:
                    // Uses only the years, matching the month combos being disabled for this
                    // report. The loop adds fields count_gz1 to count_gz12; for example, m = 3
                    // gives field count_gz3 titled "3月".
                    rpt.ReportGz_Count(sy, ey);
                    cols.Add(Col("dwName", "部门名称", 20));
                    cols.Add(Col("rs", "人数", 5));
                    for (int m = 1; m <= 12; m++)
                        cols.Add(Col("count_gz" + m, m + "月", 8));
                    cols.Add(Col("count_gz_other", "其他", 8));
                    cols.Add(Col("count_gz_sum", "合计", 10));
                    break;
                case 1:
                    // Without a chosen field the method returns with the grid already cleared and
                    // no view bound.
                    if (Field_ToolStripComboBox.ComboBox.SelectedValue == null)
                        return;
                    string field = Field_ToolStripComboBox.ComboBox.SelectedValue.ToString();
                    rpt.ReportRs(field);
                    rpt.SetRsGrid(exGrid1, field);
                    // A null list tells the step below to skip column building, because SetRsGrid
                    // has set up the grid.
                    cols = null;
                    break;
                case 2:
                    rpt.ReportMonpay(sy, sm, ey, em);
                    cols.Add(Col("dwName", "部门名称", 20));
                    cols.Add(Col("rs", "人次", 5));
                    cols.Add(Col("m_ylbx_gr", "养老个人", 8));
                    cols.Add(Col("m_sybx_gr", "失业个人", 8));
                    cols.Add(Col("m_yb_gr", "医保个人", 8));
                    cols.Add(Col("real_grhj", "个人合计", 9));
                    cols.Add(Col("m_ylbx_qy", "养老企业", 8));
                    cols.Add(Col("m_sybx_qy", "失业企业", 8));
                    cols.Add(Col("m_yb_qy", "医保企业", 8));
                    cols.Add(Col("m_gs_qy", "工伤企业", 8));
                    cols.Add(Col("m_shengyu_qy", "生育企业", 8));
                    cols.Add(Col("real_qyhj", "企业合计", 9));
                    break;
                case 3:
                    // -1 is passed to ReportGz when no account set is selected.
                    int ztbh = Gzzt_ToolStripComboBox.ComboBox.SelectedValue == null ? -1 : (int)Gzzt_ToolStripComboBox.ComboBox.SelectedValue;
                    cols = rpt.ReportGz(sy, sm, ey, em, ztbh);
                    break;
                default:
                    // An unknown or missing selection leaves the grid cleared and unbound.
                    return;
            }
            if (cols != null)
            {
                ShowGridClass sg = new ShowGridClass();
                sg.FillGridFromSimpleFieldList(ref exGrid1, rpt.RptTbl, cols);
            }
            // Bound for every report that gets this far, including report 1, whose columns came
            // from SetRsGrid.
            exGrid1.ExDataView = rpt.RptTbl.DefaultView;
        }

        private void Report_ToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            int i = Report_ToolStripComboBox.SelectedIndex;
            // The year combos stay enabled for all reports. Months are used only by reports 2 and
            // 3, the field only by 1, and the account set only by 3.
            Field_ToolStripComboBox.Enabled = i == 1;
            Gzzt_ToolStripComboBox.Enabled = i == 3;
            StartMonth_ToolStripComboBox.Enabled = i == 2 || i == 3;
            EndMonth_ToolStripComboBox.Enabled = i == 2 || i == 3;
        }

        private void Count_ToolStripButton_Click(object sender, EventArgs e)
        {
            CountReport();
        }

        private void Expand_ToolStripButton_Click(object sender, EventArgs e)
        {
            rpt.ShowAllChildDw(exGrid1);
        }

        private void Fold_ToolStripButton_Click(object sender, EventArgs e)
        {
            rpt.HideAllChildDw(exGrid1);
        }

        private void exGrid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on real cells in the department-name column toggle child rows. The name
            // is compared in lower case so "dwName" matches, and header clicks with index -1 are
            // excluded.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && exGrid1.Columns[e.ColumnIndex].Name.ToLower() == "dwname")
            {
                rpt.HideOrShowChildDw(exGrid1, e.RowIndex);
            }
        }

        private void Excel_ToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.ExportToExcel();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
