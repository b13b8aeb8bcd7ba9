/*
 * Loads and edits jnbz contribution rows joined with jbxx person columns for a start and end
 * period. It derives each insurance base and its company and personal amounts from an average wage
 * and the rates in yearInfo. The constructor builds a schema-only query with the grid file's jbxx
 * column list and adds the qyhj and grhj expression totals. LoadData reloads only when its filter
 * changes. AppendDataFromJbxx adds people who have no row for the period, and AppendGz copies
 * gz_count averages into jnbz_pjgz. AutoCalc then clamps the bases and computes the amounts, using
 * yearInfo as filled by the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Aldero.BaseData
{
    internal class JnbzClass : BxBaseClass
    {
        /// <summary>
        /// jbxx column list taken from the grid file. It fills the column slot of every select, so
        /// loaded and appended rows carry the same person columns. With "j." removed, it also names
        /// the target columns when appending.
        /// </summary>
        private string jbxxSql;
        private int old_dwCode;
        private int old_year;
        private int old_mon;

        /// <summary>
        /// "***" differs from any filter a caller normally passes, so the first LoadData call
        /// reloads.
        /// </summary>
        private string old_AdvFilterSql = "***";

        /// <summary>
        /// AutoCalc and MaxOrMin read these keys: rates such as ylbx_qybl, per-base limits such as
        /// ylbx_js_max, and the shared js_max and js_min. A missing key throws
        /// KeyNotFoundException.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, decimal> yearInfo;

        public JnbzClass(string GridViewFile)
        {
            _TableName = "Jnbz";
            // 1<>1 makes this query return the schema only.
            string SqlStr = "Select {0}, b.* From jbxx As j  Inner Join jnbz As b On (j.id=b.id) Where 1<>1";

            //取表头用Sql
            ShowGridClass sgc = new ShowGridClass();
            jbxxSql = sgc.GetJbxxFieldSql(GridViewFile);

            SqlStr = string.Format(SqlStr, jbxxSql);
            sgc = null;

            string[] cols = new string[] { "id", "MainId", "qsYear","qsMon","zzYear","zzMon","jnbz_pjgz", "ylbx_js", "ylbx_qy","ylbx_gr","sybx_js","sybx_qy",
                "sybx_gr","yb_js", "yb_qy","yb_gr" ,"gs_js","gs_qy","shengyu_js","shengyu_qy"};

            string[] fileds = new string[] {"jnbz_pjgz", "ylbx_js", "ylbx_qy" ,"ylbx_gr" ,"sybx_js" ,"sybx_qy" ,
                "sybx_gr" ,"yb_js" ,"yb_qy" ,"yb_gr" ,"gs_js" ,"gs_qy","shengyu_js","shengyu_qy"};

            InitTbl(SqlStr, "id", fileds, cols, new string[] { "id" });

            // qyhj adds the five company amounts; grhj adds the three personal ones, because gs
            // and shengyu have no personal part. ISNULL counts empty amounts as 0.
            AddExpColumn("qyhj", "ISNULL(ylbx_qy,0)+ISNULL(sybx_qy,0)+ISNULL(yb_qy,0)+ISNULL(gs_qy,0)+ISNULL(shengyu_qy,0)");
            AddExpColumn("grhj", "ISNULL(ylbx_gr,0)+ISNULL(sybx_gr,0)+ISNULL(yb_gr,0)");

        }

        public override System.Data.DataRow AddNew()
        {
            // Rows are not created one at a time here; AppendDataFromJbxx adds them in bulk.
            return null;
        }

        public int LoadData(int qsYear,int qsMon,int zzYear,int zzMon, int dwCode, string AdvFilterSql = "")
        {
            // Only qsYear, qsMon, dwCode and the filter are compared, so changing only zzYear or
            // zzMon returns 0 without reloading. A result of 0 means either an unchanged filter or
            // an empty load.
            if (qsYear != old_year || qsMon != old_mon || dwCode != old_dwCode || AdvFilterSql!=old_AdvFilterSql)
            {
                // {2} is the person subquery aliased j and {3} the column list. jnbz rows are
                // matched on the start year and month only.
                string SqlStr = "Select {3}, b.* From {2} Inner Join jnbz As b On (j.id=b.MainId And b.qsYear={0} and b.qsMon={1})";

                string Sql1 = dataClass.GetDwJbxxSql(dwCode, zzYear, zzMon, AdvFilterSql);
                // The unit query is a template whose {0} takes the column list.
                Sql1 = string.Format(Sql1, jbxxSql);

                SqlStr = string.Format(SqlStr, qsYear, qsMon, Sql1, jbxxSql);

                dap.SelectCommand.CommandText = SqlStr;
                // Clear followed by Fill replaces every row, so unsaved edits are dropped.
                _tbl.Clear();
                dap.Fill(_tbl);

                
                old_dwCode = dwCode;
                old_year = qsYear;
                old_mon = qsMon;
                old_AdvFilterSql = AdvFilterSql;

                MaxId = GetMaxId();
                DataChangeYn = false;
                return _tbl.Rows.Count;

            }
            return 0;
        }

        /// <summary>
        /// Returns the count that AppendTable reports as added.
        /// </summary>
        public int AppendDataFromJbxx(int qsYear, int qsMon, int zzYear, int zzMon, int dwCode)
        {
            System.Collections.Generic.HashSet<int> hashSet = new System.Collections.Generic.HashSet<int>();

            // The same hashSet, keyed on MainId, goes first to BeforeAppendData and then to
            // AppendTable.
            dataClass.BeforeAppendData(hashSet, _tbl, dap, "MainId");

            //要附加的数据
            string sql_new = "Select {0} As qsYear,{1} As qsMon,{2} As zzYear,{3} As zzMon,j.id As MainId,{5}  From {4} Left Join (Select MainId From jnbz Where qsYear={0} and qsMon={1} and zzYear={2} and zzMon={3}) As b  On j.id=b.MainId  Where Isnull(b.MainId)";

            string sql_jbxx = JbxxDataClass.GetJbxxDataSql(qsYear, qsMon, zzYear, zzMon, dwCode);
            sql_jbxx = string.Format(sql_jbxx, jbxxSql);

            sql_new = string.Format(sql_new, qsYear, qsMon, zzYear, zzMon, sql_jbxx, jbxxSql);

            System.Data.DataTable tempTb = dataClass.FillTable(sql_new);

            // insertToFields names the columns in the order sql_new selects them: the five fixed
            // columns, then the jbxx list without its "j." prefix.
            string jbxxSql1 = jbxxSql.Replace("j.", ""); 
            string[] jbxxFields = jbxxSql1.Split(',');

            string[] sqlNewTableFields = { "qsyear", "qsmon", "zzyear", "zzmon", "MainId" };

            string[] insertToFields = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(sqlNewTableFields, jbxxFields));

            // _maxId is passed by ref so the ids given to new rows continue from it.
            int addNum = dataClass.AppendTable(tempTb, _tbl, insertToFields, "MainId", hashSet, ref _maxId);

            return addNum;
        }

        /// <summary>
        /// Runs only when the view has rows. It reads count_pjgz for theYear from gz_count for the
        /// unit's people and writes it into jnbz_pjgz. With overWriteYn false, only values below
        /// 0.01 are replaced. Example: a current 0 becomes the gz_count 3500.5, while a current
        /// 4000 stays.
        /// </summary>
        public void AppendGz(int theYear, int zzYear, int zzMon, int dwCode, bool overWriteYn)
        {
            if (dView.Count > 0)
            {
                string sql_new = "Select g.MainId,g.count_pjgz From gz_count As g Inner Join ({1}) As d On g.MainId=d.MainId Where g.theYear={0}";
                

                string sql_dwSql = dataClass.GetDwSql(dwCode, zzYear, zzMon);

                sql_new = string.Format(sql_new, theYear, sql_dwSql);

                System.Data.DataTable tempTb = dataClass.FillTable(sql_new);
                if (tempTb.Rows.Count > 0)
                {
                    System.Collections.Generic.Dictionary<int, decimal> dict = new Dictionary<int, decimal>(tempTb.Rows.Count);
                    foreach (System.Data.DataRow dr in tempTb.Rows)
                    {
                        // Add throws if gz_count holds two rows for one MainId in that year.
                        dict.Add(dataClass.GetIntValue(dr["MainId"]), dataClass.GetDecimalValue(dr["count_pjgz"]));
                    }
                    int MainId;
                    decimal curPjGz;
                    // This walks Tbl.Rows rather than dView, so rows hidden by the view's filter
                    // are updated too.
                    foreach (System.Data.DataRow dr in Tbl.Rows)
                    {
                        MainId = dataClass.GetIntValue( dr["MainId"]);
                        if (dict.ContainsKey(MainId))
                        {
                            if (overWriteYn)
                            {
                                dr["jnbz_pjgz"] = dict[MainId];
                            }
                            else
                            {
                                curPjGz = dataClass.GetDecimalValue(dr["jnbz_pjgz"]);
                                if (curPjGz < 0.01m)
                                {
                                    dr["jnbz_pjgz"] = dict[MainId];
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each base starts from jnbz_pjgz and is clamped to its range. Each amount is then base ×
        /// rate, rounded to 2 places with halves away from zero. Example: base 5000 at rate 0.16
        /// gives 800.00, and 1234.565 rounds to 1234.57.
        /// </summary>
        public void AutoCalc(System.Data.DataRowView row)
        {
            this.MaxOrMin(row, "ylbx_js",  "ylbx_js_max",  "ylbx_js_min");
            this.MaxOrMin(row, "sybx_js",  "sybx_js_max",  "sybx_js_min");
            this.MaxOrMin(row, "yb_js",  "yb_js_max",  "yb_js_min");
            this.MaxOrMin(row, "gs_js",  "gs_js_max",  "gs_js_min");
            this.MaxOrMin(row, "shengyu_js", "shengyu_js_max", "shengyu_js_min");
            row["ylbx_qy"] = Math.Round(dataClass.GetDecimalValue(row["ylbx_js"]) * yearInfo["ylbx_qybl"], 2, MidpointRounding.AwayFromZero);
            row["ylbx_gr"] = Math.Round(dataClass.GetDecimalValue(row["ylbx_js"]) * yearInfo["ylbx_grbl"], 2, MidpointRounding.AwayFromZero);
            row["sybx_qy"] = Math.Round(dataClass.GetDecimalValue(row["sybx_js"]) * yearInfo["sybx_qybl"], 2, MidpointRounding.AwayFromZero);
            row["sybx_gr"] = Math.Round(dataClass.GetDecimalValue(row["sybx_js"]) * yearInfo["sybx_grbl"], 2, MidpointRounding.AwayFromZero);
            row["yb_qy"] = Math.Round(dataClass.GetDecimalValue(row["yb_js"]) * yearInfo["yb_qybl"], 2, MidpointRounding.AwayFromZero);
            row["yb_gr"] = Math.Round(dataClass.GetDecimalValue(row["yb_js"]) * yearInfo["yb_grbl"], 2, MidpointRounding.AwayFromZero);
            row["gs_qy"] = Math.Round(dataClass.GetDecimalValue(row["gs_js"]) * yearInfo["gs_qybl"], 2, MidpointRounding.AwayFromZero);
            row["shengyu_qy"] = Math.Round(dataClass.GetDecimalValue(row["shengyu_js"]) * yearInfo["shengyu_qybl"], 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The per-insurance limit is used when it is positive; otherwise the shared js_max or
        /// js_min applies. Example: pjgz 30000 with ylbx_js_max 0 and js_max 25000 sets ylbx_js to
        /// 25000. After capping at the maximum it returns without testing the minimum.
        /// </summary>
        private void MaxOrMin(System.Data.DataRowView row, string jsFieldName, string MaxFieldName,string MinFieldName)
        {
            
            row[jsFieldName] = row["jnbz_pjgz"];
            decimal js = dataClass.GetDecimalValue(row[jsFieldName]);
            decimal maxJs = yearInfo[MaxFieldName] > 0? yearInfo[MaxFieldName] : yearInfo["js_max"] ;
            decimal minJs = yearInfo[MinFieldName] > 0? yearInfo[MinFieldName] : yearInfo["js_min"] ; 
            if (js > maxJs)
            {
                row[jsFieldName] = maxJs;
                return;
            }
            if (js < minJs)
            {
                row[jsFieldName] = minJs;
            }
        }

        public override string[] GetSumFields()
        {
            // The list includes the expression columns qyhj and grhj.
            string[] sumFields = new string[] { "jnbz_pjgz", "ylbx_js", "ylbx_qy", "ylbx_gr", "sybx_js", "sybx_qy", "sybx_gr", "yb_js", "yb_qy",
                "yb_gr", "gs_js", "gs_qy", "shengyu_js", "shengyu_qy", "qyhj", "grhj"  };

            return sumFields;
        }

        public static List<string> GetQsZzList()
        {
            // Builds one entry per yearInfo row, ordered by qsny, as start year and month, a
            // hyphen, then end year and month. The iif pads single-digit months, so month 7
            // becomes "07" and month 11 stays "11".
            string Sql = "Select cstr(year(qsny))+iif(month(qsny)<10,'0','')+cstr(month(qsny))+'-'+cstr(year(zzny))+iif(month(zzny)<10,'0','')+cstr(month(zzny)) as qz from yearInfo  order by qsny";
            System.Data.DataTable tb = dataClass.FillTable(Sql);
            List<string> returnList = new List<string>();
            foreach (System.Data.DataRow dr in tb.Rows)
            {
                returnList.Add(dr["qz"].ToString());
            }
            return returnList;
        }

    }
}
