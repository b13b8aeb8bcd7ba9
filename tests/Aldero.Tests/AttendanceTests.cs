/*
 * Drives the attendance screens end to end. Each test calls TestDb.Start, seeds rows with DbHelp
 * where it needs them, then shows a form and sets grid cells or combo text. It calls the form's
 * handlers, named as strings, through Click, and checks the saved rows by querying the database.
 * Private members such as exGrid1, paiBan or kq are fetched by name with Get. The roster tests
 * share the static bxInit state: CurrentYear, CurrentMonth and Dw are set before the form is
 * constructed, and the item test checks that saving also updates bxInit.KqXiangMuDict.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aldero;
using Aldero.BaseData;
using ObvoTra;
using Xunit;
using static Aldero.Tests.Dialogs;

namespace Aldero.Tests
{
    /// <summary>
    /// The attendance screens (考勤) driven through their own handlers on the test database.
    /// </summary>
    public class AttendanceTests
    {
        /// <summary>
        /// Writes into the last row of the form's exGrid1, which after the add-new handler is the
        /// row it appended; col is the grid's column name.
        /// </summary>
        static void SetCell(Form f, string col, object value)
        {
            exGrid g = (exGrid)Get<object>(f, "exGrid1");
            g[col, g.RowCount - 1].Value = value;
        }

        /// <summary>
        /// Adds a leave item and a day shift through the two setting forms, then reopens the item
        /// form to delete rows, checking the database and bxInit.KqXiangMuDict after each save.
        /// </summary>
        [Fact]
        public void ItemAndShiftSavedWithWorkingHoursAcrossABreak()
        {
            TestDb.Start();
            using (KqXiangMu f = new KqXiangMu())
            {
                f.Show();
                Click(f, "AddNewToolStripButton_Click");
                exGrid g = (exGrid)Get<object>(f, "exGrid1");
                // entering the new row sets its read-only state from the item's flags
                g.CurrentCell = g["kqName", g.RowCount - 1];
                Assert.False(g.Rows[g.RowCount - 1].ReadOnly);
                SetCell(f, "kqName", "婚假");
                SetCell(f, "ShowTxt", "婚");
                // 21 is the key the later checks look up in bxInit.KqXiangMuDict.
                SetCell(f, "kqCode", (short)21);
                // 视同出勤 picked from the drop-down is stored as its code
                TypeIn(g, "cqLb", g.RowCount - 1, "视同出勤");
                Click(f, "SaveToolStripButton_Click");
                f.Close();
            }
            // The text 视同出勤 comes back as code 3; Convert.ToInt64 accepts whichever integer type
            // the scalar is returned as.
            Assert.Equal(3L, Convert.ToInt64(DbHelp.ExecuteScalar("Select cqLb From kqXiangMu Where kqName='婚假'")));
            // Read straight after the save with no reload, so this checks that the save refreshed
            // the global dictionary.
            Assert.Equal("婚", bxInit.KqXiangMuDict[21].ShowTxt);
            // a fixed item is kept, the new one goes, and the global items follow
            using (KqXiangMu f = new KqXiangMu())
            {
                f.Show();
                exGrid g = (exGrid)Get<object>(f, "exGrid1");
                // On reopening, the stored code is shown as its text again.
                Assert.Equal("视同出勤", g.Rows[g.RowCount - 1].Cells["cqLb"].FormattedValue);
                g.ClearSelection();
                // Row 0 stands for a fixed item and the last row is the new 婚假 item, so the delete
                // has one row to keep and one to drop.
                g.Rows[0].Selected = true;
                g.Rows[g.RowCount - 1].Selected = true;
                // Only this click runs inside Dialogs.Run, the one whose selection includes a
                // fixed item.
                Dialogs.Run(() => Click(f, "DelToolStripButton_Click"));
                Click(f, "SaveToolStripButton_Click");
                f.Close();
            }
            Assert.Null(DbHelp.ExecuteScalar("Select id From kqXiangMu Where kqName='婚假'"));
            Assert.NotNull(DbHelp.ExecuteScalar("Select id From kqXiangMu Where kqCode=1"));
            Assert.False(bxInit.KqXiangMuDict.ContainsKey(21));

            using (BanCiSetForm f = new BanCiSetForm())
            {
                f.Show();
                Click(f, "AddNewToolStripButton_Click");
                SetCell(f, "banCiName", "白班");
                SetCell(f, "banCiCode", (short)11);
                // Times are carried on 30 December 1899, the zero day of OLE Automation dates, so
                // each value is a time of day on that date.
                SetCell(f, "StartTimeA", new DateTime(1899, 12, 30, 8, 0, 0));
                SetCell(f, "EndTimeA", new DateTime(1899, 12, 30, 12, 0, 0));
                SetCell(f, "StartTimeB", new DateTime(1899, 12, 30, 13, 30, 0));
                SetCell(f, "EndTimeB", new DateTime(1899, 12, 30, 18, 0, 0));
                // 30 is in minutes, as the sum below works out.
                SetCell(f, "BreakTimeB", 30);
                Click(f, "SaveToolStripButton_Click");
                f.Close();
            }
            // 4 h in the morning plus 4.5 h in the afternoon less a 30-minute break
            Assert.Equal(480L, Convert.ToInt64(DbHelp.ExecuteScalar("Select WorkingHours From kqBanCi Where banCiName='白班'")));
        }
    
        /// <summary>
        /// Fills one year's holidays from the HolidaySet templates and checks the dates worked out
        /// for a lunar festival and for Qingming.
        /// </summary>
        [Fact]
        public void YearsHolidaysAddedFromTemplatesWithLunarAndQingMingDates()
        {
            TestDb.Start();
            using (HolidayForm f = new HolidayForm())
            {
                f.Show();
                ((ToolStripComboBox)Get<object>(f, "YearToolStripComboBox")).Text = "2024";
                Click(f, "AutoWriteToolStripButton_Click");
                Click(f, "SaveToolStripButton_Click");
                f.Close();
            }
            DataTable t = DbHelp.FillTable_Sqlite("Select HolidayName,HolidayStartDate,HolidayEndDate From kqHolidayData Where theYear=2024");
            // There is one holiday row per template in HolidaySet.
            Assert.Equal(DbHelp.FillTable_Sqlite("Select id From HolidaySet").Rows.Count, t.Rows.Count);
            // 正月初一 to 初三 of 2024 fall on 10 to 12 February; Qingming is 4 April
            DataRow cj = t.Select("HolidayName='春节'")[0];
            Assert.Equal(new DateTime(2024, 2, 10), Convert.ToDateTime(cj["HolidayStartDate"]));
            Assert.Equal(new DateTime(2024, 2, 12), Convert.ToDateTime(cj["HolidayEndDate"]));
            Assert.Equal(new DateTime(2024, 4, 4), Convert.ToDateTime(t.Select("HolidayName='清明节'")[0]["HolidayStartDate"]));
        }
    
        /// <summary>
        /// Saves a National Day holiday with a swapped workday through kqHolidayClass directly. It
        /// then checks the holiday's marks on the year calendar and, for a holiday that crosses the
        /// year end, on the rosters of two months.
        /// </summary>
        [Fact]
        public void CalendarMarksAHolidayAndItsSwappedWorkday()
        {
            TestDb.Start();
            kqHolidayClass hd = new kqHolidayClass();
            hd.LoadData(2025);
            hd.AddNew();
            DataRowView drv = hd.dView[hd.dView.Count - 1];
            drv["HolidayName"] = "国庆节";
            drv["LegalStartDate"] = drv["HolidayStartDate"] = new DateTime(2025, 10, 1);
            drv["LegalEndDate"] = drv["HolidayEndDate"] = new DateTime(2025, 10, 8);
            // 28 September 2025 is a Sunday, given here as the holiday's swapped workday.
            drv["TiaoXiuDate1"] = new DateTime(2025, 9, 28);
            // EndEdit commits the DataRowView edit to its row; without it the values stay pending
            // and SaveData would not see them.
            drv.EndEdit();
            hd.SaveData();

            using (CalendarForm f = new CalendarForm())
            {
                f.Show();
                ((ToolStripComboBox)Get<object>(f, "YearToolStripComboBox")).Text = "2025";
                DataGridView g = (DataGridView)Get<object>(f, "grid1");
                // 2025 starts on a Wednesday (column 2); 1 October is day 273 of the year
                DataGridViewCell oct1 = GridFunctions.GetNextNCell(g, 0, 2, 273);
                // The cell of 1 October holds the month label 10月 rather than a day number.
                Assert.Equal("10月", oct1.Value);
                Assert.Equal(System.Drawing.Color.Red, oct1.Style.ForeColor);
                Assert.Equal("国庆节", oct1.ToolTipText);
                DataGridViewCell sep28 = GridFunctions.GetNextNCell(g, 0, 2, 270);
                Assert.Equal("国庆节调休", sep28.ToolTipText);
                f.Close();
            }

            // a New Year holiday of 2026 that starts on 31 December is red in the roster of both months
            hd.LoadData(2026);
            hd.AddNew();
            drv = hd.dView[hd.dView.Count - 1];
            drv["HolidayName"] = "元旦";
            drv["LegalStartDate"] = drv["HolidayStartDate"] = new DateTime(2025, 12, 31);
            drv["LegalEndDate"] = drv["HolidayEndDate"] = new DateTime(2026, 1, 1);
            drv.EndEdit();
            hd.SaveData();
            // The department tree is rebuilt before the roster forms are shown, as in the roster
            // tests below.
            bxInit.Dw = new DwTreeClass(true);
            foreach (DateTime day in new[] { new DateTime(2025, 12, 31), new DateTime(2026, 1, 1) })
            {
                // Set before each form is constructed, so the form opens on the month of that day.
                bxInit.CurrentYear = day.Year;
                bxInit.CurrentMonth = day.Month;
                using (kqPaiBanForm f = new kqPaiBanForm())
                {
                    f.Show();
                    exGrid g = (exGrid)Get<object>(f, "exGrid1");
                    // This is the header of column day31 in December 2025 and of day1 in January
                    // 2026.
                    Assert.Equal(System.Drawing.Color.Red, g.Columns["day" + day.Day].HeaderCell.Style.ForeColor);
                    f.Close();
                }
            }
        }
    
        /// <summary>
        /// Picks the department in the form's own tree, as a click on it would.
        /// </summary>
        static void PickDw(Form f, string key)
        {
            TreeView tree = (TreeView)Get<object>(f, "DwTreeView");
            // shown first, as 选择部门 does: a hidden tree raises no selection on Mono
            tree.Visible = true;
            // Nodes.Find searches every level by node name. Keys such as 0.91 pair the fatherCode
            // '0' and the dwCode that the test inserts, and [0] throws if no node matches.
            tree.SelectedNode = tree.Nodes.Find(key, true)[0];
        }

        /// <summary>
        /// Seeds a department, one active employee, a membership from 2000 to 3000 and the shift 早班
        /// with code 12. It then builds the March 2023 roster and that month's attendance from it.
        /// </summary>
        [Fact]
        public void MonthsRosterMadeAutomaticallyAndAttendanceFilledAndCountedFromIt()
        {
            TestDb.Start();
            DbHelp.ExecuteNonQuery("Insert Into dwInfo(dwCode,dwName,fatherCode,xh,class) Values (91,'考勤部','0',91,1)");
            DbHelp.ExecuteNonQuery("Insert Into jbxx(id,xm,statue) Values (9101,'排班甲',1)");
            DbHelp.ExecuteNonQuery("Insert Into DwCodeId(MainId,DwCode,StartYear,StartMon,EndYear,EndMon) Values (9101,91,2000,1,3000,12)");
            DbHelp.ExecuteNonQuery("Insert Into kqBanCi(id,banCiName,banCiCode) Values (9101,'早班',12)");
            bxInit.CurrentYear = 2023;
            bxInit.CurrentMonth = 3;
            bxInit.Dw = new DwTreeClass(true);
            using (kqPaiBanForm f = new kqPaiBanForm())
            {
                f.Show();
                PickDw(f, "0.91");
                kqPaiBanClass pb = (kqPaiBanClass)Get<object>(f, "paiBan");
                // Returns the number of rows appended: the one seeded employee.
                Assert.Equal(1, pb.AppendFromJbxx());
                // Code 12 is the seeded 早班 shift.
                pb.dView[0]["day1"] = (short)12;
                Click(f, "AutoWriteToolStripButton_Click");
                Click(f, "SaveToolStripButton_Click");
                f.Close();
            }
            // March 2023 has 23 working days: the shift of the 1st is carried to each of them
            Assert.Equal(23L, Convert.ToInt64(DbHelp.ExecuteScalar("Select PaiBanCqDays From kqPaiBan Where MainId=9101 And theYear=2023 And theMon=3")));
            // The 4th is a Saturday, so its roster cell stays NULL.
            Assert.Equal(DBNull.Value, DbHelp.ExecuteScalar("Select day4 From kqPaiBan Where MainId=9101"));

            using (kqMonDataForm f = new kqMonDataForm())
            {
                f.Show();
                kqMonDataClass kq = (kqMonDataClass)Get<object>(f, "kq");
                Assert.Equal(1, kq.AppendFromJbxx());
                // Attendance is set from the roster before it is counted, and both happen before
                // the save.
                Click(f, "AutoSetCq_ToolStripButton_Click");
                Click(f, "CountCq_ToolStripButton_Click");
                Click(f, "SaveToolStripButton_Click");
                f.Close();
            }
            DataRow r = DbHelp.FillTable_Sqlite("Select * From kqMonData Where MainId=9101 And theYear=2023 And theMon=3").Rows[0];
            Assert.Equal(23L, Convert.ToInt64(r["WillCqDays"]));
            Assert.Equal(23L, Convert.ToInt64(r["RealCqDays"]));
            // HolidayDays 8 matches the eight weekend days counted above; day4, a Saturday, now
            // holds 5 where the roster had NULL.
            Assert.Equal(8L, Convert.ToInt64(r["HolidayDays"]));
            Assert.Equal(5L, Convert.ToInt64(r["day4"]));
        }
    
        /// <summary>
        /// The row is saved first so that it exists in kqPaiBan. The delete and the second save
        /// must then remove it there, leaving a count of 0.
        /// </summary>
        [Fact]
        public void RosterRowDeletedOnTheScreenIsSaved()
        {
            TestDb.Start();
            DbHelp.ExecuteNonQuery("Insert Into dwInfo(dwCode,dwName,fatherCode,xh,class) Values (92,'考勤二部','0',92,1)");
            DbHelp.ExecuteNonQuery("Insert Into jbxx(id,xm,statue) Values (9201,'排班乙',1)");
            DbHelp.ExecuteNonQuery("Insert Into DwCodeId(MainId,DwCode,StartYear,StartMon,EndYear,EndMon) Values (9201,92,2000,1,3000,12)");
            bxInit.Dw = new DwTreeClass(true);
            using (kqPaiBanForm f = new kqPaiBanForm())
            {
                f.Show();
                PickDw(f, "0.92");
                ((kqPaiBanClass)Get<object>(f, "paiBan")).AppendFromJbxx();
                Click(f, "SaveToolStripButton_Click");
                exGrid g = (exGrid)Get<object>(f, "exGrid1");
                g.ClearSelection();
                g.Rows[0].Selected = true;
                Click(f, "DelToolStripButton_Click");
                Click(f, "SaveToolStripButton_Click");
                f.Close();
            }
            Assert.Equal(0L, Convert.ToInt64(DbHelp.ExecuteScalar("Select Count(*) From kqPaiBan Where MainId=9201")));
        }
    }
}
