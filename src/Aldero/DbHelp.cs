/*
 * Thin helpers over two shared connections: bxInit.conn for the Jet database through OleDb, and
 * bxInit.HrConn for a SQLite database. Each side has a routine that refills the one-column temp_id
 * table with IDs so later queries can join against it. The SQLite command helpers run on HrConn as
 * it is, and the transaction methods send plain BEGIN, COMMIT and ROLLBACK statements. Every
 * SQLite call made between BEGINTRANSACTION and COMMIT therefore runs inside that transaction.
 */
using System;
using System.Linq;

using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;

namespace Aldero
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    class DbHelp
    {
        /// <summary>
        /// 取得第一行第一列
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static object ExecuteScalar(string sql)
        {
            dataClass.OpenConn();
            OleDbCommand cmd = new OleDbCommand(sql, bxInit.conn);
            // The command returns null when the query yields no rows and DBNull.Value when the
            // first cell is null.
            return cmd.ExecuteScalar();
        }
        /// <summary>
        /// 非查询操作
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static string ExecuteNonQuery(string sql)
        {
            // Returns null on success or the exception message on failure, so callers test for
            // null. Unlike ExecuteScalar this does not call OpenConn, so with a closed connection
            // the error text comes back instead.
            string t = null;
            using (OleDbCommand cmd = new OleDbCommand(sql, bxInit.conn))
            {
                try
                {
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    t = ex.Message;
                }
            }
            return t;
        }
        /// <summary>
        /// 填充临时表
        /// </summary>
        /// <param name="dv"></param>
        /// <param name="idName"></param>
        public static void FillTempIdTable(DataView dv, string idName)
        {

            dataClass.OpenConn();
            // Clearing first means temp_id holds only this call's IDs. The delete's result text is
            // not checked.
            DbHelp.ExecuteNonQuery("delete * from temp_id");
            string sql = "Insert Into temp_id (id) values(?)";
            // One parameter is prepared and reused for every row; only its Value changes.
            OleDbCommand cmd = new OleDbCommand(sql, bxInit.conn);
            OleDbParameter par = new OleDbParameter("id", OleDbType.Integer);
            cmd.Parameters.Add(par);
            foreach (DataRowView dr in dv)
            {
                // The direct cast needs each cell to hold a boxed int, so a null or another
                // numeric type throws. The DataTable overload below skips nulls and converts
                // through GetIntValue instead.
                cmd.Parameters[0].Value = (int)dr[idName];
                cmd.ExecuteNonQuery();
            }
        }

        public static void FillTempIdTable(DataTable tb, string idName)
        {

            dataClass.OpenConn();
            DbHelp.ExecuteNonQuery("Delete * from temp_id");
            string sql = "Insert Into temp_id (id) values(?)";
            OleDbCommand cmd = new OleDbCommand(sql, bxInit.conn);
            OleDbParameter par = new OleDbParameter("id", OleDbType.Integer);
            cmd.Parameters.Add(par);
            foreach (DataRow dr in tb.Rows)
            {
                if (dr[idName] != DBNull.Value)
                {
                    int id = dataClass.GetIntValue(dr[idName]);
                    cmd.Parameters[0].Value = id;
                    cmd.ExecuteNonQuery();
                }
            }
        }
        public static void ClearTempIdTable()
        {
            string sql = "Delete * From temp_id";
            DbHelp.ExecuteNonQuery(sql);
        }
        /// <summary>
        /// 得到数据库字段和数据类型表
        /// </summary>
        public static DataTable GetOleDbSchema(string TableName)
        {
            string sqlStr;
            // The condition 1<>1 returns no rows, so only column metadata is read. The brackets
            // allow table names containing spaces.
            sqlStr = "Select * From [" + TableName + "] Where 1<>1";
            dataClass.OpenConn();
            OleDbCommand cmd = new OleDbCommand(sqlStr, bxInit.conn);
            OleDbDataReader dataReader = cmd.ExecuteReader();
            // GetSchemaTable returns one row per column, with fields such as ColumnName, DataType
            // and ColumnSize.
            DataTable schema = dataReader.GetSchemaTable();
            dataReader.Close();

            return schema;
        }
        /// <summary>
        /// SQLite：查询结果表
        /// </summary>
        public static DataTable FillTable_Sqlite(string sql)
        {
            DataTable tbl = new DataTable();
            FillTableData_Sqlite(sql, tbl);
            return tbl;
        }
        /// <summary>
        /// SQLite：填充已有的表，保留它的列
        /// </summary>
        public static int FillTableData_Sqlite(string sql, DataTable tbl)
        {
            // Fill opens HrConn if it is closed and restores that state afterwards. Columns
            // already in tbl are kept and matched by name, and the return value is the number of
            // rows added.
            using (SQLiteDataAdapter dap = new SQLiteDataAdapter(sql, bxInit.HrConn))
                return dap.Fill(tbl);
        }
        /// <summary>
        /// SQLite：只取表结构
        /// </summary>
        public static DataTable FillSchemaTable_Sqlite(string sql)
        {
            DataTable tbl = new DataTable();
            // SchemaType.Source takes column names, types, the primary key and nullability from
            // the query without loading rows.
            using (SQLiteDataAdapter dap = new SQLiteDataAdapter(sql, bxInit.HrConn))
                dap.FillSchema(tbl, SchemaType.Source);
            // As Jet, only key columns refuse nulls, so new rows can leave Yes/No columns unset.
            foreach (DataColumn c in tbl.Columns)
                c.AllowDBNull = !tbl.PrimaryKey.Contains(c);
            return tbl;
        }
        /// <summary>
        /// SQLite：第一行第一列，没有行返回null
        /// </summary>
        public static object ExecuteScalar_Sqlite(string sql)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, bxInit.HrConn))
                return cmd.ExecuteScalar();
        }
        public static int ExecuteNonQuery_Sqlite(string sql)
        {
            // Returns the number of rows affected. A command does not open the connection, so
            // HrConn must already be open.
            using (SQLiteCommand cmd = new SQLiteCommand(sql, bxInit.HrConn))
                return cmd.ExecuteNonQuery();
        }
        public static void BEGINTRANSACTION()
        {
            // The transaction is controlled with SQL text rather than a SQLiteTransaction object,
            // so each BEGIN must be matched by COMMIT or ROLLBACK on the same connection. SQLite
            // rejects a second BEGIN before then.
            ExecuteNonQuery_Sqlite("BEGIN TRANSACTION");
        }
        public static void COMMIT()
        {
            ExecuteNonQuery_Sqlite("COMMIT");
        }
        public static void ROLLBACK()
        {
            ExecuteNonQuery_Sqlite("ROLLBACK");
        }
        /// <summary>
        /// SQLite：表中未删除行的MainId写入temp_id
        /// </summary>
        public static void FillMainIdToTemp(DataTable tbl)
        {
            // Deleted rows are excluded because reading a field of a deleted row throws. Null
            // MainIds are skipped, and Distinct prevents inserting the same ID twice; for example,
            // MainId values 5, 5, null, 8 insert 5 and 8.
            ExecuteNonQuery_Sqlite("Delete From temp_id");
            using (SQLiteCommand cmd = new SQLiteCommand("Insert Into temp_id (id) Values (@id)", bxInit.HrConn))
            {
                SQLiteParameter par = cmd.Parameters.Add("@id", DbType.Int32);
                foreach (int id in tbl.AsEnumerable().Where(r => r.RowState != DataRowState.Deleted && r["MainId"] != DBNull.Value)
                    .Select(r => DataClass.GetIntValue(r["MainId"])).Distinct())
                {
                    par.Value = id;
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
