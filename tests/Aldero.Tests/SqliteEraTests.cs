/*
 * Tests three data classes against a real SQLite database that TestDb.Start sets up once per run.
 * Each test adds its own worker through AddWorker, so the tests share one database and depend only
 * on the rows they insert. The first test saves a month of day categories and reads back the
 * counts derived from them. The second takes one leave entry through day counting and the
 * annual-leave check. The third groups raw punches into day rows, then feeds those rows to the
 * month form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Aldero;
using Aldero.BaseData;
using ObvoTra;
using Xunit;

namespace Aldero.Tests
{
    /// <summary>
    /// The SQLite-era data classes: monthly attendance, the leave ledger, punches to days.
    /// </summary>
    public class SqliteEraTests
    {
        /// <summary>
        /// A person employed in the root department from 2000 on, with 3 days of annual leave.
        /// </summary>
        static int AddWorker(string kqbh)
        {
            // Start returns at once after its first call, so every test may call it.
            TestDb.Start();
            if (bxInit.Dw == null) bxInit.Dw = new DwTreeClass(true);
            bxInit.Dw.CurrentDwCode = 0;
            // The id is one above the current maximum, so workers added by earlier tests never
            // collide.
            int id = DataClass.GetMaxId("id", "jbxx") + 1;
            DbHelp.ExecuteNonQuery_Sqlite(string.Format("Insert Into jbxx (id,xm,kqbh,statue,nxj) Values ({0},'测试{1}','{1}',1,3)", id, kqbh));
            // Department 0 with a span that reaches year 3000 keeps the worker in the root
            // department for any month the tests use.
            DbHelp.ExecuteNonQuery_Sqlite(string.Format("Insert Into DwCodeId (MainId,DwCode,StartYear,StartMon,EndYear,EndMon) Values ({0},0,2000,1,3000,12)", id));
            // The person dictionary is refilled after both inserts, so lookups made after this see
            // the new worker.
            bxInit.FillPersonDict();
            return id;
        }

        [Fact]
        public void MonthSavedAndReadBackWithDayCounts()
        {
            int id = AddWorker("K901");
            int y = DateTime.Now.Year, m = DateTime.Now.Month;
            // a worker who leaves this month is still on the month's roster
            int left = AddWorker("K905");
            // Status 2 with an end date on the first of the current month makes this worker one
            // who left during the month being loaded.
            DbHelp.ExecuteNonQuery(string.Format("Update jbxx Set statue=2,jssj=#{0}-{1}-01# Where id={2}", y, m, left));
            // ShowIndex 0 is the per-day view, where each dayLbN column holds one day's category.
            kqMonClass mon = new kqMonClass { ShowIndex = 0, currentYear = y, currentMonth = m, MaxDays = DateTime.DaysInMonth(y, m) };
            mon.LoadData();
            Assert.True(mon.AppendFromJbxx() > 0);
            Assert.Contains(mon.dView.Cast<DataRowView>(), r => DataClass.GetIntValue(r["MainId"]) == left);
            DataRowView drv = mon.dView.Cast<DataRowView>().Single(r => DataClass.GetIntValue(r["MainId"]) == id);
            drv["dayLb1"] = (short)1;
            drv["dayLb2"] = (short)2;
            drv["dayLb3"] = (short)7;   // 病假: not a day of attendance
            // The row's cqDays is recomputed before saving, so the saved value reflects the three
            // categories just set.
            mon.MakeOneCqDays(drv);
            Assert.True(mon.SaveData_Sqlite() > 0);
            // Categories 1 and 2 count and 7 does not, so the expected value is 2.
            Assert.Equal(2, DataClass.GetIntValue(DbHelp.ExecuteScalar_Sqlite("Select cqDays From kq_Mon_Data Where MainId=" + id)));

            // the day-count view counts the saved month's categories, saves and reads them back
            mon = new kqMonClass { ShowIndex = 2, currentYear = y, currentMonth = m, MaxDays = DateTime.DaysInMonth(y, m) };
            mon.LoadData();
            mon.AppendFromJbxx();
            mon.ReportAllCq();
            mon.SaveData_Sqlite();
            mon.LoadData();
            drv = mon.dView.Cast<DataRowView>().Single(r => DataClass.GetIntValue(r["MainId"]) == id);
            Assert.Equal(2, DataClass.GetIntValue(drv["cqDays"]));
            Assert.Equal(1, DataClass.GetIntValue(drv["kq1"]));
            Assert.Equal(1, DataClass.GetIntValue(drv["kq2"]));
            Assert.Equal(1, DataClass.GetIntValue(drv["kq7"]));
            // No day has category 5, so no count is stored for it and the cell stays DBNull.
            Assert.Equal(DBNull.Value, drv["kq5"]);

            // a count typed in and saved twice is stored once, and a deleted row takes its counts along
            drv["kq5"] = 2;
            // EndEdit commits the typed value to the row, so the save sees the change.
            drv.EndEdit();
            mon.SaveData_Sqlite();
            mon.SaveData_Sqlite();
            // The id is read before Delete, because a deleted DataRow's current values can no
            // longer be read.
            string kqId = drv["id"].ToString();
            // One row after two saves shows the second save did not insert a duplicate.
            Assert.Equal(1, DataClass.GetIntValue(DbHelp.ExecuteScalar_Sqlite("Select Count(*) From kq_cqDays_Data Where kqCode=5 And kqId=" + kqId)));
            drv.Delete();
            mon.SaveData_Sqlite();
            Assert.Equal(0, DataClass.GetIntValue(DbHelp.ExecuteScalar_Sqlite("Select Count(*) From kq_cqDays_Data Where kqId=" + kqId)));
        }

        [Fact]
        public void HolidayLedgerCountsWorkDaysAndMarksAnnualLeaveOverAllowance()
        {
            int id = AddWorker("K902");
            HolidayLedgerClass ledger = new HolidayLedgerClass();
            // The ledger gets a grid that wraps its own view before any data is loaded.
            ledger.MyGrid = new exGrid { ExDataView = ledger.dView };
            ledger.LoadData(0, 0);
            DataRow row = ledger.AddNew(ledger.GetNameLst().Single(w => w.id == id));
            row["XiuJiaLb"] = Aldero.IxveFenKq.DefKqCode.nxj;
            // Thursday to the next Tuesday: 6 days, of which 4 are work days
            row["StartDate"] = DataClass.GetRq(new DateTime(2026, 3, 5));
            row["EndDate"] = DataClass.GetRq(new DateTime(2026, 3, 10));
            // CalcDays fills days for the last row, which AddNew has just appended.
            ledger.CalcDays(ledger.dView.Count - 1, true);
            // AddWorker gave this worker 3 days of annual leave, and the entry uses 4. CheckNxj
            // therefore writes an error that names both numbers.
            ledger.CheckNxj();
            Assert.Equal(1, ledger.SaveData_Sqlite());

            DataTable saved = DbHelp.FillTable_Sqlite("Select days,err From HolidayLedger Where MainId=" + id);
            Assert.Equal(4, DataClass.GetIntValue(saved.Rows[0]["days"]));
            Assert.Equal("本年度累计年休假天数:4,应休天数:3", saved.Rows[0]["err"]);
        }

        [Fact]
        public void PunchesGroupIntoOneRowPerWorkerDay()
        {
            TestDb.Start();
            DataTable tb = new DataTable();
            foreach (string f in new[] { "bh", "xm", "dw", "week", "KqLou", "memo" }) tb.Columns.Add(f, typeof(string));
            // Times of day are stored as minute values, not as DateTime.
            foreach (string f in new[] { "rq", "InDateA", "OutDateA", "InDateB", "OutDateB", "TotalMinute", "kqlb", "JiaBanMinute", "chiDaoMinute", "zaoTuiMinute", "KqCiShu" }) tb.Columns.Add(f, typeof(int));
            tb.Columns.Add("WeekEndYn", typeof(bool));

            // StartTimeB of (-1, -1) leaves the shift with only period A.
            BanCiStruct bc = new BanCiStruct
            {
                id = 1, StartTimeA = new HourMinuteStruct("08:00"), EndTimeA = new HourMinuteStruct("17:30"),
                StartTimeB = new HourMinuteStruct(-1, -1), BreakMinutesA = 60, WorkingHours = 480, LeastMinute = 240, JiaBanOverTime = 30
            };
            var punches = new List<KqOriginalDataClass>();
            // The punches are out of order, with the day's last one listed first. The checks on
            // InDateA and OutDateA show the grouping still finds the earliest and latest punch.
            foreach (string t in new[] { "2026-03-02 17:35", "2026-03-02 08:05", "2026-03-02 12:00", "2026-03-03 07:55", "2026-03-03 18:45" })
            {
                DateTime d = DateTime.Parse(t);
                punches.Add(new KqOriginalDataClass { bh = "K903", xm = "测试", dw = "本单位", kqDate = d, rq = KqClass.GetRq(d.Date) });
            }
            KqRecordClass rec = new KqRecordClass
            {
                mainTb = tb, OriginalDataLst = punches, DefaultBanciId = 1, BanCiDict = new Dictionary<int, BanCiStruct> { { 1, bc } },
                workerBanciDict = new Dictionary<string, int>(), bhDateBanciDict = new Dictionary<string, int>()
            };
            rec.init();
            rec.ToKqData();

            Assert.Equal(2, tb.Rows.Count);
            DataRow day1 = tb.Rows[0], day2 = tb.Rows[1];
            Assert.Equal(3, day1["KqCiShu"]);
            Assert.Equal(new HourMinuteStruct("08:05").MinuteValue, day1["InDateA"]);
            Assert.Equal(new HourMinuteStruct("17:35").MinuteValue, day1["OutDateA"]);
            // 08:05 against an 08:00 start gives 5 minutes late.
            Assert.Equal(5, day1["chiDaoMinute"]);
            Assert.Equal(2, day1["kqlb"]);          // late
            Assert.Equal(DBNull.Value, day1["JiaBanMinute"]);
            // 07:55 to 18:45 is 650 minutes. Less the 60-minute break, that is 590. The expected
            // overtime of 110 is 590 minus the 480 working minutes.
            Assert.Equal(590, day2["TotalMinute"]);
            Assert.Equal(110, day2["JiaBanMinute"]);
            Assert.Equal(1, day2["kqlb"]);

            // a leave from February marks the March day that has no punches
            int id = AddWorker("K903");
            // The leave starts in the previous month and ends on a March day for which tb has no
            // K903 row.
            DbHelp.ExecuteNonQuery_Sqlite(string.Format("Insert Into HolidayLedger (id,MainId,XiuJiaLb,StartDate,EndDate) Values ({0},{1},{2},{3},{4})",
                DataClass.GetMaxId("id", "HolidayLedger") + 1, id, Aldero.IxveFenKq.DefKqCode.nxj, DataClass.GetRq(new DateTime(2026, 2, 26)), DataClass.GetRq(new DateTime(2026, 3, 4))));
            using (frmMon_Result f = new frmMon_Result())
            {
                f.MakeMonKq(tb);
                // The form's member named data holds the month rows, and dayLb4 is the fourth
                // day's category.
                Assert.Equal(Aldero.IxveFenKq.DefKqCode.nxj, DataClass.GetIntValue(Dialogs.Get<KqDataToMon>(f, "data").dv[0]["dayLb4"]));
            }

            // a worker's own shift holds for every punch of his day, so 09:00 to 18:00 is on time
            BanCiStruct own = bc;
            own.id = 2;
            own.StartTimeA = new HourMinuteStruct("09:00");
            own.EndTimeA = new HourMinuteStruct("18:00");
            rec.BanCiDict.Add(2, own);
            // Under the default 08:00 shift, a 09:00 punch would be an hour late. Mapping K904 to
            // shift 2 is what makes it on time.
            rec.workerBanciDict.Add("K904", 2);
            rec.OriginalDataLst = new List<KqOriginalDataClass>();
            foreach (string t in new[] { "2026-03-04 09:00", "2026-03-04 18:00" })
            {
                DateTime d = DateTime.Parse(t);
                rec.OriginalDataLst.Add(new KqOriginalDataClass { bh = "K904", xm = "测试", dw = "本单位", kqDate = d, rq = KqClass.GetRq(d.Date) });
            }
            rec.init();
            rec.ToKqData();
            // The test expects the row for this rerun to come first in tb, ahead of the rows from
            // the first run.
            Assert.Equal(1, tb.Rows[0]["kqlb"]);
        }
    }
}
