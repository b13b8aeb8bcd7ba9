/*
 * Core OleDb helpers built on the single shared connection bxInit.conn. They open and close it,
 * build parameterised UPDATE, INSERT and DELETE commands for a DataAdapter from DataTable column
 * types, fill tables, convert nullable cell values, and read and write SysSet settings. The
 * command builders emit positional ? placeholders and add parameters in that same order, because
 * OleDb binds by position, not by name. The unit filters turn a unit code into a father-path
 * prefix and pair it with a month window computed as year*12+month. AppendTable, BeforeAppendData
 * and AppendDataFromOtherTable merge rows between tables by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace Aldero
{
    /// <summary>
    /// 数据操作类
    /// </summary>
    class dataClass
    {
        /// <summary>
        /// Callers can invoke this repeatedly, because it opens the connection only when it is not
        /// already open.
        /// </summary>
        public static void OpenConn()
        {
            if (bxInit.conn.State != ConnectionState.Open)//连接还没打开
            {
                bxInit.conn.Open();
            }
        }
        public static void CloseConn()
        {
            if (bxInit.conn.State == ConnectionState.Open)//连接字符串已经打开了
            {
                bxInit.conn.Close();
            }
        }
        /// <summary>
        /// 得到更新的SQL语句
        /// </summary>
        /// <param name="ColNames"></param>
        /// <param name="whereColNames"></param>
        /// <returns></returns>
        public static OleDbCommand GetUpdateCommand(DataTable tb, string tbName, string[] ColNames, string[] whereColNames)
        {
            // For ColNames {a,b} and whereColNames {id} this builds "update T set a=?,b=? where
            // (id=? )". The SET parameters are added first and the key parameters after, matching
            // that order. With no where columns, the statement updates every row.
            string sql = "update " + tbName + " set ";
            int n = ColNames.Length;
            for (int i = 0; i < n; i++)
            {
                sql += ColNames[i] + "=?";
                if (i < n - 1)
                {
                    sql = sql + ",";
                }
            }
            n = whereColNames.Length;
            if (n > 0)
            {
                sql = sql + " where (";
            }
            for (int i = 0; i < n; i++)
            {
                sql = sql + whereColNames[i] + "=? ";
                if (i < n - 1)
                {
                    sql = sql + " and ";

                }
                else
                    sql = sql + ")";
            }
            return SetCommandParameter(tb, sql, ColNames, whereColNames);
        }
        /// <summary>
        /// 得到增加用的SQL语句
        /// </summary>
        /// <param name="tbName"></param>
        /// <param name="ColNames"></param>
        /// <param name="whereColNames"></param>
        /// <returns></returns>
        public static OleDbCommand GetInsertCommand(DataTable tb, string tbName, string[] ColNames, string whereSql)
        {
            // whereSql is appended as raw text after the values list; for ColNames {a,b} the text
            // starts "insert into  T ( a,b) values (?,?)".
            string sql = "insert into  " + tbName + " ( ";
            int n = ColNames.Length;
            string sqlValues = " values (";
            for (int i = 0; i < n; i++)
            {
                sql += ColNames[i];
                sqlValues += "?";
                if (i < n - 1)
                {
                    sql += ",";
                    sqlValues += ",";
                }
                else
                {
                    sql += ")";
                    sqlValues += ")";
                }
            }
            sql = sql + sqlValues + whereSql;
            // An insert matches no existing row, so no original-version key parameters are added.
            return SetCommandParameter(tb, sql, ColNames, new string[0]);
        }
        /// <summary>
        /// 得到删除的SQL语句
        /// </summary>
        /// <param name="tbName"></param>
        /// <param name="whereColNames"></param>
        /// <returns></returns>
        public static OleDbCommand GetDeleteCommand(DataTable tb, string tbName, string[] whereColNames)
        {
            // "delete *" is Jet syntax. With whereColNames {id} the text is "delete * from T where
            // (id=? )", and the only parameters are those keys.
            string sql = "delete * from " + tbName;
            int n = whereColNames.Length;
            if (n > 0)
            {
                sql = sql + " where (";
            }
            for (int i = 0; i < n; i++)
            {
                sql = sql + whereColNames[i] + "=? ";
                if (i < n - 1)
                {
                    sql = sql + " and ";
                }
                else
                    sql = sql + ")";
            }
            return SetCommandParameter(tb, sql, new string[0], whereColNames);

        }
        /// <summary>
        /// 设置SQL命令参数
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="ColNames"></param>
        /// <param name="whereColNames"></param>
        /// <returns></returns>
        private static OleDbCommand SetCommandParameter(DataTable tb, string sql, string[] ColNames, string[] whereColNames)
        {
            // Each parameter is tied to its column through SourceColumn, so DataAdapter.Update
            // fills it from each changed row.
            OleDbCommand cmd = new OleDbCommand(sql, bxInit.conn);
            OleDbParameter par;
            for (int i = 0; i < ColNames.Length; i++)
            {
                DataColumn c = tb.Columns[ColNames[i]];
                // The column's .NET type name, such as System.Int32, is passed to bxInit.GetDbType
                // to choose the OleDb type.
                OleDbType dbType = bxInit.GetDbType(tb.Columns[ColNames[i]].DataType.ToString());
                par = new OleDbParameter(ColNames[i], dbType);
                par.SourceColumn = ColNames[i];
                // MaxLength is -1 for columns without a length limit, such as numeric ones. After
                // FillSchema, text columns carry their defined length.
                par.Size = c.MaxLength;
                cmd.Parameters.Add(par);
            }
            for (int i = 0; i < whereColNames.Length; i++)
            {
                OleDbType dbType = bxInit.GetDbType(tb.Columns[whereColNames[i]].DataType.ToString());
                par = new OleDbParameter(whereColNames[i], dbType);
                par.SourceColumn = whereColNames[i];
                // Key parameters read the Original row version. An edited key therefore still
                // finds the row as stored, and deleted rows, which only have an original version,
                // can be matched.
                par.SourceVersion = DataRowVersion.Original;
                cmd.Parameters.Add(par);
            }
            return cmd;
        }

        /// <summary>
        /// 根据SQL得到表
        /// </summary>
        /// <returns></returns>
        public static DataTable FillTable(string sql)
        {
            OleDbDataAdapter dap = new OleDbDataAdapter(sql, bxInit.conn);
            System.Data.DataTable result = new DataTable();
            // FillSchema before Fill gives the table its column types, lengths and primary key.
            // Fill then merges rows that share a key instead of appending duplicates, and it opens
            // a closed connection and closes it again.
            dap.FillSchema(result, SchemaType.Mapped);
            dap.Fill(result);
            dap.Dispose();
            dap = null;
            return result;
        }
        /// <summary>
        /// 根据带参数的SQL得到表，参数按?的顺序给出
        /// </summary>
        public static DataTable FillTable(string sql, params object[] values)
        {
            DataTable result = new DataTable();
            using (OleDbDataAdapter da = new OleDbDataAdapter(sql, bxInit.conn))
            {
                foreach (object v in values)
                {
                    // The names p0, p1 and so on are only labels. OleDb binds by position, so
                    // values must follow the order of the ? marks in sql.
                    da.SelectCommand.Parameters.AddWithValue("p" + da.SelectCommand.Parameters.Count.ToString(), v);
                }
                da.FillSchema(result, SchemaType.Mapped);
                da.Fill(result);
            }
            return result;
        }
        /// <summary>
        /// 根据SQL得到记录器
        /// </summary>
        /// <returns></returns>
        public static OleDbDataReader GetDataReader(string sql)
        {
            // The connection stays open after the reader is returned, and the caller must close
            // the reader.
            OpenConn();
            OleDbCommand cmd = new OleDbCommand(sql, bxInit.conn);
            OleDbDataReader DataReader = cmd.ExecuteReader();
            return DataReader;
        }
        /// <summary>
        /// 单位父级别代码过滤串
        /// </summary>
        public static string GetDwFatherCodeFilter(int dwCode)
        {
            // Example: father path "1.3" with dwCode 7 gives "1.3.7". A unit without a father
            // gives "".
            string f = bxInit.Dw.GetDwFather(dwCode);
            if (f != "")
            {
                f += "." + dwCode.ToString();
            }
            return f;
        }
        /// <summary>
        /// 得到单位过滤的SQL语句
        /// </summary>
        public static string GetDwSql(int dwCode, int theYear, int theMon)
        {
            string dwFatherCodeFilter = GetDwFatherCodeFilter(dwCode);
            // "Where 1=1" lets each optional condition that follows begin with And.
            string sql = "Select c.MainId,c.DwCode From DwCodeId As c Inner Join dwInfo As d On c.dwCode=d.dwCode Where 1=1 ";
            // An empty filter means no unit restriction is applied.
            if (dwFatherCodeFilter != "")
            {
                // Matches the unit itself, its direct children whose fatherCode equals the path,
                // and deeper descendants whose fatherCode begins with the path plus a dot.
                sql += "And (d.dwCode=" + dwCode.ToString() + " Or d.fatherCode='" + dwFatherCodeFilter + "' Or d.fatherCode Like '" + dwFatherCodeFilter + ".%')";
            }
            // Year and month fold into one month count, so a period test is a single inequality.
            // For example, theYear 100 and theMon 3 give 1203, and a row qualifies when its start
            // count is at most 1203 and its end count at least 1203.
            sql += " And c.startYear*12+c.StartMon<={0} And c.EndYear*12+c.endMon>={0}";
            sql = string.Format(sql, (theYear * 12 + theMon));
            return sql;
        }
        /// <summary>
        /// 得到单位和基本信息过滤的SQL语句
        /// </summary>
        public static string GetDwJbxxSql(int dwCode, int theYear, int theMon, string AdvFilterSql = "")
        {
            string dwSql = GetDwSql(dwCode, theYear, theMon);
            // {0} stays in the returned text for the caller to fill with column names.
            // AdvFilterSql is appended as raw text after "Where 1=1", so it should begin with And,
            // and the result is a derived table aliased j.
            string sql = "(Select j.id,{0} From jbxx As j Inner Join ( " + dwSql + " ) As d On j.id=d.MainId Where 1=1 " + AdvFilterSql + ") As j ";
            return sql;
        }
        public static void BeforeAppendData(HashSet<int> RowIdDict, DataTable _tbl, OleDbDataAdapter dap, string mainId)
        {
            // Pending deletions are sent first, so dap needs a DeleteCommand such as one from
            // GetDeleteCommand. Update accepts those rows and removes them from the table, which
            // lets the loop below read every remaining row.
            DataRow[] drDb = _tbl.Select(null, null, DataViewRowState.Deleted);
            if (drDb.Length > 0)
            {
                dap.Update(drDb);
            }
            foreach (DataRow dr in _tbl.Rows)
            {
                // Records each remaining row's mainId so AppendTable skips IDs already present.
                // The cast needs an int column, and HashSet.Add ignores duplicates.
                RowIdDict.Add((int)dr[mainId]);
            }
        }
        /// <summary>
        /// 附加一条记录
        /// </summary>
        /// <param name="newTb"></param>
        /// <param name="refTbl"></param>
        /// <param name="fieldNames"></param>
        /// <param name="MainId"></param>
        /// <param name="RowIdDict"></param>
        /// <param name="MaxId"></param>
        public static int AppendTable(DataTable newTb, DataTable refTbl, string[] fieldNames, string MainId, HashSet<int> RowIdDict, ref int MaxId)
        {
            int NewRowsCount = 0;
            for (int i = 0; i < newTb.Rows.Count; i++)
            {
                DataRow sourceRow = newTb.Rows[i];
                // Rows whose MainId is already in RowIdDict are skipped. Each new row gets id
                // MaxId+1, and the caller's MaxId advances through ref: MaxId 40 with two new rows
                // gives ids 41 and 42 and leaves MaxId at 42. New IDs are not added to RowIdDict,
                // so a MainId repeated within newTb is appended each time.
                int NewId = (int)sourceRow[MainId];
                if (!RowIdDict.Contains(NewId))
                {
                    DataRow DestRow = refTbl.NewRow();
                    MaxId++;
                    DestRow["id"] = MaxId;
                    foreach (string sField in fieldNames)
                    {
                        // Every name in fieldNames must exist in both tables with compatible
                        // types.
                        DestRow[sField] = sourceRow[sField];
                    }
                    refTbl.Rows.Add(DestRow);
                    NewRowsCount++;
                }
            }
            return NewRowsCount;
        }
        /// <summary>
        /// 数据表的字段列表
        /// </summary>
        /// <param name="tb"></param>
        /// <returns></returns>
        public static List<string> GetTbFieldList(DataTable tb)
        {
            List<string> lst = new List<string>();
            foreach (DataColumn c in tb.Columns)
            {
                lst.Add(c.ColumnName);
            }
            return lst;
        }
        public static decimal GetDecimalValue(object value)
        {
            decimal t = 0;
            // Null and DBNull give 0. Anything else goes through Convert.ToDecimal, which throws
            // on text that is not numeric.
            if ((value != DBNull.Value) & (value != null))
            {
                t = Convert.ToDecimal(value);
            }
            return t;
        }
        public static int GetIntValue(object value)
        {
            int t = 0;
            if (value != DBNull.Value && value != null)
            {
                decimal d = 0;
                // The value is parsed from its string form, so text that does not parse gives 0.
                // The decimal is then rounded half away from zero (2.5 gives 3, -2.5 gives -3),
                // and values beyond int range throw on the cast.
                decimal.TryParse(value.ToString(), out d);
                t = (int)Math.Round(d, 0, MidpointRounding.AwayFromZero);
            }
            return t;
        }
        public static bool GetBoolValue(object value)
        {
            var t = false;
            // The string form is parsed, so only "True" or "False" in any letter case are
            // recognised. A numeric 1 gives false, and DBNull gives false.
            if (value != DBNull.Value)
                bool.TryParse(value.ToString(), out t);

            return t;
        }
        /// <summary>
        /// 得到ID到位置相关表
        /// </summary>
        public static Dictionary<int, int> GetIdToDict(DataTable tbl, string IdName)
        {
            // Maps each row's ID to its index in Rows for lookups such as
            // AppendDataFromOtherTable. A null table gives an empty dictionary, and null IDs all
            // map to 0, so a duplicate ID makes Add throw.
            Dictionary<int, int> _idToLoc = new Dictionary<int, int>();
            if (tbl != null)
            {
                int n = tbl.Rows.Count;
                for (int i = 0; i < n; i++)
                {
                    DataRow dr = tbl.Rows[i];
                    int id = dataClass.GetIntValue(dr[IdName]);
                    _idToLoc.Add(id, i);
                }
            }
            return _idToLoc;
        }
        /// <summary>
        /// 得到ID到位置
        /// </summary>
        public static Dictionary<int, int> GetIdToDict(DataView dv, string IdName)
        {
            int n = dv.Count;
            // Indexes are positions under the view's current sort and filter, so the dictionary
            // must be rebuilt if either changes.
            Dictionary<int, int> _idToLoc = new Dictionary<int, int>(n);
            for (int i = 0; i < n; i++)
            {
                DataRowView dr = dv[i];
                int id = dataClass.GetIntValue(dr[IdName]);
                _idToLoc.Add(id, i);
            }
            return _idToLoc;
        }
        /// <summary>
        /// 附加其它表中的数据
        /// </summary>
        public static int AppendDataFromOtherTable(DataView dView, DataTable tb, string idName, Dictionary<int, int> idDict, string[] SourceFields, string[] DestFields)
        {
            int c = 0;
            foreach (DataRowView dr in dView)
            {
                // idDict maps an ID to a row index in tb, as GetIdToDict builds it from tb.
                // SourceFields[i] is copied into DestFields[i], so both arrays must have the same
                // length and order. The return value is the number of rows matched.
                var id = (int)dr[idName];
                if (idDict.ContainsKey(id))
                {
                    DataRow drTemp = tb.Rows[idDict[id]];
                    for (int i = 0; i < SourceFields.Length; i++)
                    {
                        dr[DestFields[i]] = drTemp[SourceFields[i]];
                    }
                    // Setting values through the DataRowView starts an edit, and EndEdit commits
                    // it for each matched row.
                    dr.EndEdit();
                    c++;
                }
            }
            return c;
        }
        /// <summary>
        /// 得到单位名称的字典表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<short, string> GetDwDicts()
        {
            string sql = "Select dwCode,dwName From dwInfo";
            DataTable tb = FillTable(sql);
            Dictionary<short, string> dict = new Dictionary<short, string>();
            foreach (DataRow dr in tb.Rows)
            {
                // dwCode is converted to short, so codes outside Int16 range throw, and a
                // duplicate code makes Add throw.
                dict.Add(Convert.ToInt16(dr["dwCode"]), dr["dwName"].ToString());

            }
            tb.Dispose();
            return dict;

        }
        /// <summary>
        /// 生成带参数的系统设置命令
        /// </summary>
        private static OleDbCommand GetSysSetCommand(string sql, params object[] values)
        {
            OleDbCommand cmd = new OleDbCommand(sql, bxInit.conn);
            foreach (object v in values)
            {
                // Null values are sent as "" rather than DBNull. Parameters are positional, so
                // values must follow the order of the ? marks.
                cmd.Parameters.AddWithValue("p" + cmd.Parameters.Count.ToString(), v ?? "");
            }
            return cmd;
        }
        /// <summary>
        /// 取得系统设置储存的布尔的值
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static bool GetSysSetBool(string field)
        {
            string sql = "Select boolValue From SysSet Where field=?";
            OpenConn();
            // The cast throws when no SysSet row has this field, which returns null, or when the
            // stored value is null, which returns DBNull. Every queried field must therefore exist
            // with a value.
            var bl = (bool)GetSysSetCommand(sql, field).ExecuteScalar();
            return bl;
        }
        public static void SetSysSetBool(string field, bool yn)
        {
            string sql = "Update SysSet Set boolValue=? Where field=?";
            OpenConn();
            using (OleDbCommand cmd = GetSysSetCommand(sql, yn, field))
            {
                try
                {
                    // Failures are swallowed, and a field with no row updates nothing without
                    // error, so the setting stays unchanged.
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
            }
        }
        public static string GetSysSetStr(string field)
        {
            string sql = "Select strValue From SysSet Where field=?";
            OpenConn();
            var obj = GetSysSetCommand(sql, field).ExecuteScalar();
            string strValue = null;

            // A missing row gives "". A null stored value comes back as DBNull, whose ToString is
            // also "".
            if (obj == null)
                strValue = "";
            else
                strValue = obj.ToString();
            return strValue;

        }
        public static void SetSysSetStr(string field, string strValue)
        {
            string sql = "Update SysSet Set strValue=? Where field=?";
            OpenConn();
            using (OleDbCommand cmd = GetSysSetCommand(sql, strValue, field))
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                }
            }

        }
        /// <summary>
        /// 设置一般排序方式
        /// </summary>
        /// <param name="dv"></param>
        public static void ViewSort(DataView dv)
        {
            // The shared sort field is applied only when the view's table has that column;
            // otherwise the sort is cleared. This lets views over different tables share one
            // setting.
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
        ///排序字段
        /// </summary>
        public const string SortField = "SortField";
    }
}
