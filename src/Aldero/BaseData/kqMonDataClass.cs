/*
 * Edits one unit's monthly attendance sheet. There is one row per employee and month, with day1 to
 * day31 holding attendance item codes, plus summary columns. LoadData fills the sheet for a year,
 * month and unit and caches those three values. AppendFromJbxx and AutoSetAllCq reuse them to add
 * missing employees and to work out expected attendance, either from the kqPaiBan shift schedule
 * or, without one, from DaysWorkYnDict. SpecialComboxCols loads the attendance items and must run
 * before CountCqDays, because that method needs its code-to-category map to fill the summary
 * columns.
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
    /// 考勤月数据类
    /// </summary>
    class kqMonDataClass : BxBaseClass
    {
        const string FormName = "kqMonDataForm";
        /// <summary>
        /// old_year, old_month and old_dwCode record the last loaded selection. LoadData skips
        /// reloading while all three match, and the append and auto-fill queries are built from
        /// them.
        /// </summary>
        public int old_year = 0;
        public int old_month = 0;
        public int old_dwCode = 0;
        /// <summary>
        /// The select column list, produced by GzCommonClass.GetFieldsSql for this form with the k.
        /// prefix.
        /// </summary>
        string FieldSql;
        /// <summary>
        /// 考勤项目的颜色
        /// </summary>
        public Dictionary<int, int> KqXiangMuColorDict
        {
            get { return _kqXiangMuColorDict; }
        }
        /// <summary>
        /// 考情项目类别
        /// </summary>
        public Dictionary<int, int> KqXiangMuLbDict
        {
            get { return _kqXiangMuLbDict; }
        }
        /// <summary>
        /// 每天是否工作，true表示工作
        /// </summary>
        public Dictionary<int, bool> DaysWorkYnDict = new Dictionary<int, bool>();
        /// <summary>
        /// Keyed by kqCode and rebuilt by SpecialComboxCols; until then this map and the next one
        /// are empty.
        /// </summary>
        Dictionary<int, int> _kqXiangMuColorDict = new Dictionary<int, int>();
        Dictionary<int, int> _kqXiangMuLbDict = new Dictionary<int, int>();
        /// <summary>
        /// Filled by GetFieldsSql in the constructor and substituted into the employee subquery
        /// text in LoadData and AppendFromJbxx.
        /// </summary>
        string jbxxSql = "";
        /// <summary>
        /// 构造函数
        /// </summary>
        public kqMonDataClass()
        {
            _TableName = "kqMonData";
            string[] LeftColumns = null;
            FieldSql = GzCommonClass.GetFieldsSql(FormName, "k.", ref LeftColumns, ref jbxxSql);
            // Both the inner and outer query carry 1<>1, so no rows come back; the query only
            // gives InitTbl the column layout.
            string Sql = "Select k.id,k.MainId,k.theYear,k.theMon,{0} From kqMonData As k Inner Join (Select j.*,d.dwCode From Jbxx As j Inner Join DwCodeId As d On (j.id=d.MainId) Where 1<>1) As j On k.MainId=j.id Where 1<>1";
            Sql = string.Format(Sql, FieldSql);
            string[] AllFields = {"id","MainId","theYear","theMon","day1","day2","day3","day4","day5",
                "day6","day7","day8","day9","day10","day11","day12","day13","day14","day15",
                "day16","day17","day18","day19","day20","day21","day22","day23","day24","day25",
                "day26","day27","day28","day29","day30","day31","WillCqDays","RealCqDays","AsCqDays",
                "AllLackDays","HolidayDays","XCqDays","LateEarLyNumber","OhterLackDays"};

            string[] fields = {"day1","day2","day3","day4","day5",
                "day6","day7","day8","day9","day10","day11","day12","day13","day14","day15",
                "day16","day17","day18","day19","day20","day21","day22","day23","day24","day25",
                "day26","day27","day28","day29","day30","day31","WillCqDays","RealCqDays","AsCqDays",
                "AllLackDays","HolidayDays","XCqDays","LateEarLyNumber","OhterLackDays"};

            InitTbl(Sql, "id", fields, AllFields, new string[] { "id" });
        }
        /// <summary>
        /// 载入指定单位、指定月份的考勤数据
        /// </summary>
        /// <returns></returns>
        public int LoadData(int theYear,int theMon,int dwCode)
        {
            // Any change of year, month or unit triggers a reload; an identical request returns 0
            // without querying.
            if (theYear != old_year || theMon != old_month || dwCode != old_dwCode)
            {
                string Sql = "Select k.id,k.MainId,k.theYear,k.theMon,{0} From kqMonData As k Inner Join {3} On k.MainId=j.id Where theYear={1} And theMon={2}";
                // The unit's employee subquery is itself a format string, and it receives jbxxSql
                // before it is placed in slot {3}.
                string tableSql = dataClass.GetDwJbxxSql(dwCode, theYear, theMon, "");
                tableSql = string.Format(tableSql, jbxxSql);
                Sql =string.Format( Sql,FieldSql, theYear, theMon,tableSql);
                dap.SelectCommand.CommandText = Sql;
                _tbl.Clear();
                dap.Fill(_tbl);
                // The cached selection is updated after the fill so that later append and
                // auto-fill calls target this month and unit.
                old_dwCode = dwCode;
                old_year = theYear;
                old_month = theMon;
                MaxId = GetMaxId();
                DataChangeYn = false;
                return _tbl.Rows.Count;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// 根据父窗口的查询条件，追加人员考勤记录到当前窗口的数据集中,此方法用滤掉存在的部分，再追加
        /// </summary>
        /// <returns></returns>
        public int AppendFromJbxx()
        {
            HashSet<int> KeyField = new HashSet<int>();
            // KeyField goes to BeforeAppendData with the table and adapter, and then to
            // AppendTable, so that employees already in the sheet are left out.
            dataClass.BeforeAppendData(KeyField, _tbl, dap, "MainId");
            // The left join with ISNULL(k.MainId) keeps only employees who have no stored record
            // for the cached year and month, so LoadData must have run first.
            string Sql = "Select {0} As theYear,{1} As theMon,j.id As MainId,{3} From {2} Left Join kqMonData As k On (j.id=k.MainId And k.theYear={0} And k.theMon={1}) Where ISNULL(k.MainId)";
            string tableSql = JbxxDataClass.GetJbxxDataSql(old_year, old_month, old_year, old_month, old_dwCode);
            tableSql = string.Format(tableSql, jbxxSql);
            Sql=string.Format(Sql,old_year, old_month,tableSql,FieldSql);
            DataTable tbl = dataClass.FillTable(Sql);
            string[] fields = dataClass.GetTbFieldList(tbl).ToArray();
            // _maxId is passed by ref, so the ids assigned to the appended rows advance this
            // class's counter.
            int v= dataClass.AppendTable(tbl, _tbl, fields, "MainId", KeyField, ref _maxId);
            // Called with false, so expected days are recalculated for all rows but no day cell is
            // filled in.
            AutoSetAllCq(false);
            return v;
        }


        public void AutoSetAllCq(bool WriteCqYn)
        {
            // Reads the shift schedule for the same unit and month; a non-null day cell there
            // means the employee is scheduled to work that day.
            string sql = "Select k.MainId,day1,day2,day3,day4,day5,day6,day7,day8,day9,day10,day11,day12,day13,day14,day15,day16,day17,day18,day19,day20,day21,day22,day23,day24,day25,day26,day27,day28,day29,day30,day31 From kqPaiBan As k Inner Join ({2}) As d  On k.MainId=d.MainId Where k.theYear={0} And k.theMon={1} ";
            string tableSql = dataClass.GetDwSql(old_dwCode, old_year, old_month);
            sql = string.Format(sql, old_year, old_month, tableSql);
            DataTable DaysWorkTb = dataClass.FillTable(sql);
            // Maps each MainId to its row index in DaysWorkTb, which is used just below to fetch
            // the schedule row.
            Dictionary<int, int> DicMainId = dataClass.GetIdToDict(DaysWorkTb, "MainId");
            // When WriteCqYn is true, code 1 is written into scheduled empty cells and code 5 into
            // unscheduled empty cells; cells that already hold a code are not overwritten.
            int CqLb = 1;
            int days = DaysWorkYnDict.Count;
            int MainId;
            int cqDays;
            foreach (DataRowView row in dView)
            {
                MainId = dataClass.GetIntValue(row["MainId"]);
                cqDays = 0;
                // Employees with a schedule row follow it; the others fall back to the general
                // working-day calendar in DaysWorkYnDict.
                if (DicMainId.ContainsKey(MainId))
                {
                    DataRow pRow = DaysWorkTb.Rows[DicMainId[MainId]];
                    string fieldName;
                    for (int i = days; i >= 1; i--)
                    {
                        fieldName = "day" + i.ToString();
                        if (pRow[fieldName] != DBNull.Value)
                        {
                            if (row[fieldName] == DBNull.Value)
                            {
                                if (WriteCqYn)
                                {
                                    row[fieldName] = CqLb;
                                }
                            }
                            // Every scheduled day counts toward WillCqDays whether or not its cell
                            // was empty, so a 30-day month with 22 scheduled days gives 22.
                            cqDays++;
                        }
                        else if (row[fieldName] == DBNull.Value)
                        {
                            if (WriteCqYn)
                            {
                                row[fieldName] = 5;
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 1; i <= days; i++)
                    {
                        string fieldName = "day" + i.ToString();
                        if (DaysWorkYnDict[i])
                        {
                            if (row[fieldName] == DBNull.Value)
                            {
                                if (WriteCqYn)
                                {
                                    row[fieldName] = CqLb;
                                }
                            }
                            cqDays++;
                        }
                        else if (row[fieldName] == DBNull.Value)
                        {
                            if (WriteCqYn)
                            {
                                row[fieldName] = 5;
                            }
                        }
                    }
                }
                row["WillCqDays"] = cqDays;
            }
            DaysWorkTb.Dispose();
        }
        /// <summary>
        /// 统计考勤天数
        /// </summary>
        public void CountCqDays()
        {
            List<string> MsgStr = new List<string>();
            int days = DaysWorkYnDict.Count;
            for (int i = 0; i < dView.Count; i++)
            {
                DataRowView row = dView[i];
                // Indexes 0 to 3 hold the counts for categories 1 to 4, so every code's cqLb must
                // lie between 1 and 4.
                int[] FilCount = new int[4] { 0, 0, 0, 0 }; //按考勤项目类别1-4分别计数
                int AddCount = 0;
                int LeaveCount = 0;
                string spMsg = "";
                int iKqCode = 0;
                for (int j = days; j >= 1; j--)
                {
                    string fieldName = "day" + j.ToString();
                    if (row[fieldName] != DBNull.Value)
                    {
                        iKqCode = dataClass.GetIntValue(row[fieldName]);
                        // Looks up the category filled by SpecialComboxCols; a code missing from
                        // that map throws KeyNotFoundException.
                        int cqLb = KqXiangMuLbDict[iKqCode];
                        FilCount[cqLb - 1] = FilCount[cqLb - 1] + 1;
                        // Codes 2 and 3 are tallied into LateEarLyNumber and code 4 into XCqDays,
                        // in addition to their category count.
                        if (iKqCode == 2 || iKqCode == 3)
                        {
                            AddCount = AddCount + 1;
                        }
                        else if (iKqCode == 4)
                        {
                            LeaveCount = LeaveCount + 1;
                        }
                    }
                    else
                    {
                        // At most one message is kept per row, naming its 1-based position in the
                        // view; empty cells add to no count.
                        spMsg = "第" + (i + 1).ToString() + "行存在空值，未设置出勤情况";
                    }
                }
                row["RealCqDays"] = FilCount[0];
                row["AllLackDays"] = FilCount[1];
                row["AsCqDays"] = FilCount[2];
                row["HolidayDays"] = FilCount[3];
                row["XCqDays"] = LeaveCount;
                row["LateEarLyNumber"] = AddCount;
                // The category-2 count minus the code-4 count; e.g. 3 category-2 days, one of them
                // code 4, give 2.
                row["OhterLackDays"] = FilCount[1] - LeaveCount;
                if (spMsg != "")
                {
                    MsgStr.Add(spMsg);
                }
            }
            // All messages are shown together after every row has been processed, and the counts
            // are written even for rows that have empty cells.
            commonClass.ShowErrForm(MsgStr);
        }
        public Dictionary<string, Dictionary<short, string>> SpecialComboxCols()
        {
            // Both lookups are replaced, so calling this again refreshes colours and categories
            // from kqXiangMu; a kqCode that appears twice makes Add throw.
            _kqXiangMuColorDict = new Dictionary<int, int>();
            _kqXiangMuLbDict = new Dictionary<int, int>();
            Dictionary<short, string> kqXiangMuDict = new Dictionary<short, string>();
            Dictionary<string, Dictionary<short, string>> dict1 = new Dictionary<string, Dictionary<short, string>>();//设置考勤项目
            string sql1 = "Select kqName,kqCode,cqLb,ShowTxt,Color From kqXiangMu";
            DataTable tbl1 = dataClass.FillTable(sql1);
            foreach (DataRow tblRow in tbl1.Rows)
            {
                kqXiangMuDict.Add(Convert.ToInt16(tblRow["kqCode"]), tblRow["ShowTxt"].ToString());
                _kqXiangMuColorDict.Add(dataClass.GetIntValue( tblRow["kqCode"]), dataClass.GetIntValue(tblRow["Color"]));
                _kqXiangMuLbDict.Add(dataClass.GetIntValue(tblRow["kqCode"]), dataClass.GetIntValue(tblRow["cqLb"]));
            }
            // Keys day0 to day31 all share one dictionary instance, so every day column offers the
            // same choices.
            for (int i = 0; i <= 31; i++)
            {
                dict1.Add("day" + i.ToString(), kqXiangMuDict);
            }
            tbl1.Dispose();
            dict1.Add("dwcode", dataClass.GetDwDicts());
            return dict1;
        }
        public void FillKqXiangMuCombox(ComboBox combo1)
        {
            // The data source is detached first because a ComboBox cannot have its Items cleared
            // while it is bound.
            combo1.DataSource = null;
            combo1.Items.Clear();
            string Sql = "Select kqName,kqCode,ShowTxt From kqXiangMu Order By kqCode";
            DataTable tbl = dataClass.FillTable(Sql);
            Dictionary<short, string> DataSource = new Dictionary<short, string>();
            foreach (DataRow row in tbl.Rows)
            {
                // The key is kqCode converted to short and the text is ShowTxt; with ValueMember
                // Key, the selected value is the code.
                DataSource.Add(Convert.ToInt16(row["kqCode"]), row["ShowTxt"].ToString());
            }
            BindingSource data = new BindingSource();
            data.DataSource = DataSource;
            combo1.DisplayMember = "Value";
            combo1.ValueMember = "Key";
            combo1.DataSource = data;
        }
    }
}
