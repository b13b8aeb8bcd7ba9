/*
 * Prints monthly payment reports from a grid through PrintView templates, then checks the laid-out
 * pages, the PDF text and the report settings screen. MonPayGrid builds an in-memory grid with
 * named, typed columns. OpenMonPayReport opens the screen's chosen template on that grid, with
 * placeholder texts and column totals filled in. Preview tests read pages straight from xReport,
 * while print tests send a job, wait for WaitForPdf to find the new file and read it with
 * pdftotext; the screen tests reuse both helpers. The report settings test rewrites
 * kqMonDataForm's rows in PrintReportFiles and restores the shipped row afterward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Aldero;
using Xunit;

namespace Aldero.Tests
{
    /// <summary>
    /// Reports printed from a screen's grid through the shipped print templates (PrintView), on the
    /// CUPS PDF printer that .ci/printer.sh sets up.
    /// </summary>
    public class PrintTests
    {
        /// <summary>
        /// A grid as MonpayForm shows it: bound to the monthly payments, columns named by field.
        /// </summary>
        static ObvoTra.exGrid MonPayGrid(int rows)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("xm", typeof(string));
            tb.Columns.Add("sfzhm", typeof(string));
            tb.Columns.Add("m_ylbx_gr", typeof(decimal));
            tb.Columns.Add("m_sybx_gr", typeof(decimal));
            tb.Columns.Add("m_yb_gr", typeof(decimal));
            for (int i = 1; i <= rows; i++)
            {
                // Row i gets m_ylbx_gr = 100 + i and an ID number that ends in i as four digits;
                // row 3, for example, gives 103 and 110101198001010003.
                tb.Rows.Add("Person" + i, "11010119800101" + i.ToString("0000"), 100m + i, 10m, 2.5m);
            }
            Form frm = new Form();
            ObvoTra.exGrid grid = new ObvoTra.exGrid();
            // Columns are added by hand, one per table column, so each one is named and bound by
            // its field name; decimal columns show two places.
            grid.AutoGenerateColumns = false;
            foreach (DataColumn dc in tb.Columns)
            {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn { Name = dc.ColumnName, DataPropertyName = dc.ColumnName, HeaderText = dc.ColumnName };
                if (dc.DataType == typeof(decimal)) col.DefaultCellStyle.Format = "0.00";
                grid.Columns.Add(col);
            }
            frm.Controls.Add(grid);
            // The grid is placed on a form whose handle is created before ExDataView is bound.
            frm.CreateControl();
            grid.ExDataView = tb.DefaultView;
            return grid;
        }

        /// <summary>
        /// As MonpayForm's 打印预览 and 打印: the report chosen in the combo, from PrintView.
        /// </summary>
        static xlsPrint.xReport OpenMonPayReport(ObvoTra.exGrid grid)
        {
            TestDb.Start();
            ComboBox cb = new ComboBox();
            // FillReportCombox fills the combo with MonPayForm_Gr's report names and returns the
            // list that GetPrintReportFileName uses to map the combo's choice to a template file
            // under PrintViewPath.
            List<string> names = PrintCommon.FillReportCombox("MonPayForm_Gr", cb);
            xlsPrint.xReport rpt = new xlsPrint.xReport(grid, true);
            Assert.True(rpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(cb, names)));
            // These are the values for the template's {部门}, {年} and {月} placeholders; the preview
            // test expects the title 办公室2024年5月社会保险个人缴费表 built from them.
            rpt.ReplaceTextDict.Add("{部门}", "办公室");
            rpt.ReplaceTextDict.Add("{年}", "2024");
            rpt.ReplaceTextDict.Add("{月}", "5");
            DataView dv = grid.ExDataView;
            foreach (string f in new[] { "m_ylbx_gr", "m_sybx_gr", "m_yb_gr" })
            {
                // Each total is DataTable.Compute's Sum over the whole table, kept as a string.
                // For 80 rows, m_ylbx_gr sums 101 through 180 to 11240, and m_sybx_gr gives 10 ×
                // 80 = 800.
                rpt.SumFieldValues.Add(f, dv.Table.Compute("Sum(" + f + ")", "").ToString());
            }
            return rpt;
        }

        [Fact]
        public void LayoutFileGivesTheGridItsHeadersAndColumns()
        {
            TestDb.Start();
            DataTable tb = new DataTable();
            foreach (string f in new[] { "grbh", "xm", "sfzhm" }) tb.Columns.Add(f, typeof(string));
            foreach (string f in new[] { "m_ylbx_gr", "m_sybx_gr", "m_yb_gr" }) tb.Columns.Add(f, typeof(decimal));
            ObvoTra.exGrid grid = new ObvoTra.exGrid();
            ShowGridClass sg = new ShowGridClass();
            // FillGridFromReport builds the grid's columns from the layout file's markers, matched
            // against tb's columns.
            Assert.True(sg.FillGridFromReport("月缴费明细_个人.xml", ref grid, tb, null, true));

            var cols = grid.Columns.Cast<DataGridViewColumn>().ToList();
            Assert.Equal(new[] { "grbh", "xm", "sfzhm", "m_ylbx_gr", "m_sybx_gr", "m_yb_gr" }, cols.Select(c => c.DataPropertyName));
            Assert.Equal(new[] { "个人编号", "姓名", "身份证号码", "养老保险", "失业保险", "医疗保险" }, cols.Select(c => c.HeaderText));
            // the marker row's styles and the column widths (points to pixels)
            Assert.Equal("0.00", grid.Columns["m_ylbx_gr"].DefaultCellStyle.Format);
            Assert.Equal(DataGridViewContentAlignment.MiddleRight, grid.Columns["m_ylbx_gr"].DefaultCellStyle.Alignment);
            // This width comes from the layout's value in points, converted to pixels.
            Assert.Equal(160, grid.Columns["sfzhm"].Width);
            // the layout's jbxx fields make the data classes' select list
            Assert.Equal("j.grbh,j.xm,j.sfzhm", sg.GetJbxxFieldSql("月缴费明细_个人.xml"));

            // a marker the table lacks becomes a placeholder; the columns after it keep their properties
            tb.Columns.Remove("sfzhm");
            ObvoTra.exGrid grid2 = new ObvoTra.exGrid();
            Assert.True(sg.FillGridFromReport("月缴费明细_个人.xml", ref grid2, tb, null, true));
            // There is one column property entry per grid column even with the placeholder, so
            // index 3 still lines up with m_ylbx_gr.
            Assert.Equal(grid2.ColumnCount, grid2.ExColPros.Count);
            Assert.True(grid2.Columns[2].ReadOnly);
            Assert.Equal(ObvoTra.GridColumnInputType.Decimal, grid2.ExColPros[3].ColumnInputType);
        }

        [Fact]
        public void PreviewPagesGridRowsWithHeaderOnEveryPageAndTotalsAtTheEnd()
        {
            ObvoTra.exGrid grid = MonPayGrid(80);
            xlsPrint.xReport rpt = OpenMonPayReport(grid);
            PreviewPrintController pc = new PreviewPrintController();
            // RunPrint with a PreviewPrintController lays the pages out without sending them to a
            // printer, and fills rpt.Pages with each page's rows.
            rpt.RunPrint(pc);

            // Eighty rows must spill past one page, and the controller must have drawn exactly as
            // many pages as the report holds.
            Assert.True(rpt.Pages.Count > 1);
            Assert.Equal(rpt.Pages.Count, pc.GetPreviewPageInfo().Length);
            foreach (var page in rpt.Pages)
            {
                // title with the replaced texts, then the column header row
                Assert.Equal("办公室2024年5月社会保险个人缴费表", page[0].Texts[1]);
                Assert.Equal("姓名", page[1].Texts[2]);
            }
            // Template row 3 is the data row. Texts[1] holds the running number 1 to 80 across all
            // pages, Texts[2] the name and Texts[4] m_ylbx_gr, which is 180.00 for row 80.
            var data = rpt.Pages.SelectMany(p => p).Where(r => r.TemplateRow == 3).ToList();
            Assert.Equal(80, data.Count);
            Assert.Equal(Enumerable.Range(1, 80).Select(i => i.ToString()), data.Select(r => r.Texts[1]));
            Assert.Equal("Person80", data[79].Texts[2]);
            Assert.Equal("180.00", data[79].Texts[4]);
            // the grand total row closes the last page only
            var last = rpt.Pages.Last().Last();
            Assert.Equal(4, last.TemplateRow);
            Assert.Equal("合计", last.Texts[1]);
            Assert.Equal("11240.00", last.Texts[4]);
            Assert.Equal("800.00", last.Texts[5]);
            // Template row 4, the totals row, appears only once in the whole report.
            Assert.Equal(1, rpt.Pages.SelectMany(p => p).Count(r => r.TemplateRow == 4));
        }

        /// <summary>
        /// The PDF the printer writes for a job sent after start, or null after 30 seconds.
        /// </summary>
        internal static string WaitForPdf(DateTime start)
        {
            string pdf = null;
            // These are the two places the CUPS PDF printer may write: the user's PDF folder and
            // the anonymous spool folder.
            string[] dirs = { Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"), "/var/spool/cups-pdf/ANONYMOUS" };
            // Polls every 500 ms up to 60 times, which is 30 seconds, and stops at the first poll
            // that finds a match.
            for (int i = 0; i < 60 && pdf == null; i++)
            {
                Thread.Sleep(500);
                // Among nonempty PDFs written at or after start in either existing folder, the
                // most recently written one wins, so an older file left by an earlier job is
                // ignored.
                pdf = dirs.Where(Directory.Exists).SelectMany(d => new DirectoryInfo(d).GetFiles("*.pdf"))
                    .Where(f => f.LastWriteTime >= start && f.Length > 0).OrderBy(f => f.LastWriteTime).Select(f => f.FullName).LastOrDefault();
            }
            return pdf;
        }

        /// <summary>
        /// The text of a printed PDF, laid out as on the page.
        /// </summary>
        internal static string PdfText(string pdf)
        {
            Assert.NotNull(pdf);
            // Waits half a second more after the file first shows a nonzero length, before
            // pdftotext reads it.
            Thread.Sleep(500);
            // With -layout, pdftotext keeps each printed row on one text line, and "-" sends the
            // text to standard output; the output is read fully before waiting for exit.
            Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        [Fact]
        public void PrintToThePdfPrinterWritesTheGridValues()
        {
            ObvoTra.exGrid grid = MonPayGrid(3);
            xlsPrint.xReport rpt = OpenMonPayReport(grid);
            DateTime start = DateTime.Now.AddSeconds(-1);
            rpt.Print(1);

            string pdf = WaitForPdf(start);
            Assert.NotNull(pdf);
            Thread.Sleep(500);
            Process p = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            // For three rows, Person2 is the middle row and 110101198001010003 is row 3's ID.
            // 103.00 is row 3's m_ylbx_gr, and 306.00 is the column total, 101 + 102 + 103.
            Assert.Contains("Person2", text);
            Assert.Contains("110101198001010003", text);
            Assert.Contains("103.00", text);
            Assert.Contains("306.00", text);
        }

        [Fact]
        public void ReportSettingsAddAndDeleteAScreensReportsThatTheComboThenOffers()
        {
            TestDb.Start();
            bool saved = false;
            try
            {
                // SetReport opens the report settings form for kqMonDataForm; its result is kept
                // in saved and checked after the dialog is gone.
                List<string> seen = Dialogs.Run(() => saved = PrintCommon.SetReport("kqMonDataForm"), f =>
                {
                    PrintReportSetForm frm = f as PrintReportSetForm;
                    if (frm == null) return false;
                    ObvoTra.exGrid grid = (ObvoTra.exGrid)frm.Controls.Find("exGrid1", true)[0];
                    // The screen starts with exactly one report, which is deleted; then a new row
                    // is added and filled in, saved, and the form is exited.
                    Assert.Equal(1, grid.RowCount);
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    frm.DelToolStripButton.PerformClick();
                    frm.AddToolStripButton.PerformClick();
                    // The added row is taken as the last one in the grid's data view; EndEdit
                    // commits both values before Save.
                    DataRowView drv = grid.ExDataView[grid.ExDataView.Count - 1];
                    drv["ReportName"] = "考勤汇总";
                    drv["ReportFileName"] = "考勤汇总.xml";
                    drv.EndEdit();
                    frm.SaveToolStripButton.PerformClick();
                    frm.ExitToolStripButton.PerformClick();
                    return true;
                });
                // Only the report settings dialog, with the title 报表设置, came up during the run.
                Assert.Equal(new[] { "报表设置" }, seen);
                Assert.True(saved);
                ComboBox cb = new ComboBox();
                // Reads the result back through the same combo path the screens use: the new
                // report is now the only choice, and it maps to its file.
                List<string> names = PrintCommon.FillReportCombox("kqMonDataForm", cb);
                Assert.Equal(new[] { "考勤汇总" }, cb.Items.Cast<string>());
                Assert.Equal("考勤汇总.xml", PrintCommon.GetPrintReportFileName(cb, names));
            }
            finally
            {
                // the attendance screen's print tests go on with its own report, as schema.sql ships it
                DbHelp.ExecuteNonQuery("Delete From PrintReportFiles Where FormName='kqMonDataForm'");
                // Runs whether the test passed or failed; it deletes every kqMonDataForm row
                // first, so the shipped id 6 row is inserted once.
                DbHelp.ExecuteNonQuery("Insert Into PrintReportFiles(id,FormName,ReportName,ReportFileName) Values (6,'kqMonDataForm','月考勤表','月考勤表.xml')");
            }
        }

        [Fact]
        public void LandscapePrintKeepsItsPageFooter()
        {
            TestDb.Start();
            // Any grid serves here, since only the template's title and its footer page numbers
            // are checked.
            xlsPrint.xReport rpt = new xlsPrint.xReport(MonPayGrid(3), true);
            // 工资收入统计's template: A4 landscape, footer 第&P页 共&N页
            Assert.True(rpt.OpenXml(bxInit.PrintViewPath + "工资收入统计表.xml"));
            DateTime start = DateTime.Now.AddSeconds(-1);
            rpt.Print(1);
            string text = PdfText(WaitForPdf(start));
            Assert.Contains("工资收入统计表", text);
            // The footer's &P and &N become the page number and page count, which is one of one
            // for three rows.
            Assert.Contains("第1页 共1页", text);
        }

        [Fact]
        public void TaxPrintHeadsTheCumulativeTaxWithTheGridsTitle()
        {
            TestDb.Start();
            bxInit.Dw = new Aldero.BaseData.DwTreeClass(true);
            using (GrSdsCalcMonForm f = new GrSdsCalcMonForm())
            {
                f.Show();
                DateTime start = DateTime.Now.AddSeconds(-1);
                Dialogs.Click(f, "Print_ToolStripMenuItem_Click");
                string text = PdfText(WaitForPdf(start));
                // The expected text is read from the shown grid's column header, so the check
                // follows whatever title the screen gives sds_lj_ynssde.
                Assert.Contains(Dialogs.Get<ObvoTra.exGrid>(f, "exGrid1").Columns["sds_lj_ynssde"].HeaderText, text);
                f.Close();
            }
        }
    }
}
