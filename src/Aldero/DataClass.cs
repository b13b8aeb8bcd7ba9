/*
 * Static helpers for an SQLite-backed data layer, working in several areas. One part builds query
 * text for a unit and every unit below it that is active in a given month. Another turns loosely
 * typed database values into numbers, using 0 when a value is missing. Others build
 * id-to-row-index maps for copying and appending rows between tables and views, read and write
 * SysSet settings, and keep dates as day counts from 1 January 2000. The name/ID-number filter
 * shows a dialog, marks each row of a table in an extra integer column, filters the DefaultView to
 * positive marks, resizes a virtual grid and reports list entries that were never matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObvoTra;
using System.Data;
using Aldero.BaseData;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// Stateless; every member is static and reads shared settings from bxInit and the database
    /// through DbHelp.
    /// </summary>
    class DataClass
    {
        public const string SortField = "SortField";

        /// <summary>
        /// 获取序列上级单位查询的过滤语句
        /// </summary>
        /// <param name="dwCode">单位代码</param>
        /// <returns></returns>
        public static string GetDwFatherCodeFilter(int dwCode)
        {
            // When the unit has a parent path, the unit's own code is appended to make the path
            // its descendants carry in fatherCode. For example, a parent path "1.3" and dwCode 7
            // give "1.3.7". An empty result is passed through and means no unit restriction.
            string fatherDwCodeFilter = bxInit.Dw.GetDwFather((short)dwCode);
            if (fatherDwCodeFilter != "")
            {
                fatherDwCodeFilter = fatherDwCodeFilter + "." + dwCode.ToString();
            }
            return fatherDwCodeFilter;
        }
        /// <summary>
        /// 查询本单位参保信息的查询语句
        /// </summary>
        /// <param name="dwCode">单位代码</param>
        /// <param name="theYear">年</param>
        /// <param name="theMon">月</param>
        /// <returns>返回按单位代码过定参保记录的查询语句</returns>
        public static string GetDwSql_Sqlite(int dwCode, int theYear, int theMon)
        {
            string fatherDwCodeFilter = GetDwFatherCodeFilter(dwCode);
            string sql;

            // "Where 1=1" lets every later condition be appended with a leading "And".
            sql = "Select c.MainId,c.DwCode,d.m_xh From DwCodeId As c Inner Join dwInfo As d On c.dwCode=d.dwCode Where 1=1 ";
            if (fatherDwCodeFilter != "")
            {
                // Matches the unit itself, direct children (fatherCode equal to the path) and
                // deeper descendants (fatherCode starting with the path plus "."). With an empty
                // path this clause is skipped, so all units qualify.
                sql = sql + "And (d.dwCode=" + dwCode.ToString() + " Or d.fatherCode='" + fatherDwCodeFilter + "' Or d.fatherCode Like '" + fatherDwCodeFilter + ".%'" + ")";
            }
            // Periods are compared as month counts, year*12+month, so each bound is a single
            // integer test and both ends are inclusive. For example, 2023 and 5 give 24281.
            sql = sql + " And c.startYear*12+c.StartMon<={0} And c.EndYear*12+c.endMon>={0}";
            sql = string.Format(sql, theYear * 12 + theMon);
            return sql;
        }
        /// <summary>
        /// 返回本单位参保信息的SQL语句查询语句
        /// </summary>
        /// <param name="dwCode">单位代码</param>
        /// <param name="theYear">年</param>
        /// <param name="theMon">月</param>
        /// <returns></returns>
        public static string GetDwJbxxSql(int dwCode, int theYear, int theMon, string AdvFilterSql = "")
        {
            string sql = GetDwSql_Sqlite(dwCode, theYear, theMon);
            // Wraps the unit query as a derived table aliased j. {0} is left for the caller to
            // fill with a column list through string.Format. AdvFilterSql is appended raw after
            // "Where 1=1", so it must be empty or begin with a conjunction such as "And".
            sql = "(Select j.id,{0} From jbxx As j Inner Join ( " + sql + " ) " +
                "As d On j.id=d.MainId Where 1=1 " + AdvFilterSql + ") As j ";
            return sql;
        }

        //Datatable
        public static int AppendTable(DataTable newTb, DataTable refTbl, string[] fieldNames, string MainId, HashSet<int> RowIdDict, ref int MaxId)
        {
            // Appends each row of newTb whose MainId value is not in RowIdDict to refTbl, giving
            // it the next id and copying the listed fields, which must exist in both tables.
            // RowIdDict is only read, so two new rows with the same MainId are both appended. With
            // MaxId 10 and three new rows, the ids are 11, 12 and 13, MaxId ends at 13, and 3 is
            // returned.
            int iCount = 0;

            for (int i = 0; i < newTb.Rows.Count; i++)
            {
                DataRow dataRow = newTb.Rows[i];
                int nowMainId = GetIntValue(dataRow[MainId]);
                if (!RowIdDict.Contains(nowMainId))
                {
                    DataRow r = refTbl.NewRow();
                    MaxId = MaxId + 1;
                    r.BeginEdit();
                    r["id"] = MaxId;
                    foreach (string s in fieldNames)
                    {
                        r[s] = dataRow[s];
                    }
                    r.EndEdit();
                    refTbl.Rows.Add(r);
                    iCount++;
                }
            }
            return iCount;
        }
        public static List<string> GetTbFieldList(DataTable tb)
        {
            // Column names come back in the table's column order.
            List<string> lst = new List<string>();
            foreach (DataColumn column in tb.Columns)
            {
                lst.Add(column.ColumnName);
            }
            return lst;
        }
        public static List<string> GetTbFieldList(string tbName)
        {
            // "Where 1<>1" returns no rows, so only the schema is fetched. tbName is inserted into
            // the SQL text as given.
            DataTable tb = DbHelp.FillSchemaTable_Sqlite("Select * From " + tbName + " Where 1<>1");
            return GetTbFieldList(tb);
        }

        //数据类型转换
        public static decimal GetDecimalValue(object value)
        {
            // Null, DBNull and unparsable text all give 0, because TryParse sets the out value to
            // 0 when it fails. Parsing uses the current culture.
            decimal changeValue = 0;
            if (value != DBNull.Value && value != null)
            {
                decimal.TryParse(value.ToString(), out changeValue);
            }
            return changeValue;
        }
        public static int GetIntValue(object value)
        {
            // Text with a fraction such as "3.5", or a value outside the int range, fails
            // int.TryParse and gives 0.
            int changeValue = 0;
            if (value != DBNull.Value && value != null)
            {
                int.TryParse(value.ToString(), out changeValue);
            }
            return changeValue;
        }
        public static int GetIntValue(decimal dc)
        {
            int v = 0;
            // Rounds half away from zero, so 2.5 gives 3 and -2.5 gives -3. A result outside the
            // int range gives 0.
            int.TryParse(System.Math.Round(dc, 0, MidpointRounding.AwayFromZero).ToString(), out v);
            return v;
        }
        public static bool GetBoolValue(object value)
        {
            // bool.TryParse accepts only the text "True" or "False", in any case. A numeric 1
            // therefore reads as false.
            bool changeValue = false;
            if (value != DBNull.Value)
            {
                bool.TryParse(value.ToString(), out changeValue);
            }
            return changeValue;
        }
        public static short GetShortValue(object value)
        {
            // Values outside -32768..32767 fail to parse and give 0.
            short changeValue = 0;
            if (value != DBNull.Value && value != null)
            {
                short.TryParse(value.ToString(), out changeValue);
            }
            return changeValue;
        }
        /// <summary>
        /// 将指定表独一无二的Id字段对应表的行索引
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="IdName"></param>
        /// <returns></returns>
        public static Dictionary<int, int> GetIdToDict(DataTable tbl, string IdName)
        {
            // Maps each id to its position in tbl.Rows, the index form AppendDataFromOtherTable
            // expects. A null table gives an empty map. Dictionary.Add throws on a duplicate id,
            // and null or unparsable ids all become 0, so two such rows also collide.
            Dictionary<int, int> newDict = new Dictionary<int, int>();
            if (tbl != null)
            {
                int iCount = tbl.Rows.Count;
                for (int i = 0; i < iCount; i++)
                {
                    int id = GetIntValue(tbl.Rows[i][IdName]);
                    newDict.Add(id, i);
                }
            }
            return newDict;
        }
        public static Dictionary<int, int> GetIdToDict(DataView dv, string IdName)
        {
            // Indexes here are positions within the view's current sort and filter, not in the
            // table. They stay valid only while the view is unchanged and must not be used with
            // tb.Rows.
            int iCount = dv.Count;
            Dictionary<int, int> newDict = new Dictionary<int, int>(iCount);
            for (int i = 0; i < iCount; i++)
            {
                int id = GetIntValue(dv[i][IdName]);
                newDict.Add(id, i);
            }
            return newDict;
        }
        public static HashSet<int> GetIdToHashSet(DataTable tbl, string IdName)
        {
            // Collects the MainId value of each live row. The result suits AppendTable's
            // RowIdDict.
            var Hs = new HashSet<int>();
            foreach (DataRow dataRow in tbl.Rows)
            {
                // Reading values from a row marked Deleted throws, so such rows are skipped.
                if (dataRow.RowState != DataRowState.Deleted)
                {
                    Hs.Add(GetIntValue(dataRow["MainId"]));
                }
            }
            return Hs;
        }
        public static int AppendDataFromOtherTable(DataView dView, DataTable tb, string idName, Dictionary<int, int> idDict,
            string[] SourceFields, string[] DestFields)
        {
            // For each view row whose id is in idDict, the values of SourceFields are copied from
            // the tb row at that index into DestFields, pairing the two arrays by position.
            // Returns the number of view rows updated.
            int iCount = 0;
            foreach (DataRowView dataRow in dView)
            {
                int id = GetIntValue(dataRow[idName]);
                if (idDict.ContainsKey(id))
                {
                    DataRow dr = tb.Rows[idDict[id]];
                    for (int i = 0; i < SourceFields.Length; i++)
                    {
                        dataRow[DestFields[i]] = dr[SourceFields[i]];
                    }
                    // Writing through a DataRowView opens an edit on the row; EndEdit commits it.
                    dataRow.EndEdit();
                    iCount++;
                }
            }
            return iCount;
        }

        public static Dictionary<short, string> GetDwDicts()
        {
            // Copies unit code to unit name from bxInit.Dw.DwInfoDict into a new dictionary.
            Dictionary<short, string> dict = new Dictionary<short, string>();
            foreach (var kvp in bxInit.Dw.DwInfoDict)
            {
                dict.Add(kvp.Key, kvp.Value.dwName);
            }
            return dict;
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so the value can sit inside a '...' SQL literal; null becomes
            // "".
            return value == null ? "" : value.Replace("'", "''");
        }

        public static void FillSysDict(Dictionary<short, string> dict, string field, bool nullYn = true)
        {
            // The blank entry under key 0 is added first, so a sysData row with code 0 would make
            // the later Add throw as a duplicate.
            if (nullYn)
            {
                dict.Add(0, "");
            }
            // Codes are added in ascending order. Convert.ToInt16 throws on a code outside the
            // short range, and a repeated code makes Add throw.
            DataTable tb = DbHelp.FillTable_Sqlite("Select code,content From sysData Where field='" + SqlText(field) + "' Order By code");
            foreach (DataRowView row in tb.DefaultView)
            {
                short v = Convert.ToInt16(row["code"]);
                dict.Add(v, row["content"].ToString());
            }
        }

        public static bool GetSysSetBool(string field)
        {
            string sql = "Select intValue From SysSet Where field='" + SqlText(field) + "'";
            // Any nonzero intValue reads as true. A missing, null or non-numeric result reads as
            // false.
            return (GetIntValue(DbHelp.ExecuteScalar_Sqlite(sql)) != 0);
        }
        public static void SetSysSetBool(string field, bool yn)
        {
            string yStr = yn ? "1" : "0";
            // Only updates an existing row, so a field with no SysSet row is not created.
            string sql = "Update SysSet Set intValue=" + yStr + " Where field='" + SqlText(field) + "'";
            DbHelp.ExecuteNonQuery_Sqlite(sql);
        }
        public static string GetSysSetStr(string field)
        {
            string sql = "Select strValue From SysSet Where field='" + SqlText(field) + "'";
            object objValue = DbHelp.ExecuteScalar_Sqlite(sql);
            string strValue;
            // A null result gives "". DBNull also gives "", since its ToString is empty.
            if (objValue == null)
            {
                strValue = "";
            }
            else
            {
                strValue = objValue.ToString();
            }
            return strValue;
        }
        public static void SetSysSetStr(string field, string strValue)
        {
            string sql = "Update SysSet Set strValue='" + SqlText(strValue) + "' Where field='" + SqlText(field) + "'";
            DbHelp.ExecuteNonQuery_Sqlite(sql);
        }

        /// <summary>
        /// 按列名对视图进行排序
        /// </summary>
        /// <param name="dv">入的要排序的视图</param>
        public static void ViewSort(DataView dv)
        {
            // Sorts ascending by bxInit.SortOnFieldName only when the view's table has that
            // column; in every other case the sort is cleared.
            if (bxInit.SortOnFieldName != "")
            {
                if (dv.Table.Columns.Contains(bxInit.SortOnFieldName))
                {
                    dv.Sort = bxInit.SortOnFieldName + " Asc";
                }
                else
                {
                    dv.Sort = "";
                }
            }
            else
            {
                dv.Sort = "";
            }
        }
        /// <summary>
        /// 获取该表格对应表字段名序列
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="exGrid1"></param>
        /// <returns></returns>
        public static List<string> GetFieldColList(DataTable tbl, exGrid exGrid1)
        {
            // One entry per grid column, in grid order, with "" where the column's
            // DataPropertyName is not a table column. List indexes therefore line up with grid
            // column indexes.
            List<string> Lst = new List<string>();
            for (int i = 0; i < exGrid1.ColumnCount; i++)
            {
                string FName = exGrid1.Columns[i].DataPropertyName;
                if (tbl.Columns.Contains(FName))
                {
                    Lst.Add(FName);
                }
                else
                {
                    Lst.Add("");
                }
            }
            return Lst;
        }

        public static int GetMaxId(string IdName, string TableName)
        {
            // Max over an empty table yields NULL, which GetIntValue turns into 0. Both names are
            // inserted into the SQL unquoted.
            string sql = string.Format("Select Max({0}) As maxId From {1}", IdName, TableName);
            return DataClass.GetIntValue(DbHelp.ExecuteScalar_Sqlite(sql));
        }
        public static bool ExistYearMonYn(string TableName, string YearField, string MonField, int theYear, int theMon)
        {
            //Select * From zkfy Where  EXISTS (Select * From zkfy Where iYear=13),这语句可以直接返回是否存在这一年月的数据.很快
            string sql = string.Format("Select 1 As v From {0} Where  EXISTS (Select 1 As v From {0} Where {1}={2} And {3}={4})",
                TableName, YearField, theYear, MonField, theMon);
            // The outer select returns a row only when the EXISTS test holds, so a null scalar is
            // read as "no data for that year and month".
            object Obj = DbHelp.ExecuteScalar_Sqlite(sql);
            return (Obj != null);
        }
        /// <summary>
        /// 获取拼音
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> GetPinYin()
        {
            // Builds a map from each character to its pinyin; when a character appears more than
            // once, the first row's value is kept.
            var sqlText = "Select hz,py From winPy";
            DataTable tb = DbHelp.FillTable_Sqlite(sqlText);
            Dictionary<string, string> newDict = new Dictionary<string, string>();
            foreach (DataRow item in tb.Rows)
            {
                string hz = item["hz"].ToString();
                if (!newDict.ContainsKey(hz))
                {
                    newDict.Add(hz, item["py"].ToString());
                }
            }
            return newDict;
        }

        /// <summary>
        /// 使用DataColumn方式在指定表(tb)中增加数据列
        /// </summary>
        /// <param name="tb">要增加的数据表</param>
        /// <param name="ColName">要增加的列名</param>
        /// <param name="T">要增加类的的类型</param>
        /// <param name="MaxLength">字符型的最大长度</param>
        public static void AddDataColumn(DataTable tb, string ColName, System.Type T, int MaxLength)
        {
            DataColumn Cl = new DataColumn(ColName, T);
            // MaxLength is applied only to string columns and only when it is positive.
            if ((MaxLength > 0) && (T == typeof(string)))
            {
                Cl.MaxLength = MaxLength;
            }
            tb.Columns.Add(Cl);
        }
        /// <summary>
        /// 表证用公式算出其值
        /// </summary>
        /// <param name="tbl"></param>
        /// <param name="ColumnName"></param>
        /// <param name="Expression"></param>
        public static void AddExpColumn(DataTable tbl, string ColumnName, string Expression)
        {
            // The column is a decimal computed by the DataTable from Expression; an invalid
            // expression makes Columns.Add throw.
            DataColumn col = new DataColumn(ColumnName);
            col.DataType = System.Type.GetType("System.Decimal");
            col.Expression = Expression;
            tbl.Columns.Add(col);
        }

        /// <summary>
        /// 过滤只含选入的人员
        /// </summary>
        /// <param name="tbl">选择库表</param>
        /// <param name="idName">Id字段名</param>
        /// <param name="exGrid1"></param>
        public static void FilterWithXmSfzLst(DataTable tbl, string idName, ObvoTra.exGrid exGrid1)
        {
            // A cancelled dialog leaves the table and the grid unchanged. The form is disposed on
            // both paths.
            frmFilterWithSfzXm frm = new frmFilterWithSfzXm();
            if (frm.ShowDialog() != DialogResult.OK)
            {
                frm.Dispose();
                return;
            }
            frm.Dispose();
            // An empty list clears the row filter and restores the grid's row count to every row.
            string[] lst = commonClass.GetStrLinesArray(bxInit.XmSfzFilter, true);
            if (lst.Length == 0)
            {
                tbl.DefaultView.RowFilter = "";
                if (exGrid1.VirtualMode)
                {
                    exGrid1.RowCount = tbl.DefaultView.Count;
                    exGrid1.Refresh();
                }
                return;
            }
            if (exGrid1.VirtualMode)
            {
                // The virtual grid shows no rows while the marks are rewritten; its count is set
                // again from the filtered view at the end.
                exGrid1.RowCount = 0;
            }
            // Distinct entries are numbered from 1 in the order first seen, so A, B, A gives A=1
            // and B=2. These numbers become the row marks, the sort key and positive values that
            // pass the ">0" filter.
            Dictionary<string, int> lstDict = new Dictionary<string, int>();
            int inx = 0;
            foreach (var item in lst)
            {
                if (!lstDict.ContainsKey(item))
                {
                    inx++;
                    lstDict.Add(item, inx);
                }
            }

            // The mark column is added once and reused on later runs.
            if (!tbl.Columns.Contains(BxConst.DataColConst.XmSfzFilterField))
            {
                AddDataColumn(tbl, BxConst.DataColConst.XmSfzFilterField, typeof(int), 0);
            }

            // Matches on name when XmFilterYn is set. Otherwise it matches on the sfzhm column if
            // the table has one, or on ID numbers looked up by row id.
            if (bxInit.XmFilterYn)
            {
                FilterValue(tbl, lstDict, "xm");
            }
            else
            {
                if (tbl.Columns.Contains("sfzhm"))
                {
                    FilterValue(tbl, lstDict, "sfzhm");
                }
                else
                {
                    Filter_SfzLst(tbl, lstDict, idName);
                }
            }
            // In include mode, rows can be ordered by list position and unmatched entries are
            // reported; exclude mode does neither.
            if (!bxInit.XmFilterExcludeYn)
            {
                if (bxInit.XmFilterSortYn && tbl.DefaultView.Count > 1)
                {
                    tbl.DefaultView.Sort = BxConst.DataColConst.XmSfzFilterField + " Asc";
                }
                ShowNoFind(lstDict);
            }
            // Recomputes column sums after the view's rows have changed.
            if (exGrid1.exAutoSumYn)
            {
                exGrid1.exCalcAllColSum();
            }
            if(exGrid1.VirtualMode)
            {
                exGrid1.RowCount = tbl.DefaultView.Count;
                exGrid1.Refresh();
            }
        }
        /// <summary>
        /// 按值进行匹配
        /// </summary>
        /// <param name="FieldName"></param>
        private static void FilterValue(DataTable tbl, Dictionary<string, int> dict, string FieldName)
        {
            // The filter is cleared before the marks are rewritten and set again at the end from
            // the new values.
            tbl.DefaultView.RowFilter = "";
            foreach (DataRow rData in tbl.Rows)
            {
                string str = rData[FieldName].ToString();
                // Matching is an exact string comparison. A DBNull cell compares as "".
                if (dict.ContainsKey(str)) //在查询表中
                {
                    if (!bxInit.XmFilterExcludeYn) //如果为包括选择的人员则排入表中
                    {
                        rData[BxConst.DataColConst.XmSfzFilterField] = dict[str];
                        // A later row with the same value then gets mark -1 and is hidden by the
                        // ">0" filter, so only the first matching row shows. The -1 is also what
                        // ShowNoFind uses to tell found entries.
                        dict[str] = -1; // '标记为已经找到
                    }
                    else
                    {
                        rData[BxConst.DataColConst.XmSfzFilterField] = 0;
                    }
                }
                else // '不在名单中
                {
                    // In exclude mode, rows not on the list get 1 and stay visible, while listed
                    // rows get 0 and are hidden.
                    if (bxInit.XmFilterExcludeYn)
                    {
                        rData[BxConst.DataColConst.XmSfzFilterField] = 1;
                    }
                    else
                    {
                        rData[BxConst.DataColConst.XmSfzFilterField] = 0;
                    }
                }
            }
            tbl.DefaultView.RowFilter = BxConst.DataColConst.XmSfzFilterField + ">0";
        }
        /// <summary>
        /// 按身份证号进行匹配
        /// </summary>
        /// <param name="tbl">要进行过滤的表</param>
        /// <param name="dict">要进行过滤的字符串</param>
        /// <param name="idName">该表Id对应字段名</param>
        private static void Filter_SfzLst(DataTable tbl, Dictionary<string, int> dict, string idName)
        {
            foreach (DataRow rData in tbl.Rows)
            {
                // Rows whose id is not in MainPersonDict keep mark 0 and are hidden in both
                // include and exclude mode.
                rData[BxConst.DataColConst.XmSfzFilterField] = 0; // '置为不存在
                int id = GetIntValue(rData[idName]);
                if (bxInit.MainPersonDict.TryGetValue(id, out BxStruct.PersonInfoStruct stuX))
                {
                    if (dict.ContainsKey(stuX.sfzhm)) //在查询表中
                    {
                        if (!bxInit.XmFilterExcludeYn) //如果为包括选择的人员则排入表中
                        {
                            rData[BxConst.DataColConst.XmSfzFilterField] = dict[stuX.sfzhm];
                            // As in FilterValue, a second row with the same ID number gets -1 and
                            // is hidden.
                            dict[stuX.sfzhm] = -1; // '标记为已经找到
                        }
                        else
                        {
                            rData[BxConst.DataColConst.XmSfzFilterField] = 0;
                        }
                    }
                    else // '不在名单中
                    {
                        if (bxInit.XmFilterExcludeYn)
                        {
                            rData[BxConst.DataColConst.XmSfzFilterField] = 1;
                        }
                        else
                        {
                            rData[BxConst.DataColConst.XmSfzFilterField] = 0;
                        }
                    }
                }
            }
            tbl.DefaultView.RowFilter = BxConst.DataColConst.XmSfzFilterField + ">0";
        }
        /// <summary>
        /// 显示没有找到的人员
        /// </summary>
        /// <param name="dict"></param>
        private static void ShowNoFind(Dictionary<string, int> dict)
        {
            // Entries whose value was never set to -1 were not matched by any row.
            List<string> NoFindYnList = (from a in dict where a.Value != -1 select a.Key).ToList();
            List<string> ErrLst = new List<string>();
            foreach (string item in NoFindYnList)
            {
                ErrLst.Add(item);
            }
            if (ErrLst.Count > 0)
            {
                // The heading line is added only when at least one entry is unmatched.
                ErrLst.Insert(0, "以下人员未找到:");
            }
            commonClass.ShowErrForm(ErrLst, true);
        }

        public static List<string> GetNyList(DataView dv, string yearField, string monthField)
        {
            List<string> nyLst = new List<string>();
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView row = dv[i];
                // The year is followed by a two-digit month, so 2023 and 5 give "202305"; null
                // values give "000".
                nyLst.Add(GetIntValue(row[yearField]).ToString()
                    + GetIntValue(row[monthField]).ToString("D2"));
            }
            return nyLst;
        }
        public static List<string> GetYears(DataView dv, string YearField)
        {
            List<string> yearLst = new List<string>();
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView row = dv[i];
                // Values are taken as raw text, so DBNull gives "".
                yearLst.Add(row[YearField].ToString());
            }
            return yearLst;
        }

        public static int GetRq(DateTime dt)
        {
            // Counts days since 1 January 2000, so 2000-01-31 gives 30 and earlier dates are
            // negative. TimeSpan.Days truncates toward zero, which drops the time of day.
            TimeSpan ts = dt - new DateTime(2000, 1, 1);
            return ts.Days;
        }
        public static DateTime GetDateTimeFromRqInt(int rq)
        {
            DateTime startDate = new DateTime(2000, 1, 1);
            // Inverse of GetRq: 30 gives 2000-01-31.
            return startDate.AddDays(rq);
        }
        public static DateTime GetDateTimeFromRq(object rq)
        {
            // 1900-01-01 is returned for null, DBNull or non-integer input. Otherwise the result
            // matches GetDateTimeFromRqInt.
            DateTime dt = new DateTime(1900, 1, 1);
            if ((rq != DBNull.Value) && (rq != null))
            {
                int irq = 0;
                if (int.TryParse(rq.ToString(), out irq))
                {
                    dt = new DateTime(2000, 1, 1);
                    dt = dt.AddDays(irq);
                }
            }
            return dt;
        }
        /// <summary>
        /// 获取该年月的起止日期
        /// </summary>
        /// <param name="StartYear"></param>
        /// <param name="StartMon"></param>
        /// <param name="EndYear"></param>
        /// <param name="EndMon"></param>
        /// <param name="qs"></param>
        /// <param name="zz"></param>
        public static void GetQsZzRq(int StartYear, int StartMon, int EndYear, int EndMon, ref int qs, ref int zz)
        {
            // qs is the day number of the first day of the start month and zz that of the last day
            // of the end month. For 2000-01 to 2000-02, qs is 0 and zz is 59 (29 February). An
            // invalid year or month throws ArgumentOutOfRangeException.
            DateTime dt = new DateTime(StartYear, StartMon, 1);
            int endDays = DateTime.DaysInMonth(EndYear, EndMon);
            DateTime dt1 = new DateTime(EndYear, EndMon, endDays);
            qs = DataClass.GetRq(dt);
            zz = DataClass.GetRq(dt1);
        }
        /// <summary>
        /// DataView的对应列的值等于0时,则替换成DBNULL
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="Fields"></param>
        public static void ZeroToDbNull(DataView dv, string[] Fields)
        {
            foreach (DataRowView item in dv)
            {
                foreach (string field in Fields)
                {
                    // Anything GetDecimalValue reads as 0, including null, DBNull and non-numeric
                    // text, is written back as DBNull.
                    if (GetDecimalValue(item[field]) == 0)
                    {
                        item[field] = DBNull.Value;
                    }
                }
            }
        }


    }

}
