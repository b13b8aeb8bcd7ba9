/*
 * Shows one year as a grid with seven columns, Monday first, and one row per week. On load the
 * form fills the year combo, clears InitYn and draws the grid. Later year changes redraw it
 * through ShowData. ShowData writes each day into the cells, then hands the grid to CalenDarClass
 * to mark the holiday cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Aldero.BaseData;

namespace Aldero
{
    /// <summary>
    /// 工作日历：一年按周排列，节假日红色，调休上班日加粗
    /// </summary>
    public partial class CalendarForm : Form
    {
        /// <summary>
        /// Starts true so that ShowData returns at once while the year combo is filled. Load clears
        /// it before the first draw.
        /// </summary>
        bool InitYn = true;

        public CalendarForm()
        {
            InitializeComponent();
        }

        private void CalendarForm_Load(object sender, EventArgs e)
        {
            commonClass.FillYearCombo(YearToolStripComboBox.ComboBox);
            InitYn = false;
            ShowData();
        }

        private void ShowData()
        {
            if (InitYn) return;
            int year = dataClass.GetIntValue(YearToolStripComboBox.Text);
            DateTime FirstDate = new DateTime(year, 1, 1);
            // 星期一为第一列，与 CalenDarClass 一致
            int FirstColIndex = ((int)FirstDate.DayOfWeek + 6) % 7;
            int days = DateTime.IsLeapYear(year) ? 366 : 365;
            grid1.Rows.Clear();
            // Gives the ceiling of (lead cells + days)/7. For example, a year that starts on a
            // Sunday with 365 days needs (6+365+6)/7=53 rows.
            grid1.Rows.Add((FirstColIndex + days + 6) / 7);
            for (int i = 0; i < days; i++)
            {
                DateTime d = FirstDate.AddDays(i);
                // 每月1日显示月份
                GridFunctions.GetNextNCell(grid1, 0, FirstColIndex, i).Value = d.Day == 1 ? d.Month.ToString() + "月" : d.Day.ToString();
            }
            CalenDarClass cal = new CalenDarClass();
            cal.theYear = year;
            cal.WorkLbDict = new Dictionary<Point, int>();
            cal.SetHolidayCell(grid1);
        }

        private void YearToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
