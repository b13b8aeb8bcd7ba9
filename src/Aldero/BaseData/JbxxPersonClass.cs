/*
 * Works with one jbxx person row at a time, selected by id. The constructor builds a select over
 * the given fields plus id and loads only the schema through an empty query. It then retargets the
 * adapter's select to a positional id parameter and builds update and insert commands for the same
 * fields. Setting Id, or calling GetPersonData, empties the table and refetches the matching row
 * from the database. Pending edits in the table are discarded by any such fetch.
 */
using System.Linq;
using System.Data;
using System.Data.OleDb;
using ObvoTra;

namespace Aldero.BaseData
{
    class JbxxPersonClass:BxBaseClass
    {
        //设置表名和数据库查询字符串
        public JbxxPersonClass(string[] fields)
        {
            _TableName = "jbxx";
            string sql = "select ";
            foreach (string field in fields)
            {
                sql = sql + field + ",";
            }
            sql = sql + "id from " + this.TableName;
            _tbl = new DataTable();
            dataClass.OpenConn();
            // "where 1<>1" returns no rows, so only the schema is loaded.
            dap = new OleDbDataAdapter(sql + " where 1<>1", bxInit.conn);
            dap.FillSchema(_tbl, SchemaType.Mapped);  //获得表中允许空值和主键信息
            dap.Fill(_tbl);  //创建一个数据表
            // The text is replaced after the schema load. OleDb binds "?" by position, and the
            // single parameter added below fills it.
            dap.SelectCommand.CommandText = sql + " where id=?";

            dap.UpdateCommand = dataClass.GetUpdateCommand(_tbl, TableName, fields, new string[] { "id" });
            dap.InsertCommand = dataClass.GetInsertCommand(_tbl, TableName, fields, "");
            OleDbParameter idPara = new OleDbParameter("id", OleDbType.Integer);
            idPara.SourceColumn = "id";
            dap.SelectCommand.Parameters.Add(idPara);

        }

        #region 属性
        public override int Id
        {
            get
            {
                return _id;
            }
            // Unlike the base class, this doesn't search the loaded table but queries the database
            // on every assignment.
            set
            {
                _id = value;
                _currcentRow = GetPersonData(_id);
                if (this._currcentRow != null)
                {
                    _FindYn = true;
                }
                else
                {
                    _FindYn = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Clear runs first so Fill doesn't merge the new row with the previous one. On a miss, _id
        /// is reset to -1 and the method returns null.
        /// </summary>
        public DataRow GetPersonData(int id)
        {
            dataClass.OpenConn();
            dap.SelectCommand.Parameters[0].Value = id;
            this._tbl.Clear();
            dap.Fill(_tbl);
            if (_tbl.Rows.Count > 0)
            {
                this._currcentRow = _tbl.Rows[0];
                _FindYn = true;
                return this._currcentRow;
            }
            else
            {
                this._id = -1;
                _FindYn = false;
                this._currcentRow = null;
                return null;
            }
        }
    }
}
