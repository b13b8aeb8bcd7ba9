/*
 * Chinese calendar helpers over one shared ChineseLunisolarCalendar: a formula for the April day
 * of Qingming, and conversions between Gregorian dates and lunar months that fold a leap month
 * into the month it repeats.
 */
using System;
using System.Globalization;

namespace Aldero
{
    /// <summary>
    /// 农历与节气
    /// </summary>
    static class exCaldendar
    {
        static readonly ChineseLunisolarCalendar cal = new ChineseLunisolarCalendar();

        /// <summary>
        /// 清明节是4月几日：[Y*0.2422+C]-[Y/4]，Y为年份后两位
        /// </summary>
        public static int GetQingMingDay(int year)
        {
            int y = year % 100;
            double c = year >= 2000 ? 4.81 : 5.59;
            // Casts drop fractions, e.g. for 2024, y=24 and 24*0.2422+4.81=10.62 gives 10, minus
            // 24/4=6, which is April 4.
            return (int)(y * 0.2422 + c) - y / 4;
        }

        /// <summary>
        /// 公历日期的农历月、日（闰月记为所闰的月份）
        /// </summary>
        public static void GetChineseDateTime(DateTime dt, out int lunarMon, out int lunarDay)
        {
            int year = cal.GetYear(dt);
            int mon = cal.GetMonth(dt);
            int leap = cal.GetLeapMonth(year);
            // The calendar numbers the leap month and each later month one higher, e.g. with
            // leap=5 months 5 and 6 become 4 and 5.
            if (leap > 0 && mon >= leap) mon--;
            lunarMon = mon;
            lunarDay = cal.GetDayOfMonth(dt);
        }

        /// <summary>
        /// 农历年月日（非闰月）转公历日期
        /// </summary>
        public static DateTime NongLiToSolar(int lunarYear, int lunarMon, int lunarDay)
        {
            int leap = cal.GetLeapMonth(lunarYear);
            // Reverses that shift, so the leap month itself is never returned.
            int mon = (leap > 0 && lunarMon >= leap) ? lunarMon + 1 : lunarMon;
            return cal.ToDateTime(lunarYear, mon, lunarDay, 0, 0, 0, 0);
        }
    }
}
