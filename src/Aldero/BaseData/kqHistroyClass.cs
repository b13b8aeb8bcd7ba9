/*
 * Builds in-memory attendance tables on BxBaseClass's _tbl for three screens: a person's monthly
 * history, a multi-month summary and a leave ledger. The first two load monthly rows and then
 * spread per-code day counts from kq_cqDays_Data into extra int columns. Those columns are named
 * "kq" plus each key of bxInit.KqXiangMuDict, plus kq0, so the column set follows that dictionary.
 * The ledger loads HolidayLedger rows joined to worker data and computes leave days net of
 * holidays and weekends. It also flags nxj rows whose yearly total passes each person's allowance
 * and validates rows before saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    /// <summary>
    /// Shows the monthly rows of the person selected in jbxx; set ShowIndex first, then call
    /// LoadMxData with a row index of jbxx.dView.
    /// </summary>
    class kqHistroyClass:BxBaseClass
    {
        /// <summary>
        /// 0 reads kq_Mon_Data, 1 kq_Mon_Times, 2 kq_Mon_CqDays; any other value keeps the previous
        /// _TableName.
        /// </summary>
        public int ShowIndex=0;
        public JbxxSimpleClass jbxx = new JbxxSimpleClass();

        /// <summary>
        /// Starts at -1 so the first LoadMxData always builds a fresh table; afterwards it holds
        /// the view loaded last, which decides between rebuilding and refilling.
        /// </summary>
        int oldShowIndex = -1;

        public kqHistroyClass()
        {

        }

        /// <summary>
        /// Builds an empty table with the kqMonData schema plus one int column per attendance code
        /// and a kq0 column.
        /// </summary>
        void InitKqTb()
        {
            // The condition 1<>1 is never true, so only the column schema comes back.
            string strSql = "Select * From kqMonData Where 1<>1";
            _tbl = DbHelp.FillSchemaTable_Sqlite(strSql);

            DataColumn dcCol = null;
            foreach (KeyValuePair<short, KqXiangMuStruct> kqPair in bxInit.KqXiangMuDict)
            {
                // Key 3 gives the column "kq3".
                dcCol = new DataColumn("kq" + kqPair.Key.ToString(), typeof(int));
                _tbl.Columns.Add(dcCol);
            }

            DataColumn dcCol1 = new DataColumn("kq0", typeof(int));
            _tbl.Columns.Add(dcCol1);
        }


        /// <summary>
        /// Picks the source table from ShowIndex, takes MainId from the "id" of the chosen jbxx row
        /// and loads every monthly row for that person; in view 2 each row then gets its per-code
        /// day counts from the detail table.
        /// </summary>
        public void LoadMxData(int CurrentRowIndex)
        {
            if (ShowIndex == 0)
            {
                _TableName = "kq_Mon_Data";
            }
            else if (ShowIndex == 1)
            {
                _TableName = "kq_Mon_Times";
            }
            else if (ShowIndex == 2)
            {
                _TableName = "kq_Mon_CqDays";
            }

            // CurrentRowIndex must be a valid index into jbxx.dView or the indexer throws.
            int mainId = DataClass.GetIntValue(jbxx.dView[CurrentRowIndex]["id"]);


            string strSql = "Select * From " + _TableName + " Where MainId=" + mainId.ToString();
            // A view switch needs a new schema, so the table is replaced; on the same view Clear
            // plus refill keeps the existing columns, including the kq columns added below, which
            // a replacement would drop.
            if (oldShowIndex != ShowIndex)
            {
                _tbl = DbHelp.FillTable_Sqlite(strSql);
            }
            else
            {
                _tbl.Clear();
                DbHelp.FillTableData_Sqlite(strSql, _tbl);
            }
            
            if (ShowIndex == 2)
            {
                // Columns are only added right after a rebuild, since a refilled table already
                // carries them; the Contains check stops a duplicate-name exception when the
                // source table already has a column of that name.
                if (oldShowIndex != ShowIndex)
                {
                    DataColumn dcCol = null;
                    string fdName = "";
                    foreach (KeyValuePair<short, KqXiangMuStruct> kqPair in bxInit.KqXiangMuDict)
                    {
                        fdName = "kq" + kqPair.Key.ToString();
                        if (Tbl.Columns.Contains(fdName) == false)
                        {
                            dcCol = new DataColumn(fdName, typeof(int));
                            Tbl.Columns.Add(dcCol);
                        }
                    }

                    fdName = "kq0";
                    if (Tbl.Columns.Contains(fdName) == false)
                    {
                        DataColumn dcCol1 = new DataColumn(fdName, typeof(int));
                        Tbl.Columns.Add(dcCol1);
                    }               
                }

                // Issues one detail query per monthly row, so load time grows with the number of
                // months shown.
                foreach (DataRow row in Tbl.Rows)
                {
                    LoadCqDaysData(row);
                }
            }

            // Saved after loading so the next call can tell whether the view changed.
            oldShowIndex = ShowIndex;
        }

         //加载出勤天数明细数据
        void LoadCqDaysData(DataRow MonRow)
        {
            // The monthly row's id is the kqId of its detail rows. Codes missing from
            // KqXiangMuDict are skipped because no column exists for them, and with duplicate
            // codes the last row read wins. Example: a detail row with kqCode 5 and days 2 sets
            // MonRow["kq5"] to 2 when key 5 is in the dictionary.
            int id = DataClass.GetIntValue(MonRow["id"]);
            DataTable lsTb = DbHelp.FillTable_Sqlite("Select * From kq_cqDays_Data Where kqId=" + id.ToString());
            foreach (DataRow row in lsTb.Rows)
            {
                short kqCode = DataClass.GetShortValue(row["kqCode"]);
                string fdName = "kq" + kqCode.ToString();
                if (bxInit.KqXiangMuDict.ContainsKey(kqCode))
                {
                    MonRow[fdName] = row["days"];
                }
            }

        }
    }


    /// <summary>
    /// 年度考勤综合报表
    /// </summary>
    class kqYearClass : BxBaseClass
    {
        /// <summary>
        /// Builds the schema at construction so LoadData only has to clear and refill the same
        /// columns.
        /// </summary>
        public kqYearClass()
        {
            InitKqTb();
        }

        //初始化表
        void InitKqTb()
        {
            _tbl = new DataTable();
            // The three arrays are matched by index, so adding a field means extending all three;
            // the length entry is non-zero only for the string fields.
            string[] fdNames = { "dwCode", "MainId", "theYear","theMon","dw","bh", "xm", "cqDays" };
            Type[] fdTypes = { typeof(short),typeof(int),typeof(int), typeof(int), typeof(String), typeof(String), typeof(String), typeof(int)};
            int[] fdLengths ={ 0, 0, 0, 0, 30, 30, 20, 0 };
            for (int i = 0; i < fdNames.Length; i++)
            {
                DataClass.AddDataColumn(_tbl, fdNames[i], fdTypes[i], fdLengths[i]);
            }

            DataColumn dcCol = null;
            foreach (KeyValuePair<short, KqXiangMuStruct> kqPair in bxInit.KqXiangMuDict)
            {
                dcCol = new DataColumn("kq" + kqPair.Key.ToString(), typeof(int));
                _tbl.Columns.Add(dcCol);
            }

            DataColumn dcCol1 = new DataColumn("kq0", typeof(int));
            _tbl.Columns.Add(dcCol1);

            // id is made the primary key so LoadCqDaysData can find a monthly row by kqId with
            // Rows.Find.
            DataClass.AddDataColumn(_tbl, "id", typeof(int), 0);

            _tbl.PrimaryKey = new DataColumn[] { _tbl.Columns["id"] };
        }


        /// <summary>
        /// qsny and zzny are months encoded as year*100+month, the same form as theYear*100+theMon
        /// in the query; both ends are inclusive, so Y*100+3 through Y*100+5 covers three months.
        /// </summary>
        public void LoadData(int qsny,int zzny)
        {
            StringBuilder sbSql = new StringBuilder(1000);
            // {0} and {1} take the range and {2} takes the worker subquery, which must expose the
            // alias j used in the select list and the join.
            sbSql.Append("Select j.kqbh As bh,j.xm,j.dwCode,m.* From kq_Mon_CqDays As m Inner Join {2} ");
            sbSql.Append("On (m.MainId=j.id And m.theYear*100+m.theMon>={0} And m.theYear*100+m.theMon<={1})");
            sbSql.Append(" Order By m_xh,shx");

            string strSQL = sbSql.ToString();
         
            // zzny is split back into year and month, e.g. Y*100+12 gives Y and 12, so the unit's
            // worker list is taken as of the last month of the range.
            string dwSql = DataClass.GetDwJbxxSql(bxInit.Dw.CurrentDwCode,(int)(zzny/100),(zzny%100),"");
            // The worker subquery carries its own {0} for its select list; filling it here leaves
            // no braces for the outer Format, and m_xh and shx are selected because the Order By
            // uses them.
            dwSql = string.Format(dwSql, "j.kqbh,j.xm,dwCode,j.shx,m_xh");
            
            string jbxxSQL = string.Format(strSQL, qsny, zzny, dwSql);

            // Clear keeps the columns built in InitKqTb, including the kq columns.
            this._tbl.Clear();
            DbHelp.FillTableData_Sqlite(jbxxSQL, this._tbl);
            LoadCqDaysData();
            MyGrid.exCancelAllFilter(true);
        }

        //加载出勤天数明细数据
        void LoadCqDaysData()
        {
            // All loaded ids are written to temp_id inside a transaction so the details come back
            // from one join instead of a query per row.
            DbHelp.BEGINTRANSACTION();
            DbHelp.FillTempIdTable(Tbl, "id");
            DbHelp.COMMIT();
            DataTable lsTb = DbHelp.FillTable_Sqlite("Select k.* From kq_cqDays_Data As k Inner Join temp_id As t On k.kqId=t.id");
            HashSet<string> fdsSet = new HashSet<string>();
            string fdName = "";
            foreach (KeyValuePair<short, KqXiangMuStruct> kqPair in bxInit.KqXiangMuDict)
            {
                fdName = "kq" + kqPair.Key.ToString();
                fdsSet.Add(fdName);
            }

            int kqId = 0;
            DataRow FindRow = null;

            //开始加载数据到内存
            foreach (DataRow row in lsTb.Rows)
            {
                kqId = DataClass.GetIntValue(row["kqId"]);
                // Detail rows whose kqId is not among the loaded rows give null here and are
                // ignored.
                FindRow = Tbl.Rows.Find(kqId);
                if (FindRow != null)
                {
                    fdName = "kq" + row["kqCode"].ToString();
                    // The set holds only dictionary codes, so an unknown kqCode finds no column
                    // and its days are dropped.
                    if (fdsSet.Contains(fdName))
                    {
                        FindRow[fdName] = row["days"];
                    }
                }
            }
        }

    }


    /// <summary>
    /// 休假台帐
    /// </summary>
    class HolidayLedgerClass : BxBaseClass
    {
        /// <summary>
        /// Both start at -1 so the first LoadData always queries; later calls with the same year
        /// and unit return 0 without reloading.
        /// </summary>
        int old_year = -1;
        int old_dwCode = -1;
        /// <summary>
        /// hdDataLst holds the holiday list for the year in theYear; GetHdDays reloads both when a
        /// range starts in a different year.
        /// </summary>
        List<xmlData.HolidayData> hdDataLst; //节假日数据 Public Holiday list
        int theYear;//节假日数据对应的年度
       
        /// <summary>
        /// Builds only the schema from a never-true query, then reads the table's field list and
        /// types and the current maximum id, which AddNew advances.
        /// </summary>
        public HolidayLedgerClass()
        {
            _TableName = "HolidayLedger";

            string strSql = "Select j.xm,j.kqBh,j.dwCode,h.* From HolidayLedger As h Inner Join {0} On h.mainId=j.id Where 1<>1";
            string dwSql = DataClass.GetDwJbxxSql(0, 0, 0, "");
            dwSql = string.Format(dwSql, "j.xm,j.kqBh,d.dwCode");
            strSql = string.Format(strSql, dwSql);
            _tbl = DbHelp.FillSchemaTable_Sqlite(strSql);

            TblFields = DataClass.GetTbFieldList(TableName).ToArray();
            GetTbFieldTypeDict();
            MaxId = GetMaxId();
        }

        /// <summary>
        /// Reloads only when the year or unit differs from the previous call and returns the row
        /// count, or 0 when nothing was reloaded; a theYear of 0 or less loads every year.
        /// </summary>
        public int LoadData(int dwCode, int theYear)
        {
            if (theYear != old_year || dwCode != old_dwCode)
            {
                string sqlStr = "Select j.xm,j.kqBh,j.dwCode,h.* From HolidayLedger As h Inner Join {0} On h.mainId=j.id";
                // The worker subquery uses bxInit.Dw.CurrentDwCode and today's year and month; the
                // dwCode argument only takes part in the reload check above.
                string dwSql = DataClass.GetDwJbxxSql(bxInit.Dw.CurrentDwCode, DateTime.Now.Year, DateTime.Now.Month, "");
                dwSql = string.Format(dwSql, "j.xm,j.kqBh,d.dwCode");
                sqlStr = string.Format(sqlStr, dwSql);
                
                if (theYear > 0)
                {
                    // StartDate is stored as a day count added to the base date in the SQL, and
                    // the year of the resulting date is compared with theYear.
                    sqlStr = sqlStr + " Where Cast(Strftime('%Y',Date('2000-01-01', StartDate|| ' days')) As INTEGER)=" + theYear.ToString();
                }

                sqlStr += " Order By dwCode,StartDate ";

                Console.WriteLine(sqlStr);
                _tbl.Clear();
                DbHelp.FillTableData_Sqlite(sqlStr, _tbl);
                Console.WriteLine(sqlStr);

                old_dwCode = dwCode;
                old_year = theYear;
                MyGrid.exCancelAllFilter(true);
                DataChangeYn = false;

                return _tbl.Rows.Count;
            }
            return 0;
        }

        public DataRow AddNew(workerDataStruct  worker)
        {
            // The new id is one past MaxId and MaxId is advanced with it: with MaxId 57 the row
            // gets id 58 and MaxId becomes 58.
            DataRow row = base.AddNew();
            row["mainId"] = worker.id;
            row["xm"] = worker.xm;
            row["kqbh"] = worker.kqbh;
            row["dwCode"] = worker.dwCode;
            int lsId = MaxId;
            MaxId = lsId + 1;
            row["id"] = MaxId;
            row.EndEdit();
            return row;
        }

        /// <summary>
        /// 所有人员姓名
        /// </summary>
        public List<workerDataStruct> GetNameLst()
        {
            // PinYin_SORT is not a built-in SQLite collation, so it must be registered on the
            // connection before this query runs.
            string sqlStr = "Select id,kqbh,xm,dwCode From {0} Order By xm COLLATE PinYin_SORT";

            // Today's year and month serve as both start and end of the range, so the list
            // reflects the unit's workers as of this month.
            Int32 rq = DateTime.Now.Year;
            Int32 rq1 = DateTime.Now.Month;
            string dwSql = JbxxDataClass.GetJbxxDataSql(rq, rq1, rq, rq1, bxInit.Dw.CurrentDwCode, false);
            dwSql = String.Format(dwSql, "j.id,j.kqbh,j.xm,dwCode");
            sqlStr = string.Format(sqlStr, dwSql);

            DataView dv = DbHelp.FillTable_Sqlite(sqlStr).DefaultView;
            
            List<workerDataStruct> lsRed = new List<workerDataStruct>();
            if (dv.Count > 0)
            {
                for (int i = 0; i < dv.Count; i++)
                {
                    workerDataStruct tmp=new workerDataStruct();
                    tmp.id = DataClass.GetIntValue(dv[i]["id"]);
                    tmp.dwCode = DataClass.GetIntValue(dv[i]["dwCode"]);
                    tmp.xm = dv[i]["xm"].ToString();
                    tmp.kqbh = dv[i]["kqbh"].ToString();

                    lsRed.Add(tmp);
                }
            }
            return lsRed;
        }

        public override string[] GetSumFields()
        {
            return base.GetSumFields();
        }

        /// <summary>
        /// Keys are lower-case column names, each mapped to a code-to-text dictionary for that
        /// column's combo cells.
        /// </summary>
        public Dictionary<string, Dictionary<short, string>> SpecialComboxCols()
        {
            Dictionary<string, Dictionary<short, string>> dict = new Dictionary<string, Dictionary<short, string>>();
            dict.Add("dwcode", DataClass.GetDwDicts());
            dict.Add("xiujialb", KqData.GetQingJiaDict());

            return dict;
        }


        /// <summary>
        /// Collects the MainIds of added, deleted and modified rows, then walks each person's nxj
        /// rows by start date. Days are added per calendar year, and err is set when the running
        /// total passes MainPersonDict's nxj value, which is 0 for an unknown person. Example: with
        /// an allowance of 5 and rows of 3 and 4 days in one year, the first row stays clean and
        /// the second gets a message with 7 and 5. A row in the next year restarts at its own days.
        /// </summary>
        public void CheckNxj()
        {
            DataRow[] rx =  Tbl.Select("","MainId asc,startdate asc",DataViewRowState.Added | DataViewRowState.Deleted|DataViewRowState.ModifiedCurrent);
            HashSet<int> mainidset = new HashSet<int>();
            foreach (DataRow dr in rx)
            {
                int mainid = 0;
                if (dr.RowState == DataRowState.Deleted)
                {
                    // A deleted row has only its Original version; reading the current value would
                    // throw.
                    mainid = DataClass.GetIntValue(dr["MainId", DataRowVersion.Original]);
                }
                else
                {
                    mainid = DataClass.GetIntValue(dr["MainId"]);
                    // Rows of other leave types lose any err left from earlier checks.
                    if (DataClass.GetIntValue(dr["XiuJiaLb"]) != Aldero.IxveFenKq.DefKqCode.nxj && dr["err"] != DBNull.Value)
                    {
                        dr["err"] = DBNull.Value;//非年休假不能进行计算
                    }
                }

                if (mainidset.Contains(mainid) == false)
                {
                    mainidset.Add((mainid));
                    if (bxInit.MainPersonDict.ContainsKey(mainid))
                    {
                        Console.WriteLine(bxInit.MainPersonDict[mainid].xm);
                    }

                }
            }

           // One view is reused; its RowFilter and Sort are replaced for each person.
           DataView dv  = new DataView(Tbl);

            foreach (int maidid in mainidset)
            {
                string filter = "MainId=" + maidid + " And XiuJiaLb=" + Aldero.IxveFenKq.DefKqCode.nxj;

                dv.RowFilter = filter;
                dv.Sort = "startdate asc";
                int days = 0;
                int allowAxJDays = 0;
                if(bxInit.MainPersonDict.ContainsKey(maidid))
                {
                    allowAxJDays = bxInit.MainPersonDict[maidid].nxj;
                }

                
                int year = 0;
                foreach (DataRowView dtv in dv)
                {
                    if (dtv["startDate"] == DBNull.Value)
                    {
                        // A row without a start date ends the whole method, so people not yet
                        // walked are left unchecked.
                        return;
                    }
                    DateTime startday = DataClass.GetDateTimeFromRq(dtv["startDate"]);
                    if(year!=startday.Year)
                    {
                        year=startday.Year;
                        days = 0;//年份变更重新计数
                    }
                    days = days + DataClass.GetIntValue(dtv["days"]);
                    Console.WriteLine("StartDay:{0},days:{1}",startday,days);
                    if (days > allowAxJDays)
                    {
                        String err = "本年度累计年休假天数:" + days.ToString() + ",应休天数:" + allowAxJDays.ToString();
                        // The value is compared before writing so an unchanged message does not
                        // mark the row modified again.
                        if (dtv["err"].ToString() != err)
                        {
                            dtv["err"] = "本年度累计年休假天数:" + days.ToString() + ",应休天数:" + allowAxJDays.ToString();
                            dtv.EndEdit();
                        }
                    }
                    else
                    {
                        if (dtv["err"] != DBNull.Value)
                        {
                            dtv["err"] = DBNull.Value;
                            dtv.EndEdit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// days counts both ends as the difference of the KqClass.GetRq values plus one; with
        /// NoHdDaysYn the holiday and weekend days from GetHdDays are subtracted. A missing date
        /// sets days to 0, while a date equal to MinDate leaves days untouched.
        /// </summary>
        public void CalcDays(int index, bool NoHdDaysYn)
        {
            DataRowView dv = dView[index];
            if (dv["StartDate"] != DBNull.Value && dv["EndDate"] != DBNull.Value)
            {
                DateTime StartDate = DataClass.GetDateTimeFromRq(dv["StartDate"]);
                DateTime EndDate = DataClass.GetDateTimeFromRq(dv["EndDate"]);

                if (StartDate != FunctionsClass.MinDate && EndDate != FunctionsClass.MinDate)
                {
                    Int32 days = KqClass.GetRq(EndDate) - KqClass.GetRq(StartDate) + 1;
                    int H = 0;

                    if (NoHdDaysYn)
                    {
                        H = GetHdDays(StartDate, EndDate);
                    }

                    dv["days"] = days - H;
                }
            }
            else
            {
                dv["days"] = 0;
            }
        }

        /// <summary>
        /// Counts the days in the range that fall inside a holiday period, plus Saturdays and
        /// Sundays that match none of TiaoXiuDate1 to 3, using the list for the start year only.
        /// Example: Friday to Monday with no list entries counts Saturday and Sunday, so CalcDays
        /// gives 4 - 2 = 2.
        /// </summary>
        int GetHdDays(DateTime startDate, DateTime endDate)
        {
            int count = 0;
            if (theYear != startDate.Year)
            {
                theYear = startDate.Year;
                hdDataLst = KqClass.GetHdlst(theYear);
            }

            for (DateTime dt = startDate; dt <= endDate; dt = dt.AddDays(1))
            {
                if (hdDataLst.Exists(a => { return a.HolidayEndDate >= dt && a.HolidayStartDate <= dt; }))
                {
                    count++;
                }
                else if (dt.DayOfWeek == DayOfWeek.Saturday || dt.DayOfWeek == DayOfWeek.Sunday)
                {
                    if (hdDataLst.Exists(a => { return a.TiaoXiuDate1 == dt || a.TiaoXiuDate2 == dt || a.TiaoXiuDate3 == dt; }) == false)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// First checks each non-deleted row for a missing leave type, a non-positive day count or
        /// a start and end in different years; overlaps are checked only when that pass finds
        /// nothing. The result comes from ShowErrForm with the collected messages.
        /// </summary>
        public override bool CheckData()
        {
            List<string> nameLst = new List<string>();
            for (var i = 0; i < Tbl.Rows.Count; i++)
            {
                DataRow row = Tbl.Rows[i];
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                else
                {
                    if (row["XiuJiaLb"] == DBNull.Value)
                    {
                        nameLst.Add("姓名：" + row["xm"].ToString() + " 休假类别为空");
                    }

                    if (DataClass.GetIntValue(row["days"]) <= 0)
                    {
                        nameLst.Add("姓名：" + row["xm"].ToString() + " 休假开始日期或结束日期不正确！");
                    }
                    else
                    {
                        DateTime StartDate = DataClass.GetDateTimeFromRq(row["StartDate"]);
                        DateTime EndDate = DataClass.GetDateTimeFromRq(row["EndDate"]);
                        if (StartDate.Year != EndDate.Year)
                        {
                            nameLst.Add("姓名：" + row["xm"].ToString() + " 休假开始日期或结束日期不是同一年度！");
                        }
                    }

                }
            }

            if (nameLst.Count == 0)
            {
                // Select with a sort returns current rows only, so deleted rows are left out, and
                // sorting by kqbh then start date puts each person's leaves in order.
                DataRow[] rows = Tbl.Select("", "kqbh asc,startdate asc");
                string kqbh = "";
                DateTime endOfDate = FunctionsClass.MinDate;
                for (var i = 0; i < rows.Length; i++)
                {
                    DataRow row = rows[i];
                    string oneKqbh = row["kqbh"].ToString();
                    if (oneKqbh == kqbh)
                    {
                        DateTime startdate = DataClass.GetDateTimeFromRq(row["StartDate"]);
                        // The start must be strictly after the previous end of the same kqbh: a
                        // previous end on day 10 rejects a start on day 10 and accepts day 11.
                        if (startdate <= endOfDate)
                        {
                            string em = "姓名：" + row["xm"].ToString() + "休假日期：" + startdate.ToString("yyyy-MM-dd") + " 应大于上一次休假日期";
                            nameLst.Add(em);
                        }
                    }
                    endOfDate = DataClass.GetDateTimeFromRq(row["EndDate"]);
                    kqbh = oneKqbh;
                }
            }

            return commonClass.ShowErrForm(nameLst, true);
        }

        public void FillYearCombo(ComboBox combo1)
        {
            combo1.Items.Clear();
            // Lists the distinct years of all StartDate values; four-digit year strings sort the
            // same way as the numbers.
            List<String> lsRed = DbHelp.FillTable_Sqlite("Select Strftime('%Y',Date('2000-01-01','+' || StartDate|| ' days')) As theYear From HolidayLedger Group By theYear Order By theYear").AsEnumerable().Select(x => x["theYear"].ToString()).ToList();
            lsRed.Sort();
            lsRed.Insert(0, "所有年度");
            combo1.Items.AddRange(lsRed.ToArray());
            // Selects the last item, the latest year; with no rows only the all-years entry
            // remains and index 0 is selected.
            combo1.SelectedIndex = lsRed.Count - 1;
        }
    }
}
