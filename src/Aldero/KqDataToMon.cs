/*
 * Turns per-day attendance records into one row per worker and month, fills in day codes for days
 * that have no record, and writes the monthly rows to the SQLite database. MakeMonKq builds
 * MonKq_tb from rows that are grouped by worker and month, points dv at that table and computes
 * the time and day totals. SetHoliDayKq then walks dv and fills empty day codes from legal
 * holidays, company holidays, leave records, weekends and per-date shift values. ReportAllCq
 * counts each day code into kq columns. SaveData inserts or updates the rows for each year-month
 * listed in a combo box, using one transaction per month.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static Aldero.xmlData;

namespace Aldero
{
    /// <summary>
    /// Shared state lives in dv and MonKq_tb, so MakeMonKq has to run before SetHoliDayKq,
    /// FillDwCombox, ReportAllCq or SaveData use them.
    /// </summary>
    class KqDataToMon
    {
        /// <summary>
        /// View over MonKq_tb, set by MakeMonKq; its RowFilter decides which rows the loops in
        /// SetHoliDayKq, FillDwCombox, ReportAllCq and the total builders touch.
        /// </summary>
        public DataView dv;
        /// <summary>
        /// When true, SetDayLb also checks the shift dictionary for each still-empty day and marks
        /// it 5 when the stored value is 0.
        /// </summary>
        public bool bhDateBanciYn;
        /// <summary>
        /// Year-month keys such as 202403 (year plus two-digit month), each added once in
        /// first-seen order; SaveData filters MonKq_tb by month only when this list holds more than
        /// one entry.
        /// </summary>
        public List<string> nyLst;//1个月有多个年月，就多项
        /// <summary>
        /// One row per worker and month, with dayLb1..dayLb31 codes, dayTimes1..dayTimes31 minutes
        /// and the late, early-leave and overtime totals.
        /// </summary>
        public DataTable MonKq_tb;

        /// <summary>
        /// Upper day bound for ReportOneCq; it is not assigned in this class, and while it stays at
        /// 0 no day is counted.
        /// </summary>
        public int MaxDays;
        /// <summary>
        /// Only ever cleared, at the end of ReportAllCq, within this class.
        /// </summary>
        public bool KqlbChangeYn;//kqlb发生变化

        /// <summary>
        /// 生成假期的考勤情况
        /// </summary>
        /// <param name="theYear"></param>
        /// <param name="theMon"></param>
        public void SetHoliDayKq(int theYear, int theMon, bool OneMonYn,Dictionary<string,int> bhDateBanciDict)
        {
            // Only holidays whose start date is before the end of theMon and whose end date is not
            // before its first day are kept, so a holiday that crosses into the month is still
            // matched. The candidate holidays come from GetHdlst(theYear).
            List<HolidayData> hdLst = KqClass.GetHdlst(theYear).Where(a => a.HolidayStartDate < new DateTime(theYear, theMon, 1).AddMonths(1) && !(a.HolidayEndDate < new DateTime(theYear, theMon, 1))).ToList();
            // days, HldTbl and hdLst act as a cache for one month; when OneMonYn is false they are
            // rebuilt only when a row's month differs from the cached one.
            int days = DateTime.DaysInMonth(theYear, theMon);
            DataTable HldTbl = GetHolidayData(theYear, theMon);
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView drv = dv[i];
                string bh = drv["bh"].ToString();
                if (!OneMonYn)
                {
                    if (DataClass.GetIntValue(drv["theYear"]) != theYear || DataClass.GetIntValue(drv["theMon"]) != theMon)
                    {
                        // theYear and theMon now track the last row's month, so rows 2024-01,
                        // 2024-01, 2024-02 trigger one rebuild; rows sorted by month keep queries
                        // to one per month.
                        theYear =DataClass.GetIntValue(drv["theYear"]);
                        theMon = DataClass.GetIntValue(drv["theMon"]);
                        days = DateTime.DaysInMonth(theYear, theMon);
                        HldTbl = GetHolidayData(theYear, theMon);
                        hdLst = KqClass.GetHdlst(theYear).Where(a => a.HolidayStartDate < new DateTime(theYear, theMon, 1).AddMonths(1) && !(a.HolidayEndDate < new DateTime(theYear, theMon, 1))).ToList();
                    }
                }
                
                // Doubling single quotes keeps the filter expression valid for any bh; SetDayLb
                // reads hldTbl.DefaultView and so sees only this worker's leave.
                HldTbl.DefaultView.RowFilter = "kqbh='" + bh.Replace("'", "''") + "'";

                // The row is edited in place through drv.
                SetDayLb(ref drv, days, theYear, theMon, hdLst, HldTbl,bhDateBanciDict);

            }
        }

        /// <summary>
        /// This returns the leave records that overlap the month. A leave that started in the
        /// previous month and runs into this one is also returned.
        /// </summary>
        private DataTable GetHolidayData(int theYear, int theMon)
        {
            string sql = @"Select j.kqbh,h.XiuJiaLb,h.StartDate,h.EndDate From HolidayLedger As h 
Inner Join jbxx As j On h.MainId=j.id
Where EndDate>={0} And StartDate<={1}";
            int days = DateTime.DaysInMonth(theYear, theMon);
            // Dates are stored as integers from DataClass.GetRq, so the month bounds are compared
            // as numbers in the SQL.
            int rq1 = DataClass.GetRq(new DateTime(theYear, theMon, 1));
            int rq2 = DataClass.GetRq(new DateTime(theYear, theMon, days));
            return DbHelp.FillTable_Sqlite(string.Format(sql, rq1, rq2));
        }
        /// <summary>
        /// Classifies each empty day 1..days by priority: a legal holiday gives 9; otherwise on a
        /// weekday a company holiday gives 5, and failing that a matching leave gives its XiuJiaLb;
        /// on a weekend WeekEndYn gives 5; if the day is still unset and bhDateBanciYn is on, a
        /// shift value of 0 gives 5.
        /// </summary>
        public  void SetDayLb(ref DataRowView drv,int days,int theYear,int theMon,List<HolidayData> hdLst,DataTable hldTbl,Dictionary<string,int> bhDateBanciDict)
        {
            bool WeekendYn = (bool)drv["WeekEndYn"];
            for (int i = 1; i <= days; i++)
            {
                string colName = "dayLb" + i.ToString();
                // Only days still at 0 are touched, so codes copied from attendance records in
                // MakeMonKq take precedence over holidays and leave.
                if (DataClass.GetIntValue(drv[colName]) == 0)
                {
                    DateTime dt = new DateTime(theYear, theMon, i);
                    bool YnChieck = false;
                    foreach (HolidayData hd in hdLst)
                    {
                        // Legal dates use LegalStartDate/LegalEndDate, a range separate from the
                        // HolidayStartDate/HolidayEndDate span checked below.
                        if (dt >= hd.LegalStartDate && dt <= hd.LegalEndDate)
                        {
                            YnChieck = true;
                            drv[colName] = (short)9;
                            break;
                        }
                    }

                    if (!YnChieck)   //不是法定假
                    {
                        //周末
                        if (dt.DayOfWeek != DayOfWeek.Saturday && dt.DayOfWeek != DayOfWeek.Sunday)
                        {
                            foreach (HolidayData hd in hdLst)
                            {
                                if (dt >= hd.HolidayStartDate && dt <= hd.HolidayEndDate)
                                {
                                    drv[colName] = (Int16)5;
                                    YnChieck = true;
                                    break;
                                }
                            }

                            if (!YnChieck)//节日及公司假已判,检查请假出差，请假优先
                            {
                                // There is no break here, so when several leave records cover the
                                // same date the last one in the view sets the code.
                                foreach (DataRowView drv2 in hldTbl.DefaultView)//数据库中还没有考勤数据的才算进去
                                {
                                    if (dt >= DataClass.GetDateTimeFromRq(drv2["StartDate"]) && dt <= DataClass.GetDateTimeFromRq(drv2["EndDate"]))
                                    {
                                        drv[colName] = drv2["XiuJiaLb"];
                                       YnChieck = true;
                                    }
                                }
                            }
                        }
                        else if (!YnChieck&&WeekendYn)
                        {
                            drv[colName] = (Int16)5;
                            YnChieck = true;
                        }

                    }

                    if (!YnChieck&&bhDateBanciYn)  
                    {
                        string bh = drv["bh"].ToString();
                        int rq = KqClass.GetRq(dt);
                        string Kqbh_DateKey = KqClass.GetKqbhDateKey(bh, rq);
                        
                        // A missing key leaves the day as it is; only an explicit 0 for that
                        // worker and date marks it as 5.
                        if (bhDateBanciDict.TryGetValue(Kqbh_DateKey, out int value) && value == 0)
                        {
                            drv[colName] = (Int16)5;
                            YnChieck = true;
                        }
                    }

                }
            }
        }


        /// <summary>
        /// Binds the item dictionary through a BindingSource so that the short key is the selected
        /// value and the name is the shown text.
        /// </summary>
        public void FillKqLbCombox(ComboBox combo1)
        {
            Dictionary<short, string> KqXiangMuDict = KqData.GetKqXiangMuDict();
            BindingSource CategoryListsource = new BindingSource();
            CategoryListsource.DataSource = KqXiangMuDict;
            combo1.DataSource = CategoryListsource;
            combo1.ValueMember = "Key";
            combo1.DisplayMember = "Value";
        }

        /// <summary>
        /// Collects the distinct dw values of the rows in dv for the department filter list.
        /// </summary>
        public void FillDwCombox(ComboBox combo1)
        {
            HashSet<string> dwSet = new HashSet<string>();
            foreach (DataRowView drv in dv)
            {
                string dw = drv["dw"].ToString();
                if (!dwSet.Contains(dw))
                {
                    dwSet.Add(dw);
                }
            }
            List<string> lst = dwSet.ToList();

            lst.Sort();
            // Inserted after sorting so the all-departments entry stays first and is the default
            // selection.
            lst.Insert(0, "所有部门");


            // AddRange appends, so items already in the combo box are kept.
            combo1.Items.AddRange(lst.ToArray()) ;
            combo1.SelectedIndex = 0;
        }




        /// <summary>
        /// Rows of kqB_tb must arrive with each worker's days of a month next to each other; a new
        /// output row starts whenever bh, year or month differs from the previous record, so
        /// interleaved input would split one worker-month into several rows.
        /// </summary>
        public  void MakeMonKq(DataTable kqB_tb)
        {
            //将kqB_tb中的记录按照月份等归并，
            //首先生成记录，其次将数据填入
            nyLst = new List<string>();
            MonKq_tb = new DataTable();
            KqClass.initKq_Mon_Tb(MonKq_tb);
            // Leaves the freshly initialised table empty before filling.
            MonKq_tb.Rows.Clear();

            string last_bh = "";
            DataRow drw = null;

            int chiDaoCiShu = 0;
            int zaoTuiCiShu = 0;
            int jiaBanCiShu = 0;
            int jbMinute = 0;
            int cdMinute=0;
            int ztMinute=0;

            // Starting at 0 makes the first record always open a new row and add its month to
            // nyLst.
            int last_year=0, last_mon=0;
            foreach (DataRow drw_b in kqB_tb.Rows)
            {
                DateTime rq = KqClass.GetDateTimeFromRq(DataClass.GetIntValue(drw_b["rq"]));
                string bh = drw_b["bh"].ToString();
                if (bh != last_bh||rq.Year!=last_year||rq.Month!=last_mon)
                {
                    // Before a new group starts, the counters of the finished row are written into
                    // it; the last group is written after the loop.
                    if (drw != null)
                    {
                       
                        drw["ChiDaoCiShu"] = chiDaoCiShu;
                        drw["ZaoTuiCiShu"] = zaoTuiCiShu;
                        drw["JiaBanCiShu"] = jiaBanCiShu;
                        drw["JiaBanMinute"] = jbMinute;
                        drw["chiDaoMinute"] = cdMinute;
                        drw["zaoTuiMinute"] = ztMinute;
                    }
                    drw = MonKq_tb.NewRow();
                    drw["bh"] = drw_b["bh"];
                    drw["xm"] = drw_b["xm"];
                    drw["dw"] = drw_b["dw"];

                    drw["WeekEndYn"] = drw_b["WeekEndYn"];
                    drw["theYear"] = rq.Year;
                    drw["theMon"] = rq.Month;
                    MonKq_tb.Rows.Add(drw);
                    last_bh = bh;
                    chiDaoCiShu = 0; cdMinute = 0; ztMinute = 0;
                    zaoTuiCiShu = 0; jiaBanCiShu = 0; jbMinute = 0;
                    // nyLst changes only on a month change, and Contains keeps each month once
                    // even if it comes back, e.g. months 01, 02, 01 leave two entries.
                    if ((last_year != rq.Year)||last_mon!=rq.Month)
                    {
                        last_year = rq.Year;
                        last_mon = rq.Month;
                        string ny = last_year.ToString() + last_mon.ToString("D2");
                        
                        if (!nyLst.Contains(ny))
                        {
                            nyLst.Add(last_year.ToString() + last_mon.ToString("D2"));
                        }
                    }

                }

                string colName = "dayTimes" + rq.Day.ToString();
                // If two records share a day, the later one overwrites that day's minutes and
                // code.
                drw[colName] = drw_b["TotalMinute"];
                string cqlbName = "dayLb" + rq.Day.ToString();
                int cqlbStatus = DataClass.GetIntValue(drw_b["kqlb"]);
            

                drw[cqlbName] =drw_b["kqlb"];
                int minute ;
                minute = DataClass.GetIntValue(drw_b[ "chiDaoMinute"]);
                cdMinute += minute;
                // Counts are the number of days with a positive value while minutes are summed,
                // e.g. lateness of 5, 0 and 12 minutes gives chiDaoCiShu 2 and chiDaoMinute 17.
                chiDaoCiShu = minute > 0 ? chiDaoCiShu + 1 : chiDaoCiShu;

                minute = DataClass.GetIntValue(drw_b["zaoTuiMinute"]);
                ztMinute += minute;
                zaoTuiCiShu = minute > 0 ? zaoTuiCiShu + 1 : zaoTuiCiShu;

                minute = DataClass.GetIntValue(drw_b["JiaBanMinute"]);
              
                jbMinute +=minute;
                jiaBanCiShu = minute > 0 ? jiaBanCiShu + 1 : jiaBanCiShu;
            }
            drw["ChiDaoCiShu"] = chiDaoCiShu;
            drw["ZaoTuiCiShu"] = zaoTuiCiShu;
            drw["JiaBanCiShu"] = jiaBanCiShu;
            drw["JiaBanMinute"] = jbMinute;
            drw["chiDaoMinute"] = cdMinute;
            drw["zaoTuiMinute"] = ztMinute;
            // dv must be set here because both total builders below iterate it.
            dv = MonKq_tb.DefaultView;

            /*月牌统计*/
            MakeCqTimeSum();
            MakeAllCqDays();


        }

        private void MakeAllCqDays()
        {
            foreach (DataRowView drv in dv)
            {
                MakeOneCqDays(drv);
            }
        }

        /// <summary>
        /// Counts days 1..31 whose code is a dictionary item with cqLb 1; codes not found in
        /// bxInit.KqXiangMuDict are not counted.
        /// </summary>
        public void MakeOneCqDays(DataRowView drv)
        {
            int cqDays = 0;
            for (int i = 1; i <= 31; i++)
            {
                string dayLbName = "dayLb" + i.ToString();
                short KqXiang = DataClass.GetShortValue(drv[dayLbName]);
                if (bxInit.KqXiangMuDict.TryGetValue(KqXiang, out KqXiangMuStruct kqXm) && kqXm.cqLb == 1)
                {
                    cqDays++;
                }
            }

            drv["cqDays"] = cqDays;
        }

        private void MakeCqTimeSum()
        {
            foreach (DataRowView drv in dv)
            {
                MakeOneCqTime(drv);
            }
        }
        /// <summary>
        /// Each day's minutes are rounded to a tenth of an hour and back to minutes before summing,
        /// e.g. 487 becomes 8.1 h and then 486, and 513 becomes 8.55, then 8.6 (midpoint away from
        /// zero), then 516.
        /// </summary>
        public void MakeOneCqTime(DataRowView drv)
        {//生成出勤汇总时间

            int cqTimeSum = 0;
            for (int i = 1; i <= 31; i++)
            {
                string colName = "dayTimes" + i.ToString();
                decimal minute1 = Math.Round(DataClass.GetDecimalValue(drv[colName]) / 60, 1, MidpointRounding.AwayFromZero);
                minute1 = Math.Round(minute1 * 60, 0, MidpointRounding.AwayFromZero);
                cqTimeSum = cqTimeSum + DataClass.GetIntValue(minute1);
            }
           drv["cqTimeSum"] = cqTimeSum;
        
          
             
        }


        public void ReportAllCq()
        {
            foreach (DataRowView drv in dv)
            {
                ReportOneCq(drv);
            }
            KqlbChangeYn = false;   //必须写在这里，否则考勤项目发生变化，无法影响统计。
        }


        /// <summary>
        /// 按考勤项目回填人员月考勤数据表的信息，每日
        /// </summary>
        /// <param name="drv"></param>
        private  void ReportOneCq(DataRowView drv)
        {
            // Resets the kq column of every known item, but only where it is not DBNull, so null
            // columns are left for the counting loop below.
            foreach (KeyValuePair<short, KqXiangMuStruct> kp in bxInit.KqXiangMuDict)
            {
                string colName = "kq" + kp.Key.ToString();
                if (drv[colName] != DBNull.Value)
                {
                    drv[colName] = 0;
                }
            }

            // kq0 is reset separately so that days with no code start from zero even when 0 is not
            // a dictionary key.
            if (drv["kq0"] != DBNull.Value)
            {
                drv["kq0"] = 0;
            }

            // Each day adds one to the kq column named by its code, e.g. dayLb3 = 5 increments
            // kq5; a code with no matching kqN column makes the DataRowView indexer throw.
            for (int i = 1; i <= MaxDays; i++)
            {
                string dayLbName = "dayLb" + i.ToString();
                short Kq = DataClass.GetShortValue(drv[dayLbName]);
                string colName = "kq" + Kq.ToString();
                int Days = DataClass.GetIntValue(drv[colName]);
                Days++;
                drv[colName] = Days;

            }
        }



        /// <summary>
        /// 获得考勤编号，日期不为空的档案;&才能区分，用逗点前后的数字关联档案
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, int> GetAllBhIdDict()
        {
            string sql = "Select id,kqbh From jbxx Where kqbh<>''";
            DataTable tb = DbHelp.FillTable_Sqlite(sql);
            Dictionary<string, int> bhDict = new Dictionary<string, int>();
            foreach (DataRowView drvB in tb.DefaultView)
            {
                string bh = drvB["kqBh"].ToString();

                // When a kqbh appears more than once, only the first id read is kept.
                if (!bhDict.ContainsKey(bh))
                {
                    bhDict.Add(bh, DataClass.GetIntValue(drvB["id"]));
                }
            }

            return bhDict;
        }

        /// <summary>
        /// 获得某年月已有的考勤数据的考勤编号
        /// </summary>
        /// <param name="theYear"></param>
        /// <param name="theMon"></param>
        /// <returns></returns>
        private Dictionary<string, int> GetMonthBhIdDict(int theYear, int theMon, string tbName)
        {
 
            // Maps kqbh to the id of that worker's existing row for the month in the given table;
            // rows whose MainId has no jbxx match are not returned.
            string sql = "Select m.id,j.kqbh From " + tbName + " As m Inner Join jbxx As j On m.MainId=j.id  Where m.theYear={0} And m.theMon={1}";
            DataTable tb = DbHelp.FillTable_Sqlite(string.Format(sql, theYear, theMon));
            Dictionary<string, int> bhDict = new Dictionary<string, int>();
            foreach (DataRowView drvB in tb.DefaultView)
            {
                string bh = drvB["kqBh"].ToString();

                if (!bhDict.ContainsKey(bh))
                {
                    bhDict.Add(bh,DataClass.GetIntValue( drvB["id"]));
                }
            }
            return bhDict;
        }

        /// <summary>
        /// 保存打卡数据
        /// </summary>
        /// <param name="NyComboBox"></param>
        /// <returns></returns>
        public  int SaveData(ComboBox NyComboBox,int ShowIndex)//只保存月份中考勤编号在档案表中有的记录
        {
            // Holds the total number of insert and update statements run across all months; this
            // is the return value.
            int count = 0;

            Dictionary<string, WorkerInfoStruct> workerDict = KqClass.GetWorkerBhData();   //考勤编号(当前未离职)与档案的联系=>查到更准确！
            Dictionary<string, int> monBhIdDict = new Dictionary<string, int>();   //某年月的已有记录的考勤编号及id

            // MaxId is read once and then advanced by GetAddKqSql across every month, so new ids
            // continue from the table's current maximum. ShowIndex 0 saves day codes to
            // kq_Mon_Data and 1 saves minutes to kq_Mon_Times.
            int MaxId = 0;
            if (ShowIndex == 0)
            {
                MaxId = DataClass.GetMaxId("id", "kq_Mon_Data");
            }
            else if (ShowIndex == 1)
            {
                MaxId = DataClass.GetMaxId("id", "kq_Mon_Times");
            }

            //先建库
            for (int i = 0; i < NyComboBox.Items.Count; i++)
            {
                // Each item is read as six characters yyyyMM, the format nyLst produces, e.g.
                // 202403 gives year 2024 and month 3.
                int theYear = DataClass.GetIntValue(NyComboBox.Items[i].ToString().Substring(0, 4));
                int theMon = DataClass.GetIntValue(NyComboBox.Items[i].ToString().Substring(4, 2));

                // The month's kqMonDataTables entry and all of its worker rows commit together;
                // answering No to the overwrite prompt rolls back only this month, including that
                // entry.
                DbHelp.BEGINTRANSACTION();
                InsertKqTables(theYear, theMon);

                // The EXISTS query returns a row, and so a non-null scalar, only when the month
                // already has saved data.
                string sql = @"Select 1 As cc From {0} Where  EXISTS (Select 1 As cc From {0} Where theYear={1} And theMon={2})";
                if (ShowIndex == 0)
                {
                    sql = string.Format(sql, "kq_Mon_Data", theYear, theMon);
                }
                else if (ShowIndex == 1)
                {
                    sql = string.Format(sql, "kq_Mon_Times", theYear, theMon);
                }

                if (DbHelp.ExecuteScalar_Sqlite(sql) != null)
                {
                    if (System.Windows.Forms.MessageBox.Show("存在" + theYear.ToString() + "年" + theMon.ToString() + "月考勤数据，是否覆盖?", "提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                    {
                        DbHelp.ROLLBACK();
                        continue;
                    }
                }
            
                DataView dv_Mon;
                // With a single loaded month the whole table belongs to it, so no filter is
                // needed.
                if (nyLst.Count > 1)
                {
                    dv_Mon = MonKq_tb.AsDataView();
                    dv_Mon.RowFilter="theYear="+theYear+" And theMon="+theMon;

                }
                else
                {
                    dv_Mon = MonKq_tb.AsDataView();
                }

                string InsertSql = "";
                string[] Fields = null;
                string UpdateSql = "";
            
           
                if (ShowIndex == 0)
                {
                    InsertSql=@"Insert Into kq_Mon_Data ([id],[MainId],[theYear],[theMon],[cqDays],[ChiDaoCiShu],[ZaoTuiCiShu],[WeekEndYn],[dayLb1],[dayLb2],[dayLb3],[dayLb4],[dayLb5],[dayLb6],[dayLb7],[dayLb8],[dayLb9],[dayLb10],[dayLb11],[dayLb12],[dayLb13],[dayLb14],[dayLb15],[dayLb16],[dayLb17],[dayLb18],[dayLb19],[dayLb20],[dayLb21],[dayLb22],[dayLb23],[dayLb24],[dayLb25],[dayLb26],[dayLb27],[dayLb28],[dayLb29],[dayLb30],[dayLb31])  Values (";
                    // The values follow [id],[MainId] by position in the insert, so this array
                    // must match the column list order exactly; the update uses the field names
                    // instead.
                    Fields = new string[]{ "theYear","theMon","cqDays","ChiDaoCiShu","ZaoTuiCiShu",
                        "WeekEndYn","dayLb1","dayLb2","dayLb3","dayLb4","dayLb5","dayLb6","dayLb7","dayLb8","dayLb9",
                        "dayLb10","dayLb11","dayLb12","dayLb13","dayLb14","dayLb15","dayLb16","dayLb17","dayLb18","dayLb19",
                        "dayLb20","dayLb21","dayLb22","dayLb23","dayLb24","dayLb25","dayLb26","dayLb27","dayLb28","dayLb29","dayLb30",
                        "dayLb31"};
                    UpdateSql = @"Update kq_Mon_Data Set ";
                    // Workers found here are updated in place using their existing id; all others
                    // are inserted.
                    monBhIdDict = GetMonthBhIdDict(theYear, theMon, "kq_Mon_Data");
                }
                else if (ShowIndex == 1)
                {
                      InsertSql=@"Insert Into kq_Mon_Times ([id],[MainId],[theYear],[theMon],[cqTimeSum],[JiaBanMinute],[chiDaoMinute],[zaoTuiMinute],[dayTimes1],[dayTimes2],[dayTimes3],[dayTimes4],[dayTimes5],[dayTimes6],[dayTimes7],[dayTimes8],[dayTimes9],[dayTimes10],[dayTimes11],[dayTimes12],[dayTimes13],[dayTimes14],[dayTimes15],[dayTimes16],[dayTimes17],[dayTimes18],[dayTimes19],[dayTimes20],[dayTimes21],[dayTimes22],[dayTimes23],[dayTimes24],[dayTimes25],[dayTimes26],[dayTimes27],[dayTimes28],[dayTimes29],[dayTimes30],[dayTimes31]) Values ( ";
                        Fields = new string[]{ "theYear","theMon","cqTimeSum","JiaBanMinute","chiDaoMinute",
                        "zaoTuiMinute","dayTimes1","dayTimes2","dayTimes3","dayTimes4","dayTimes5","dayTimes6","dayTimes7","dayTimes8",
                        "dayTimes9","dayTimes10","dayTimes11","dayTimes12","dayTimes13","dayTimes14","dayTimes15","dayTimes16","dayTimes17","dayTimes18",
                        "dayTimes19","dayTimes20","dayTimes21","dayTimes22","dayTimes23","dayTimes24","dayTimes25","dayTimes26","dayTimes27","dayTimes28",
                        "dayTimes29","dayTimes30","dayTimes31"};
                        UpdateSql = @"Update kq_Mon_Times Set ";
                        monBhIdDict = GetMonthBhIdDict(theYear, theMon, "kq_Mon_Times");
                    
                }

                StartSave(dv_Mon, workerDict, ref MaxId,ref count, monBhIdDict,InsertSql,UpdateSql,Fields);

                DbHelp.COMMIT();
            }
            return count;

        }





        /// <summary>
        /// For each row that is not deleted: if the worker has no row for the month it is inserted
        /// when the worker is known, with a warning when names differ, and otherwise an error is
        /// logged; an existing row is updated by id. All messages are shown together at the end.
        /// </summary>
        private void StartSave(DataView theDv, Dictionary<string, WorkerInfoStruct> WorkerDict,
            ref int MaxId, ref int count, Dictionary<string, int> MonBhIdDict,string InsertSql,
            string UpdateSql, string[] Fields)//ref 计数
        {

            List<string> errLst = new List<string>();
            SQLiteCommand sqlCom = new SQLiteCommand();
            sqlCom.Connection = bxInit.HrConn;
            foreach (DataRowView drv in theDv)    //结果所有班次的记录
            {

                DataRow drw = drv.Row;
                StringBuilder sb = new StringBuilder();
                string sql = "";

                string bh = drv["bh"].ToString();
                string xm = drv["xm"].ToString().Trim();
                WorkerInfoStruct wk=new WorkerInfoStruct ();
                if (drw.RowState != DataRowState.Deleted)
                {
                    // A worker found in MonBhIdDict is updated even when WorkerDict has no entry
                    // for them; the insert path needs the WorkerDict entry for MainId.
                    if (!MonBhIdDict.ContainsKey(bh))
                    {
                        if (WorkerDict.TryGetValue(bh, out wk))
                        {
                            sql = GetAddKqSql(ref MaxId, wk, drv, InsertSql, Fields);
                            if (wk.xm != xm)
                            {
                                errLst.Add("姓名不同警告! 考勤编号:" + bh + ",考勤机导出数据中的姓名:" + xm + ",系统中的姓名:" + wk.xm + ",不相同");
                            }
                        }
                        else
                        {
                            string err = "错误提示：不存在考勤编号:" + bh + ",姓名:" + drv["xm"].ToString() + "  的人员";
                            errLst.Add(err);
                        }
                    }
                    else
                    {
                        int id = MonBhIdDict[bh];
                        sql = GetUpdateSql(Fields, drv, id, UpdateSql);

                        //比较姓名
                        WorkerDict.TryGetValue(bh, out wk);
                        if (wk.xm != xm)
                        {
                            errLst.Add("姓名不同警告! 考勤编号:" + bh + ",考勤机导出数据中的姓名:" + xm + ",系统中的姓名:" + wk.xm + ",不相同");
                        }

                    }
                }

                if (sql != "")
                {
                    sqlCom.CommandText = sql;
                    sqlCom.ExecuteNonQuery();
                    count++;
                    // Detached rows have no change state to accept, so they are skipped.
                    if (drw.RowState != DataRowState.Detached)
                    {
                        drw.AcceptChanges();   //必须在 sqlCom.ExecuteNonQuery()下
                    }

                }
            }
            sqlCom.Dispose();


            //用于检查姓名是否相同？
            commonClass.ShowErrForm(errLst, true);
        }

        /// <summary>
        /// MaxId is incremented before use, so with a current maximum of 120 the next two inserts
        /// get 121 and 122; the new id is also written back into the row.
        /// </summary>
        private string GetAddKqSql(ref int MaxId, WorkerInfoStruct wk, DataRowView drv, string InsertSql, string[] Fields)
        {
            StringBuilder sb = new StringBuilder();

            MaxId++;
            sb.Append(InsertSql);   //插入值
            sb.Append(MaxId.ToString() + ",");
            sb.Append(wk.MainId.ToString() + ",");
            MakeFieldsSql(Fields, drv,ref sb);


            sb.Append(")");
            drv["id"] = MaxId;
            return sb.ToString();

        }

        /// <summary>
        /// Same layout as GetAddKqSql, but the caller supplies the id and no MainId is written.
        /// </summary>
        private string GetAddKqTimesSql(int kqId, DataRowView drv, string InsertSql, string[] Fields)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(InsertSql);   //插入值
            sb.Append(kqId.ToString() + ",");
            MakeFieldsSql(Fields, drv, ref sb);

            sb.Append(")");
            return sb.ToString();

        }
        /// <summary>
        /// 修改数据库中的考勤并更新drv中的除bh,xm,theYear,theMon外的所有字段
        /// </summary>
        /// <param name="drv"></param>
        /// <param name="UpDateSql">Update kq_Mon_Data Set </param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        private string GetUpdateSql(string[] Fields, DataRowView drv, int id, string UpDateSql)
        {
            // Produces "Update <table> Set [f1]=v1,... Where id=N", with the fields taken from
            // Fields in order.
            StringBuilder sb = new StringBuilder();

            sb.Append(UpDateSql);//Update ii Set kqdays=
            MakeFieldsSql(Fields, drv, ref sb,false);

            return sb.ToString() + " Where id=" + id.ToString();
        }

        /// <summary>
        /// DBNull becomes 0 and other values are written unquoted as their ToString text; with
        /// AddYn false each value becomes [field]=value for an update.
        /// </summary>
        private void MakeFieldsSql(string[] Fields, DataRowView drv, ref StringBuilder sb,bool AddYn=true)
        {
            int c1 = Fields.Length;
            for (int i = 0; i < c1; i++)
            {
                string field = Fields[i];
                string kqValue = drv[field] == DBNull.Value ? "0" : drv[field].ToString();
                if (!AddYn)
                {
                    kqValue = "[" + field + "]=" + kqValue;
                }
                sb.Append(kqValue);
                // A comma goes between values only, never after the last one.
                if (i < c1 - 1)
                {
                    sb.Append(",");
                }
            }
        }

        /// <summary>
        /// Adds a kqMonDataTables row with rs 0 and the next id when the month has none yet; the
        /// caller runs it inside that month's transaction.
        /// </summary>
        private void InsertKqTables(int theYear,int theMon)
        {
            string sql_match = string.Format(@"Select 1 As cc From kqMonDataTables Where EXISTS (Select 1 As cc From kqMonDataTables Where theYear={0} And theMon={1})", theYear, theMon);
            DbHelp.ExecuteScalar_Sqlite(sql_match);
            if (DbHelp.ExecuteScalar_Sqlite(sql_match) == null)
            {
                string sql = @"Insert Into kqMonDataTables (id,theYear,theMon,rs) Values ({0},{1},{2},{3})";
                int MaxId = DataClass.GetMaxId("id", "kqMonDataTables");
                MaxId = MaxId + 1;
                DbHelp.ExecuteNonQuery_Sqlite(string.Format(sql, MaxId, theYear,theMon,0));
            }
        }
    }

   
}
