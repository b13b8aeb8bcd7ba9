/*
 * Shared helpers for attendance: day numbers, holiday lists, shift schedules, rest-time overlap,
 * the monthly attendance table layout and the list of active staff. Schedules are keyed by
 * GetKqbhDateKey, which joins an attendance number to a day number. A record for the same person
 * and day can then be found in one lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace Aldero
{
    /// <summary>
    /// 考勤公用函数：日期序号、节假日、排班、打卡数据转月考勤
    /// </summary>
    static class KqClass
    {
        /// <summary>
        /// 日期转为2000-01-01起的天数
        /// </summary>
        public static int GetRq(DateTime dt)
        {
            return DataClass.GetRq(dt);
        }

        public static DateTime GetDateTimeFromRq(int rq)
        {
            return DataClass.GetDateTimeFromRqInt(rq);
        }

        /// <summary>
        /// 某年的节假日，没有时返回空列表
        /// </summary>
        public static List<xmlData.HolidayData> GetHdlst(int year)
        {
            // Returns an empty list instead of null, so callers can loop over the result without a
            // null check.
            return xmlData.MainXml.GetHolidayData(year) ?? new List<xmlData.HolidayData>();
        }

        /// <summary>
        /// 考勤编号+日期的键
        /// </summary>
        public static string GetKqbhDateKey(string kqbh, int rq)
        {
            // For example, number A01 on day 100 gives "A01_100".
            return kqbh + "_" + rq.ToString();
        }

        /// <summary>
        /// 排班：考勤编号_日期 → 班次，0为休息
        /// </summary>
        public static Dictionary<string, int> GetPaiBanBanCi(int year, int maxMonth, int minMonth)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();
            DataTable tbl = new DataTable();
            // The signature takes maxMonth before minMonth. If callers swap them, the range
            // selects no rows.
            string sql = "Select j.kqbh,p.* From kqPaiBan As p Inner Join jbxx As j On p.MainId=j.id Where p.theYear=@y And p.theMon>=@m1 And p.theMon<=@m2";
            using (SQLiteCommand cmd = new SQLiteCommand(sql, bxInit.HrConn))
            {
                cmd.Parameters.AddWithValue("@y", year);
                cmd.Parameters.AddWithValue("@m1", minMonth);
                cmd.Parameters.AddWithValue("@m2", maxMonth);
                using (SQLiteDataAdapter dap = new SQLiteDataAdapter(cmd))
                    dap.Fill(tbl);
            }
            foreach (DataRow row in tbl.Rows)
            {
                string kqbh = row["kqbh"].ToString();
                int mon = DataClass.GetIntValue(row["theMon"]);
                // Only the real days of the month are read, so day29 to day31 are skipped in
                // shorter months. For February 2023 that means day1 to day28.
                for (int d = 1; d <= DateTime.DaysInMonth(year, mon); d++)
                {
                    // The indexer assignment lets a later row for the same person and month
                    // overwrite an earlier one instead of throwing.
                    dict[GetKqbhDateKey(kqbh, GetRq(new DateTime(year, mon, d)))] = DataClass.GetIntValue(row["day" + d.ToString()]);
                }
            }
            return dict;
        }

        /// <summary>
        /// 签到到签退之间与各非工作时间段重叠的分钟数
        /// </summary>
        public static int GetNoWorkMinute(List<TimeToTimeStruct> lst, int inMin, int outMin)
        {
            int minute = 0;
            foreach (TimeToTimeStruct t in lst)
            {
                // Overlap is the earlier end minus the later start. For example, in at 480 and out
                // at 1020 against a rest period of 720 to 780 gives 780 - 720 = 60. A negative
                // result means no overlap and is skipped.
                int m = Math.Min(outMin, t.EndTime.MinuteValue) - Math.Max(inMin, t.StartTime.MinuteValue);
                if (m > 0) minute += m;
            }
            return minute;
        }

        /// <summary>
        /// 月考勤表的列
        /// </summary>
        public static void initKq_Mon_Tb(DataTable tbl)
        {
            foreach (string fd in new string[] { "bh", "xm", "dw" })
            {
                tbl.Columns.Add(fd, typeof(string));
            }
            tbl.Columns.Add("WeekEndYn", typeof(bool));
            foreach (string fd in new string[] { "theYear", "theMon", "id", "cqDays", "cqTimeSum", "ChiDaoCiShu", "ZaoTuiCiShu", "JiaBanCiShu", "JiaBanMinute", "chiDaoMinute", "zaoTuiMinute" })
            {
                tbl.Columns.Add(fd, typeof(int));
            }
            // There are always 31 day columns, whatever the month length.
            for (int i = 1; i <= 31; i++)
            {
                tbl.Columns.Add("dayTimes" + i.ToString(), typeof(int));
            }
            for (int i = 1; i <= 31; i++)
            {
                tbl.Columns.Add("dayLb" + i.ToString(), typeof(short));
            }
            foreach (short kqCode in bxInit.KqXiangMuDict.Keys)
            {
                tbl.Columns.Add("kq" + kqCode.ToString(), typeof(int));
            }
            // kq0 is added after the loop, so KqXiangMuDict must not hold code 0, or Columns.Add
            // throws a duplicate-name error.
            tbl.Columns.Add("kq0", typeof(int));
        }

        /// <summary>
        /// 在职人员：考勤编号 → 姓名、部门、档案id
        /// </summary>
        public static Dictionary<string, WorkerInfoStruct> GetWorkerBhData()
        {
            Dictionary<string, WorkerInfoStruct> dict = new Dictionary<string, WorkerInfoStruct>();
            // year*12+month turns a year and month into one integer, so ranges that cross a year
            // boundary compare correctly. Only staff with status 1, a non-empty attendance number
            // and a department period that covers the current month are selected.
            string sql = "Select j.id,j.xm,j.kqbh,c.dwCode From jbxx As j Inner Join DwCodeId As c On j.id=c.MainId Where j.statue=1 And j.kqbh<>'' And c.StartYear*12+c.StartMon<=@ym And c.EndYear*12+c.EndMon>=@ym";
            DataTable tbl = new DataTable();
            using (SQLiteCommand cmd = new SQLiteCommand(sql, bxInit.HrConn))
            {
                cmd.Parameters.AddWithValue("@ym", DateTime.Now.Year * 12 + DateTime.Now.Month);
                using (SQLiteDataAdapter dap = new SQLiteDataAdapter(cmd))
                    dap.Fill(tbl);
            }
            foreach (DataRow row in tbl.Rows)
            {
                string kqbh = row["kqbh"].ToString();
                // When several department rows match one attendance number, the first row returned
                // is kept.
                if (dict.ContainsKey(kqbh)) continue;
                WorkerInfoStruct wk = new WorkerInfoStruct();
                wk.xm = row["xm"].ToString();
                wk.kqBh = kqbh;
                wk.dwCode = DataClass.GetShortValue(row["dwCode"]);
                wk.MainId = DataClass.GetIntValue(row["id"]);
                dict.Add(kqbh, wk);
            }
            return dict;
        }
    }
}
