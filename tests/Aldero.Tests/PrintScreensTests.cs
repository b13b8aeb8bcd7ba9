/*
 * Drives each printing screen's four print menu handlers on a shown form, and checks that none
 * throws on the UI thread and that printing reaches the PDF printer. One test fills a one-person
 * year payment case and reads the printed PDF's text. Another opens the preview and presses the
 * preview's own print button. Each test first calls TestDb.Start() and sets bxInit.Dw to a new
 * DwTreeClass before it makes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Aldero;
using Xunit;
using static Aldero.Tests.Dialogs;

namespace Aldero.Tests
{
    /// <summary>
    /// Each printing screen's 打印预览, 打印 (to the PDF printer), 页面设置 and 报表设置.
    /// </summary>
    public class PrintScreensTests
    {
        [Theory]
        [InlineData(typeof(MonpayForm))]
        [InlineData(typeof(gz_countForm))]
        [InlineData(typeof(GrSdsCalcMonForm))]
        [InlineData(typeof(kqMonDataForm))]
        [InlineData(typeof(pay_Year))]
        public void PrintingScreenPreviewsPrintsSetsUpAndSetsReports(Type formType)
        {
            TestDb.Start();
            bxInit.Dw = new Aldero.BaseData.DwTreeClass(true);
            List<Exception> errors = new List<Exception>();
            // Exceptions that the WinForms loop catches while a handler runs do not reach xUnit on
            // their own, so they are collected here and the first one is reported at the end. The
            // handler is removed in finally so that later tests do not add to this list.
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            try
            {
                using (Form f = (Form)Activator.CreateInstance(formType))
                {
                    f.Show();
                    Application.DoEvents();
                    // The four handlers run in this order on the same form; each is called through
                    // Click, and any dialog it opens is closed by the callback.
                    foreach (string h in new[] { "PrintViewToolStripMenuItem_Click", "Print_ToolStripMenuItem_Click", "PrintSet_ToolStripMenuItem_Click", "SetReportToolStripMenuItem_Click" })
                    {
                        // Taken a second early so that a PDF stamped in the same second as the
                        // click still passes WaitForPdf's LastWriteTime >= start filter.
                        DateTime start = DateTime.Now.AddSeconds(-1);
                        Dialogs.Run(() => Click(f, h), d => { d.Close(); return true; }, DialogResult.Cancel);
                        // Only the print handler is checked for output; preview, page setup and
                        // report settings only have to run without error.
                        if (h == "Print_ToolStripMenuItem_Click")
                            Assert.True(PrintTests.WaitForPdf(start) != null, formType.Name + " printed no PDF");
                    }
                    f.Close();
                }
            }
            finally { Application.ThreadException -= onError; }
            Assert.True(errors.Count == 0, errors.Count > 0 ? errors[0].ToString() : "");
        }

        [Fact]
        public void YearPaymentsPrintKeepsTheDifferenceColumnOnThePage()
        {
            TestDb.Start();
            // Sets up one unit, 96, and one person, 9601, assigned to it, with a 2021 January to
            // December rate of 720 and a January payment of 720.
            DbHelp.ExecuteNonQuery("Insert Into dwInfo(dwCode,dwName,fatherCode,class,xh,HaveChildYn,m_xh) Values (96,'打印测试部','0',1,96,0,96)");
            DbHelp.ExecuteNonQuery("Insert Into jbxx(id,xm,statue) Values (9601,'打印甲',1)");
            DbHelp.ExecuteNonQuery("Insert Into DwCodeId(MainId,DwCode,StartYear,StartMon,EndYear,EndMon) Values (9601,96,2000,1,3000,12)");
            DbHelp.ExecuteNonQuery("Insert Into jnbz(id,MainId,qsYear,qsMon,zzYear,zzMon,ylbx_gr) Values (9601,9601,2021,1,2021,12,720)");
            DbHelp.ExecuteNonQuery("Insert Into monPay(id,MainId,theYear,theMon,m_ylbx_gr) Values (9601,9601,2021,1,720)");
            bxInit.Dw = new Aldero.BaseData.DwTreeClass(true);
            using (Form f = new pay_Year())
            {
                f.Show();
                Dialogs.ChooseDw(f, "0.96");
                Get<ToolStripComboBox>(f, "YearToolStripComboBox").SelectedItem = "2021";
                DateTime start = DateTime.Now.AddSeconds(-1);
                Click(f, "Print_ToolStripMenuItem_Click");
                string text = PrintTests.PdfText(PrintTests.WaitForPdf(start));
                // The person's line must show 720.00, 8640.00 and 7920.00 in that order and end
                // there; 8640.00 less 720.00 gives the last figure, 7920.00.
                Assert.Matches(@"打印甲.*720\.00 +8640\.00 +7920\.00\r?\n", text);
                f.Close();
            }
        }

        [Fact]
        public void PreviewsPrintButtonPrintsTheReport()
        {
            TestDb.Start();
            bxInit.Dw = new Aldero.BaseData.DwTreeClass(true);
            using (Form f = new kqMonDataForm())
            {
                f.Show();
                List<System.Drawing.Printing.PrintAction> printed = new List<System.Drawing.Printing.PrintAction>();
                System.Drawing.Printing.PrintEventHandler onEnd = (s, e) => printed.Add(e.PrintAction);
                // Records each print job's PrintAction on the report printer's document; the
                // handler is unsubscribed before the assertion so it does not outlive the test.
                xlsPrint.Printer.pd.EndPrint += onEnd;
                // the preview's own print button, as a click on it
                Dialogs.Run(() => Click(f, "PrintViewToolStripMenuItem_Click"), d =>
                {
                    // Mono's status box while the pages are made closes by itself
                    if (!(d is PrintPreviewDialog)) return true;
                    ToolBar bar = d.Controls.OfType<ToolBar>().First();
                    ToolBarButton print = bar.Buttons.Cast<ToolBarButton>().First(b => b.ToolTipText == "Print");
                    // OnButtonClick is non-public on ToolBar, so reflection is used to raise the
                    // click just as a press of the Print button would.
                    typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(print) });
                    return false;
                }, DialogResult.Cancel);
                xlsPrint.Printer.pd.EndPrint -= onEnd;
                // sent to the printer, not only drawn in the preview
                Assert.Contains(printed, a => a != System.Drawing.Printing.PrintAction.PrintToPreview);
                f.Close();
            }
        }
    }
}
