using System;
using System.Collections.Generic;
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
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            try
            {
                using (Form f = (Form)Activator.CreateInstance(formType))
                {
                    f.Show();
                    Application.DoEvents();
                    foreach (string h in new[] { "PrintViewToolStripMenuItem_Click", "Print_ToolStripMenuItem_Click", "PrintSet_ToolStripMenuItem_Click", "SetReportToolStripMenuItem_Click" })
                    {
                        DateTime start = DateTime.Now.AddSeconds(-1);
                        Dialogs.Run(() => Click(f, h), d => { d.Close(); return true; }, DialogResult.Cancel);
                        if (h == "Print_ToolStripMenuItem_Click")
                            Assert.True(PrintTests.WaitForPdf(start) != null, formType.Name + " printed no PDF");
                    }
                    f.Close();
                }
            }
            finally { Application.ThreadException -= onError; }
            Assert.True(errors.Count == 0, errors.Count > 0 ? errors[0].ToString() : "");
        }
    }
}
