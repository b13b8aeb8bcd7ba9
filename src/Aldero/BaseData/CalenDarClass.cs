/*
 * Marks holidays and make-up workdays on a year calendar grid. For each marked day it colours the
 * cell, sets its tooltip and records a work-type code in WorkLbDict, keyed by the cell's row and
 * column. SetHolidayCell works out the column of 1 January and each date's offset from it, and
 * SetCell and SetTiaoXiuDate locate cells through GridFunctions.GetNextNCell. When kqHolidayData
 * has rows for theYear, their stored ranges and make-up dates are used. Otherwise fixed-date
 * holidays from HolidaySet and three lunar festivals, found by scanning dates, are marked. theYear
 * and a non-null WorkLbDict must be set before SetHolidayCell is called.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using Aldero.BxStruct;
using System.Data;
using System.Drawing;
namespace Aldero.BaseData
{
    class CalenDarClass
    {
        public int theYear { get; set; }
        /// <summary>
        /// Work-type code per cell, keyed by Point with X as the row index and Y as the column
        /// index. A later write for the same cell replaces the earlier one, and the dictionary is
        /// not created in this class.
        /// </summary>
        public Dictionary<Point, int> WorkLbDict { get; set; }


        public void SetHolidayCell(DataGridView grid1)
        {
            DateTime FirstDate = new DateTime(theYear, 1, 1);
            int FirstDayOfWeek = (int)FirstDate.DayOfWeek;//星期天=0
            // Turns Sunday-first numbering into Monday=1 through Sunday=7 so that column 0 is
            // Monday. For example, 1 January 2023 was a Sunday: 0 becomes 7 and FirstColIndex is
            // 6.
            FirstDayOfWeek = FirstDayOfWeek == 0 ? 7 : FirstDayOfWeek;
            int FirstColIndex = FirstDayOfWeek - 1;//第一个日期在日历中的列号

            string sql = "Select * From kqHolidayData Where theYear=" + theYear.ToString();
            DataTable tbl = dataClass.FillTable(sql);
            // Stored holiday data for the year takes priority; the fixed-date and lunar rules
            // below are used only when this query returns no rows.
            if (tbl.Rows.Count > 0)
            {
                foreach (DataRow row in tbl.Rows)
                {
                    string HolidayName = row["HolidayName"].ToString();
                    DateTime xyrqStart = Convert.ToDateTime(row["LegalStartDate"]);
                    DateTime xyrqEnd = Convert.ToDateTime(row["LegalEndDate"]);

                    if (row["HolidayStartDate"] != DBNull.Value && row["HolidayEndDate"] != DBNull.Value)
                    {
                        DateTime BeginDate = Convert.ToDateTime(row["HolidayStartDate"]);
                        DateTime EndDate = Convert.ToDateTime(row["HolidayEndDate"]);
                        // Walks the whole rest range day by day, so a range that crosses the year
                        // end still gets its in-year days marked while the others are skipped.
                        for (DateTime d = BeginDate; d <= EndDate; d = d.AddDays(1))
                        {
                            if (d.Year != theYear) continue;
                            // Offset from 1 January, used as the count of cells to move on from
                            // the first day's cell; for example, 10 February 2024 gives 40.
                            int day = (d - FirstDate).Days;
                            // The legal start day keeps the plain holiday name with code 2 and
                            // bold text. Later legal days get "-假日" with code 2, and the remaining
                            // rest days in the range get "-假日" with code 1.
                            if (d.Date == xyrqStart.Date)
                            {
                                SetCell(grid1, FirstColIndex, day, HolidayName, 2);//上班时间大于0时为工作日,0 仅打卡时间记录，2正常上班
                                DataGridViewCell c1 = GridFunctions.GetNextNCell(grid1, 0, FirstColIndex, day);
                                // The font is set after SetCell, which changes only colour,
                                // tooltip and code.
                                c1.Style.Font = new Font(grid1.DefaultCellStyle.Font.Name, grid1.DefaultCellStyle.Font.Size, FontStyle.Bold);
                            }
                            else if (d.Date > xyrqStart.Date && d.Date <= xyrqEnd.Date)
                            {
                                SetCell(grid1, FirstColIndex, day, HolidayName + "-假日", 2);//上班时间大于0时为工作日,0 仅打卡时间记录，2
                            }
                            else
                            {
                                SetCell(grid1, FirstColIndex, day, HolidayName + "-假日", 1);//上班时间大于0时为工作日,0 仅打卡时间记录，2
                            }


                        }
                    }

                    //调休日期



                    SetTiaoXiuDate(row, "TiaoXiuDate1", FirstDate, HolidayName, grid1, FirstColIndex);
                    // Make-up dates are applied after the range loop, so a make-up date inside the
                    // range ends with black text and code 0.
                    SetTiaoXiuDate(row, "TiaoXiuDate2", FirstDate, HolidayName, grid1, FirstColIndex);
                    SetTiaoXiuDate(row, "TiaoXiuDate3", FirstDate, HolidayName, grid1, FirstColIndex);

                }

            }
            else
            {
                // Fallback for years without stored data: only solar-date holidays, those with
                // NongLiYn false, placed by their start month and day.
                sql = "Select HolidayName,NongLiYn,StartMon,StartDay,EndMon,EndDay From HolidaySet Where Not NongLiYn";
                DataTable tbl1 = dataClass.FillTable(sql);
                foreach (DataRow row in tbl1.Rows)
                {
                    string HolidayName = row["HolidayName"].ToString();
                    int mon = dataClass.GetIntValue(row["StartMon"]);
                    int day = dataClass.GetIntValue(row["StartDay"]);
                    // Qingming's day varies by year, so the stored StartDay is replaced by the
                    // value from exCaldendar.GetQingMingDay.
                    if (HolidayName == "清明节")
                    {
                        day = exCaldendar.GetQingMingDay(theYear);
                    }

                    // Only the start day is marked, with code 2.
                    DateTime aDate = new DateTime(theYear, mon, day);
                    int iday = (aDate - FirstDate).Days;
                    SetCell(grid1, FirstColIndex, iday, HolidayName, 2);
                }

                //设置春节
                int CndayMon = 0, Cnday = 0;
                DateTime bDate = new DateTime(theYear, 3, 1);
                // Scans 1 January to the end of February for lunar month 1 day 1; the first match
                // is marked and the loop stops.
                for (DateTime d = FirstDate; d < bDate; d = d.AddDays(1))
                {
                    exCaldendar.GetChineseDateTime(d, out CndayMon, out Cnday);

                    if (CndayMon == 1 && Cnday == 1)
                    {
                        int iday = (d - FirstDate).Days;
                        SetCell(grid1, FirstColIndex, iday, "春节", 2);
                        break;
                    }

                }
                //设置端午节
                bDate = new DateTime(theYear, 7, 1);
                DateTime sDate = new DateTime(theYear, 5, 1);
                // Lunar 5/5 is searched in May and June only.
                for (DateTime d = sDate; d < bDate; d = d.AddDays(1))
                {
                    exCaldendar.GetChineseDateTime(d, out CndayMon, out Cnday);

                    if (CndayMon == 5 && Cnday == 5)
                    {
                        int iday = (d - FirstDate).Days;
                        SetCell(grid1, FirstColIndex, iday, "端午节", 2);
                        break;
                    }
                }
                //设置中秋节
                bDate = new DateTime(theYear, 10, 10);
                sDate = new DateTime(theYear, 9, 1);
                // Lunar 8/15 is searched from 1 September up to and including 9 October.
                for (DateTime d = sDate; d < bDate; d = d.AddDays(1))
                {
                    exCaldendar.GetChineseDateTime(d, out CndayMon, out Cnday);
                    if (CndayMon == 8 && Cnday == 15)
                    {
                        int iday = (int)(d - FirstDate).Days;
                        SetCell(grid1, FirstColIndex, iday, "中秋节", 2);
                        break;
                    }

                }




            }



        }

        /// <summary>
        /// Marks one make-up date taken from column FdName of a kqHolidayData row: black bold text,
        /// a tooltip of the holiday name plus 调休, and code 0 in WorkLbDict. A null field, or a date
        /// in another year, leaves the grid unchanged.
        /// </summary>
        private void SetTiaoXiuDate(DataRow row, string FdName, DateTime FirstDate, string HolidayName, DataGridView grid1, int FirstColIndex)
        {
            if (row[FdName] != DBNull.Value)
            {
                DateTime tdate = Convert.ToDateTime(row[FdName]);
                if (tdate.Year == theYear)
                {
                    int day = (tdate - FirstDate).Days;
                    DataGridViewCell c1 = GridFunctions.GetNextNCell(grid1, 0, FirstColIndex, day);
                    c1.Style.ForeColor = Color.Black;
                    c1.Style.Font = new Font(grid1.DefaultCellStyle.Font.Name, grid1.DefaultCellStyle.Font.Size, FontStyle.Bold);
                    c1.ToolTipText = HolidayName + "调休";
                    this.WorkLbDict[new Point(c1.RowIndex, c1.ColumnIndex)] = 0;
                }
            }

        }



        /// <summary>
        /// Marks a holiday cell in red, replaces its tooltip with HolidayName and stores WorkDayLb
        /// for the cell. Callers apply any font change afterwards.
        /// </summary>
        private void SetCell(DataGridView grid1, int FirstColIndex, int day, string HolidayName, int WorkDayLb)
        {
            DataGridViewCell c1 = GridFunctions.GetNextNCell(grid1, 0, FirstColIndex, day);
            c1.Style.ForeColor = Color.Red;
            c1.ToolTipText = HolidayName;
            WorkLbDict[new Point(c1.RowIndex, c1.ColumnIndex)] = WorkDayLb;
        }


    }
}
