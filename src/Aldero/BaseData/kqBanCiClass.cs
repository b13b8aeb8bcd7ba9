/*
 * Manages the attendance shift table. Each row is a shift with up to two time segments, A and B,
 * and each segment has a start, an end and a number of break minutes. The constructor loads all
 * rows, marks name and code for the duplicate check, and seeds MaxId so that AddNew can number new
 * rows locally. CheckData runs the shared required and duplicate check, then tidies half-filled
 * segments and validates each segment's length through GetMinute. WriteWorkingHours stores the
 * summed minutes of both segments, and GetHours turns that stored minute count into hours.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    /// <summary>
    /// 考勤班次管理
    /// </summary>
    class kqBanCiClass : BxBaseClass
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public kqBanCiClass()
        {
            _TableName = "kqBanCi";
            string Sql = "Select * from kqBanCi";
            string[] fields = new string[] { "banCiName", "banCiCode", "StartTimeA", "EndTimeA", "BreakTimeA", "StartTimeB", "EndTimeB","BreakTimeB","OverTimeNum" ,"WorkingHours"};
            string[] AllFields = new string[] { "id", "banCiName", "banCiCode", "StartTimeA", "EndTimeA", "BreakTimeA", "StartTimeB", "EndTimeB", "BreakTimeB", "OverTimeNum", "WorkingHours" };
            InitTbl(Sql, "id", fields, AllFields, new string[] { "id" });
            //设置 非空与查重字段
            NullFields = new string[] { "banCiName", "banCiCode", "StartTimeA", "EndTimeA" };
            RepeatFields = new Dictionary<string, string>();
            RepeatFields.Add("banCiName", "班次名称");
            RepeatFields.Add("banCiCode", "班次代码");
            // Seeds the counter from the stored maximum so that ids handed out by AddNew continue
            // after the existing rows.
            MaxId = GetMaxId();
        }
        /// <summary>
        /// 添加一行
        /// </summary>
        public override DataRow AddNew()
        {
            // The counter is incremented before use, so a new row gets one more than the highest
            // id seen; ids come from this in-memory counter, not from the database.
            MaxId++;
            DataRow row = Tbl.NewRow();
            row["id"] = MaxId;
            Tbl.Rows.Add(row);
            return row;
        }
        /// <summary>
        /// 保存数据前进行数据有效性检查,如果数据有效，返回true,否则返回false
        /// </summary>
        /// <returns></returns>
        public override bool CheckData()
        {
            // Segment checks run only when the shared null and duplicate check passes; otherwise
            // its false is returned unchanged.
            bool YesOrNo = CheckRepeatNull();
            if (YesOrNo)
            {
                //检查班次
                List<string> errStr = new List<string>();
                int MinutesA;
                int MinutesB;
                foreach (DataRowView drv in dView)
                {
                    if (dataClass.GetIntValue(drv["OverTimeNum"]) < 0)
                    {
                        errStr.Add("班次名称:" + drv["banCiName"].ToString() + ",弹性时间不能小于0");
                    }
                    // A segment with only one end set is cleared entirely, so later steps see
                    // either both times or neither.
                    if (drv["StartTimeA"] == DBNull.Value || drv["EndTimeA"] == DBNull.Value)
                    {
                        drv["StartTimeA"] = DBNull.Value;
                        drv["EndTimeA"] = DBNull.Value;
                    }
                    if (drv["StartTimeB"] == DBNull.Value || drv["EndTimeB"] == DBNull.Value)
                    {
                        drv["StartTimeB"] = DBNull.Value;
                        drv["EndTimeB"] = DBNull.Value;
                    }
                    // Segment B cannot exist without segment A. After these three steps, a
                    // non-null StartTimeB implies that StartTimeA and EndTimeA are both set, and
                    // that is what makes the casts below valid.
                    if (drv["StartTimeA"] == DBNull.Value)
                    {
                        drv["StartTimeB"] = DBNull.Value;
                        drv["EndTimeB"] = DBNull.Value;
                    }
                    if (drv["StartTimeA"] != DBNull.Value)
                    {
                        MinutesA = GetMinute(drv, "StartTimeA", "EndTimeA", "BreakTimeA");
                        // Zero or less means the break covers the whole span or the start equals
                        // the end; e.g. 08:00 to 08:00 with no break gives 0.
                        if (MinutesA <= 0)
                        {
                            errStr.Add("第一时间段设置不正确!");
                        }
                    }
                    if (drv["StartTimeB"] != DBNull.Value)
                    {
                        MinutesB = GetMinute(drv, "StartTimeB", "EndTimeB", "BreakTimeB");
                        if (MinutesB <= 0)
                        {
                            errStr.Add( "第二时间段设置不正确!");
                        }
                        DateTime StartB = (DateTime)drv["StartTimeB"];
                        DateTime EndA = (DateTime)drv["EndTimeA"];
                        // Only the time of day is compared, in minutes since midnight. EndA 12:00
                        // (720) with StartB 11:30 (690) is rejected, while a StartB equal to EndA
                        // is allowed.
                        if (StartB.Hour * 60 + StartB.Minute < EndA.Hour * 60 + EndA.Minute)
                        {
                            errStr.Add("班次名称:" + drv["banCiName"].ToString() + ",第二时间段开始时间小于第一时间段结束时间!");
                        }
                    }
                }
                YesOrNo = commonClass.ShowErrForm(errStr);
            }
            return YesOrNo;
        }

        /// <summary>
        /// 计算单条记录的“标准工时”
        /// </summary>
        /// <param name="drv"></param>
        public void WriteWorkingHours(DataRowView drv)
        {
            // The column receives minutes, not hours; GetHours divides by 60 when hours are
            // needed, and EndEdit commits the change on the row view.
            drv["WorkingHours"] = CalcWorkingHours(drv);
            drv.EndEdit();
        }
        /// <summary>
        /// 计算员工当前班次“标准工时”
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        int CalcWorkingHours(DataRowView drv)
        {
            int WorkHours = 0;
            // Segment B is added only when segment A gives a positive length, and an empty B adds
            // 0. E.g. A 08:00-12:00 with no break gives 240, and B 13:00-17:30 with 30 break
            // minutes gives 240, for a total of 480.
            int Minutes = GetMinute(drv, "StartTimeA", "EndTimeA", "BreakTimeA");
            if (Minutes > 0)
            {
                WorkHours = WorkHours + Minutes;
                Minutes = GetMinute(drv, "StartTimeB", "EndTimeB", "BreakTimeB");
                WorkHours = WorkHours + Minutes;
            }
            return WorkHours;
        }
        /// <summary>
        /// 获取两个时间相减之后相差的分钟数
        /// </summary>
        /// <param name="drv"></param>
        /// <param name="StartField"></param>
        /// <param name="EndField"></param>
        /// <param name="BreakField"></param>
        /// <returns></returns>
        int GetMinute(DataRowView drv, string StartField, string EndField, string BreakField)
        {
            int Min = 0;
            if (drv[StartField] != DBNull.Value && drv[EndField] != DBNull.Value)
            {
                DateTime StartTime = (DateTime)drv[StartField];
                DateTime EndTime = (DateTime)drv[EndField];
                int BreakMin = dataClass.GetIntValue(drv[BreakField]);
                // Dates are ignored, and an end earlier than the start is read as crossing
                // midnight, so 24 hours are added. E.g. 22:00 to 06:00 with 30 break minutes gives
                // (6+24)*60 - 1320 - 30 = 450.
                if (EndTime.Hour * 60 + EndTime.Minute >= StartTime.Hour * 60 + StartTime.Minute)
                {
                    Min = EndTime.Hour * 60 + EndTime.Minute - StartTime.Hour * 60 - StartTime.Minute - BreakMin;
                }
                else
                {
                    Min = (EndTime.Hour + 24) * 60 + EndTime.Minute - StartTime.Hour * 60 - StartTime.Minute - BreakMin;
                }
            }
            return Min;
        }
        public double GetHours(DataRowView drv)
        {
            // WorkingHours holds minutes: 510 becomes 8.5, and 500 becomes 8.33 after rounding to
            // two places with midpoints rounded away from zero.
            int WorkMunutes = dataClass.GetIntValue(drv["WorkingHours"]);
            double d = Math.Round(WorkMunutes/60.0, 2, MidpointRounding.AwayFromZero);
            return d;
        }
    }
}
