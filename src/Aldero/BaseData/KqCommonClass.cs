/*
 * Builds the attendance grid's headers for one month and answers holiday questions from the
 * kqHolidayData table. SetKqGridHeader colours and labels the day1..dayN columns using two
 * per-month lookups: holiday days from GetHolidayDict and make-up workdays from GetTiaoXiudayDict.
 * It returns each day's workday flag through DaysWorkYnDict. IsHoliday and IsTiaoXiuDay query a
 * single date, and GetNoShowFields lists the day columns past the month's last day.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ObvoTra;
using System.Drawing;
using Aldero;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    class KqCommonClass
    {
        /// <summary>
        /// Weekends start as non-working and blue, holidays then turn a day red and non-working,
        /// and make-up days finally turn it black and working. Each check runs after the previous
        /// one, so the later one wins. The grid is disabled while columns are restyled, and
        /// DaysWorkYnDict is replaced with a new dictionary holding one entry per day.
        /// </summary>
        public static void SetKqGridHeader(int theYear, int theMon, ObvoTra.exGrid exGrid1, ref Dictionary<int, bool> DaysWorkYnDict)
        {
            exGrid1.Enabled = false;
            int days = 0;
            // dw and ws_name are paired by index to map each DayOfWeek to its Chinese weekday
            // character.
            DayOfWeek[] dw = new DayOfWeek[] { 
                        System.DayOfWeek.Monday,
                        System.DayOfWeek.Tuesday,
                        System.DayOfWeek.Wednesday,
                        System.DayOfWeek.Thursday,
                        System.DayOfWeek.Friday,
                        System.DayOfWeek.Saturday,
                        System.DayOfWeek.Sunday};

            string[] ws_name = new string[] { "一", "二", "三", "四", "五", "六", "日" };
            Dictionary<DayOfWeek, string> dayNames = new Dictionary<DayOfWeek, string>();
            Dictionary<int, string> HolidayDict = GetHolidayDict(theYear, theMon);
            Dictionary<int, string> TiaoXiudayDict = GetTiaoXiudayDict(theYear, theMon);

            for (int i = 0; i < dw.Length; i++)
            {
                dayNames.Add(dw[i], ws_name[i]);
            }

            if (theMon > 0)
            {
                days = DateTime.DaysInMonth(theYear, theMon);
                DaysWorkYnDict = new Dictionary<int, bool>(days);//SatSunWorkDict

                for (int x = 1; x <= days; x++)
                {
                    DateTime a = new DateTime(theYear, theMon, x);
                    string dw_name = dayNames[a.DayOfWeek];
                    string columnName = "day" + x.ToString();
                    DaysWorkYnDict.Add(x, true);
                    exGrid1.Columns[columnName].HeaderCell.Style.ForeColor = Color.Black;
                    exGrid1.Columns[columnName].DefaultCellStyle.ForeColor = Color.Black;
                    if (a.DayOfWeek == System.DayOfWeek.Saturday || a.DayOfWeek == System.DayOfWeek.Sunday)
                    {
                        exGrid1.Columns[columnName].HeaderCell.Style.ForeColor = Color.Blue;
                        exGrid1.Columns[columnName].DefaultCellStyle.ForeColor = Color.Blue;
                        DaysWorkYnDict[x] = false;
                    }

                    string hhname = null;
                    if (HolidayDict.ContainsKey(x))
                    {
                        hhname = HolidayDict[x];
                        exGrid1.Columns[columnName].HeaderCell.ToolTipText = hhname;
                        exGrid1.Columns[columnName].HeaderCell.Style.ForeColor = Color.Red;
                        exGrid1.Columns[columnName].DefaultCellStyle.ForeColor = Color.Red;
                        DaysWorkYnDict[x] = false;
                    }
                    if (TiaoXiudayDict.ContainsKey(x))
                    {
                        hhname = TiaoXiudayDict[x];
                        exGrid1.Columns[columnName].HeaderCell.ToolTipText = hhname + "调休";
                        exGrid1.Columns[columnName].HeaderCell.Style.ForeColor = Color.Black;
                        // Cells go back to the grid's default fore colour while the header stays
                        // black.
                        exGrid1.Columns[columnName].DefaultCellStyle.ForeColor = exGrid1.DefaultCellStyle.ForeColor;
                        DaysWorkYnDict[x] = true;

                    }
                    // Header holds the day number, a blank line, then the weekday character; 1
                    // January 2024 gives "1", two line breaks and "一".
                    exGrid1.Columns[columnName].HeaderText = x.ToString() + "\r\n\r\n" + dw_name;
                }
            }
            exGrid1.Enabled = true;
        }

        private static Dictionary<int, string> GetHolidayDict(int theYear, int theMon)
        {
            // The filter keeps every range that overlaps the month by date, so a range that spans
            // the year end, such as December to January, is found for both months; days outside
            // theMon are dropped below.
            string sql = @"Select HolidayName,HolidayStartDate,HolidayEndDate From kqHolidayData Where HolidayStartDate<? And HolidayEndDate>=?";
            DateTime monStart = new DateTime(theYear, theMon, 1);
            // The two ? parameters bind in order: the first day of the next month as the upper
            // bound, then the first day of theMon as the lower.
            DataTable tbl = dataClass.FillTable(sql, monStart.AddMonths(1), monStart);
            Dictionary<int, string> rst = new Dictionary<int, string>();

            foreach (DataRow row in tbl.Rows)
            {
                DateTime BeginDate = Convert.ToDateTime(row["HolidayStartDate"]);
                DateTime EndDate = Convert.ToDateTime(row["HolidayEndDate"]);
                for (DateTime d = BeginDate; d <= EndDate; d = d.AddDays(1))
                {
                    if (d.Month == theMon)
                    {
                        // Overlapping holidays on one day are joined with "+", so names A and B
                        // give "A+B".
                        if (rst.ContainsKey(d.Day))
                        {
                            rst[d.Day] += "+" + row["HolidayName"].ToString();
                        }
                        else
                        {
                            rst.Add(d.Day, row["HolidayName"].ToString());
                        }
                    }
                }
            }
            return rst;
        }

        private static Dictionary<int, string> GetTiaoXiudayDict(int theYear, int theMon)
        {
            // Filters on the row's theYear column and on the month of any of the three dates. Each
            // date is checked again below because one matching date brings in all three.
            string sql = @"Select HolidayName,TiaoXiuDate1,TiaoXiuDate2,TiaoXiuDate3 From kqHolidayData Where theYear={0} And (Month(TiaoXiuDate1)={1} Or Month(TiaoXiuDate2)={1} Or Month(TiaoXiuDate3)={1})";
            sql = string.Format(sql, theYear, theMon);
            DataTable tbl = dataClass.FillTable(sql);
            Dictionary<int, string> rst = new Dictionary<int, string>();


            foreach (DataRow row in tbl.Rows)
            {
                for (int i = 1; i <= 3; i++)
                {
                    string fdName = "TiaoXiuDate" + i.ToString();
                    if (row[fdName] != DBNull.Value)
                    {
                        DateTime dd = Convert.ToDateTime(row[fdName]);
                        // When two rows name the same day, the first one read keeps it.
                        if (dd.Month == theMon && !rst.ContainsKey(dd.Day))
                            rst.Add(dd.Day, row["HolidayName"].ToString());
                    }
                }
            }
            return rst;

        }





        /// <summary>
        /// 查询考勤日当天是否为节假日
        /// </summary>
        public static Object IsHoliday(DateTime theDate, int theYear)
        {
            // The date is written between # signs, the date literal form of Access SQL. The result
            // is the first matching HolidayName as returned by DbHelp.ExecuteScalar.
            string sql = @"Select HolidayName From kqHolidayData Where theYear={0} And #{1}#>=HolidayStartDate And #{1}#<=HolidayEndDate";
            sql = string.Format(sql, theYear, theDate);
            return DbHelp.ExecuteScalar(sql);
        }

        public static Object IsTiaoXiuDay(DateTime theDate, int theYear)
        {
            // Same shape as IsHoliday, but the date is matched against any of the three make-up
            // date columns.
            string sql = @"Select HolidayName From kqHolidayData Where theYear={0} And (TiaoXiuDate1=#{1}# Or TiaoXiuDate2=#{1}# Or TiaoXiuDate3=#{1}#)";
            sql = string.Format(sql, theYear, theDate);
            return DbHelp.ExecuteScalar(sql);
        }

        /// <summary>
        /// 设置出勤情况明细表中不可以显示的字段
        /// </summary>
        public static string[] GetNoShowFields(int theYear, int theMon)
        {
            // Month 0 means no single month, so no column names are returned.
            if (theMon == 0)
            {
                return null;
            }
            int days = DateTime.DaysInMonth(theYear, theMon);
            // Counting starts at the day after the last one. February 2023 has 28 days, so day29,
            // day30 and day31 are returned, while a 31-day month gives an empty list and so null.
            days++;
            List<string> lst = new List<string>();

            for (int i = days; i <= 31; i++)
            {
                lst.Add("day" + i.ToString());
            }
            if (lst.Count > 0)
            {
                return lst.ToArray();
            }
            return null;

        }




    }
}
