/*
 * Maintains the GrSds_Rate bracket rows in a view sorted by lower bound, and checks that they form
 * a gap-free ladder with rising rates. It also derives each row's sds_sskc from the rows below it,
 * and reads or writes the grsds_StartNum setting in SysSet. CheckData and CalcSskcs both walk
 * dView in that sort order, so the sort set in the constructor drives their row-to-row
 * comparisons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Aldero.BaseData
{
    class GrSdsRateClass : BxBaseClass
    {
        public GrSdsRateClass()
        {
            _TableName = "GrSds_Rate";
            string sCmdText = "Select id,sds_gz_Min,sds_gz_Max,sds_rate,sds_sskc From GrSds_Rate";
            string[] sFromField = new string[]
            {
                "sds_gz_Min","sds_gz_Max","sds_rate","sds_sskc"
            };

            string[] sToField = new string[] 
            {
                "id","sds_gz_Min","sds_gz_Max","sds_rate","sds_sskc"
            };
            InitTbl(sCmdText, "id", sFromField, sToField, new string[] { "id" });

            // This sort makes "previous row" in CheckData and CalcSskcs mean the next lower
            // bracket.
            dView.Sort = "sds_gz_Min";

            RepeatFields = new Dictionary<string, string>();
            RepeatFields.Add("sds_gz_Min", "应纳税所得额下限");
            RepeatFields.Add("sds_gz_Max", "应纳税所得额上限");
            NullFields = new string[3] { "sds_gz_Min", "sds_gz_Max", "sds_rate" };

            MaxId = GetMaxId();
            DataChangeYn = false;
        }
        /// <summary>
        /// 检查数据
        /// </summary>
        /// <returns></returns>
        public override bool CheckData()
        {
            // Row checks run only when CheckRepeatNull passes. All problems are gathered first,
            // and the result of ShowErrForm becomes the return value.
            bool trueYn = CheckRepeatNull();
            if (trueYn)
            {
                List<string> errTxts = new List<string>();
                int lastMax = 0;
                decimal lastRate = new decimal(0);
                int RowNum;

                for (int i = 0; i < dView.Count; i++)
                {
                    //行号
                    RowNum = i + 1;
                    DataRowView drv = dView[i];
                    //获取数据
                    int sds_gz_min = dataClass.GetIntValue(drv["sds_gz_Min"]);
                    int sds_gz_max = dataClass.GetIntValue(drv["sds_gz_Max"]);
                    decimal sds_rate = dataClass.GetDecimalValue(drv["sds_rate"]);
                    // lastRate starts at 0, so the first rate must be above 0 and each later rate
                    // above the one before it.
                    if (sds_rate <= lastRate)
                    {
                        errTxts.Add("第" + RowNum.ToString() + "行税率设置不正确!");
                    }
                    if (drv["sds_sskc"] == DBNull.Value)
                    {
                        errTxts.Add("第" + RowNum.ToString() + "行速算扣除数为空!");
                    }
                    //判断max,min大小
                    if (sds_gz_min >= sds_gz_max)
                    {
                        errTxts.Add("第" + RowNum.ToString() + "行应纳税所得额上限不大于下限!");
                    }

                    if (i == 0)
                    {
                        if (dataClass.GetIntValue(drv["sds_gz_Min"]) != 0)
                        {
                            errTxts.Add("第一行应纳税所得额下限应该是零!");
                        }
                    }
                    else
                    {
                        // Brackets must touch: a row ending at 3000 must be followed by one
                        // starting at 3000.
                        if (sds_gz_min != lastMax)
                        {
                            errTxts.Add("第" + RowNum.ToString() + "行应纳税所得额下限与上一行上限不同!");
                        }
                    }

                    lastMax = dataClass.GetIntValue(drv["sds_gz_Max"]);
                    lastRate = sds_rate;
                }

                trueYn = commonClass.ShowErrForm(errTxts);
            }
            return trueYn;
        }
        /// <summary>
        /// Writes sds_sskc into every row in view order; the first row always gets 0 because yesMax
        /// starts at 0.
        /// </summary>
        public void CalcSskcs()
        {
            int lastSskc = 0;
            int yesMax = 0;
            decimal lastRate = new decimal(0);

            for (int i = 0; i < dView.Count; i++)
            {
                DataRowView drv = dView[i];
                decimal rateValue = dataClass.GetDecimalValue(drv["sds_rate"]);

                // Previous deduction plus previous upper bound times the rise in rate. For
                // example, rows [0–3000, 0.03] and [3000–12000, 0.10] give 0 and 0 + 3000 × 0.07 =
                // 210.
                int ssValue = dataClass.GetIntValue((yesMax * (rateValue - lastRate))) + lastSskc;

                drv["sds_sskc"] = ssValue;

                lastSskc = ssValue;
                yesMax = dataClass.GetIntValue(drv["sds_gz_Max"]);
                lastRate = rateValue;
                drv.EndEdit();
            }
        }
        /// <summary>
        /// The yearly amount that MakeLjJcfy in the monthly tax class divides by 12.
        /// </summary>
        public static int GetSdsStartNum()
        {
            string sCmdText = "Select intValue from SysSet Where field='grsds_StartNum'";
            int sdsStartNum = dataClass.GetIntValue(DbHelp.ExecuteScalar(sCmdText));
            return sdsStartNum;
        }
        /// <summary>
        /// Updates only an existing SysSet row; if no row has field grsds_StartNum, nothing is
        /// written.
        /// </summary>
        public void SetSdsStartNum(int sdsStartNum)
        {
            string sCmdText = "Update SysSet Set intValue={0} Where field='grsds_StartNum'";
            sCmdText = string.Format(sCmdText, sdsStartNum);
            DbHelp.ExecuteNonQuery(sCmdText);
        }
    }
}
