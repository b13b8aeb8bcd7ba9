/*
 * Holds the holiday calendar for one year at a time. Each row has a legal date range, an actual
 * holiday range and compensatory workday fields. The constructor builds only the empty schema plus
 * an in-memory Days column. LoadData fills the table for a chosen year and remembers that year,
 * which AddNew and AutoWrite then stamp onto new rows. AutoWrite copies in the holidays from the
 * HolidaySet template that the year lacks, converting lunar dates through exCaldendar, and
 * CalcDays keeps Days in step with the actual range. CheckData adds date-order checks on top of
 * the shared required and duplicate checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    class kqHolidayClass:BxBaseClass
    {
        /// <summary>
        /// The year currently loaded, which is 0 until LoadData runs; it is also the cache key that
        /// makes a repeated LoadData for the same year do nothing.
        /// </summary>
        int old_year;
        public kqHolidayClass()
        {
            _TableName = "kqHolidayData";
            // The 1<>1 condition returns no rows, so only the column layout is loaded here.
            string Sql = "Select * From kqHolidayData Where 1<>1";
            string[] fields = { "theYear", "HolidayName",  "LegalStartDate",  "LegalEndDate", "HolidayStartDate", "HolidayEndDate", "TiaoXiuDate1", "TiaoXiuDate2", "TiaoXiuDate3" };
            string[] AllFields= { "id", "theYear", "HolidayName", "LegalStartDate", "LegalEndDate", "HolidayStartDate", "HolidayEndDate", "TiaoXiuDate1", "TiaoXiuDate2", "TiaoXiuDate3" };
            InitTbl(Sql, "id", fields, AllFields,new string[] { "id" });
            // Days is added after InitTbl and is in neither field list; its values are computed in
            // memory by LoadData and CalcDays.
            AddDaysCol();
            NullFields = new string[] {"HolidayName", "LegalStartDate", "LegalEndDate", "HolidayStartDate", "HolidayEndDate" };
            RepeatFields = new Dictionary<string, string>();
            RepeatFields.Add("HolidayName", "假日名称");
        }

        void AddDaysCol()
        {
            DataColumn column = new DataColumn();
            column.DataType = typeof(int);
            column.ColumnName = "Days";
            Tbl.Columns.Add(column);
        }
        /// <summary>
        /// 添加一行
        /// </summary>
        public override DataRow AddNew()
        {
            MaxId++;
            DataRow row = Tbl.NewRow();
            // New rows take the loaded year, so if no year has been loaded yet, theYear is 0.
            row["theYear"] = old_year;
            row["id"] = MaxId;
            Tbl.Rows.Add(row);
            return row;
        }
        public int LoadData(int theYear)
        {
            string Sql = "Select * from kqHolidayData Where theYear=" + theYear.ToString();
            // When the year is unchanged, this returns 0 without touching the table, so a 0 does
            // not by itself mean that the year has no holidays.
            if (theYear != old_year)
            {
                old_year = theYear;
                dap.SelectCommand.CommandText = Sql;
                _tbl.Clear();
                dap.Fill(_tbl);
                TimeSpan SpanTime;
                foreach (DataRow row in Tbl.Rows)
                {
                    // Days counts both ends: 1 Oct to 7 Oct is a span of 6 days, stored as 7. The
                    // casts expect both dates to be present in the stored rows.
                    SpanTime = (DateTime)row["HolidayEndDate"] - (DateTime)row["HolidayStartDate"];
                    row["Days"] = SpanTime.Days + 1;
                }
                // MaxId is re-seeded from the freshly filled rows, and DataChangeYn is cleared
                // because nothing has been edited yet.
                MaxId = GetMaxId();
                DataChangeYn = false;
                return _tbl.Rows.Count;
            }
            else
                return 0;
        }
        /// <summary>
        /// 更新天数
        /// </summary>
        /// <param name="drv"></param>
        public void CalcDays(DataRowView drv)
        {
            // A missing date clears Days instead of leaving a stale count.
            if(drv["HolidayEndDate"]!=DBNull.Value && drv["HolidayStartDate"]!=DBNull.Value)
            {
               TimeSpan SpanTime=(DateTime)drv["HolidayEndDate"] - (DateTime)drv["HolidayStartDate"];
               drv["Days"] = SpanTime.Days + 1;
             }
            else
            {
                drv["Days"] = DBNull.Value;
                
            }
            drv.EndEdit();
        }
        /// <summary>
        /// 自动添加可添加的假日
        /// </summary>
        public void AutoWrite()
        {
            HashSet<string> HolidayHS = new HashSet<string>();
            // Deleted rows are skipped, so a holiday removed on screen but not yet saved counts as
            // absent and is added again.
            foreach (DataRow row in Tbl.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    HolidayHS.Add(row["HolidayName"].ToString());
                }
            }
            //把考勤假日表中记录追加进来，如果前面没存在的
            string Sql = "Select id,HolidayName,NongLiYn,StartMon,StartDay,EndMon,EndDay From HolidaySet";
            DataTable HolidayTable = dataClass.FillTable(Sql);
            foreach (DataRow row in HolidayTable.Rows)
            {
                string hName = row["HolidayName"].ToString();
                // Matching is by name only; a template holiday whose name already exists in the
                // year is left alone, even if its dates differ.
                if (!HolidayHS.Contains(hName))
                {
                    MaxId++;
                    DataRow newRow = Tbl.NewRow();
                    newRow["theYear"] = old_year;
                    newRow["HolidayName"] = hName;
                    newRow["id"] = MaxId;
                    int HolidayStartMon = dataClass.GetIntValue(row["StartMon"]);
                    int HolidayEndMon = dataClass.GetIntValue(row["EndMon"]);
                    int HolidayStartDay = dataClass.GetIntValue(row["StartDay"]);
                    int HolidayEndDay = dataClass.GetIntValue(row["EndDay"]);
                    // For lunar holidays, the template month and day values are lunar. The scan
                    // walks the Gregorian days of the year, converts each one to a lunar month and
                    // day, and replaces the start or end pair with the Gregorian month and day
                    // that matched. Finding the end stops both loops through YesOrNO.
                    if ((bool)row["NongLiYn"])
                    {
                        for (int i = 1; i <= 12; i++)
                        {
                            bool YesOrNO = false;
                            for (int j = 1; j <= DateTime.DaysInMonth(old_year, i); j++)
                            {
                                DateTime t = new System.DateTime(old_year, i, j);
                                int lunMon = 0; int lunDay = 0;
                                exCaldendar.GetChineseDateTime(t, out lunMon, out lunDay);
                                if (lunMon == HolidayStartMon && lunDay == HolidayStartDay)
                                {
                                    HolidayStartMon = t.Month;
                                    HolidayStartDay = t.Day;
                                }
                                if (lunMon == HolidayEndMon && lunDay == HolidayEndDay)
                                {
                                    HolidayEndMon = t.Month;
                                    HolidayEndDay = t.Day;
                                    YesOrNO = true;
                                    break;
                                }
                            }
                            if (YesOrNO)
                            { break; }
                        }
                    }
                    // Qingming takes only its day from exCaldendar.GetQingMingDay for the year;
                    // the month still comes from the template.
                    if (hName == "清明节")
                    {
                        int QingMingDay = exCaldendar.GetQingMingDay(old_year);
                        HolidayStartDay = QingMingDay;
                        HolidayEndDay = QingMingDay;
                    }
                    // The legal and actual ranges start out identical. new DateTime throws if the
                    // month and day do not form a valid date in that year.
                    DateTime CurDate = new DateTime(old_year, HolidayStartMon, HolidayStartDay);
                    newRow["LegalStartDate"] = CurDate;
                    newRow["HolidayStartDate"] = CurDate;
                    CurDate = new DateTime(old_year, HolidayEndMon, HolidayEndDay);
                    newRow["LegalEndDate"] = CurDate;
                    newRow["HolidayEndDate"] = CurDate;
                    Tbl.Rows.Add(newRow);
                    // CalcDays takes a DataRowView, so the view entry wrapping the new DataRow is
                    // looked up to fill Days.
                    DataRowView drv= dView.Cast<DataRowView>().Where(a=>a.Row==newRow).FirstOrDefault();
                    CalcDays(drv);
                }
            }
        }
        /// <summary>
        /// 保存数据前进行数据有效性检查,如果数据有效，返回true,否则返回false
        /// </summary>
        /// <returns></returns>
        public override bool CheckData()
        {
            bool YesOrNo = CheckRepeatNull();
            if (YesOrNo)
            {
                List<string> errStr = new List<string>();
                DateTime LegalStart;
                DateTime LegalEnd;
                DateTime HolidayStart;
                DateTime HolidayEnd;
                foreach (DataRowView drv in dView)
                {
                    // The casts rely on these dates being non-null; all four are listed in
                    // NullFields and were checked by CheckRepeatNull above.
                    LegalStart = (DateTime)drv["LegalStartDate"];
                    LegalEnd = (DateTime)drv["LegalEndDate"];
                    HolidayStart=(DateTime)drv["HolidayStartDate"];
                    HolidayEnd = (DateTime)drv["HolidayEndDate"];
                    // An equal start and end is allowed and gives a one-day holiday; only a start
                    // after the end is reported.
                    if (LegalStart > LegalEnd)
                    {
                        errStr.Add("法定节假日名称:"+drv["HolidayName"].ToString()+",起始日期大于终止日期");
                    }
                    if (HolidayStart > HolidayEnd)
                    {
                        errStr.Add("假日名称:" + drv["HolidayName"].ToString() + ",起始日期大于终止日期");
                    }
                }
                YesOrNo = commonClass.ShowErrForm(errStr);
            }
            return YesOrNo;
        }
    }
}
