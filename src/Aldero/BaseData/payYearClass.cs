/*
 * Compares, per person and year, the monthly amounts of one monpay column with a yearly total
 * built by BuChaDataClass.MakeJn_y. LoadData fills temp_id with the unit's people for that year
 * and loads their person columns and pay_sum_y. It then merges in a crosstab giving pay1 to pay12
 * by month. pay_sum_s adds up the months, and cha is pay_sum_y minus pay_sum_s.
 */
using System.Collections.Generic;
using System.Linq;



namespace Aldero.BaseData
{
    class payYearClass : BxBaseClass
    {
        private int old_year;
        private int old_dwCode;
        private string old_FieldName;
        /// <summary>
        /// Maps each accepted monpay column to the column of the yearly query that gives pay_sum_y.
        /// LoadData loads nothing for any other name.
        /// </summary>
        private Dictionary<string, string> FieldNameDict;

        private string jbxxSql;

        public payYearClass(string GridViewFile)
        {
            _TableName = "pay_year";
            string SqlStr = "select {0},p.id,p.pay1,p.pay2,p.pay3,p.pay4,p.pay5,p.pay6,p.pay7,p.pay8,p.pay9,p.pay10,p.pay11,p.pay12,p.pay_sum_y from jbxx as j inner join (select * from pay_year where  1<>1) as p on j.id=p.id";

            //取表头用Sql
            ShowGridClass sgc = new ShowGridClass();
            jbxxSql = sgc.GetJbxxFieldSql(GridViewFile);

            SqlStr = string.Format(SqlStr, jbxxSql);
            sgc = null;

            // This class builds its own adapter; the inner 1<>1 select returns the schema only.
            dap = new System.Data.OleDb.OleDbDataAdapter(SqlStr, bxInit.conn);

            dap.FillSchema(_tbl, System.Data.SchemaType.Mapped);
            dap.Fill(_tbl);
            // The id key lets the later Merge match crosstab rows to loaded rows.
            _tbl.PrimaryKey = new System.Data.DataColumn[] { _tbl.Columns["id"] };

            string pay_sum_s = "ISNULL(pay1,0)+ISNULL(pay2,0)+ISNULL(pay3,0)+ISNULL(pay4,0)+ISNULL(pay5,0)+ISNULL(pay6,0)+ISNULL(pay7,0)+ISNULL(pay8,0)+ISNULL(pay9,0)+ISNULL(pay10,0)+ISNULL(pay11,0)+ISNULL(pay12,0)";
            this.AddExpColumn("pay_sum_s", pay_sum_s);

            string ChaStr = "ISNULL(pay_sum_y,0)-ISNULL(pay_sum_s,0)";
            this.AddExpColumn("cha", ChaStr);

            SetSumFieldDict();

        }

        public override System.Data.DataRow AddNew()
        {
            return null;
        }

        public int LoadData(int theYear, int dwCode, string FieldName)
        {
            if (theYear != old_year || dwCode != old_dwCode || FieldName!=old_FieldName )
            {
                // A null or unknown FieldName returns 0 and leaves the table and the cached filter
                // untouched.
                if (FieldName == null || !this.FieldNameDict.ContainsKey(FieldName))
                {
                    return 0;
                }
                //
                //责统计表符合人员到统计人员临时表
                //
                string sqlDel = "Insert into {0} Select id From {1}";

                string Sql2 = JbxxDataClass.GetJbxxDataSql(theYear, 1, theYear, 12, dwCode);
                // "xm" fills the template's column slot; only the ids are inserted.
                Sql2 = string.Format(Sql2, "xm");

                sqlDel = string.Format(sqlDel, "temp_id", Sql2);

                // temp_id is emptied and then refilled with the ids of people in the unit during
                // months 1 to 12 of theYear.
                DbHelp.ExecuteNonQuery("Delete * from temp_id");
                DbHelp.ExecuteNonQuery(sqlDel);
                //
                //填充数据
                //
                string SqlStr = "TRANSFORM sum({0}) as ylbx select id from (select t.id,m.{0},m.theMon From {1} as t Left Join monpay as m on t.id=m.MainId where m.theYear={2}) group by id Pivot 'pay'+cstr(theMon)";
                // FieldName is inserted into the SQL as is; only names found in FieldNameDict get
                // this far. The result has one row per id and a column per month that has monpay
                // rows.
                SqlStr = string.Format(SqlStr, FieldName, "temp_id", theYear);
                dap.SelectCommand.CommandText = SqlStr;

                System.Data.DataTable tb = new System.Data.DataTable();
                dap.FillSchema(tb, System.Data.SchemaType.Mapped);
                // The pivoted months take the types of the columns they are merged into.
                foreach (System.Data.DataColumn dc in tb.Columns)
                {
                    dc.DataType = _tbl.Columns[dc.ColumnName].DataType;
                }
                dap.Fill(tb);
                tb.PrimaryKey = new System.Data.DataColumn[] { tb.Columns["id"] };

                //填充 pay_sum_y
                string sql1 = BuChaDataClass.MakeJn_y(theYear, 1, 12);
                
                Sql2 = "Select j.id,{3},N.{0} As pay_sum_y From (Select j.id,{3} From jbxx As j Inner Join {2} As t On j.id=t.id) AS j Left Join  ({1}) as N  On j.id=N.MainId";

                // {0} is the yearly column mapped from FieldName, {1} the MakeJn_y subquery for
                // months 1 to 12, and {3} the jbxx columns.
                Sql2 = string.Format(Sql2, this.FieldNameDict[FieldName], sql1, "temp_id",jbxxSql);

                dap.SelectCommand.CommandText = Sql2;
                _tbl.Clear();
                // Clear followed by Fill replaces all rows with the person columns and pay_sum_y.
                dap.Fill(_tbl);

                // Merge matches rows by the id key and fills pay1 to pay12. An id found only in
                // the crosstab would be added as a new row.
                this.Tbl.Merge(tb);

                old_dwCode = dwCode;
                old_year = theYear;
                old_FieldName = FieldName;

                return _tbl.Rows.Count;
            }
            return 0;
        }

        private void SetSumFieldDict()
        {
            string[] oldFieldName = new string[] {"m_ylbx_gr", "m_ylbx_qy", "m_sybx_gr", "m_sybx_qy", "m_yb_gr", 
                                                    "m_yb_qy", "m_gs_qy", "m_shengyu_qy"};

            string[] newFieldName = new string[] {"yl_gr_y", "yl_qy_y", "sy_gr_y", "sy_qy_y", "yb_gr_y", 
                                                    "yb_qy_y", "gs_qy_y", "sh_qy_y"};

            this.FieldNameDict = new Dictionary<string, string>();

            for (int i = 0; i < oldFieldName.Length; i++)
            {
                this.FieldNameDict.Add(oldFieldName[i], newFieldName[i]);
            }
        }

        public override string[] GetSumFields()
        {
            // The list includes the expression columns pay_sum_s and cha.
            string[] sumFields = new string[] { "pay1", "pay2", "pay3", "pay4", "pay5", "pay6",
                                                 "pay7", "pay8", "pay9", "pay10", "pay11", "pay12",
                                                 "pay_sum_y", "pay_sum_s", "cha" };
            return sumFields;
        }
    }
}
