/*
 * Edits one unit's monthly shift schedule. There is one row per employee and month, with day1 to
 * day31 holding kqBanCi shift codes, and PaiBanCqDays storing the number of scheduled days.
 * LoadData fills the schedule for a year, month and unit and caches those values, which
 * AppendFromJbxx and AutoPaiBan then use. The CqDays expression column counts filled day cells,
 * and SaveData copies that count into the stored PaiBanCqDays before the base save. AutoPaiBan
 * fills empty working days by carrying shifts forward, starting from the previous month's last
 * shift.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    class kqPaiBanClass : BxBaseClass
    {
        const string FormName = "kqPaiBanForm";
        /// <summary>
        /// The last loaded selection. LoadData skips reloading while year, month and unit all
        /// match, and the append and auto-fill queries are built from these values.
        /// </summary>
        public int old_year=0;
        public int old_month = 0;
        public int old_dwCode = 0;
        string FieldSql;
        /// <summary>
        /// 每天是否工作，true表示工作
        /// </summary>
        public Dictionary<int,bool> DaysWorkYnDict=new Dictionary<int,bool>();
        string jbxxSql = "";

        public kqPaiBanClass()
        {
            _TableName = "kqPaiBan";
            string[] LeftColumns=null;
            FieldSql = GzCommonClass.GetFieldsSql(FormName, "p.",ref LeftColumns,ref jbxxSql);
            // 1<>1 makes this query return no rows; it only supplies the column layout to InitTbl.
            string Sql = "Select p.id,p.MainId,p.theYear,p.theMon,{0} From kqPaiBan As p Inner Join (Select j.*,d.dwCode From Jbxx As j Inner Join DwCodeId As d On (j.id=d.MainId) Where 1<>1) As j  On p.MainId=j.id Where 1<>1";
            Sql = string.Format(Sql, FieldSql);

            string[] AllFields = {"id","MainId","theYear","theMon","PaiBanCqDays","day1","day2","day3","day4","day5",
                "day6","day7","day8","day9","day10","day11","day12","day13","day14","day15",
                "day16","day17","day18","day19","day20","day21","day22","day23","day24","day25",
                "day26","day27","day28","day29","day30","day31"};

            string[] fields = {"PaiBanCqDays","day1","day2","day3","day4","day5",
                "day6","day7","day8","day9","day10","day11","day12","day13","day14","day15",
                "day16","day17","day18","day19","day20","day21","day22","day23","day24","day25",
                "day26","day27","day28","day29","day30","day31"};


            InitTbl(Sql, "id", fields, AllFields, new string[] { "id" });
            //添加表达式列
            string Expression = "IIF(day1 IS NULL,0,1)+IIF(day2 IS NULL,0,1)+IIF(day3 IS NULL,0,1)+IIF(day4 IS NULL,0,1)+IIF(day5 IS NULL,0,1)+IIF(day6 IS NULL,0,1)+IIF(day7 IS NULL,0,1)+IIF(day8 IS NULL,0,1)+IIF(day9 IS NULL,0,1)+IIF(day10 IS NULL,0,1)+IIF(day11 IS NULL,0,1)+IIF(day12 IS NULL,0,1)+IIF(day13 IS NULL,0,1)+IIF(day14 IS NULL,0,1)+IIF(day15 IS NULL,0,1)+IIF(day16 IS NULL,0,1)+IIF(day17 IS NULL,0,1)+IIF(day18 IS NULL,0,1)+IIF(day19 IS NULL,0,1)+IIF(day20 IS NULL,0,1)+IIF(day21 IS NULL,0,1)+IIF(day22 IS NULL,0,1)+IIF(day23 IS NULL,0,1)+IIF(day24 IS NULL,0,1)+IIF(day25 IS NULL,0,1)+IIF(day26 IS NULL,0,1)+IIF(day27 IS NULL,0,1)+IIF(day28 IS NULL,0,1)+IIF(day29 IS NULL,0,1)+IIF(day30 IS NULL,0,1)+IIF(day31 IS NULL,0,1)";
            AddExpColumn("CqDays", Expression);
        }

        /// <summary>
        /// Gives the same count as the CqDays expression but writes it into the stored PaiBanCqDays
        /// column, and it checks all 31 cells whatever the month's length.
        /// </summary>
        public void CalcCqDays(DataRowView drv)
        {
            int Days = 0;
            for (int i = 1; i <= 31; i++)
            {
                string FieldName = "day" + i.ToString();
                if (drv[FieldName] != DBNull.Value)
                {
                    Days++;
                }
            }
            drv["PaiBanCqDays"] = Days;
        }

        /// <summary>
        /// The column is added to _tbl as an int, so the IIF sums come out as integers.
        /// </summary>
        protected override void AddExpColumn(string ColumnName, string Expression)
        {
            DataColumn column = new DataColumn(ColumnName);
            column.DataType = typeof(int);
            column.Expression = Expression;
            _tbl.Columns.Add(column);
        }

        /// <summary>
        /// 载入指定单位、指定月份的排班数据
        /// </summary>
        /// <returns></returns>
        public int LoadData(int theYear, int theMon,int dwCode)
        {
            // Any change of year, month or unit triggers a reload; an identical request returns 0
            // without querying.
            if (theYear != old_year || theMon != old_month || dwCode != old_dwCode)
            {
                string Sql = "Select p.id,p.MainId,p.theYear,p.theMon,{0} From kqPaiBan As p Inner Join {3} On p.MainId=j.id Where theYear={1} And theMon={2}";
                // The unit's employee subquery is a format string, and jbxxSql is substituted into
                // it before it is placed in slot {3}.
                string tableSql = dataClass.GetDwJbxxSql(dwCode, theYear, theMon, "");
                tableSql = string.Format(tableSql, jbxxSql);
                Sql =string.Format( Sql,FieldSql, theYear, theMon,tableSql);
                dap.SelectCommand.CommandText = Sql;
                _tbl.Clear();
                dap.Fill(_tbl);
                old_dwCode = dwCode; old_year = theYear; old_month = theMon;
                MaxId = GetMaxId();
                DataChangeYn = false;
                return _tbl.Rows.Count;
            }
            else
            {
                return 0;
            }
        }
        public override int SaveData()
        {
            int iCqDays;
            int PaiBanDays;
            // Brings the stored count in line with the expression column for every live row, so
            // the saved PaiBanCqDays matches the cells even when CalcCqDays was not called. The
            // name cqDays finds the CqDays column because DataTable column lookup ignores case.
            foreach(DataRow row in Tbl.Rows)
            {
                // Rows deleted on the screen have no values to read.
                if (row.RowState == DataRowState.Deleted) continue;
                iCqDays=dataClass.GetIntValue(row["cqDays"]);
                PaiBanDays=dataClass.GetIntValue(row["PaiBanCqDays"]);
                if (iCqDays!= PaiBanDays)
                {
                    row["PaiBanCqDays"] = iCqDays;
                }
            }
            return base.SaveData();
        }
        public void FillKqBanCiCombox(ComboBox combo1)
        {
            string Sql = "Select banCiName,banCiCode From kqBanCi";
            DataTable tbl = dataClass.FillTable(Sql);
            Dictionary<int, string> DataSource = new Dictionary<int, string>();
            foreach (DataRow row in tbl.Rows)
            {
                // banCiCode becomes the key and banCiName the shown text; a repeated code makes
                // Add throw.
                DataSource.Add(dataClass.GetIntValue(row["banCiCode"]), row["banCiName"].ToString());
            }
            BindingSource data = new BindingSource();
            data.DataSource = DataSource;
            combo1.DisplayMember = "Value";
            combo1.ValueMember = "Key";
            combo1.DataSource = data;
        }
        /// <summary>
        /// 根据父窗口的查询条件，追加人员考勤记录到当前窗口的数据集中,此方法用滤掉存在的部分，再追加
        /// </summary>
        /// <returns></returns>
        public int AppendFromJbxx()
        {
            HashSet<int> KeyField = new HashSet<int>();
            dataClass.BeforeAppendData(KeyField, _tbl, dap, "MainId");
            // Keeps only employees with no schedule row for the cached year and month, so LoadData
            // must have set old_year, old_month and old_dwCode beforehand.
            string Sql = "Select {0} As theYear,{1} As theMon,j.id As MainId,{3} From {2} Left Join kqPaiBan As p On (j.id=p.MainId And p.theYear={0} And p.theMon={1}) Where ISNULL(p.MainId)";
            string tableSql = JbxxDataClass.GetJbxxDataSql(old_year, old_month, old_year, old_month, old_dwCode);
            tableSql = string.Format(tableSql, jbxxSql);
            Sql=string.Format(Sql,old_year, old_month,tableSql,FieldSql);
            DataTable tbl=dataClass.FillTable(Sql);
            string[] fields = dataClass.GetTbFieldList(tbl).ToArray();     
            // _maxId is passed by ref, so the ids assigned to the appended rows advance this
            // class's counter; the appended rows come in with the columns returned by the query.
            return dataClass.AppendTable(tbl, _tbl, fields, "MainId", KeyField, ref _maxId);
        }
        /// <summary>
        /// 根据上月排班及工作日，自动填充空缺的班次信息
        /// </summary>
        public void AutoPaiBan()
        {
            if (dView.Count > 0)
            {
                string sql1 = "";
                sql1 = "Select p.* From kqPaiBan As p Inner Join ({2}) As d On p.MainId=d.MainId Where theYear={0} And theMon={1}";
                int y = old_year;
                // Picks the previous month and wraps January back to December: month 1 of year Y
                // reads month 12 of Y-1.
                int m = old_month - 1;
                if (old_month == 1)
                {
                    y = old_year - 1;
                    m = 12;
                }
                string tableSql = dataClass.GetDwSql(old_dwCode, y, m);
                sql1 = String.Format(sql1, y, m,tableSql);
                DataTable tbl1 = dataClass.FillTable(sql1);
                Dictionary<int, int> DicMainId = dataClass.GetIdToDict(tbl1, "MainId");
                int CurBanCi;
                int id;
                string fName;
                int mainId;
                // E.g. days 1 and 2 are non-working, day 3 is an empty working day, and last month
                // ended on shift 2: day 3 becomes 2, and so do later empty working days until a
                // filled cell sets another shift.
                foreach (DataRowView viewRow in dView)
                {
                    // -1 means no shift is known yet for this employee; a filled cell sets the
                    // shift that later empty working days inherit.
                    CurBanCi = -1;
                    for (int i = 1; i <= DaysWorkYnDict.Count; i++)
                    {
                        fName = "day" + i.ToString();
                        if (viewRow[fName] != DBNull.Value)
                        {
                            CurBanCi = dataClass.GetIntValue(viewRow[fName]);
                        }
                        else if (CurBanCi != -1 && DaysWorkYnDict[i])
                        {
                            viewRow[fName] = CurBanCi;
                        }
                        else if (DaysWorkYnDict[i])
                        {
                            mainId = dataClass.GetIntValue(viewRow["MainId"]);
                            if (DicMainId.ContainsKey(mainId))
                            {
                                DataRow row = tbl1.Rows[DicMainId[mainId]];
                                CurBanCi = GetLastBanCi(row);
                            }
                            if (CurBanCi != -1)
                            {
                                viewRow[fName] = CurBanCi;
                            }
                        }
                    }
                }
            }
        }

        int GetLastBanCi(DataRow row)
        {
            int BanCi=-1;
            string fieldName;
            // Scans from day31 down and returns the first non-null code, or -1 if the whole month
            // is empty; empty cells beyond the month's end are simply passed over.
            for(int i=31;i>=1;i--)
            {
                fieldName = "day" + i.ToString();
                if (row[fieldName] != DBNull.Value)
                {
                    BanCi = dataClass.GetIntValue(row[fieldName]);
                    break;
                }
            }
            return BanCi;
        }
        public Dictionary<string, Dictionary<short, string>> SpecialComboxCols()
        {
            Dictionary<short, string> BanCiDict = new Dictionary<short, string>();
            Dictionary<string, Dictionary<short, string>> dict1 = new Dictionary<string, Dictionary<short, string>>();//设置考勤班次
            string sql1 = "Select banCiName,banCiCode From kqBanCi";
            DataTable tbl1 = dataClass.FillTable(sql1);
            foreach (DataRow tblRow in tbl1.Rows)
            {
                BanCiDict.Add(Convert.ToInt16(tblRow["banCiCode"]), tblRow["banCiName"].ToString());
            }
            // Keys day0 to day31 share one code-to-name dictionary, so shift codes must fit in a
            // short and be unique.
            for (int i = 0; i <=31; i++)
            {
                dict1.Add("day" + i.ToString(), BanCiDict);
            }
            tbl1.Dispose();
            dict1.Add("dwcode",dataClass.GetDwDicts());
            return dict1;
        }
    }
}
