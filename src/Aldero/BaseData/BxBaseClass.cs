/*
 * Keeps one database table in a DataTable and tracks a "current row" that the string indexer reads
 * and writes. The current row is chosen by Id, through a primary-key lookup, or by RowIndex. Table
 * events set DataChangeYn. Before saving, CheckData runs the null and duplicate checks. SaveData
 * then goes through the OleDb adapter: it sends deletions first, renumbers added rows from the
 * database maximum, and then sends the rest. SaveData_Sqlite instead writes deletes, inserts and
 * updates by hand inside one transaction. Subclasses set _TableName and load the table, usually
 * through InitTbl, before using other members. The SQLite path also needs TblFields set and
 * GetTbFieldTypeDict called after the load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data.SQLite;
using ObvoTra;

namespace Aldero.BaseData
{
    public abstract class BxBaseClass
    {
        protected string _TableName;
        /// <summary>
        /// The row the indexer reads and writes. It is only used while _FindYn is true, and it may
        /// still hold an older row after a failed lookup.
        /// </summary>
        protected DataRow _currcentRow;
        protected bool _FindYn = false;
        /// <summary>
        /// Maps a column name to the display text used in its duplicate-value error message.
        /// </summary>
        protected Dictionary<string, string> RepeatFields = null;
        /// <summary>
        /// Columns that CheckRepeatNull requires to be non-empty in added and modified rows.
        /// </summary>
        protected string[] NullFields = null;
        /// <summary>
        /// Set by the table event handlers on any edit, and cleared only after a save succeeds.
        /// </summary>
        public bool DataChangeYn = false;
        /// <summary>
        /// Last id handed out by AddNew. SetAddRowId reseeds it from the database at save time.
        /// </summary>
        protected int _maxId = 0;
        private exGrid _myGrid;

        #region 属性
        public virtual string TableName
        {
            get
            {
                return _TableName;
            }
        }

        public virtual DataTable Tbl
        {
            get
            {
                return _tbl;
            }
        }

        public virtual int Count
        {
            get
            {
                return _tbl.Rows.Count;
            }
        }

        public virtual DataView dView
        {
            get
            {
                return _tbl.DefaultView;
            }
        }

        public virtual int Id
        {
            get
            {
                return _id;
            }
            // Rows.Find depends on the primary key that InitTbl sets, and it throws
            // MissingPrimaryKeyException without one. On a miss only _FindYn is cleared, so the
            // indexer returns null and ignores writes.
            set
            {
                _id = value;
                DataRow dr = _tbl.Rows.Find(_id);
                if (dr == null)
                {
                    _FindYn = false;
                }
                else
                {
                    _FindYn = true;
                    _currcentRow = dr;
                }
            }
        }

        public virtual string IdName
        {
            get
            {
                return _IdName;
            }
            set
            {
                _IdName = value;
            }
        }

        /// <summary>
        /// 当前最大数值
        /// </summary>
        public virtual int MaxId
        {
            get
            {
                return _maxId;
            }
            set
            {
                _maxId = value;
            }
        }

        /// <summary>
        /// 当前行位置
        /// </summary>
        public virtual int RowIndex
        {
            get
            {
                return _RowIndex;
            }
            // Indexes Rows directly, not the sorted or filtered view, so an out-of-range value
            // throws. A deleted row is kept as current, but it is flagged not found because its
            // values can no longer be read.
            set
            {
                _FindYn = true;
                _RowIndex = value;
                _currcentRow = _tbl.Rows[_RowIndex];
                if (_currcentRow.RowState == DataRowState.Deleted) _FindYn = false;
          
            }
        }

        /// <summary>
        /// 是否找到当前行
        /// </summary>
        public virtual bool FindYn
        {
            get
            {
                return _FindYn;
            }
            set
            {
                _FindYn = value;
            }
        }

        public virtual string InitGridSql
        {
            // The default template leaves {0} for the column list, and "where 1<>1" matches no
            // rows, so only the schema comes back.
            get
            {
                if (_initGridSql == null)
                {
                    return "select {0} from " + _TableName + " where 1<>1";
                }
                else
                {
                    return _initGridSql;
                }
                
            }
        }


        /// <summary>
        /// 与类相连的DataGridView
        /// </summary>
        public exGrid MyGrid
        {
            get
            {
                return _myGrid;
            }

            set
            {
                _myGrid = value;
            }
        }
 #endregion

        /// <summary>
        /// Disposes the adapter and the table and detaches the grid when the object is finalized.
        /// </summary>
        ~BxBaseClass()
        {
            dap.Dispose();
            _tbl.Dispose();
            this.MyGrid = null;
        }
 
        #region 方法
        /// <summary>
        /// FillSchema runs before Fill so column types, nullability and keys come from the source.
        /// The primary key is then set on the id column so the Id setter's Find works. mainId names
        /// the key columns of the generated update and delete commands. Any failure is shown in a
        /// message box and swallowed, which can leave the table partly built and the commands
        /// unset.
        /// </summary>
        protected virtual void InitTbl(string sql, string id, string[] UpdateFields, string[] InsertFields, string[] mainId)
        {
            try
            {
                dap = new OleDbDataAdapter(sql, bxInit.conn);
                dap.FillSchema(_tbl, SchemaType.Mapped);
                dap.Fill(_tbl);
                this.Tbl.PrimaryKey = new DataColumn[] { this.Tbl.Columns[id] };
                dap.UpdateCommand = dataClass.GetUpdateCommand(this.Tbl, TableName, UpdateFields, mainId);
                dap.InsertCommand = dataClass.GetInsertCommand(this.Tbl, TableName, InsertFields, "");
                dap.DeleteCommand = dataClass.GetDeleteCommand(this.Tbl, TableName, mainId);
                SetDataChangeEvent();
            }
            catch (Exception ee)
            {
                commonClass.ShowOkBox(ee.Message);
            }
        }

        /// <summary>
        /// Each call adds the four handlers again. Calling it twice makes every handler, including
        /// the grid sum recalculation, run twice per event.
        /// </summary>
        public virtual void SetDataChangeEvent()
        {
            this.Tbl.RowChanged += new DataRowChangeEventHandler(TableDataChange);
            this.Tbl.RowDeleted += new DataRowChangeEventHandler(TableDataChange);
            this.Tbl.TableNewRow += new DataTableNewRowEventHandler(Tbl_TableNewRow);
            this.Tbl.ColumnChanged += new DataColumnChangeEventHandler(Tbl_ColumnChanged);
        }

        protected void TableDataChange(Object sender, DataRowChangeEventArgs e)
        {
            DataChangeYn = true;
        }

        protected void Tbl_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            DataChangeYn = true;
        }

        /// <summary>
        /// Recomputes the grid total for the edited column only when a grid is attached and it has
        /// auto-sum on. A batch value change must also not be in progress, and the grid needs a
        /// column with the same name as the table column.
        /// </summary>
        protected void Tbl_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            DataChangeYn = true;
            if (MyGrid != null)
            {
                if (MyGrid.exAutoSumYn)
                {
                    if (!MyGrid.BatchChangeValueYn)
                    {
                        if (MyGrid.Columns.Contains(e.Column.ColumnName))
                        {
                            MyGrid.exCalcColSum(MyGrid.Columns[e.Column.ColumnName].Index);
                        }
                    }
                }
            }
        }

        public virtual object this[string FieldName]
        {
            // Returns null when no current row is found, so callers can't tell that apart from a
            // stored null without checking FindYn.
            get
            {
                if (FindYn)
                {
                    return _currcentRow[FieldName];
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // A write with no current row is silently dropped.
                if (FindYn)
                {
                    _currcentRow[FieldName] = value;
                }
            }
        }

        /// <summary>
        /// MaxId is incremented first: with MaxId 5 the new row gets id 6. This id is provisional,
        /// because SetAddRowId renumbers every added row when SaveData runs.
        /// </summary>
        public virtual DataRow AddNew()
        {
            MaxId++;
            DataRow newr = _tbl.NewRow();
            newr[IdName] = MaxId;
            _tbl.Rows.Add(newr);
            return newr;
        }

        /// <summary>
        /// 删除多容器的选中行,自动判断是增加行还是数据存盘行
        /// </summary>
        /// <param name="exGrid1">GridView控件</param>
        public virtual void DeleteRows(exGrid exGrid1)
        {
            exGrid1.StopSumYn = true;
            exGrid1.Enabled = false;

            List<string> ErrList = new List<string>();

            DataGridViewRow dgr = null;

            for (int i = exGrid1.RowCount - 1; i >= 0; i--)
            {

                dgr = exGrid1.Rows[i];

                if (dgr.Selected)
                {
                    DataRowView drv = exGrid1.ExDataView[i];
                    // Rows already in the database must pass CanDel. New rows are never stored, so
                    // they are deleted without a check, and Delete removes an Added row from the
                    // table outright.
                    if ((drv.Row.RowState != DataRowState.Added) && drv.Row.RowState != DataRowState.Detached)
                    {
                        string errTxt = "";
                        if (CanDel(drv, ref errTxt))
                        {
                            drv.Delete();
                        }
                        else
                        {
                            ErrList.Add(errTxt);
                        }
                    }
                    else
                    {
                        drv.Delete();
                    }
                }
            }
            exGrid1.StopSumYn = false;
            exGrid1.ResetVirtualRowCount();

            exGrid1.Enabled = true;

            commonClass.ShowErrForm(ErrList);

        }

        /// <summary>
        /// 判断是否可以删除当前行
        /// </summary>
        /// <param name="drv">当前行</param>
        /// <param name="errTxt">返回错误提示</param>
        /// <returns>是否可以删除</returns>
        protected virtual bool CanDel(System.Data.DataRowView drv, ref string errTxt)
        {
            return true;
        }

        /// <summary>
        /// 保存数据集
        /// </summary>
        /// <returns>修改的行数</returns>
        public virtual int SaveData()
        {
            int rtnInt = 0;
            if (CheckData())
            {
                try
                {
                    UpdateDeleteRow(dap, _tbl);
                    SetAddRowId();
                    rtnInt = dap.Update(_tbl);
                    DataChangeYn = false;
                }
                catch (Exception ee)
                {
                    commonClass.ShowOkBox("出现错误：" + ee.Message);
                }
            }
            return rtnInt;
        }
        

        //当数据发生改变后提供一个保存前的数据检查
        public virtual bool CheckData()
        {
            return CheckRepeatNull();
        }

        //检查数据是否有空和重复
        protected virtual bool CheckRepeatNull()
        {
            List<string> ErrList = new List<string>();
            //检查空
            if (NullFields!=null)
            {
                // Scans backwards because Delete on an Added row removes it from Rows, and a
                // forward loop would then skip the next row.
                for (int i = this._tbl.Rows.Count - 1; i >= 0; i--)
                {
                    DataRow dr = _tbl.Rows[i];
                    if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Modified)
                    {
                        bool NullYn = false;
                        // A row is flagged if any listed field is DBNull or converts to an empty
                        // string.
                        foreach (string fn in NullFields)
                        {
                            if (dr[fn] == System.DBNull.Value || dr[fn].ToString() == "")
                            {
                                NullYn = true;
                            }
                        }
                        if (NullYn)
                        {
                            // A new row with a missing value is silently dropped. A modified row
                            // is reported instead, with its 1-based position, because it already
                            // exists in the database.
                            if (dr.RowState == DataRowState.Added)
                            {
                                dr.Delete();
                            }
                            else
                            {
                                ErrList.Add(string.Format("{0}行有空值", _tbl.Rows.IndexOf(dr) + 1));
                            }
                        }
                    }
                }
            }
            //检查重复
            if (RepeatFields != null)
            {
                int Count = _tbl.Rows.Count;

                Count = Count > 0 ? Count : 1;

                Dictionary<string, HashSet<string>> AllRepeatDic = new Dictionary<string, HashSet<string>>();

                foreach (string FieldName in RepeatFields.Keys)
                {
                    HashSet<string> hs = new HashSet<string>();
                    AllRepeatDic.Add(FieldName, hs);
                }

                foreach (DataRow dr in _tbl.Rows)
                {
                    // Deleted rows are skipped because reading their current values throws.
                    if (dr.RowState == DataRowState.Deleted) continue;
                    foreach (string FieldName in RepeatFields.Keys)
                    {
                        // Values are compared as strings, so DBNull and "" count as equal. If rows
                        // 2 and 5 both hold "A", row 2 is kept in the set and row 5 is reported.
                        string fieldValue = dr[FieldName].ToString();

                        if (AllRepeatDic[FieldName].Contains(fieldValue))
                        {
                            ErrList.Add(string.Format("第{0}行,{1}有重复数据", _tbl.Rows.IndexOf(dr) + 1, RepeatFields[FieldName]));
                        }
                        else
                        {
                            AllRepeatDic[FieldName].Add(fieldValue);
                        }

                    }
                }
            }

            return commonClass.ShowErrForm(ErrList);
        }
        
        /// <summary>
        /// Adds a decimal column that the DataTable evaluates from Expression. It is not in any
        /// insert or update field list, so it is never written back.
        /// </summary>
        protected virtual void AddExpColumn(string ColumnName, string Expression)
        {
            DataColumn dataColumn = new DataColumn(ColumnName);
            dataColumn.DataType = Type.GetType("System.Decimal");
            dataColumn.Expression = Expression;
            this._tbl.Columns.Add(dataColumn);
        }

        /// <summary>
        /// The SelectColumn checkbox exists only in the DataTable and grid, not in the database.
        /// </summary>
        public virtual void AddSelectCol(exGrid exGrid1)
        {
            //在DataTable中增加一列
            DataColumn dc = new DataColumn("SelectColumn", typeof(bool));
            dc.ReadOnly = false;
            this.Tbl.Columns.Add(dc);

            //在MyGrid中显示
            DataGridViewCheckBoxColumn NdgvCheckboxOne_Column = new DataGridViewCheckBoxColumn();
            NdgvCheckboxOne_Column.Name = "SelectColumn";
            NdgvCheckboxOne_Column.DataPropertyName = "SelectColumn";
            NdgvCheckboxOne_Column.HeaderText = "选择";
            NdgvCheckboxOne_Column.Width = 50;
            exGrid1.Columns.Insert(0, NdgvCheckboxOne_Column);

            exGrid.exColPropertyClass ecp = new exGrid.exColPropertyClass();
            ecp.ColMaxLength = 10;
            ecp.ColumnInputType = GridColumnInputType.TextColumm;
            // The property entry goes in at index 0, matching the grid column inserted at index 0,
            // so ExColPros stays aligned with column positions.
            exGrid1.ExColPros.Insert(0, ecp);
        }

        /// <summary>
        /// The base version has no total columns. Subclasses return the field names to sum.
        /// </summary>
        public virtual string[] GetSumFields()
        {
            return null;
        }

        #endregion
        //更新已删除的行
        protected virtual void UpdateDeleteRow(OleDbDataAdapter dap, DataTable _tbl)
        {
            DataRow[] delete_dr = null;
            try
            {
                delete_dr = _tbl.Select(null, null, DataViewRowState.Deleted);
                if (delete_dr.Length > 0)
                {
                    dap.Update(delete_dr);
                }

            }
            catch (Exception ee)
            {
                commonClass.ShowOkBox(ee.Message);
            }
            finally
            {
                delete_dr = null;
            }
        }
        /// <summary>
        /// 增加行时给行自动编号
        /// </summary>
        protected virtual void SetAddRowId()
        {
            string sql = "Select Max({0}) as id From {1}";
            sql = string.Format(sql, IdName, TableName);
            DataRow[] addDataRow = _tbl.Select(null, null, DataViewRowState.Added);
            if (addDataRow.Length > 0)
            {
                MaxId = dataClass.GetIntValue(DbHelp.ExecuteScalar(sql));
                // The primary key is removed while renumbering. Otherwise a new id equal to
                // another row's provisional id from AddNew would raise a constraint violation. It
                // is restored afterwards.
                this._tbl.PrimaryKey = null;
                foreach (DataRow dr in addDataRow)
                {
                    MaxId ++;
                    dr[IdName] = MaxId;
                }
                this.Tbl.PrimaryKey = new DataColumn[] { Tbl.Columns[IdName] };
            }
        }

        /// <summary>
        /// A class that sets TblFields gets the maximum from DataClass.GetMaxId. Every other class
        /// runs a MAX query on IdName through DbHelp.
        /// </summary>
        public virtual int GetMaxId()
        {
            // SQLite-era classes set TblFields
            if (TblFields != null) return DataClass.GetMaxId(IdName, _TableName);
            string sql = "Select Max({0}) As maxId From {1}";
            sql = string.Format(sql, IdName, _TableName);
            int result = dataClass.GetIntValue(DbHelp.ExecuteScalar(sql));
            return result;
        }

        /// <summary>
        /// SQLite：字段名→参数类型，只含TblFields中表里有的列
        /// </summary>
        protected void GetTbFieldTypeDict()
        {
            TbFieldTypeDict = new Dictionary<string, DbType>();
            foreach (string fd in TblFields)
            {
                if (!_tbl.Columns.Contains(fd)) continue;
                Type t = _tbl.Columns[fd].DataType;
                if (t == typeof(string)) TbFieldTypeDict.Add(fd, DbType.String);
                else if (t == typeof(DateTime)) TbFieldTypeDict.Add(fd, DbType.DateTime);
                else if (t == typeof(bool)) TbFieldTypeDict.Add(fd, DbType.Boolean);
                else if (t == typeof(decimal)) TbFieldTypeDict.Add(fd, DbType.Decimal);
                else if (t == typeof(double) || t == typeof(float)) TbFieldTypeDict.Add(fd, DbType.Double);
                else TbFieldTypeDict.Add(fd, DbType.Int64);
            }
        }

        /// <summary>
        /// SQLite：在一个事务里删除、插入、修改，只写TblFields中的字段
        /// </summary>
        /// <returns>修改的行数</returns>
        public virtual int SaveData_Sqlite()
        {
            int rtnInt = 0;
            if (CheckData())
            {
                DbHelp.BEGINTRANSACTION();
                try
                {
                    string[] fds = TbFieldTypeDict.Keys.ToArray();
                    string setSql = string.Join(",", fds.Where(f => f != IdName).Select(f => "[" + f + "]=@" + f));
                    string insSql = "Insert Into " + TableName + " ([" + string.Join("],[", fds) + "]) Values (@" + string.Join(",@", fds) + ")";
                    foreach (DataRow dr in _tbl.Select(null, null, DataViewRowState.Deleted))
                    {
                        rtnInt += RunSql_Sqlite("Delete From " + TableName + " Where [" + IdName + "]=@" + IdName, dr, new[] { IdName }, DataRowVersion.Original);
                    }
                    foreach (DataRow dr in _tbl.Select(null, null, DataViewRowState.Added))
                    {
                        rtnInt += RunSql_Sqlite(insSql, dr, fds, DataRowVersion.Current);
                    }
                    foreach (DataRow dr in _tbl.Select(null, null, DataViewRowState.ModifiedCurrent))
                    {
                        rtnInt += RunSql_Sqlite("Update " + TableName + " Set " + setSql + " Where [" + IdName + "]=@" + IdName, dr, fds, DataRowVersion.Current);
                    }
                    DbHelp.COMMIT();
                    // AcceptChanges runs only after the commit. After a rollback the DataTable
                    // still holds its pending changes, and the method returns 0.
                    _tbl.AcceptChanges();
                    DataChangeYn = false;
                }
                catch (Exception ee)
                {
                    DbHelp.ROLLBACK();
                    rtnInt = 0;
                    commonClass.ShowOkBox("出现错误：" + ee.Message);
                }
            }
            return rtnInt;
        }

        /// <summary>
        /// Binds one parameter per field from the requested row version. A field missing from
        /// TbFieldTypeDict is typed Int32. The command runs on bxInit.HrConn, not on the OleDb
        /// connection.
        /// </summary>
        int RunSql_Sqlite(string sql, DataRow dr, string[] fds, DataRowVersion ver)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, bxInit.HrConn))
            {
                foreach (string fd in fds)
                {
                    cmd.Parameters.Add("@" + fd, TbFieldTypeDict.ContainsKey(fd) ? TbFieldTypeDict[fd] : DbType.Int32).Value = dr[fd, ver];
                }
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Passing the view's RowFilter to Compute makes the sum cover only the rows currently
        /// visible. FieldName is placed into the expression as given.
        /// </summary>
        public virtual decimal GetColSum(string FieldName)
        {
            string str="Sum("+FieldName+")";
            decimal result = dataClass.GetDecimalValue(Tbl.Compute(str, dView.RowFilter));
            return result;
        }

        #region 定义成员
        /// <summary>
        /// Replaced by InitTbl or a subclass loader, which also builds its commands.
        /// </summary>
        protected OleDbDataAdapter dap = new OleDbDataAdapter();
        protected DataTable _tbl = new DataTable();
        /// <summary>
        /// -1 means no row position has been set.
        /// </summary>
        protected int _RowIndex = -1;
        protected int _id = -1;
        /// <summary>
        /// The key column used by AddNew, SetAddRowId, GetMaxId and the SQLite statements.
        /// </summary>
        protected string _IdName = "id";
        /// <summary>
        /// Null makes InitGridSql return its default empty-result template.
        /// </summary>
        protected string _initGridSql = null;
        // SQLite：表中实际的字段（不含联接来的列）
        protected string[] TblFields = null;
        /// <summary>
        /// Built by GetTbFieldTypeDict. It must exist before SaveData_Sqlite or RunSql_Sqlite is
        /// used.
        /// </summary>
        protected Dictionary<string, DbType> TbFieldTypeDict = null;
        #endregion

    }
}
