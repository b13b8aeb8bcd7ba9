/*Bx参保地操作类*/
using System.Data;
using System.Collections.Generic;
using ObvoTra;

using ListCombo = ObvoTra.exGrid.ListCombo;

namespace Aldero.BaseData
{
    /// <summary>
    /// Works on the cbd table's id, name, qsMonth and zzMonth columns. It uses its own loader
    /// instead of InitTbl.
    /// </summary>
    class CbdClass : BxBaseClass
    {
        public CbdClass()
        {
            _TableName = "cbd";
            string sql = "select id,name,qsMonth,zzMonth from "+TableName;
            OpenData(sql);
        }

        /// <summary>
        /// Loads only the row whose id equals cbd, so Count is 0 or 1.
        /// </summary>
        public CbdClass(int cbd)
        {
            _TableName = "cbd";
            string sql = "select id,name,qsMonth,zzMonth from " + TableName +" where id="+cbd.ToString();
            OpenData(sql);
        }

        /// <summary>
        /// Builds the same adapter setup as InitTbl, but a load error propagates to the caller. No
        /// change handlers are registered, so edits here don't set DataChangeYn.
        /// </summary>
        private void OpenData(string sql)
        {
            dap = new System.Data.OleDb.OleDbDataAdapter(sql, bxInit.conn);
            dap.FillSchema(_tbl, SchemaType.Mapped);
            dap.Fill(_tbl);
            this.Tbl.PrimaryKey = new DataColumn[] { this.Tbl.Columns["id"] };
            string []UpdateFields = new string[]{"name", "qsMonth", "zzMonth"};
            dap.UpdateCommand = dataClass.GetUpdateCommand(this.Tbl, TableName, UpdateFields, new string[] { "id" });
            // The insert uses the update field list, which leaves id out, so inserted rows take
            // their id from the database.
            dap.InsertCommand = dataClass.GetInsertCommand(this.Tbl, TableName, UpdateFields, "");
            dap.DeleteCommand = dataClass.GetDeleteCommand(this.Tbl, TableName, new string[] { "id" });
        }

        /// <summary>
        /// Doesn't touch MaxId or id. New rows only get the default month range 1 to 12.
        /// </summary>
        public override DataRow AddNew()
        {
            DataRow newr = _tbl.NewRow();
            newr["qsMonth"] = 1;
            newr["zzMonth"] = 12;
            _tbl.Rows.Add(newr);
            return newr;
        }

        /// <summary>
        /// Scans backwards because deleting an Added row removes it from Rows. Rows with an empty
        /// name are deleted, not reported. A modified row deleted this way is marked Deleted and is
        /// removed from the database on the next save.
        /// </summary>
        public override bool CheckData()
        {
             List<string> errList = new List<string>();
            for (int i = this.Tbl.Rows.Count - 1; i >= 0; i--)
            {
                DataRow dr = this.Tbl.Rows[i];
                if (dr.RowState == DataRowState.Added || dr.RowState == DataRowState.Modified)
                {
                    if (dr["name"].ToString() != "")
                    {
                        if (dr["name"].ToString() == "")
                        {
                            errList.Add("第" + (i + 1).ToString() + "行未填写参保地名称");
                        }
                    }
                    else
                    {
                        dr.Delete();
                    }
                }
            }
            return commonClass.ShowErrForm(errList);
        }

        #region 属性

        /// <summary>
        /// Builds id/name pairs in table row order for a combo list, freshly on each read.
        /// </summary>
        public List<ListCombo> Lists
        {
            get
            {
                List<ListCombo> cboLists = new List<ListCombo>();
                int count = Count;
                for (int i = 0; i < count; i++)
                {
                    cboLists.Add(new ListCombo(this._tbl.Rows[i]["id"].ToString(), this.Tbl.Rows[i]["name"].ToString()));
                }

                return cboLists;
            }
        }

        /// <summary>
        /// Builds a fresh id-to-name map on each read. The primary key on id keeps the keys unique.
        /// </summary>
        public Dictionary<int, string> CbdDicts
        {
            get
            {
                Dictionary<int, string> cbdDict = new Dictionary<int, string>();
                int count = Count;
                for (int i = 0; i < count; i++)
                {
                    cbdDict.Add(dataClass.GetIntValue(this._tbl.Rows[i]["id"]), this.Tbl.Rows[i]["name"].ToString());
                }

                return cbdDict;
            }
        }
        #endregion
    }

}
