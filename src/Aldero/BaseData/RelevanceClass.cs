/*
 * Edits the ztbh column of active Jbxx people for one unit. It also supplies the id-to-name list
 * of account sets used to show that column as a combo box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Aldero.BaseData;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    class RelevanceClass:BxBaseClass
    {

        public RelevanceClass()
        {
            this._TableName = "jbxx";
            string sSql = "Select * From jbxx Where 1<>1";
            string[] txtFldNames = new string[] {"ztbh" };
            // ztbh is the only form and grid field passed to InitTbl.
            this.InitTbl(sSql,"id",txtFldNames,txtFldNames,new string[]{"id"});
        }

        /// <summary>
        /// 获得账套名称，用于绑定账套编号列
        /// </summary>
        public void GetGzztBs()
        {
            string sSql = "Select ztmc,ztyy,id From gzztMc";
            DataTable tbl = dataClass.FillTable(sSql);
            BindingSource myBindingSource = new BindingSource();
            myBindingSource.DataSource = tbl;
        }
        public void LoadData(int dwCode, string AdvFilterSql = "")
        {
            string sSql = "";
                // AdvFilterSql is pasted directly after "j.statue=1", so it must be empty or begin
                // with an operator such as And. The unit query becomes derived table d and must
                // expose MainId and dwCode.
                sSql = "Select j.*,d.dwCode From jbxx As j Inner Join ({0}) As d On (j.id=d.MainId) Where j.statue=1 {1} ";
                string jbxxSql = dataClass.GetDwSql(dwCode, 3000, 12);
                sSql = string.Format(sSql, jbxxSql, AdvFilterSql);
            dap.SelectCommand.CommandText = sSql;
            // Every call queries again. Clearing first replaces the previous rows instead of
            // adding to them.
            _tbl.Rows.Clear();
            dap.Fill(_tbl);
            this.DataChangeYn = false;
        }


        /// <summary>
        /// 填充账套名称列
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Dictionary<Int16, string>> SpecialComboxCols()
        {
            Dictionary<Int16, string> colData1 = new Dictionary<Int16, string>();
            Dictionary<string, Dictionary<Int16, string>> specialComboxCols = new Dictionary<string, Dictionary<Int16, string>>();

            string sSql = "Select * From gzztMc";
            DataTable tbl = dataClass.FillTable(sSql);
            foreach (DataRow drow in tbl.Rows)
            {
                // Keys are Int16 ids. Convert.ToInt16 throws for an id above 32767, and Add throws
                // on a repeated id.
                colData1.Add(Convert.ToInt16(drow["id"]), drow["ztmc"].ToString());
            }
            specialComboxCols.Add("ztbh", colData1);
            return specialComboxCols;
        }
    }
}
