/*
 * Converts between date strings, database values and DateTime, treating 1900-01-01 as the "no
 * date" marker: short or null strings, null and DBNull become that date, and dates at or before it
 * become an empty string or null. It also turns on double buffering for a DataGridView through
 * reflection and wraps a Color as a described property.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Aldero
{
    class FunctionsClass
    {
        public static DateTime MinDate = DateTime.Parse("1900-01-01");
        /// <summary>
        /// 将日期字符串转换为日期
        /// </summary>
        public static DateTime GetDateFromString(string s)
        {
            // MinDate is returned for null strings or strings of seven characters or fewer. A
            // failed TryParse on a longer string gives DateTime.MinValue, not MinDate.
            DateTime dt = MinDate;

            if (s != null && s.Length > 7)
            {
                try
                {
                    DateTime.TryParse(s, out dt);
                }
                catch
                {

                }

            }
            return dt;
        }
        /// <summary>
        /// 得到日期的值，如果日期过小返回空值。禁止日期插入sqlite空值为19000101
        /// </summary>
        public static object GetValueFromDate(DateTime dt)
        {
            object s = null;//禁止sqlite插入19000101
            // The comparison is strict, so MinDate itself and any earlier date, such as
            // DateTime.MinValue, return null.
            if (dt > MinDate)
            {
                s = dt;
            }
            return s;
        }
        public static string GetStringFromDate(DateTime dt)
        {
            string s = "";
            if (dt > MinDate)
            {
                s = dt.ToString("yyyy-MM-dd");
            }
            return s;
        }
        public static DateTime GetDateFromValue(object value)
        {

            if (value != null && value != DBNull.Value)
            {
                // Throws if the value cannot be converted to a date.
                return Convert.ToDateTime(value);
            }
            else
            {
                return MinDate;
            }
        }
        public static void DoubleBuffered(DataGridView dgv, Boolean setting)
        {
            Type dgvtype = dgv.GetType();
            // DoubleBuffered is a protected property of Control, so it is found as a non-public
            // instance property.
            PropertyInfo pi = dgvtype.GetProperty("DoubleBuffered",
                BindingFlags.Instance | BindingFlags.NonPublic);
            pi.SetValue(dgv, setting, null);
        }

    }
    public class myColorClass
    {
        public myColorClass(Color _color)
        {
            color = _color;
        }
        [System.ComponentModel.Description("颜色")]
        [System.ComponentModel.DisplayName("颜色")]
        public Color color { get; set; }
    }
}
