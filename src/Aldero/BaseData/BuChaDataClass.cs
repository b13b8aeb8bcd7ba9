/*
 * Builds a supplementary-payment ledger: for each selected person and a month range of one year,
 * it compares the contributions due under the standards with what was actually paid. MakeBuChaData
 * fills the temp_id table with person ids. MakeJn_y expands those ids into one row per active
 * month and returns a summing query. The joined result goes into _tbl, whose expression columns
 * compute totals and due-minus-paid differences. CalcBuCha copies those differences into a monthly
 * payment table, and ClearTempData empties both temporary tables afterwards.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace Aldero.BaseData
{
    /// <summary>
    /// 补差明细账页类
    /// </summary>
    class BuChaDataClass : BxBaseClass
    {
        /// <summary>
        /// 补差明细账页类构造器
        /// </summary>
        public BuChaDataClass()
        {
            _TableName = "";
            // The condition 1<>1 matches no rows, so this only fetches the buCha column layout for
            // the ledger table.
            string sql = "select [grbh],[xm],[sfzhm],[shx],[MainId],[ys],[yl_gr_y],[sy_gr_y],[yb_gr_y],[yl_gr_s],[sy_gr_s],[yb_gr_s],[yl_qy_y],[sy_qy_y],[yb_qy_y],[yl_qy_s],[sy_qy_s],[yb_qy_s],[gs_qy_y],[sh_qy_y],[gs_qy_s],[sh_qy_s] from [buCha] where 1<>1";
            _tbl = dataClass.FillTable(sql); //创建表来生成字段。

            // Suffix _y is the amount due by standard and _s is the amount paid; ISNULL treats a
            // missing amount as zero.
            AddExpColumn("gr_y_hj", "ISNULL(yl_gr_y,0)+ISNULL(sy_gr_y,0)+ISNULL(yb_gr_y,0)");
            AddExpColumn("gr_s_hj", "ISNULL(yl_gr_s,0)+ISNULL(sy_gr_s,0)+ISNULL(yb_gr_s,0)");
            // Each difference is due minus paid, e.g. yl_gr_y 300 and yl_gr_s 200 give c_ylbx_gr
            // 100; a negative value means overpaid.
            AddExpColumn("c_ylbx_gr", "ISNULL(yl_gr_y,0)-ISNULL(yl_gr_s,0)");
            AddExpColumn("c_sybx_gr", "ISNULL(sy_gr_y,0)-ISNULL(sy_gr_s,0)");
            AddExpColumn("c_yb_gr", "ISNULL(yb_gr_y,0)-ISNULL(yb_gr_s,0)");
            // Built from the difference columns above, so it equals gr_y_hj minus gr_s_hj.
            AddExpColumn("c_gr_hj", "ISNULL(c_ylbx_gr,0)+ISNULL(c_sybx_gr,0)+ISNULL(c_yb_gr,0)");

            AddExpColumn("qy_y_hj", "ISNULL(yl_qy_y,0)+ISNULL(sy_qy_y,0)+ISNULL(yb_qy_y,0)+ISNULL(gs_qy_y,0)+ISNULL(sh_qy_y,0)");
            AddExpColumn("qy_s_hj", "ISNULL(yl_qy_s,0)+ISNULL(sy_qy_s,0)+ISNULL(yb_qy_s,0)+ISNULL(gs_qy_s,0)+ISNULL(sh_qy_s,0)");
            AddExpColumn("c_ylbx_qy", "ISNULL(yl_qy_y,0)-ISNULL(yl_qy_s,0)");
            AddExpColumn("c_sybx_qy", "ISNULL(sy_qy_y,0)-ISNULL(sy_qy_s,0)");
            AddExpColumn("c_yb_qy", "ISNULL(yb_qy_y,0)-ISNULL(yb_qy_s,0)");
            AddExpColumn("c_gs_qy", "ISNULL(gs_qy_y,0)-ISNULL(gs_qy_s,0)");
            AddExpColumn("c_sh_qy", "ISNULL(sh_qy_y,0)-ISNULL(sh_qy_s,0)");
            AddExpColumn("c_qy_hj", "ISNULL(c_ylbx_qy,0)+ISNULL(c_sybx_qy,0)+ISNULL(c_yb_qy,0)+ISNULL(c_gs_qy,0)+ISNULL(c_sh_qy,0)");

        }

        public void MakeBuChaData(int theYear, int qsMon, int zzMon, int dwCode, int paidZzMon = -1)
        {

            string sql = "";
            // With dwCode -1, temp_id is not rebuilt and keeps whatever ids an earlier call left
            // in it.
            if (dwCode!=-1)
            {
                string insertSql = "Insert Into {0} Select id From {1}";
                sql = JbxxDataClass.GetJbxxDataSql(theYear, qsMon, theYear, zzMon, dwCode);
                sql = string.Format(sql, "xm");
                insertSql = string.Format(insertSql, "temp_id", sql);

                // Emptied first so ids from a previous selection are not mixed in.
                DbHelp.ExecuteNonQuery("Delete * from temp_id");
                DbHelp.ExecuteNonQuery(insertSql);
            }
            string monSql = "SELECT MainId,SUM(m_ylbx_gr) AS yl_gr_s,SUM(m_sybx_gr) AS sy_gr_s,SUM(m_yb_gr) AS yb_gr_s,SUM(m_ylbx_qy) AS yl_qy_s,SUM(m_sybx_qy) AS sy_qy_s,SUM(m_yb_qy) AS yb_qy_s,SUM(m_gs_qy) AS gs_qy_s,SUM(m_shengyu_qy) AS sh_qy_s FROM (Select m.* From monPay As m Inner Join {3} as t on m.MainId=t.id WHERE m.theYear={0} and theMon>={1} and theMon<={2})  GROUP BY MainId";
            // paidZzMon, when given, sets a different last month for paid amounts, while the due
            // amounts still run from qsMon to zzMon.
            monSql = string.Format(monSql, theYear, qsMon, paidZzMon == -1 ? zzMon : paidZzMon, "temp_id");

            // This call fills the per-month temporary table that the returned query reads, so it
            // must run before the fill below.
            string mYearSql = MakeJn_y(theYear, qsMon, zzMon);

            // Paid sums are joined onto the due sums, which are then left-joined to people. A
            // person with no due rows therefore gets null for both due and paid, and every amount
            // reads as zero.
            sql = "Select j.id,j.shx,j.grbh,j.sfzhm,j.xm, m.yl_gr_y,m.sy_gr_y,m.yb_gr_y,m.yl_qy_y,m.sy_qy_y,m.yb_qy_y,m.gs_qy_y,m.sh_qy_y, m.yl_gr_s,m.sy_gr_s,m.yb_gr_s,m.yl_qy_s,m.sy_qy_s,m.yb_qy_s,m.gs_qy_s,m.sh_qy_s " +
                " From (select j.id,j.shx,j.grbh,j.sfzhm,j.xm From jbxx as j Inner Join {2} as t on j.id=t.id) AS j Left join "+
                " (select m.yl_gr_s,m.sy_gr_s,m.yb_gr_s,m.yl_qy_s,m.sy_qy_s,m.yb_qy_s,m.gs_qy_s,m.sh_qy_s,N.*  From ({1}) as N left join ({0}) as m on N.MainId=M.MainId ) As M "+
                " on j.id=M.MainId";
            sql = string.Format(sql, monSql, mYearSql, "temp_id");

            dap = new OleDbDataAdapter(sql, bxInit.conn);
            dap.SelectCommand.CommandText = sql;
            // Cleared so repeated calls replace the rows rather than append to them.
            _tbl.Clear();
            dap.Fill(_tbl);

        }
        /// <summary>
        /// Returns SQL without running it. The temporary month table it fills must stay intact
        /// until that SQL is executed. If qsMon is greater than zzMon, no months are inserted and
        /// the query yields no rows.
        /// </summary>
        public static string MakeJn_y(int theYear, int qsMon, int zzMon)
        {
            string sql="Delete * from "+bxInit.temp_Jnbz_Mon;
            DbHelp.ExecuteNonQuery(sql);

            for (int theMon = qsMon; theMon <= zzMon; theMon++)
            {
                // Months are compared as year*12+month, e.g. March 2023 is 24279. A person counts
                // when statue is 1 and zjsj is on or before the month (or null), or when statue is
                // not 1 and jssj falls after the month.
                sql = "Insert Into {2} Select t.id,{0} as theYear,{1} as theMon From {3} as t  Inner Join jbxx As j on (j.id=t.id) where (j.statue=1 And (Year(j.zjsj)*12+Month(j.zjsj)<={0}*12+{1} Or Isnull(j.zjsj))) or (j.statue<>1 And Year(j.jssj)*12+Month(j.jssj)>{0}*12+{1}) ";
                sql = string.Format(sql, theYear, theMon, bxInit.temp_Jnbz_Mon, "temp_id");
                DbHelp.ExecuteNonQuery(sql);
            }

            // A jnbz row is added once for each listed month its qs-to-zz range covers, so a 100
            // standard covering three selected months adds 300.
            string mYearSql = "select MainId,SUM(ylbx_gr) AS yl_gr_y,SUM(sybx_gr) AS sy_gr_y,SUM(yb_gr) AS yb_gr_y,SUM(ylbx_qy) AS yl_qy_y "+
                    ",SUM(sybx_qy) As sy_qy_y,SUM(yb_qy) AS yb_qy_y,SUM(gs_qy) AS gs_qy_y,SUM(shengyu_qy) AS sh_qy_y "+
                    "FROM (Select b.* From {0} As t Inner Join jnbz As b  On (t.id=b.MainId and  b.qsYear*12+b.qsMon<=t.theYear*12+t.theMon and b.zzYear*12+b.zzMon>=t.theYear*12+t.theMon) )  Group by MainId";
            mYearSql = string.Format(mYearSql, bxInit.temp_Jnbz_Mon);
            return mYearSql;
        }

        /// <summary>
        /// Each id in dView must have a row in MonTable, or the dictionary lookup throws
        /// KeyNotFoundException. An empty MonTable is left untouched.
        /// </summary>
        public void CalcBuCha( DataTable MonTable)
        {
            if (MonTable.Rows.Count > 0)
            {
                Dictionary<int, int> dict = dataClass.GetIdToDict(MonTable, "MainId");

                for (int i = 0; i < dView.Count; i++)
                {
                    DataRowView drv = dView[i];
                    int id = dataClass.GetIntValue(drv["id"]);
                    // The dictionary maps MainId to a row index in MonTable.
                    DataRow dr = MonTable.Rows[dict[id]];

                    dr["m_ylbx_gr"] = dataClass.GetDecimalValue(drv["c_ylbx_gr"]);
                    dr["m_sybx_gr"] = dataClass.GetDecimalValue(drv["c_sybx_gr"]);
                    dr["m_yb_gr"] = dataClass.GetDecimalValue(drv["c_yb_gr"]);
                    dr["m_ylbx_qy"] = dataClass.GetDecimalValue(drv["c_ylbx_qy"]);
                    dr["m_sybx_qy"] = dataClass.GetDecimalValue(drv["c_sybx_qy"]);
                    dr["m_yb_qy"] = dataClass.GetDecimalValue(drv["c_yb_qy"]);
                    dr["m_gs_qy"] = dataClass.GetDecimalValue(drv["c_gs_qy"]);
                    dr["m_shengyu_qy"] = dataClass.GetDecimalValue(drv["c_sh_qy"]);
                }
            }

        }
        /// <summary>
        /// Empties both work tables that MakeBuChaData and MakeJn_y fill.
        /// </summary>
        public void ClearTempData()
        {
            string sql = "delete * from " + bxInit.temp_Jnbz_Mon;
            DbHelp.ExecuteNonQuery(sql);

            sql = "delete * from temp_id";
            DbHelp.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Lists the company columns first and then the personal ones. Each group runs due, due
        /// total, paid, paid total, differences and difference total.
        /// </summary>
        public override string[] GetSumFields()
        {
            string[] fld = { 
                                "yl_qy_y",
                                "sy_qy_y",
                                "yb_qy_y",
                                "gs_qy_y",
                                "sh_qy_y",
                                "qy_y_hj",
                                "yl_qy_s",
                                "sy_qy_s",
                                "yb_qy_s",
                                "gs_qy_s",
                                "sh_qy_s",
                                "qy_s_hj",
                                "c_ylbx_qy",
                                "c_sybx_qy",
                                "c_yb_qy",
                                "c_gs_qy",
                                "c_sh_qy",
                                "c_qy_hj",
                                "yl_gr_y",
                                "sy_gr_y",
                                "yb_gr_y",
                                "gr_y_hj",
                                "yl_gr_s",
                                "sy_gr_s",
                                "yb_gr_s",
                                "gr_s_hj",
                                "c_ylbx_gr",
                                "c_sybx_gr",
                                "c_yb_gr",
                                "c_gr_hj"
                            };
            return fld;
        }

        }

}
