/*
 * Builds each person's cumulative monthly tax row in GrSdsCalcMon for one period and unit.
 * LoadData fetches the stored rows and remembers the period in the old_* fields. AppendFromGzData
 * adds rows for people paid in that period who have none yet. MakeData then fills the cumulative
 * columns and derives the tax. Every later step reads old_year, old_mon and old_dwCode, so
 * LoadData must run first. MakeData first copies the totals from the latest earlier stored month,
 * adds this period's figures on top, and then lets CalcHj turn the totals into a taxable base and
 * an amount due, using the bracket rows in RateTbl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace Aldero.BaseData
{
    /// <summary>
    /// 个人所得税月处理类
    /// </summary>
    class GrSdsCalcMonClass : BxBaseClass
    {
        /// <summary>
        /// Period and unit of the last load that ran; the append and calculation methods build all
        /// their queries from these fields, not from parameters.
        /// </summary>
        public int old_year = 0;
        public int old_mon = 0;
        public int old_dwCode = 0;
        /// <summary>
        /// Starts as a value that differs from the default empty filter, so a first LoadData with
        /// no filter still counts as a change.
        /// </summary>
        private string old_AdvFilterSql = "***";
        /// <summary>
        /// When true, CalcHj clamps a negative sds_yjsds to zero; when false, a negative value is
        /// stored as it is.
        /// </summary>
        public bool NotLessZeroYn = false;//不允许退税

        /// <summary>
        /// Extra Jbxx column list from ShowGridClass, spliced into every select as {0}, so each
        /// query returns the same person columns.
        /// </summary>
        private string jbxxSql = "";
        /// <summary>
        /// Loaded once in the constructor, so later edits to GrSds_Rate are not seen by GetCalcSds
        /// until a new instance is built.
        /// </summary>
        private DataTable RateTbl = null;

        public GrSdsCalcMonClass(string GridViewFile)
            : base()
        {
            _TableName = "GrSdsCalcMon";

            ShowGridClass sh = new ShowGridClass();
            // The person columns depend on the grid layout file passed in, so the query text is
            // built per instance.
            jbxxSql = sh.GetJbxxFieldSql(GridViewFile);
            sh = null;
            string sCmdText = "Select  g.*,{0} From GrSdsCalcMon As g ";
            // Where 1<>1 returns no rows, only the column layout for _tbl.
            sCmdText += "Inner Join Jbxx as j On (g.MainId=j.id) Where 1<>1";
            sCmdText = string.Format(sCmdText, jbxxSql);

            string[] sFromField = new string[]
                {
                     "sds_lj_gzsr","sds_lj_jcfy","sds_lj_ylj",
                     "sds_lj_syj","sds_lj_ybj","sds_lj_zfgjj",
                     "sds_lj_zxkchj","sds_lj_znjy","sds_lj_jxjy",
                     "sds_lj_zfdk","sds_lj_zfzj","sds_lj_sylr",
                     "sds_lj_fjkchj","sds_lj_qynj","sds_lj_syjkbx",
                     "sds_lj_syylbx","sds_lj_qtkc","sds_lj_qthj",
                     "sds_js","sds_lj_ynssde","sds_lj_yjsde",
                     "sds_yjsds"
                };

            string[] sToField = new string[]
                {
                    "id","theYear","theMon","MainId",
                    "sds_lj_gzsr","sds_lj_jcfy","sds_lj_ylj",
                    "sds_lj_syj","sds_lj_ybj","sds_lj_zfgjj",
                    "sds_lj_zxkchj","sds_lj_znjy","sds_lj_jxjy",
                    "sds_lj_zfdk","sds_lj_zfzj","sds_lj_sylr",
                    "sds_lj_fjkchj","sds_lj_qynj","sds_lj_syjkbx",
                    "sds_lj_syylbx","sds_lj_qtkc","sds_lj_qthj",
                    "sds_js","sds_lj_ynssde","sds_lj_yjsde",
                    "sds_yjsds"
                };

            // InitTbl gets the query, the key column id and both column lists; the second list is
            // the first with id, theYear, theMon and MainId in front.
            InitTbl(sCmdText, "id", sFromField, sToField, new string[] { "id" });
            RateTbl = this.GetSdsRate();
        }

        /// <summary>
        /// Reloads only when the period, unit or filter differs from the last load. Otherwise it
        /// returns 0 without touching _tbl, so a 0 result can mean either "unchanged" or "no rows".
        /// For example, two calls with the same arguments return the row count first and 0 second.
        /// </summary>
        public int LoadData(int theYear, int theMon, int dwCode, string AdvFilterSql ="")
        {
            if ((theYear != old_year) || (theMon != old_mon) || (dwCode != old_dwCode)
                ||(AdvFilterSql !=old_AdvFilterSql))
            {
                string sText = "Select g.*,{0} From GrSdsCalcMon As g Inner Join {3} ";
                sText += "On (g.MainId=j.id) Where g.theYear={1} And theMon={2}";

                // GetDwJbxxSql yields a person subquery with its own {0} slot. That slot is filled
                // with jbxxSql before the text goes in as {3}, the source the outer query joins on
                // j.id.
                string sFromSql = dataClass.GetDwJbxxSql(dwCode, theYear, theMon, AdvFilterSql);
                sFromSql = string.Format(sFromSql, jbxxSql);

                sText = string.Format(sText, jbxxSql, theYear, theMon, sFromSql);

                this.dap.SelectCommand.CommandText = sText;
                // Cleared before Fill so rows from the previous period do not remain.
                _tbl.Clear();
                this.dap.Fill(_tbl);
                old_dwCode = dwCode;
                old_year = theYear;
                old_mon = theMon;
                old_AdvFilterSql = AdvFilterSql;

                // MaxId is refreshed from the newly loaded rows and DataChangeYn is cleared, since
                // the table now matches the database.
                MaxId = this.GetMaxId();
                this.DataChangeYn = false;
                return this._tbl.Rows.Count;
            }

            return 0;
        }
        /// <summary>
        /// 添加尚未计算数据
        /// </summary>
        /// <returns></returns>
        public int AppendFromGzData()
        {
            // The same set hs goes to BeforeAppendData and then to every AppendTable call below,
            // including each pass of the loop.
            HashSet<int> hs = new HashSet<int>();
            dataClass.BeforeAppendData(hs, _tbl, this.dap, "MainId");
            DataTable tb = null;
            string sCmdText = "";
            // With a unit, GetDwSql is built per payroll table from that table's yfYear and
            // yfMonth; without a unit, one query covers everyone paid in the period.
            if (old_dwCode != 0)
            {
                int iSum = 0;

                // Payroll tables whose sfDate falls in the loaded year and month, ordered by ztbh.
                string tbSql = "Select ztbh,yfYear,yfMonth From gzTables Where Year(sfDate)={0} And Month(sfDate)={1} Order By ztbh";
                tbSql = string.Format(tbSql, old_year, old_mon);

                DataTable tableIndex = dataClass.FillTable(tbSql);

                int iYear;
                int iMon;
                string sDwSql;
                foreach (DataRow dr in tableIndex.Rows)
                {
                    iYear = dataClass.GetIntValue(dr["yfYear"]);
                    iMon = dataClass.GetIntValue(dr["yfMonth"]);

                    // Picks people with a gzData row in a table whose sfDate is in the period,
                    // limited to the unit subquery {3}. The left join and ISNULL test then keep
                    // only those with no GrSdsCalcMon row for old_year and old_mon. Passes differ
                    // only in that unit subquery.
                    sCmdText = "Select {0} As theYear,{1} As theMon,j.id As MainId,{2} From ";
                    sCmdText += "(Select j.id,{2} From Jbxx As j Inner Join (Select g.MainId From (Select g.MainId From gzData As g Inner Join gzTables As t ";
                    sCmdText += "On (g.yfYear=t.yfYear And g.yfMonth=t.yfMonth And g.ztbh=t.ztbh)  ";
                    sCmdText += "Where Year(t.sfDate)={0} And Month(t.sfDate)={1}) As g Inner Join ({3}) As d On g.MainId=d.MainId ) As g On j.id=g.MainId) As j ";
                    sCmdText += "Left Join GrSdsCalcMon As g On (j.id=g.MainId And g.theYear={0} And g.theMon={1}) Where ISNULL(g.MainId)";
                    sDwSql = dataClass.GetDwSql(old_dwCode, iYear, iMon);

                    sCmdText = string.Format(sCmdText, old_year, old_mon, jbxxSql, sDwSql);
                    tb = dataClass.FillTable(sCmdText);
                    string[] sFieldList = dataClass.GetTbFieldList(tb).ToArray();
                    // Counts add up over the passes; _maxId is passed by ref, so whatever value
                    // AppendTable leaves there is the start for the next pass.
                    iSum += dataClass.AppendTable(tb, _tbl, sFieldList, "mainId", hs, ref _maxId);
                }

                return iSum;
            }
            else
            {
                // Same selection as the unit branch, minus the unit subquery.
                sCmdText = "Select {0} As theYear,{1} As theMon,j.id As MainId,{2} From ";
                sCmdText += "(Select j.id,{2} From Jbxx As j Inner Join (Select g.MainId From gzData As g Inner Join gzTables As t ";
                sCmdText += "On (g.yfYear=t.yfYear And g.yfMonth=t.yfMonth And g.ztbh=t.ztbh) Where Year(t.sfDate)={0} ";
                sCmdText += "And Month(t.sfDate)={1}) As g On j.id=g.MainId) As j Left Join ";
                sCmdText += "GrSdsCalcMon As g On (j.id=g.MainId And g.theYear={0} And g.theMon={1}) ";
                sCmdText += "Where ISNULL(g.MainId)";
                sCmdText = string.Format(sCmdText, old_year, old_mon, jbxxSql);
                tb = dataClass.FillTable(sCmdText);
                string[] sFieldList = dataClass.GetTbFieldList(tb).ToArray();
                return dataClass.AppendTable(tb, _tbl, sFieldList, "mainId", hs, ref _maxId);
            }
        }
        /// <summary>
        /// 计算月缴个税
        /// </summary>
        public void MakeData()
        {
            //上月数据
            GetLastMonData();
            //税前缴纳个人所得数
            GetLastMonGzGrSds();
            //专项扣除数据
            GetZxkcData();
            //工资数据
            GetGzData();
            //基础费用
            MakeLjJcfy();
            //计算总合计
            CalcAll();
        }
        /// <summary>
        /// 填充工资数据
        /// </summary>
        private void GetGzData()
        {
            // Sums six payroll columns from every gzData row in a table whose sfDate falls in the
            // period, and adds them to the carried-forward totals.
            string sCmdText = "";
            if (old_dwCode != 0)
            {
                sCmdText = "Select g.*,Year(t.sfDate) as sfYear,Month(t.sfDate) As sfMonth From ";
                sCmdText += "(Select yfYear,yfMonth,ztbh,g.MainId,gz_yfgz,gz_ylj,gz_syj,gz_ybj,gz_zfgjj,gz_qynj ";
                sCmdText += "From gzData As g Inner Join ({0}) As d On g.MainId=d.MainId) As g Inner Join GzTables As t ";
                sCmdText += "On (g.yfYear=t.yfYear And g.yfMonth=t.yfMonth And g.ztbh=t.ztbh) ";
                sCmdText += "Where Year(t.sfDate)={1} And Month(t.sfDate)={2}";
                string sDwSql = dataClass.GetDwSql(old_dwCode, old_year, old_mon);
                sCmdText = string.Format(sCmdText, sDwSql, old_year, old_mon);
            }
            else
            {
                sCmdText = "Select g.yfYear,g.yfMonth,g.ztbh,g.MainId,g.gz_yfgz,g.gz_ylj,g.gz_syj,g.gz_ybj,g.gz_zfgjj,g.gz_qynj,";
                sCmdText += "Year(t.sfDate) as sfYear,Month(t.sfDate) As sfMonth From gzData As g Inner Join ";
                sCmdText += "GzTables As t On (g.yfYear=t.yfYear And g.yfMonth=t.yfMonth And g.ztbh=t.ztbh) ";
                sCmdText += "Where Year(t.sfDate)={0} And Month(t.sfDate)={1}";
                sCmdText = string.Format(sCmdText, old_year, old_mon);
            }

            DataTable tb = dataClass.FillTable(sCmdText);

            string[] sFromField = new string[]
                {
                    "gz_yfgz","gz_ylj","gz_syj","gz_ybj","gz_zfgjj","gz_qynj"
                };

            string[] sToField = new string[]
                {
                    "sds_lj_gzsr","sds_lj_ylj","sds_lj_syj","sds_lj_ybj","sds_lj_zfgjj","sds_lj_qynj"
                };

            // AddLjDataAll is used because one person can have rows in several tables paid in the
            // same month. For example, gz_yfgz of 5000 and 3000 for one MainId raise sds_lj_gzsr
            // by 8000.
            AddLjDataAll(tb, sFromField, sToField);
        }
        /// <summary>
        /// 填补上月应缴纳税的数据
        /// </summary>
        private void GetLastMonGzGrSds()
        {
            //上月数据
            if (old_mon > 1)
            {
                // Only months 2 to 12 reach here. It adds gz_sds from tables whose sfDate is in
                // the previous month of the same year to sds_lj_yjsde. In month 1 that column
                // keeps what GetLastMonData set.
                int iLastMon = old_mon - 1;
                string sCmdText = "";
                if (old_dwCode != 0)
                {
                    sCmdText = "Select g.MainId,g.gz_sds From (Select yfYear,yfMonth,ztbh,g.MainId,gz_sds ";
                    sCmdText += "From gzData As g Inner Join ({0}) As d On g.MainId=d.MainId) As g Inner Join GzTables As t ";
                    sCmdText += "On (g.yfYear=t.yfYear And g.yfMonth=t.yfMonth And g.ztbh=t.ztbh) ";
                    sCmdText += "Where Year(t.sfDate)={1} And Month(t.sfDate)={2}";
                    string sDwSql = dataClass.GetDwSql(old_dwCode, old_year, iLastMon);
                    sCmdText = string.Format(sCmdText, sDwSql, old_year, iLastMon);
                }
                else
                {
                    sCmdText = "Select g.MainId,g.gz_sds From gzData As g Inner Join ";
                    sCmdText += "GzTables As t On (g.yfYear=t.yfYear And g.yfMonth=t.yfMonth And g.ztbh=t.ztbh) ";
                    sCmdText += "Where Year(t.sfDate)={0} And Month(t.sfDate)={1}";
                    sCmdText = string.Format(sCmdText, old_year, iLastMon);
                }

                DataTable tb = dataClass.FillTable(sCmdText);

                string[] sFromField = new string[]
                {
                    "gz_sds"
                };
                string[] sToField = new string[]
                {
                    "sds_lj_yjsde"
                };

                // Every row for a person in that month is added; for example, rows of 120 and 80
                // raise sds_lj_yjsde by 200.
                AddLjDataAll(tb, sFromField, sToField);
            }
        }

        /// <summary>
        /// 填充专项扣除数据
        /// </summary>
        private void GetZxkcData()
        {
            // Reads GrSdsZxkc rows for the whole year, with no month filter, limited to the unit
            // subquery. GetDwSql is called here even when old_dwCode is 0, unlike in the payroll
            // queries.
            string sCmdText = "Select z.* From GrSdsZxkc As z Inner Join ({0}) As d On z.MainId=d.MainId";
            sCmdText += " Where z.theYear=" + this.old_year.ToString();
            string sDwSql = dataClass.GetDwSql(old_dwCode, old_year, old_mon);
            sCmdText = string.Format(sCmdText, sDwSql);
            DataTable tb = dataClass.FillTable(sCmdText);
            Dictionary<int, int> idToDict = dataClass.GetIdToDict(tb, "MainId");

            string[] sFromField = new string[]
                {
                    "sds_znjy","sds_jxjy","sds_zfdk",
                    "sds_zfzj","sds_sylr","sds_fjkc_hj",
                    "sds_syjkbx","sds_syylbx","sds_qtkc",
                    "sds_qthj"
                };

            string[] sToField = new string[]
                {
                    "sds_lj_znjy","sds_lj_jxjy","sds_lj_zfdk",
                    "sds_lj_zfzj","sds_lj_sylr","sds_lj_fjkchj",
                    "sds_lj_syjkbx","sds_lj_syylbx","sds_lj_qtkc",
                    "sds_lj_qthj"
                };

            // Each MakeData run adds the row's values once on top of the carried totals; for
            // example, sds_znjy 1000 with a carried sds_lj_znjy of 2000 gives 3000. CalcHj later
            // recomputes sds_lj_fjkchj and sds_lj_qthj from their parts.
            AddLjData(tb, idToDict, sFromField, sToField);
        }
        /// <summary>
        /// 填补上月合计数据
        /// </summary>
        private void GetLastMonData()
        {
            // Runs first in MakeData because it overwrites every listed column. The additions that
            // follow start from these carried values, so running MakeData again starts over
            // instead of adding twice.
            DataTable bUpdateTb = null;
            // Walks back from the previous month and stops at the first earlier month of the same
            // year that has stored rows for the unit. For example, in month 5 with no rows in
            // month 4 but rows in month 3, month 3's totals are carried.
            for (int i = old_mon - 1; i >= 1; i--)
            {
                string sCmdText = "Select g.*,{0} From GrSdsCalcMon As g Inner Join {3} ";
                sCmdText += "On (g.MainId=j.id) Where g.theYear={1} And theMon={2}";

                string sFromSql = dataClass.GetDwJbxxSql(old_dwCode, old_year, i, "");
                sFromSql = string.Format(sFromSql, jbxxSql);
                sCmdText = string.Format(sCmdText, jbxxSql, old_year, i, sFromSql);
                bUpdateTb = dataClass.FillTable(sCmdText);
                if (bUpdateTb.Rows.Count > 0)
                    break;
            }

            Dictionary<int, int> idDict = dataClass.GetIdToDict(bUpdateTb, "MainId");
            string[] fields = new string[]
                {
                     "sds_lj_gzsr","sds_lj_jcfy","sds_lj_ylj",
                     "sds_lj_syj","sds_lj_ybj","sds_lj_zfgjj",
                     "sds_lj_zxkchj","sds_lj_znjy","sds_lj_jxjy",
                     "sds_lj_zfdk","sds_lj_zfzj","sds_lj_sylr",
                     "sds_lj_fjkchj","sds_lj_qynj","sds_lj_syjkbx",
                     "sds_lj_syylbx","sds_lj_qtkc","sds_lj_qthj",
                     "sds_lj_ynssde",
                     "sds_lj_yjsde",
                     "sds_yjsds"
                };

            int mainId;
            DataRow ljDr;
            foreach (DataRowView drv in dView)
            {
                mainId = dataClass.GetIntValue(drv["MainId"]);
                if (idDict.ContainsKey(mainId))
                {
                    ljDr = bUpdateTb.Rows[idDict[mainId]];
                    for (int i = 0; i < fields.Length; i++)
                    {
                        // Copies the earlier month's cumulative columns as they stand;
                        // sds_lj_yjsde is then rounded to two places.
                        drv[fields[i]] = ljDr[fields[i]];
                    }
                    drv["sds_lj_yjsde"] = Math.Round(dataClass.GetDecimalValue(ljDr["sds_lj_yjsde"]), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    // People without an earlier row start from zero in every listed column.
                    for (int i = 0; i < fields.Length; i++)
                    {
                        drv[fields[i]] = 0;
                    }
                }

                drv.EndEdit();
            }
        }
        /// <summary>
        /// 设置基础费用
        /// </summary>
        private void MakeLjJcfy()
        {
            // Integer division: a start amount of 60000 gives 5000 a month, and 50000 gives 4166.
            // The result is added to the carried sds_lj_jcfy, so a carried 10000 becomes 15000.
            int JcfyValue = dataClass.GetIntValue(
                GrSdsRateClass.GetSdsStartNum() / 12);

            int ij;
            foreach (DataRowView drv in dView)
            {
                ij = dataClass.GetIntValue(drv["sds_lj_jcfy"]);
                drv["sds_lj_jcfy"] = JcfyValue + ij;
            }
        }

        /// <summary>
        /// Adds each source column into the destination column at the same array position, for
        /// every dView row whose MainId is in idDict. Only the single tb row that idDict points to
        /// is added per person. Rows not in the dictionary are left unchanged.
        /// </summary>
        private void AddLjData(DataTable tb, Dictionary<int, int> idDict
            , string[] SourceFields, string[] DestFields)
        {
            int mainId;
            DataRow tbDr;
            decimal d;
            foreach (DataRowView drv in dView)
            {
                mainId = dataClass.GetIntValue(drv["MainId"]);
                if (idDict.ContainsKey(mainId))
                {
                    tbDr = tb.Rows[idDict[mainId]];
                    for (int i = 0; i < SourceFields.Length; i++)
                    {
                        d = dataClass.GetDecimalValue(tbDr[SourceFields[i]]);
                        d += dataClass.GetDecimalValue(drv[DestFields[i]]);
                        drv[DestFields[i]] = d;
                    }

                    drv.EndEdit();
                }
            }
        }

        /// <summary>
        /// Example: MainIds 7, 7, 9 in rows 0 to 2 give rounds {7→0, 9→2} and {7→1}, and AddLjData
        /// runs once per round.
        /// </summary>
        private void AddLjDataAll(DataTable tb, string[] SourceFields, string[] DestFields)
        {
            // Rows are split into rounds holding each MainId at most once, so every row is added.
            List<Dictionary<int, int>> rounds = new List<Dictionary<int, int>>();
            for (int r = 0; r < tb.Rows.Count; r++)
            {
                int id = dataClass.GetIntValue(tb.Rows[r]["MainId"]);
                int k = 0;
                // Finds the first round that does not yet hold this MainId, or one past the end if
                // every round holds it.
                while (k < rounds.Count && rounds[k].ContainsKey(id))
                    k++;
                if (k == rounds.Count)
                    rounds.Add(new Dictionary<int, int>());
                rounds[k][id] = r;
            }

            foreach (Dictionary<int, int> dict in rounds)
            {
                AddLjData(tb, dict, SourceFields, DestFields);
            }
        }

        /// <summary>
        /// Rebuilds the three subtotal columns from their parts, overwriting any value accumulated
        /// in them, then derives the base and the amount due. Example: sds_lj_gzsr 30000,
        /// sds_lj_jcfy 15000 and subtotals 3000, 2000 and 0 give sds_js 10000. If GetCalcSds
        /// returns 300 and sds_lj_yjsde is 200, sds_yjsds is 100.
        /// </summary>
        public void CalcHj(DataRowView drv)
        {
            decimal d = new decimal(0);
            d = dataClass.GetDecimalValue(drv["sds_lj_ylj"])
                + dataClass.GetDecimalValue(drv["sds_lj_syj"])
                + dataClass.GetDecimalValue(drv["sds_lj_ybj"])
                + dataClass.GetDecimalValue(drv["sds_lj_zfgjj"]);

            drv["sds_lj_zxkchj"] = d;
            d = dataClass.GetDecimalValue(drv["sds_lj_znjy"])
                + dataClass.GetDecimalValue(drv["sds_lj_jxjy"])
                + dataClass.GetDecimalValue(drv["sds_lj_zfdk"])
                + dataClass.GetDecimalValue(drv["sds_lj_zfzj"])
                + dataClass.GetDecimalValue(drv["sds_lj_sylr"]);
            drv["sds_lj_fjkchj"] = d;
            d = dataClass.GetDecimalValue(drv["sds_lj_qynj"])
                + dataClass.GetDecimalValue(drv["sds_lj_syjkbx"])
                + dataClass.GetDecimalValue(drv["sds_lj_syylbx"])
                + dataClass.GetDecimalValue(drv["sds_lj_qtkc"]);
            drv["sds_lj_qthj"] = d;

            d = dataClass.GetDecimalValue(drv["sds_lj_gzsr"])
                  - dataClass.GetDecimalValue(drv["sds_lj_jcfy"])
                  - dataClass.GetDecimalValue(drv["sds_lj_zxkchj"])
                  - dataClass.GetDecimalValue(drv["sds_lj_fjkchj"])
                  - dataClass.GetDecimalValue(drv["sds_lj_qthj"]);
            // A negative base is clamped to 0, for which GetCalcSds returns 0.
            d = (d < new decimal(0)) ? new decimal(0) : d;
            d = Math.Round(d, 2, MidpointRounding.AwayFromZero);
            drv["sds_js"] = d;

            decimal yjsds = GetCalcSds(d);
            // Stores the year-to-date amount exactly as returned by GetCalcSds.
            drv["sds_lj_ynssde"] = yjsds;


            // Subtracts the amount already recorded in sds_lj_yjsde, leaving only this period's
            // share. The result is negative when more was recorded than is now due.
            decimal yjsds2 = yjsds - dataClass.GetDecimalValue(drv["sds_lj_yjsde"]);
            if (this.NotLessZeroYn)
                yjsds2 = yjsds2 < new decimal(0) ? new decimal(0) : yjsds2;//不退税
            drv["sds_yjsds"] = Math.Round(yjsds2, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Runs CalcHj over every row in dView only; it does not add any source data again.
        /// </summary>
        public void CalcAll()
        {
            foreach (DataRowView drv in dView)
            {
                CalcHj(drv);
            }
        }
        /// <summary>
        /// 获取Sds税率
        /// </summary>
        /// <returns></returns>
        public DataTable GetSdsRate()
        {
            // Ordered by lower bound; GetCalcSds selects from this table by range.
            string sCmdText = "Select sds_gz_Min,sds_gz_Max,sds_rate,sds_sskc From GrSds_Rate Order By sds_gz_Min";
            DataTable tb = dataClass.FillTable(sCmdText);
            return tb;
        }
        /// <summary>
        /// 计算应纳税
        /// </summary>
        /// <param name="js"></param>
        /// <returns></returns>
        public decimal GetCalcSds(decimal js)
        {
            // Finds a row whose range contains js, inclusive at both ends, and uses drs[0]. A js
            // equal to one row's max and the next row's min matches both. Zero or negative js, or
            // no matching row, returns 0.
            decimal d = new decimal(0);
            if (js > new decimal(0))
            {
                string filterTxt = "{0}>=sds_gz_Min And {0}<=sds_gz_Max";
                filterTxt = string.Format(filterTxt, js);
                DataRow[] drs = RateTbl.Select(filterTxt);
                if (drs.Length > 0)
                {
                    decimal rateValue = dataClass.GetDecimalValue(drs[0]["sds_rate"]);
                    int sskc = dataClass.GetIntValue(drs[0]["sds_sskc"]);
                    // For example, js 20000 with rate 0.10 and sds_sskc 210 gives 2000 − 210 =
                    // 1790; sds_sskc is read through GetIntValue as an int.
                    d = Math.Round(js * rateValue, 2, MidpointRounding.AwayFromZero)
                        - sskc;
                }
            }
            return d;
        }

        /// <summary>
        /// 获取合计字段
        /// </summary>
        /// <returns></returns>
        public override string[] GetSumFields()
        {
            // Override of the base class's list of total columns; sds_js is not among them.
            string[] sFieldList = new string[]
                {
                     "sds_lj_gzsr","sds_lj_jcfy","sds_lj_ylj",
                     "sds_lj_syj","sds_lj_ybj","sds_lj_zfgjj",
                     "sds_lj_zxkchj","sds_lj_znjy","sds_lj_jxjy",
                     "sds_lj_zfdk","sds_lj_zfzj","sds_lj_sylr",
                     "sds_lj_fjkchj","sds_lj_qynj","sds_lj_syjkbx",
                     "sds_lj_syylbx","sds_lj_qtkc","sds_lj_qthj",
                      "sds_lj_ynssde",
                     "sds_lj_yjsde",
                     "sds_yjsds"
                };
            return sFieldList;

        }
    }
}
