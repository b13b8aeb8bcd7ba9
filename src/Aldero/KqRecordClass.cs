/*
 * Turns sorted raw punches into one row per person per attendance day in mainTb. init must run
 * first: it resolves the default shift, sorts the punches, loads the dated shift schedule, clears
 * mainTb and stamps each punch with its shift id. ToKqData then groups punches into day buckets,
 * with extra rules for cross-day shifts, and passes each bucket to OneDayData. OneDayData places
 * punches into the slots InDateA, OutDateA, InDateB and OutDateB. From those slots it works out
 * late, early, overtime and total minutes, an attendance class and labels for missing punches.
 * Times are integers from HourMinuteStruct.GetDateTimeValue, compared with the shift's MinuteValue
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Aldero {
    class KqRecordClass
    {
        public DataTable mainTb { get; set; }
        /// <summary>
        /// Must be non-empty before init, because GetPaiBanData reads its first element.
        /// </summary>
        public List<KqOriginalDataClass> OriginalDataLst { get; set; }
        public int DefaultBanciId { get; set; }
        public Dictionary<int, BanCiStruct> BanCiDict { get; set; }
        /// <summary>
        /// Shift id per person bh; when it holds entries, those assignments take part in
        /// GetBanCiId.
        /// </summary>
        public Dictionary<string, int> workerBanciDict { get; set; }
        /// <summary>
        /// Keyed by KqClass.GetKqbhDateKey(bh, rq); init replaces any value set by the caller with
        /// the result of GetPaiBanData.
        /// </summary>
        public Dictionary<string, int> bhDateBanciDict { get; set; }
        //获取默认班次record
        BanCiStruct DefaultBc;
        /// <summary>
        /// Tolerance used throughout punch classification: the shortest span counted as work and
        /// the window around shift start and end times.
        /// </summary>
        public int MinMinute = 10;
        /// <summary>
        /// Ratio used by SetChidaoLou. With EndTimeA 1080 and a first punch at 1000,
        /// (1080-1000)/1080 is about 0.074, which is at most 0.1, so that punch is taken as the
        /// clock-out and not the clock-in.
        /// </summary>
        public double MinBl = 0.1;
        bool workerBanciYn;
        bool bhDateBanciYn;
        //初始化:DefaultBanciId,BanCiDict
        public void init()
        {
            // Placeholder shift with id 0, used when DefaultBanciId is 0 or less. The order of the
            // steps below matters: sorting must come before SetOriginalDataId, which compares each
            // punch with the previous one, and both flags must be set before it runs.
            DefaultBc = new BanCiStruct();
            DefaultBc.id = 0;
            DefaultBc.StartTimeB = new HourMinuteStruct(-1, -1);
            // A positive DefaultBanciId must exist in BanCiDict, or the indexer throws.
            if (DefaultBanciId > 0)
            {
                DefaultBc = BanCiDict[DefaultBanciId];
            }
            //设置员工班次
            workerBanciYn = workerBanciDict.Count > 0;

            //排序原始数据
            OriginalDataLst.Sort(KqOriginalDataClass.MyCompare);

            //加载排班数据
            GetPaiBanData();

            //设置日期班次
            bhDateBanciYn = bhDateBanciDict.Count > 0;
            //清空
            mainTb.Rows.Clear();
            //设置原始数据Id
            SetOriginalDataId();
        }
        public void ToKqData()
        {
            //计时器
            DateTime dtime1 = DateTime.Now;

            // Starts with the default shift and switches only when a punch's bcId differs from the
            // current shift's id.
            BanCiStruct bc = DefaultBc;
            bool NoWorkTimeYn = bc.NoWorkingTimeLst != null && bc.NoWorkingTimeLst.Count > 0;

            int preRq = 0;
            string prebh = "";
            //记录数据
            List<KqOriginalDataClass> DayKqLst = new List<KqOriginalDataClass>();

            int cnt = OriginalDataLst.Count;
            for (int i = 0; i < cnt; i++)
            {
                KqOriginalDataClass nData = OriginalDataLst[i];
                // The previous shift and its flag are kept, so the finished day is scored with the
                // shift it belonged to and not with the new punch's shift.
                BanCiStruct preBc = bc;
                bool preNoWorkTimeYn = NoWorkTimeYn;
                if (nData.bcId != bc.id)
                {
                    bc = GetBanCi(nData.bcId);
                    NoWorkTimeYn = bc.NoWorkingTimeLst != null && bc.NoWorkingTimeLst.Count > 0;
                }

                // OkYn true means the current punch starts a new day bucket.
                bool OkYn = false;
                if (nData.bh != prebh)
                {//编号不一样时，切换一天的记录
                    OkYn = true;
                }
                else if (nData.rq != preRq && !bc.CrossDayYn)
                {//日期不一样 时，切换天的记录
                    // For a shift that does not cross days, a change of person or of rq always
                    // starts a new day.
                    OkYn = true;
                }
                else if (bc.CrossDayYn)//跨天班次
                {
                    // Cross-day shift, judged from the bucket's first punch. Same rq: a new day
                    // starts only after more than 3 hours. Different rq: a new day starts at 24
                    // hours or more.
                    if (DayKqLst.Count > 0)
                    {
                        if (DayKqLst[0].rq == nData.rq)
                        {
                            TimeSpan ts = nData.kqDate - DayKqLst[0].kqDate;
                            OkYn = ts.TotalHours > 3; //相同天，2个记录时间差至少3小时
                        }
                        else
                        {
                            TimeSpan ts = nData.kqDate - DayKqLst[0].kqDate;
                            if (ts.TotalHours >= 24) OkYn = true;  //日期不同 时，并且24小时以上
                        }
                    }
                    //签到时间与开始时间至少大于18
                    if (!OkYn)
                    {
                        // Fallback rule: a punch more than 18 hours after yesterday's StartTimeA
                        // starts a new day. With StartTimeA 22:00, a punch at 06:00 is 8 hours
                        // later and stays in the bucket, while 22:00 the next day is 24 hours
                        // later and starts a new one.
                        DateTime bDate = nData.kqDate.AddDays(-1);
                        bDate = new DateTime(bDate.Year, bDate.Month, bDate.Day, bc.StartTimeA.Hour, bc.StartTimeA.Minute, 0);
                        if ((nData.kqDate - bDate).TotalHours > 18)
                        {
                            OkYn = true;
                        }
                    }
                }

                // Updated after the decision, so the next punch compares against this one.
                prebh = nData.bh;
                preRq = nData.rq;

                if (OkYn)//切换记录时
                {//处理昨天的
                    // At i = 0 the bucket is still empty, so there is nothing to flush.
                    if (i > 0)//第一条
                    {
                        OneDayData(DayKqLst, preBc, preNoWorkTimeYn);
                    }
                    DayKqLst.Clear();//清空
                    DayKqLst.Add(nData);//当前加入
                }
                else
                {//当天记录
                    DayKqLst.Add(nData);
                }
            }

            //处理最后天
            if (cnt > 0)
            {
                // The last bucket never meets a following switch, so it is flushed here with the
                // shift that is current at the end.
                OneDayData(DayKqLst, bc, NoWorkTimeYn);
            }

            TimeSpan dtimeSpan = DateTime.Now - dtime1;
            Console.WriteLine("usetime:{0}", dtimeSpan.Milliseconds);
        }
        //提取一天数据
        void OneDayData(List<KqOriginalDataClass> DayKqLst, BanCiStruct bc, bool NoWorkTimeYn)
        {
            int count = DayKqLst.Count;
            int kqCiShu = 1;
            DataRow nRow = mainTb.NewRow();

            // The first punch fills the header fields and is first taken as InDateA; SetChidaoLou
            // may then move it to another slot.
            KqOriginalDataClass data = DayKqLst[0];
            nRow["bh"] = data.bh;
            nRow["xm"] = data.xm;
            nRow["dw"] = data.dw;
            nRow["rq"] = data.rq;
            // Day-of-week text comes from bxInit.WeekDict, keyed by the DayOfWeek of the rq date.
            nRow["week"] = bxInit.WeekDict[KqClass.GetDateTimeFromRq(data.rq).DayOfWeek];
            nRow["InDateA"] = HourMinuteStruct.GetDateTimeValue(data.kqDate);
            nRow["KqCiShu"] = 1;
            nRow["WeekEndYn"] = bc.WeekEndYn;//记录是否为周未

            if (bc.id > 0)//正常班次处理
            {//设置迟到漏卡
                SetChidaoLou(nRow, bc, data);
            }

            // Records which slot the first punch ended in (1 InDateA, 2 OutDateA, 3 InDateB, 4
            // OutDateB). SetHaveBTimesData then uses and advances this as its state.
            int kqType = 1;
            if (nRow["InDateA"] != DBNull.Value) kqType = 1;
            else if (nRow["OutDateA"] != DBNull.Value) kqType = 2;
            else if (nRow["InDateB"] != DBNull.Value) kqType = 3;
            else if (nRow["OutDateB"] != DBNull.Value) kqType = 4;

            //后面数据
            for (int i = 1; i < count; i++)
            {
                data = DayKqLst[i];
                kqCiShu += 1;

                if (bc.id > 0 && bc.HaveTimeBYn)//正常班次，并且有第二班
                {//设置后面数据
                    // Only real two-part shifts sort the middle punches into slots; other shifts
                    // use just the first and last punches.
                    SetHaveBTimesData(nRow, bc, data, count, DayKqLst, ref kqType, i);
                }

                if (i == (count - 1))//最后一次记录时
                {
                    // Single-part shift: the last punch becomes OutDateA, and early leave,
                    // overtime and total are worked out from it.
                    if (!bc.HaveTimeBYn)
                    {
                        SetZaotuiJiaBanInfoA(nRow, bc, data, NoWorkTimeYn);
                    }
                    else
                    {
                        // Two-part shift: totals come from the slots SetHaveBTimesData has already
                        // filled.
                        SetZaotuiJiaBanInfoB(nRow, bc, data, NoWorkTimeYn);
                    }
                }
                nRow["KqCiShu"] = kqCiShu;
            }

            // Class 1 needs at least LeastMinute worked. It becomes 2 if late or, failing that, 3
            // if early; lateness takes precedence.
            if (DataClass.GetIntValue(nRow["TotalMinute"]) >= bc.LeastMinute)
            {
                nRow["kqlb"] = 1;
                if (DataClass.GetIntValue(nRow["chiDaoMinute"]) > 0) nRow["kqlb"] = 2;
                else if (DataClass.GetIntValue(nRow["zaoTuiMinute"]) > 0) nRow["kqlb"] = 3;
            }
            // Missing-punch labels are appended last, once every slot has been decided.
            LackKq(nRow, bc);
            mainTb.Rows.Add(nRow);
        }
        //迟到，漏卡，签到处理
        void SetChidaoLou(DataRow nRow, BanCiStruct bc, KqOriginalDataClass data)
        {

            int IntTime = HourMinuteStruct.GetDateTimeValue(data.kqDate);
            if (!bc.CrossDayYn)//非跨天班次
            {
                // The ratio is negative for punches after EndTimeA, so those count as clock-outs
                // too. Example: 1100 against 1080 gives -20/1080, which is below MinBl.
                if ((double)(bc.EndTimeA.MinuteValue - IntTime) / bc.EndTimeA.MinuteValue <= MinBl)//漏卡
                {
                    nRow["InDateA"] = DBNull.Value;
                    nRow["OutDateA"] = IntTime;
                    if (!bc.HaveTimeBYn)//无2班时，也代表签到
                    {
                        // A single-part shift with no clock-in is labelled as a missed check-in.
                        nRow["KqLou"] = "签到";
                    }
                }
                if (bc.HaveTimeBYn)
                {//漏卡
                    //在第2班开始时间MinMinute内,或 是否在2班范围内
                    if ((bc.StartTimeB.MinuteValue - IntTime) <= MinMinute || (IntTime > bc.StartTimeB.MinuteValue && IntTime < bc.EndTimeB.MinuteValue))
                    {//去掉第2班，赋予第3班
                        nRow["InDateA"] = DBNull.Value;
                        nRow["OutDateA"] = DBNull.Value;
                        nRow["InDateB"] = IntTime;
                    }
                    // Runs after the previous check and overrides it: a punch at 1075 first goes
                    // to InDateB, then is moved to OutDateB because 1080-1075 is at most 10.
                    if ((bc.EndTimeB.MinuteValue - IntTime) <= MinMinute)//漏卡，在第4班结束时间内
                    {//去掉第2班，3班，赋予第4班
                        nRow["InDateA"] = DBNull.Value;
                        nRow["OutDateA"] = DBNull.Value;
                        nRow["InDateB"] = DBNull.Value;
                        nRow["OutDateB"] = IntTime;
                    }
                }
            }
            else//跨天班次
            {
                // Cross-day shift: a first punch within MinMinute on either side of EndTimeA is a
                // clock-out with a missed check-in.
                if (Math.Abs(bc.EndTimeA.MinuteValue - IntTime) <= MinMinute)//签到
                {
                    nRow["InDateA"] = DBNull.Value;
                    nRow["OutDateA"] = IntTime;
                    nRow["KqLou"] = "签到";
                }
            }
            //迟到处理
            if (nRow["InDateA"] != DBNull.Value)
            {
                // The full minutes after StartTimeA are recorded once they exceed the grace
                // ChiDaoOverTimeA. Example: start 480, punch 495, grace 5 gives 15.
                int chidaoMinute = IntTime - bc.StartTimeA.MinuteValue;
                if (chidaoMinute > bc.ChiDaoOverTimeA)
                {
                    nRow["chiDaoMinute"] = chidaoMinute;
                }
            }
            if (bc.HaveTimeBYn && nRow["InDateB"] != DBNull.Value)
            {
                int chidaoMinute = IntTime - bc.StartTimeB.MinuteValue;
                if (chidaoMinute > bc.ChiDaoOverTimeB)
                {
                    // Lateness for part B is added on top of any part A lateness already stored.
                    nRow["chiDaoMinute"] = DataClass.GetIntValue(nRow["chiDaoMinute"]) + chidaoMinute;
                }
            }
        }
        //计算早退，插入加班信息，最后一次记录时
        void SetZaotuiJiaBanInfoA(DataRow nRow, BanCiStruct bc, KqOriginalDataClass data, bool NoWorkTimeYn)
        {
            int IntTime = HourMinuteStruct.GetDateTimeValue(data.kqDate);
            // The last punch always becomes OutDateA, even when the first punch was already moved
            // there.
            nRow["OutDateA"] = IntTime;
            if (nRow["InDateA"] != DBNull.Value)
            {
                int dataminute = IntTime - (int)nRow["InDateA"];
                // A span of MinMinute or less means in and out are the same visit, so the day is
                // marked as a missed check-out.
                if (dataminute > MinMinute)
                {
                    if (bc.id > 0)
                    {
                        int zaotuiminute = bc.EndTimeA.MinuteValue - IntTime;
                        if (zaotuiminute > bc.ZaoTuiOverTimeA)
                        {
                            nRow["zaoTuiMinute"] = zaotuiminute;
                        }
                        //排除非工作时间
                        if (NoWorkTimeYn)
                        {
                            int NoWorkMiute = 0;
                            // Non-working minutes and the break are each subtracted only if the
                            // span exceeds them. Example: 480 to 1110 is 630 minutes; minus a
                            // 60-minute break leaves 570; with WorkingHours 480 that gives 90
                            // minutes of overtime, provided 90 exceeds JiaBanOverTime.
                            NoWorkMiute += KqClass.GetNoWorkMinute(bc.NoWorkingTimeLst, DataClass.GetIntValue(nRow["InDateA"]), IntTime);
                            if (dataminute > NoWorkMiute)
                            {
                                dataminute -= NoWorkMiute;
                            }
                        }

                        //计算其它吃饭时间
                        if (dataminute > bc.BreakMinutesA)
                        {
                            dataminute -= bc.BreakMinutesA;
                        }

                        int jiabanMinute = dataminute - bc.WorkingHours;
                        if (jiabanMinute > bc.JiaBanOverTime)
                        {
                            nRow["JiaBanMinute"] = jiabanMinute;
                        }
                    }
                }
                else
                {
                    nRow["KqLou"] = nRow["KqLou"].ToString() == "" ? "签退" : nRow["KqLou"].ToString() + ",签退";
                }
                // For shift id 0 no deductions apply, so TotalMinute is the raw span.
                nRow["TotalMinute"] = dataminute;
            }
        }
        //漏卡
        void LackKq(DataRow nRow, BanCiStruct bc)
        {
            // Single-part shifts only check OutDateA. Two-part shifts check all four slots with
            // suffixes 1 and 2, appended comma-separated to any existing KqLou text.
            if (!bc.HaveTimeBYn)
            {
                if (nRow["OutDateA"] == DBNull.Value)
                {
                    nRow["KqLou"] = nRow["KqLou"].ToString() == "" ? "签退" : nRow["KqLou"].ToString() + ",签退";
                }
            }
            else
            {
                if (nRow["InDateA"] == DBNull.Value)
                {
                    nRow["KqLou"] = nRow["KqLou"].ToString() == "" ? "签到1" : nRow["KqLou"].ToString() + ",签到1";
                }
                if (nRow["OutDateA"] == DBNull.Value)
                {
                    nRow["KqLou"] = nRow["KqLou"].ToString() == "" ? "签退1" : nRow["KqLou"].ToString() + ",签退1";
                }
                if (nRow["InDateB"] == DBNull.Value)
                {
                    nRow["KqLou"] = nRow["KqLou"].ToString() == "" ? "签到2" : nRow["KqLou"].ToString() + ",签到2";
                }
                if (nRow["OutDateB"] == DBNull.Value)
                {
                    nRow["KqLou"] = nRow["KqLou"].ToString() == "" ? "签退2" : nRow["KqLou"].ToString() + ",签退2";
                }
            }
        }
        //计算早退，插入加班信息，最后一次记录时（有2班考勤）
        void SetZaotuiJiaBanInfoB(DataRow nRow, BanCiStruct bc, KqOriginalDataClass data, bool NoWorkTimeYn)
        {
            int totalMinute = 0;
            // Works only from slots already filled by SetChidaoLou and SetHaveBTimesData. Each
            // part counts only when both its in and out are set and the span exceeds MinMinute.
            if (bc.id == 0) return;

            if (nRow["InDateA"] != DBNull.Value && nRow["OutDateA"] != DBNull.Value)//第1班
            {
                int InDateA = DataClass.GetIntValue(nRow["InDateA"]);
                int OutDateA = DataClass.GetIntValue(nRow["OutDateA"]);

                int dataminute = OutDateA - InDateA;
                if (dataminute > MinMinute)
                {
                    //早退
                    int zaotuiminute = bc.EndTimeA.MinuteValue - OutDateA;
                    if (zaotuiminute > bc.ZaoTuiOverTimeA)
                    {
                        nRow["zaoTuiMinute"] = zaotuiminute;
                    }
                    //排除非工作时间
                    if (NoWorkTimeYn)
                    {
                        int NoWorkMiute = 0;
                        NoWorkMiute += KqClass.GetNoWorkMinute(bc.NoWorkingTimeLst, InDateA, OutDateA);
                        if (dataminute > NoWorkMiute)
                        {
                            dataminute -= NoWorkMiute;
                        }
                    }
                    //计算其它吃饭时间
                    if (dataminute > bc.BreakMinutesA)
                    {
                        dataminute -= bc.BreakMinutesA;
                    }


                    totalMinute += dataminute;
                }

            }

            if (nRow["InDateB"] != DBNull.Value && nRow["OutDateB"] != DBNull.Value)//第2班
            {
                int InDateB = DataClass.GetIntValue(nRow["InDateB"]);
                int OutDateB = DataClass.GetIntValue(nRow["OutDateB"]);

                int dataminute = OutDateB - InDateB;
                if (dataminute > MinMinute)
                {
                    //早退
                    int zaotuiminute = bc.EndTimeB.MinuteValue - OutDateB;
                    if (zaotuiminute > bc.ZaoTuiOverTimeB)
                    {
                        int oldMinute = DataClass.GetIntValue(nRow["zaoTuiMinute"]);
                        // Early minutes from part B are added to those from part A.
                        nRow["zaoTuiMinute"] = zaotuiminute + oldMinute;
                    }

                    //排除非工作时间
                    if (NoWorkTimeYn)
                    {
                        int NoWorkMiute = 0;
                        NoWorkMiute += KqClass.GetNoWorkMinute(bc.NoWorkingTimeLst, InDateB, OutDateB);
                        if (dataminute > NoWorkMiute)
                        {
                            dataminute -= NoWorkMiute;
                        }
                    }
                    //计算其它吃饭时间
                    if (dataminute > bc.BreakMinutesA)
                    {
                        dataminute -= bc.BreakMinutesA;
                    }


                    totalMinute += dataminute;
                }
            }

            //加班
            int jiabanMinute = totalMinute - bc.WorkingHours;
            if (jiabanMinute > bc.JiaBanOverTime)
            {
                nRow["JiaBanMinute"] = jiabanMinute;
            }
            nRow["TotalMinute"] = totalMinute;
        }
        void SetHaveBTimesData(DataRow nRow, BanCiStruct bc, KqOriginalDataClass data, int count, List<KqOriginalDataClass> DayKqLst, ref int zt, int i)
        {
            // zt is the slot state: 1 in A, 2 out A, 3 in B, 4 out B. Each branch tests a time
            // window around the shift boundaries. For the examples, take EndTimeA 720, StartTimeB
            // 780 and MinMinute 10.
            int IntTime = HourMinuteStruct.GetDateTimeValue(data.kqDate);
            // A punch at or before EndTimeA, and more than MinMinute after StartTimeA, is the
            // clock-out for part A.
            if (IntTime <= bc.EndTimeA.MinuteValue && IntTime - bc.StartTimeA.MinuteValue > MinMinute)//下班
            {
                nRow["OutDateA"] = IntTime;
                zt = 2; //下班
            }
            else if (IntTime > bc.EndTimeA.MinuteValue && IntTime - bc.EndTimeA.MinuteValue <= MinMinute)//下班结束时间内
            {
                if (zt == 1)
                {
                    nRow["OutDateA"] = IntTime;
                    zt = 2; //下班
                }
                else
                {
                    // Cast assumes OutDateA holds a value whenever zt is not 1.
                    int preTime = (int)nRow["OutDateA"];//前一记录
                    if (bc.EndTimeA.MinuteValue - preTime > MinMinute)
                    {
                        bool FirstYn = true;
                        if (i < (count - 1))
                        {
                            int secondTime = HourMinuteStruct.GetDateTimeValue(DayKqLst[i + 1].kqDate);
                            // A next punch later than StartTimeB+MinMinute (after 790 here) means
                            // the current punch is the part B clock-in.
                            if (secondTime - MinMinute > bc.StartTimeB.MinuteValue)//下一个打卡记录在第一段打卡记录可下班时间之后，则当前打卡为上班时间
                            {
                                FirstYn = false;
                            }
                        }
                        if (FirstYn)
                        {//覆盖前一记录
                            nRow["OutDateA"] = IntTime;
                            zt = 2; //下班
                        }
                        else
                        {
                            nRow["InDateB"] = IntTime;
                            zt = 3;//第二班上班
                        }
                    }
                }
            }
            else if (IntTime - bc.EndTimeA.MinuteValue > MinMinute && IntTime < bc.StartTimeB.MinuteValue - MinMinute)//下下班开始时间前
            {
                if (zt == 1)
                {//中间打卡了记录
                    bool FirstYn = true;
                    if (i < (count - 1))
                    {
                        int secondTime = HourMinuteStruct.GetDateTimeValue(DayKqLst[i + 1].kqDate);
                        if (secondTime - MinMinute > bc.StartTimeB.MinuteValue && IntTime - bc.EndTimeA.MinuteValue > bc.StartTimeB.MinuteValue - IntTime)//下一个打卡记录在第2班打卡记录可上班时间之后，则当前为之间的打卡
                        {
                            FirstYn = false;
                        }
                    }
                    if (FirstYn)
                    {//覆盖前一记录
                        nRow["OutDateA"] = IntTime;
                        zt = 2; //下班
                    }
                    else
                    {
                        nRow["InDateB"] = IntTime;
                        zt = 3;//第二班上班
                    }
                }
                else if (zt == 2)
                {
                    nRow["InDateB"] = IntTime;
                    zt = 3;//第二班上班
                }
            }
            else if (zt < 3 && IntTime >= bc.StartTimeB.MinuteValue - MinMinute && IntTime < (bc.StartTimeB.MinuteValue + ((bc.EndTimeB.MinuteValue - bc.StartTimeB.MinuteValue) / 2)))
            {
                nRow["InDateB"] = IntTime;
                zt = 3;//第二班上班
            }
            else
            {
                // Punches that fall in no window are ignored unless they are the day's last, which
                // may become OutDateB.
                if (i == (count - 1))//最后一条记录时
                {
                    if (zt >= 3)
                    {
                        nRow["OutDateB"] = IntTime;
                        zt = 4; //下班
                    }
                    else if (IntTime >= bc.StartTimeB.MinuteValue - MinMinute)
                    {
                        nRow["OutDateB"] = IntTime;
                        zt = 4; //下班
                    }
                }
            }
        }
        //设置record到的原始数据Id（员工/日期班次）
        void SetOriginalDataId()
        {
            // Needs the sort by bh and time. The shift id is looked up again when the person
            // changes, and when the day changes only if dated shifts exist; otherwise each punch
            // takes the previous punch's id.
            string prebh = "";
            int bcId = DefaultBanciId;   //默认
            int prerq = 0;
            int OriginalDateLstCount = OriginalDataLst.Count;
            for (int i = 0; i < OriginalDateLstCount; i++)
            {
                KqOriginalDataClass data = OriginalDataLst[i];
                // With neither employee nor dated shifts every punch keeps the default.
                if (workerBanciYn || bhDateBanciYn)//指定员工班次
                {
                    if (data.bh != prebh)
                    {
                        bcId = GetBanCiId(data.bh, data.rq);
                    }
                    else//相同员工日期
                    {
                        if (bhDateBanciYn && data.rq != prerq)//按日期
                        {
                            bcId = GetBanCiId(data.bh, data.rq);
                        }
                    }
                }
                data.bcId = bcId;
                prebh = data.bh;
                prerq = data.rq;
            }
        }
        //获取班次id
        int GetBanCiId(string bh, int rq)
        {
            // A dated shift overrides a per-person shift. A result of 0 falls back to the default:
            // a person mapped to 0 with no dated entry gets DefaultBanciId.
            int bcId = DefaultBanciId;   //默认
            int id;
            if (workerBanciYn)//指定员工
            {
                if (workerBanciDict.TryGetValue(bh, out id)) bcId = id;
            }
            if (bhDateBanciYn)//指定日期
            {
                string key = KqClass.GetKqbhDateKey(bh, rq);
                if (bhDateBanciDict.TryGetValue(key, out id)) bcId = id;
            }
            //判断是否为0班
            bcId = bcId == 0 ? DefaultBanciId : bcId;
            return bcId;
        }
        //获取班次
        BanCiStruct GetBanCi(int bcId)
        {
            // The default id returns the cached DefaultBc. On a miss, TryGetValue replaces bc with
            // BanCiStruct's default value, not with the object built above.
            BanCiStruct bc = new BanCiStruct();
            bc.id = 0;
            if (DefaultBanciId == bcId) bc = DefaultBc;
            else BanCiDict.TryGetValue(bcId, out bc);
            return bc;
        }
        //获取排班数据
        void GetPaiBanData()
        {
            // The year comes from the first punch after sorting. The scan stops early once the
            // months already span January to December, because the range cannot grow further.
            int year = OriginalDataLst[0].kqDate.Year;
            int maxmonth = 0;
            int minMonth = OriginalDataLst[0].kqDate.Month;
            int cnt = OriginalDataLst.Count;
            for (int i = 0; i < cnt; i++)
            {
                int month = OriginalDataLst[i].kqDate.Month;
                maxmonth = month > maxmonth ? month : maxmonth;
                minMonth = month < minMonth ? month : minMonth;
                if (maxmonth == 12 && minMonth == 1) break;
            }
            bhDateBanciDict = KqClass.GetPaiBanBanCi(year, maxmonth, minMonth);
        }
    }

}
