/*
 * Loads, fills and calculates one month's gzData sheet for account Ztbh. The constructor works out
 * the sheet's columns once from FormField and gzztData, builds an empty table with that schema,
 * then records the column set, decimal places and ordered formulas. LoadData fills rows for one
 * unit and keeps that unit in old_dwCode, which every append, update and zeroing query reuses to
 * stay within the same units, so LoadData must run before them. The append methods copy values
 * into the rows of dView from Jbxx, the previous month, Jnbz or GrSdsCalcMon, and AutoCalc or
 * CalcRowFormula evaluate the formulas on those rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Aldero.BaseData
{
    class GzDataClass : BxBaseClass
    {
        public int yf_Year { get; set; }
        public int yf_Month { get; set; }
        public int sf_Year { get; set; }
        public int sf_Month { get; set; }
        public int Ztbh { set; get; }
        public string FormName;
        /// <summary>
        /// Lowercased names of every column of Tbl, used for case-insensitive checks before a
        /// column is read or written.
        /// </summary>
        HashSet<string> TableFields;
        /// <summary>
        /// Filled by GetFieldSql with the gzData columns: gzFieldLb 1 items and Jbxx items whose
        /// GzLb is 2.
        /// </summary>
        List<string> GzFieldNames;
        /// <summary>
        /// Holds only gzFieldLb 1 items.
        /// </summary>
        List<string> SumFieldNames;
        string FieldSql;
        /// <summary>
        /// These start values differ from any dwCode other than -1 and any filter other than "***",
        /// so the first LoadData call queries; later calls reload only when one of the two changes.
        /// </summary>
        private int old_dwCode = -1;  //仅用于衡量数据有没有变化
        private string old_AdvFilterSql = "***";
        /// <summary>
        /// Maps lowercase field names to the number of decimal places used in Math.Round for that
        /// field.
        /// </summary>
        Dictionary<string, int> GzFieldXsNumDict;
        /// <summary>
        /// SetZeroField compares these names with GzFieldNames.
        /// </summary>
        string[] AllFields;
        /// <summary>
        /// Comma-separated Jbxx-side columns with no leading comma, built by GetFieldSql.
        /// </summary>
        string JbxxFieldSql = "";
        /// <summary>
        /// Holds ",k.x" entries, or is empty; when it is empty, no kqMonData join is added.
        /// </summary>
        private string KqFieldSql;
        /// <summary>
        /// An empty table used only as the evaluator for DataTable.Compute.
        /// </summary>
        DataTable calcTb = new DataTable();
        bool HaveJbxxFieldYn;
        /// <summary>
        /// 返回工资核算公式字段
        /// </summary>
        public List<string> FormulaFieldNames
        {
            // Builds a new list on each read, in the order the formulas are evaluated.
            get
            {
                List<string> names = new List<string>();
                foreach (FormulaValueStruct vs in _FormulaFields)
                {
                    names.Add(vs.FormulaFieldName);
                }
                return names;
            }
        }
        // 工资核算公式字段
        List<FormulaValueStruct> _FormulaFields;

        /// <summary>
        /// 字段默认值结构
        /// </summary>
        private struct FieldNameValueStruct
        {
            /// <summary>
            /// Pairs a lowercase column name with a positive default that WriteDefaultValue writes
            /// into added rows.
            /// </summary>
            public string FieldName;
            public decimal CsValue;
            public FieldNameValueStruct(string _fieldName, decimal _csValue)
            {
                FieldName = _fieldName;
                CsValue = _csValue;
            }
        }

        /// <summary>
        /// 字典结构
        /// </summary>
        private struct FormulaValueStruct
        {
            /// <summary>
            /// FormulaTxt is the raw text and Fields lists its field tokens; Fields is null when
            /// the text is empty. SqlYn sends the formula to the database instead of
            /// DataTable.Compute, and NotLessZeroYn clamps negative results to 0.
            /// </summary>
            public string FormulaFieldName;
            public string FormulaTxt;
            public List<string> Fields;
            public bool SqlYn;
            public bool NotLessZeroYn;
        }
        #region 构造函数

        public GzDataClass(int yfYear, int yfMonth, int ztbh, bool WholeMonthYn)
        {
            _TableName = "gzData";
            yf_Month = yfMonth;
            yf_Year = yfYear;
            Ztbh = ztbh;
            // FormName must be set before GetFieldSql, which uses it in its query.
            FormName = "gzData_" + Ztbh;
            // GetFieldSql also fills GzFieldNames, JbxxFieldSql, KqFieldSql, SumFieldNames and
            // HaveJbxxFieldYn.
            FieldSql = GetFieldSql(ref GzFieldNames, ref JbxxFieldSql);
            string[] ss = GzFieldNames.ToArray();
            List<string> ls = new List<string>(GzFieldNames);
            ls.AddRange(new string[] { "yfYear", "yfMonth", "ztbh", "MainId", "id" });
            string[] fds = ls.ToArray();
            // Both Where 1<>1 clauses return no rows. This query only gives InitTbl the column
            // layout: the key columns, the FieldSql columns and, when there are kq items, the kq
            // columns.
            string sql = "Select g.id,g.mainId,g.yfYear,g.yfMonth,g.ztbh {0} " +
                                   "From gzData As g  " +
                                   "Inner Join (Select j.*,d.dwCode From Jbxx As j Inner Join DwCodeId As d On (j.id=d.MainId) Where 1<>1) As j " +
                                       "On g.mainId=j.id Where 1<>1";
            sql = string.Format(sql, FieldSql);
            if (KqFieldSql != "")
            {
                sql = "Select g.* {0} From (" + sql + ") As g Left Join kqMonData As k On g.Mainid=k.MainId";
                sql = string.Format(sql, KqFieldSql);
            }
            // InitTbl receives the gz field names both alone and with the five key columns added.
            InitTbl(sql, "id", ss, fds, new string[] { "id" });
            // GetTableFields reads Tbl.Columns, so it must follow InitTbl. GetFormulaFields needs
            // TableFields, so it comes last.
            GetTableFields();
            GzFieldXsNumDict = GzCommonClass.GetKmXsNum(GzFieldNames.ToArray());
            AllFields = GzCommonClass.GetAllGZFields();
            GetFormulaFields();
        }
        /// <summary>
        /// Disposes the shared calculation table when the object is collected.
        /// </summary>
        ~GzDataClass()
        {
            calcTb.Dispose();
            calcTb = null;
        }
        #endregion
        public void LoadData(int dwCode,string AdvFilterSql="")
        {
            // LoadData(5) followed by LoadData(5) queries once, while a later LoadData(6) reloads.
            // A reload clears _tbl, so any unsaved edits in it are lost.
            if (old_dwCode != dwCode || AdvFilterSql!=old_AdvFilterSql)
            {
                // {0} is FieldSql, {1} to {3} are Ztbh, yf_Year and yf_Month, and {4} is the Jbxx
                // source, which must use alias j for the join on j.id.
                string sql = "Select g.id,g.mainId,g.ztbh,g.yfYear,g.yfMonth {0} " +
                                       "From gzData As g  " +
                                       "Inner Join {4} On g.mainId=j.id " +
                                       "Where g.ztbh={1} And  g.yfYear={2} And g.yfMonth={3}";
                string JbxxFromSql = dataClass.GetDwJbxxSql(dwCode, yf_Year, yf_Month,AdvFilterSql);
                // The Jbxx source from dataClass is itself a format string, and its placeholder
                // receives the Jbxx-side columns.
                JbxxFromSql = string.Format(JbxxFromSql, JbxxFieldSql);
                sql = string.Format(sql, FieldSql, Ztbh, yf_Year, yf_Month,JbxxFromSql);
                //有考勤
                if (KqFieldSql != "")
                {
                    // The left join to kqMonData for the same year and month keeps rows whose
                    // MainId has no kq record; their kq columns are null.
                    sql = "Select g.* {0} From (" + sql + ") As g Left Join (Select * From kqMonData As k Where k.theYear={1} And k.theMon={2}) As k On g.Mainid=k.MainId ";
                    sql = string.Format(sql, KqFieldSql, yf_Year, yf_Month);
                }
                dap.SelectCommand.CommandText = sql;
                _tbl.Clear();
                dap.Fill(_tbl);
                old_dwCode = dwCode;
                old_AdvFilterSql = AdvFilterSql;
                // MaxId and DataChangeYn are reset only after an actual reload.
                MaxId = GetMaxId();
                DataChangeYn = false;
            }
        }
        /// <summary>
        /// 从jbxx,添加新数据
        /// </summary>
        /// <returns></returns>
        public int AppendFromJbxx(int dwCode)
        {
            //1.按条件加载Jbxx的部分数据
            HashSet<int> mainId = new HashSet<int>();
            dataClass.BeforeAppendData(mainId, _tbl, dap, "MainId");
            // The left join with ISNULL(g.MainId) keeps only Jbxx rows of account Ztbh that have
            // no gzData row for this year and month, so people already on the sheet are not
            // appended twice. For the same reason, the g. columns of FieldSql come back null.
            string sqlStr = "Select {0} As yfYear,{1} As yfMonth,{2} As ztbh,j.id As MainId {4} From {3} " +
                            "Left Join gzData As g On (j.id=g.MainId And g.yfYear={0} And g.yfMonth={1} And g.ztbh={2})" +
                             " Where ISNULL(g.MainId) And j.ztbh={2}";
            string JbxxSql = JbxxDataClass.GetJbxxDataSql(yf_Year, yf_Month, yf_Year, yf_Month, dwCode);
            // j.ztbh is added to the selected Jbxx columns because the Where clause filters on it.
            JbxxSql = string.Format(JbxxSql, JbxxFieldSql+",j.ztbh");

            sqlStr = string.Format(sqlStr, yf_Year, yf_Month, Ztbh, JbxxSql, FieldSql);
            DataTable tbl1 = dataClass.FillTable(sqlStr);
            string[] fds = dataClass.GetTbFieldList(tbl1).ToArray();
            // AppendTable copies the rows keyed by MainId into _tbl and advances _maxId; its count
            // is returned after the defaults are written.
            int n = dataClass.AppendTable(tbl1, _tbl, fds, "MainId", mainId, ref _maxId);

            // Defaults go into every Added row of Tbl, including the rows just appended, and
            // overwrite their values.
            WriteDefaultValue();
            return n;
        }
        /// <summary>
        /// 从月份上月添加数据
        /// </summary>
        /// <param name="OverWriteYn"></param>
        public void AppendLastMonGz(bool OverWriteYn)
        {
            string sqlStr = "Select g.MainId,{0} From gzData As g Inner Join ({4}) As d On g.MainId=d.Mainid Where  yfYear={1} And yfMonth={2} And Ztbh={3}";
            // Month 1 of year Y becomes month 12 of year Y-1; any other month M becomes M-1 of the
            // same year.
            int theMon = yf_Month - 1;
            int theYear = yf_Year;
            if (theMon == 0)
            {
                theMon = 12;
                theYear -= 1;
            }

            // Units come from old_dwCode, the unit of the last LoadData, taken as of the previous
            // month.
            string dwSql = dataClass.GetDwSql(old_dwCode, theYear, theMon);

            //基本工资项目
            string[] gzfieldNames = GzFieldNames.ToArray();
            string tbFields = string.Join(",", gzfieldNames);
            sqlStr = string.Format(sqlStr, tbFields, theYear, theMon, Ztbh, dwSql);
            //整个标准工资
            DataTable tblGz_src = dataClass.FillTable(sqlStr);
            // dict maps each MainId to its row index in tblGz_src.
            Dictionary<int, int> dict = dataClass.GetIdToDict(tblGz_src, "MainId");

            // Rows whose MainId the unit-limited query did not return are looked up one at a time
            // with this parameterised command.
            sqlStr = "Select {0} From gzData Where  yfYear={1} And yfMonth={2} And Ztbh={3} And MainId=?";
            sqlStr = string.Format(sqlStr, tbFields, theYear, theMon, Ztbh);
            OleDbCommand cmd = new OleDbCommand(sqlStr, bxInit.conn);
            OleDbParameter mainId = new OleDbParameter("MainId", OleDbType.Integer);
            cmd.Parameters.Add(mainId);
            int iMainId;
            //从上月拷贝数据
            foreach (DataRowView drv in dView)
            {
                iMainId = dataClass.GetIntValue(drv["MainId"]);
                if (dict.ContainsKey(iMainId))
                {
                    DataRow dr_src = tblGz_src.Rows[dict[iMainId]];
                    foreach (string fd in gzfieldNames)
                    {
                        // With OverWriteYn, every gz field is replaced. Otherwise only fields that
                        // are DBNull or whose decimal value is 0 are filled, so values already
                        // entered this month stay.
                        if (OverWriteYn)
                        {
                            drv[fd] = dr_src[fd];
                        }
                        else
                        {
                            if ((drv[fd]==DBNull.Value) || dataClass.GetDecimalValue(drv[fd]) == 0)
                            {
                                drv[fd] = dr_src[fd];
                            }
                        }
                    }
                    drv.EndEdit();
                }
                else
                {
                    mainId.Value = iMainId;
                    OleDbDataReader dr=cmd.ExecuteReader();
                    if (dr.Read())
                    {
                        // The reader's columns follow the order of tbFields, so obj[i] belongs to
                        // gzfieldNames[i].
                        object[] obj = new object[gzfieldNames.Length];
                        dr.GetValues(obj);
                        for (int i = 0; i < gzfieldNames.Length; i++)
                        {
                            string fd = gzfieldNames[i];
                            if (OverWriteYn)
                            {
                                drv[fd] = obj[i];
                            }
                            else
                            {
                                if ((drv[fd] == DBNull.Value) || dataClass.GetDecimalValue(drv[fd]) == 0)
                                {
                                    drv[fd] = obj[i];
                                }
                            }
                        }
                    }
                    // The reader is closed before the next row reuses cmd.
                    dr.Close();
                    drv.EndEdit();
                }
            }
        }
        /// <summary>
        /// 从累计减免添加数据
        /// </summary>
        public int AppendFromJnbz(bool OverWriteYn)
        {
            int n = 0;
            // When the sheet has none of the three target columns, nothing is copied and 0 is
            // returned.
            if (!GzFieldNames.Contains("gz_syj")
                && !GzFieldNames.Contains("gz_ylj")
                && !GzFieldNames.Contains("gz_ybj"))
            {
                return n;
            }
            string sqlStr = "Select b.MainId,ylbx_gr,sybx_gr,yb_gr From Jnbz As b Inner Join ({1}) As d On b.MainId=d.Mainid Where qsYear*12+qsMon<={0} " +
                            "And zzYear*12+zzMon>={0}";
            string dwSql = dataClass.GetDwSql(old_dwCode, yf_Year, yf_Month);
            // Periods are compared as year*12+month. A Jnbz record applies when its start index is
            // at most, and its end index at least, this month's index: year Y month 3 gives
            // Y*12+3, which lies inside a record running from Y month 1 to Y month 12.
            int yfym = yf_Year * 12 + yf_Month;
            sqlStr = string.Format(sqlStr, yfym, dwSql);
            DataTable tblJnbz = dataClass.FillTable(sqlStr);
            Dictionary<int, int> dict = dataClass.GetIdToDict(tblJnbz, "MainId");

            sqlStr = "Select ylbx_gr,sybx_gr,yb_gr From Jnbz Where qsYear*12+qsMon<={0} " +
                            "And zzYear*12+zzMon>={0} And MainId=?";
            sqlStr = string.Format(sqlStr, yfym);
            OleDbCommand cmd = new OleDbCommand(sqlStr, bxInit.conn);
            OleDbParameter mainId = new OleDbParameter("MainId", OleDbType.Integer);
            cmd.Parameters.Add(mainId);
            int iMainId;
            foreach (DataRowView drv in dView)
            {
                iMainId = dataClass.GetIntValue(drv["MainId"]);
                // Only MainIds returned by this query are updated; all other rows keep their
                // values.
                if (dict.ContainsKey(iMainId))
                {
                    DataRow dr = tblJnbz.Rows[dict[iMainId]];
                    decimal ylbx_gr = dataClass.GetDecimalValue(dr["ylbx_gr"]);
                    WriteJnbz(OverWriteYn, ylbx_gr, "gz_ylj", drv);
                    
                    decimal sybx_gr = dataClass.GetDecimalValue(dr["sybx_gr"]);
                    WriteJnbz(OverWriteYn, sybx_gr, "gz_syj", drv);

                    decimal yb_gr = dataClass.GetDecimalValue(dr["yb_gr"]);
                    WriteJnbz(OverWriteYn, yb_gr, "gz_ybj", drv);

                    drv.EndEdit();
                }
            }
            // The returned count is the number of rows in dView, not the number changed.
            return dView.Count;
        }
        /// <summary>
        /// 工资税
        /// </summary>
        /// <returns></returns>
        public int AppendFromGrsds()
        {
            // Without a gz_sds column, nothing is copied and 0 is returned.
            if (GzFieldNames.Contains("gz_sds"))
            {
                // The first gzTables row paid in sf_Year/sf_Month gives the year and month whose
                // units limit the query; with no such row, both stay 0. The constructor does not
                // set sf_Year or sf_Month, so the caller must set them first.
                string sqlStr = "Select yfYear,yfMonth From gzTables Where Year(sfDate)={0} And Month(sfDate)={1} And ztbh={2} Order By ztbh";
                sqlStr = string.Format(sqlStr, sf_Year, sf_Month, Ztbh);
                DataTable tblGztb = dataClass.FillTable(sqlStr);
                int theYear = 0;
                int theMon = 0;
                if (tblGztb.Rows.Count > 0)
                {
                    DataRow dr = tblGztb.Rows[0];
                    theYear = dataClass.GetIntValue(dr["yfYear"]);
                    theMon = dataClass.GetIntValue(dr["yfMonth"]);
                }
                // The GrSdsCalcMon values themselves are taken for the payment month, sf_Year and
                // sf_Month.
                string sqlStr2 = "Select s.MainId,s.sds_yjsds From GrSdsCalcMon As s Inner Join ({0}) As d On s.MainId=d.Mainid Where theYear={1} And theMon={2}";
                string dwSql = dataClass.GetDwSql(old_dwCode, theYear, theMon);
                sqlStr2 = string.Format(sqlStr2, dwSql, sf_Year, sf_Month);
                DataTable tblGrsds = dataClass.FillTable(sqlStr2);
                Dictionary<int, int> dict = dataClass.GetIdToDict(tblGrsds, "MainId");
                string[] kmFields = new string[] { "sds_yjsds" };
                string[] gzFields = new string[] { "gz_sds" };
                // Copies sds_yjsds into gz_sds for the rows of dView matched by MainId and returns
                // dataClass's count.
                return dataClass.AppendDataFromOtherTable(dView, tblGrsds, "MainId", dict, kmFields, gzFields);
            }
            return 0;
        }

        /// <summary>
        /// A target column missing from the sheet is skipped. Without OverWriteYn, the value is
        /// written only when the current value reads as 0 through GetDecimalValue.
        /// </summary>
        private void WriteJnbz(bool OverWriteYn, decimal JnbzValue, string FieldName, DataRowView drv)
        {
            if (GzFieldNames.Contains(FieldName))
            {
                if (OverWriteYn)
                {
                    drv[FieldName] = JnbzValue;
                }
                else
                {
                    if (dataClass.GetDecimalValue(drv[FieldName]) == 0)
                    {
                        drv[FieldName] = JnbzValue;
                    }
                }
            }
        }
        /// <summary>
        /// 从基本信息更新数据
        /// </summary>
        public void UpdateFromJbxx()
        {
            // GetFieldSql sets HaveJbxxFieldYn when a Jbxx item with GzLb 2 is a column of this
            // sheet.
            if (HaveJbxxFieldYn)
            {
                Dictionary<string, int> jbxxDict = GetJbxxFieldLb();
                // Only GzLb 2 fields are stored in gzData. Intersect compares names
                // case-sensitively, so they must match GzFieldNames exactly.
                List<string> jbxxFields = jbxxDict.Where(j => j.Value == 2).Select(j => j.Key).ToList();
                string[] ss = GzFieldNames.Intersect(jbxxFields).ToArray();
                string sFields = "";
                if (ss.Length > 0)
                {
                   sFields= string.Join(",",ss);
                }
                if (sFields != "")
                {
                    string sqlStr = "Select j.id,{0} From Jbxx As j Inner Join ({1}) As d On j.id=d.MainId";
                    string dwSql = dataClass.GetDwSql(old_dwCode, yf_Year, yf_Month);
                    sqlStr = string.Format(sqlStr, sFields, dwSql);
                    DataTable tbl = dataClass.FillTable(sqlStr);
                    Dictionary<int, int> dict = dataClass.GetIdToDict(tbl, "id");

                    sqlStr = "Select {0} From Jbxx As j Where id=?";
                    sqlStr = string.Format(sqlStr, sFields);
                    OleDbCommand cmd = new OleDbCommand(sqlStr, bxInit.conn);
                    OleDbParameter mainId = new OleDbParameter("MainId", OleDbType.Integer);
                    cmd.Parameters.Add(mainId);
                    int iMainId;
                    foreach (DataRowView drv in dView)
                    {
                        iMainId = dataClass.GetIntValue(drv["MainId"]);
                        if (dict.ContainsKey(iMainId))
                        {
                            DataRow dr = tbl.Rows[dict[iMainId]];
                            // Values are always overwritten for each row whose MainId is among the
                            // Jbxx ids of the current units.
                            foreach (string fdName in ss)
                            {
                                drv[fdName] = dr[fdName];
                            }
                            drv.EndEdit();
                        }
                    }
                 }
            }
        }
        public void AutoCalc(ObvoTra.exGrid exGrid1)
        {
            // Input gz fields are rounded first, so the formulas read the rounded values.
            SetGzFieldValue();
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = bxInit.conn;
            // Formulas run in jsgsSxh order, and each result is written into the row before the
            // next formula runs, so a later formula can use an earlier result. One command is
            // reused for every SQL formula.
            foreach (FormulaValueStruct fmaField in _FormulaFields)
            {
                // Formulas with empty text have Fields set to null and are skipped here, as in
                // CalcRowFormula.
                if (fmaField.Fields != null)
                {
                    foreach (DataRowView drv in dView)
                    {
                        drv[fmaField.FormulaFieldName] = GetCalcFormulaValue(cmd, fmaField, drv, calcTb);
                    }
                }
            }
            cmd.Dispose();
            // The database update in SetZeroField runs after the in-memory calculation.
            SetZeroField();
        }

        public void CalcRowFormula(DataRowView drv)
        {
            foreach (FormulaValueStruct fmaField in _FormulaFields)
            {
                // A null command makes SQL formulas run through DbHelp.ExecuteScalar.
                if (fmaField.Fields != null)
                    drv[fmaField.FormulaFieldName] = GetCalcFormulaValue(null, fmaField, drv, calcTb);
            }
        }

        private decimal GetCalcFormulaValue(OleDbCommand cmd, FormulaValueStruct fmaField, DataRowView drv, DataTable calcTb)
        {
            decimal ls = 0;
            // Formulas that contain a function, as RegClass.HaveFunctionYn detects, are sent to
            // the database as Select followed by the expression, after field tokens are replaced
            // with this row's values.
            if (fmaField.SqlYn)
            {
                string sqlStr = "Select {0}";
                sqlStr = string.Format(sqlStr, GetFormulaFieldValue(fmaField.Fields, drv, fmaField.FormulaTxt));
                if (cmd != null)
                {
                    cmd.CommandText = sqlStr;
                    ls = dataClass.GetDecimalValue(cmd.ExecuteScalar());
                }
                else
                {
                    ls = dataClass.GetDecimalValue(DbHelp.ExecuteScalar(sqlStr));
                }
            }
            else
            {
                //运算
                string gsTxt = GetFormulaFieldValue(fmaField.Fields, drv, fmaField.FormulaTxt);
                
                // Other formulas are lowercased, their round() calls are resolved by CalcRound,
                // and the remaining arithmetic is evaluated by DataTable.Compute.
                string expStr = CalcRound(gsTxt.ToLower());
                ls = dataClass.GetDecimalValue(calcTb.Compute(expStr, ""));

            }
            // The result is rounded away from zero to the target field's decimal places: 2.345 at
            // 2 places becomes 2.35. It is then clamped to 0 if negative and NotLessZeroYn is set.
            // A formula field missing from GzFieldXsNumDict makes the indexer throw
            // KeyNotFoundException.
            int xsNum = GzFieldXsNumDict[fmaField.FormulaFieldName];
            ls = Math.Round(ls, xsNum,MidpointRounding.AwayFromZero);
            if (fmaField.NotLessZeroYn)
            {
                ls = ls < 0 ? 0 : ls;
            }
            return ls;
        }

        private string CalcRound(string expStr)
        {
            DataTable calcTb = new DataTable();
            // LastIndexOf finds the rightmost round( first, so a call nested in another call's
            // argument is resolved before the outer one.
            for (int p = expStr.LastIndexOf("round("); p >= 0; p = expStr.LastIndexOf("round("))
            {
                // p+5 is the index of the opening parenthesis, and the returned p3 is used as the
                // index of its closing parenthesis.
                int p3 = commonClass.kyFindLeft(expStr, p + 5);

                string s3 = expStr.Substring(p, p3 - p + 1);
                string s = expStr.Substring(p + 6, p3 - p - 6);
                // The last comma splits the argument into expression and decimal places. For
                // round(7.5/2,0), the expression 7.5/2 computes to 3.75, rounds to 4, and the
                // whole call text is replaced by 4.
                int ictrl1 = s.LastIndexOf(",");
                int xsNum = Convert.ToInt32(s.Substring(ictrl1 + 1, s.Length - ictrl1 - 1));
                string expStr1 = s.Substring(0, ictrl1);
                decimal myDisCount = Convert.ToDecimal(calcTb.Compute(expStr1, ""));
                myDisCount = Math.Round(myDisCount, xsNum,MidpointRounding.AwayFromZero);
                expStr = expStr.Replace(s3, myDisCount.ToString());
            }
            return expStr;
        }

        //设置默认值
        public void WriteDefaultValue()
        {
            // Only gzFieldLb 1 items with a positive csValue that are columns of this sheet get a
            // default.
            string sqlStr = "Select gzField,csValue From gzztData Where gzFieldLb=1 And ztbh=" + Ztbh;
            DataTable tbl = dataClass.FillTable(sqlStr);
            List<FieldNameValueStruct> fdList = new List<FieldNameValueStruct>();
            foreach (DataRow dr in tbl.Rows)
            {
                string fd = dr["gzField"].ToString().ToLower();
                decimal csvalue = dataClass.GetDecimalValue(dr["csValue"]);
                if (csvalue > 0 && TableFields.Contains(fd))
                {
                    fdList.Add(new FieldNameValueStruct(fd, csvalue));
                }
            }
            // Only rows in the Added state, those not yet accepted, receive the defaults.
            DataRow[] ds = Tbl.Select(null,null,DataViewRowState.Added);
            foreach (DataRow dr in ds)
            {
                foreach (var item in fdList)
                {
                    dr[item.FieldName] = item.CsValue;
                }
            }

        }
        #region 私有方法

        private void GetTableFields()
        {
            // Names are stored lowercased, and every lookup lowercases its argument first.
            TableFields = new HashSet<string>();
            foreach (DataColumn dc in Tbl.Columns)
            {
                TableFields.Add(dc.ColumnName.ToLower());
            }
        }

        private void GetFormulaFields()
        {
            //核算公式
            _FormulaFields = new List<FormulaValueStruct>();
            // gzKmlb 2 items are the formulas, read in jsgsSxh order, which is also the order they
            // are evaluated in.
            string sqlStr = "Select gzField,jsGsTxt,jsGsTj,NotLessZeroYn From gzztData Where ztbh={0} And gzKmlb=2 Order By jsgsSxh";
            sqlStr = string.Format(sqlStr, Ztbh);
            DataTable jsGsTb = dataClass.FillTable(sqlStr);
            foreach (DataRow dr in jsGsTb.Rows)
            {
                string fmaFieldName = dr["gzField"].ToString().ToLower();
                // a formula item outside its 起始年月/截止年月 has no column on this month's sheet
                if (!TableFields.Contains(fmaFieldName))
                {
                    continue;
                }
                string gsTxt = dr["jsGsTxt"].ToString();
                List<string> fds = null;
                if (gsTxt != "")
                {
                    // Fields stays null for an empty formula text, so both calculation loops skip
                    // that formula.
                    fds = RegClass.GetFields(gsTxt);
                }
                FormulaValueStruct fmaField ;
                fmaField.FormulaFieldName = fmaFieldName;
                fmaField.FormulaTxt = gsTxt;
                fmaField.Fields = fds;
                fmaField.SqlYn = RegClass.HaveFunctionYn(fmaField.FormulaTxt);
                // The direct cast requires NotLessZeroYn to be non-null in the data.
                fmaField.NotLessZeroYn =(bool) dr["NotLessZeroYn"];
                _FormulaFields.Add(fmaField);
            }
        }

        private void SetGzFieldValue()
        {
            foreach (DataRowView drv in dView)
            {
                foreach (string item in GzFieldNames)
                {
                    // Only names beginning with gz are rounded, and each must be a lowercase key
                    // of GzFieldXsNumDict.
                    if (item.StartsWith("gz"))
                    {
                        decimal fdValue = dataClass.GetDecimalValue(drv[item]);
                        drv[item] = Math.Round(fdValue, GzFieldXsNumDict[item.ToLower()],MidpointRounding.AwayFromZero);
                    }
                }
            }
        }

        private void SetZeroField()
        {
            //设置没有使用的gz字段值为0
            HashSet<string> fields = new HashSet<string>();
            foreach (string item in GzFieldNames)
            {
                fields.Add(item.ToLower());
            }
            string lsfd = "";
            // AllFields entries are matched without lowercasing against the lowercased sheet
            // names.
            foreach (string item in AllFields)
            {
                if (!fields.Contains(item))
                {
                    // For AllFields a, b, c when the sheet has only b, this builds a=0,c=0 once
                    // the trailing comma is removed.
                    lsfd += item + "=0,";
                }
            }
            if (lsfd.EndsWith(","))
            {
                lsfd = lsfd.Substring(0, lsfd.Length - 1);
            }
            // The update writes straight to gzData for this account, year, month and the units of
            // old_dwCode, without going through Tbl.
            string sqlStr = "Update gzData As g Inner Join ({4}) As d On g.MainId=d.MainId Set {0} Where ztbh={1} And yfYear={2} And yfMonth={3}";
            string dwSql = dataClass.GetDwSql(old_dwCode, yf_Year, yf_Month);
            sqlStr = string.Format(sqlStr, lsfd, Ztbh, yf_Year, yf_Month,dwSql);
            DbHelp.ExecuteNonQuery(sqlStr);
        }

        private string GetFormulaFieldValue(List<string> Fields, DataRowView drv, string gsTxt)
        {
            foreach (string item in Fields)
            {
                // Each token carries one delimiter character at each end, which is stripped to get
                // the column name.
                string fieldName = item.Substring(1, item.Length - 2);
                decimal value = 0;
                if (TableFields.Contains(fieldName.ToLower()))
                {
                    value = dataClass.GetDecimalValue(drv[fieldName]);
                }
                // Every occurrence of the token is replaced by the row's value, or by 0 when the
                // name is not a sheet column.
                gsTxt = gsTxt.Replace(item, value.ToString());
            }
            return gsTxt;
        }

        private string GetFieldSql(ref List<string> Fields, ref string jbxxSql)
        {
            // {0} and {1} are yf_Year and yf_Month, and {2} is Ztbh. An item is kept when its
            // start date is null or its year*12+month is at most this month's, and its end date is
            // null or not earlier; rows come in f.xh order.
            string sqlStr = "Select f.*,g.gzFieldLb From (Select f.* From FormField As f  Where FormName='" + FormName + "') As f " +
                            "Inner Join gzztData As g On f.FieldName=g.gzField Where g.ztbh={2} " +
                            "And ((Isnull(g.gzztFieldStartDate) Or (Year(g.gzztFieldStartDate)*12+Month(g.gzztFieldStartDate)<={0}*12+{1})) " +
                            "And (Isnull(g.gzztFieldEndDate) Or (Year(g.gzztFieldEndDate)*12+Month(g.gzztFieldEndDate)>={0}*12+{1}))) Order By f.xh";
            sqlStr = string.Format(sqlStr, yf_Year, yf_Month, Ztbh);
            DataTable tbl = dataClass.FillTable(sqlStr);
            string fds = "";
            KqFieldSql = "";
            Fields = new List<string>();
            Dictionary<string, int> jbxxFieldLb = GetJbxxFieldLb();

            SumFieldNames = new List<string>();
            foreach (DataRow dr in tbl.Rows)
            {
                string fd = dr["fieldName"].ToString();
                int fdlb = dataClass.GetIntValue(dr["gzFieldLb"]);
                // gzFieldLb 3 items come from Jbxx and are kept only if listed in Jbxx_Gz_Field.
                // Those with GzLb 2 are read as g. columns and join GzFieldNames; the rest are
                // read from the Jbxx side, with dwcode written without the j. prefix.
                if (fdlb == 3)
                {
                    if (jbxxFieldLb.ContainsKey(fd))
                    {
                        if (jbxxFieldLb[fd] == 2)
                        {
                            HaveJbxxFieldYn = true;
                            fds = fds + ",g." + fd;
                            Fields.Add(fd);
                        }
                        else
                        {
                            // jbxxSql gets a comma only between entries, while each fds entry
                            // starts with a comma so it can follow the fixed columns. Items x and
                            // dwcode give jbxxSql j.x,dwcode and fds ,j.x,dwcode.
                            if (jbxxSql != "")
                            {
                                jbxxSql = jbxxSql + ",";
                            }
                            if (fd.ToLower() != "dwcode")
                            {
                                fds = fds + ",j." + fd;
                                jbxxSql = jbxxSql + "j." + fd;
                            }
                            else
                            {
                                fds = fds + "," + fd;
                                jbxxSql = jbxxSql + fd;
                            }
                        }
                    }
                }
                else if (fdlb == 2)
                {
                    // gzFieldLb 2 items are kq columns read from k, and a non-empty KqFieldSql
                    // turns on the kqMonData join.
                    KqFieldSql = KqFieldSql + ",k." + fd;
                }
                else if (fdlb == 1)
                {
                    // gzFieldLb 1 items are gzData columns and the only ones summed.
                    fds = fds + ",g." + fd;
                    Fields.Add(fd);
                    SumFieldNames.Add(fd);
                }
            }
            return fds;
        }

        private Dictionary<string, int> GetJbxxFieldLb()
        {
            string sqlStr = "Select FieldName,GzLb From Jbxx_Gz_Field";
            DataTable tbl = dataClass.FillTable(sqlStr);
            Dictionary<string, int> dict = new Dictionary<string, int>();
            foreach (DataRow dr in tbl.Rows)
            {
                // Dictionary.Add throws if a FieldName appears twice, and the keys are
                // case-sensitive.
                dict.Add(dr["FieldName"].ToString(), dataClass.GetIntValue(dr["GzLb"]));
            }
            return dict;
        }

        #endregion

        public override string[] GetSumFields()
        {
            // Returns only the gzFieldLb 1 items collected by GetFieldSql.
            return SumFieldNames.ToArray();
        }
        //可用于特殊字段的combox
        public Dictionary<string,Dictionary<short, string>> SpecialComboxCols()
        {
            //部门
            Dictionary<string, Dictionary<short, string>> dictCol = new Dictionary<string, Dictionary<short, string>>();
            // Only dwcode has a lookup list, taken from dataClass.GetDwDicts.
            dictCol.Add("dwcode", dataClass.GetDwDicts());
            return dictCol;
        }
    }
}
