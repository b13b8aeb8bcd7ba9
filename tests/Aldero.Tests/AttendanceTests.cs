using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Aldero;
using Aldero.BaseData;
using ObvoTra;
using Xunit;

namespace Aldero.Tests
{
    /// <summary>
    /// The attendance screens (考勤) driven through their own handlers on the test database.
    /// </summary>
    public class AttendanceTests
    {
        static object Field(Form f, string name)
        {
            return f.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
        }

        static void Click(Form f, string handler)
        {
            f.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
        }

        static void SetCell(Form f, string col, object value)
        {
            exGrid g = (exGrid)Field(f, "exGrid1");
            g[col, g.RowCount - 1].Value = value;
        }

        [Fact]
        public void ItemAndShiftSavedWithWorkingHoursAcrossABreak()
        {
            TestDb.Start();
            using (KqXiangMu f = new KqXiangMu())
            {
                f.Show();
                Click(f, "AddNewToolStripButton_Click");
                SetCell(f, "kqName", "婚假");
                SetCell(f, "ShowTxt", "婚");
                SetCell(f, "cqLb", (short)3);
                SetCell(f, "kqCode", (short)21);
                Click(f, "SaveToolStripButton_Click");
                f.Close();
            }
            Assert.Equal(3L, Convert.ToInt64(DbHelp.ExecuteScalar("Select cqLb From kqXiangMu Where kqName='婚假'")));
            Assert.Equal("婚", bxInit.KqXiangMuDict[21].ShowTxt);

            using (BanCiSetForm f = new BanCiSetForm())
            {
                f.Show();
                Click(f, "AddNewToolStripButton_Click");
                SetCell(f, "banCiName", "白班");
                SetCell(f, "banCiCode", (short)11);
                SetCell(f, "StartTimeA", new DateTime(1899, 12, 30, 8, 0, 0));
                SetCell(f, "EndTimeA", new DateTime(1899, 12, 30, 12, 0, 0));
                SetCell(f, "StartTimeB", new DateTime(1899, 12, 30, 13, 30, 0));
                SetCell(f, "EndTimeB", new DateTime(1899, 12, 30, 18, 0, 0));
                SetCell(f, "BreakTimeB", 30);
                Click(f, "SaveToolStripButton_Click");
                f.Close();
            }
            // 4 h in the morning plus 4.5 h in the afternoon less a 30-minute break
            Assert.Equal(480L, Convert.ToInt64(DbHelp.ExecuteScalar("Select WorkingHours From kqBanCi Where banCiName='白班'")));
        }
    }
}
