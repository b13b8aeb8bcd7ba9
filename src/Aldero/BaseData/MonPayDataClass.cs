/*
 * Holds one month's monPay rows, joined with the jbxx columns listed in a grid design file, for
 * one department and an optional filter. LoadData fills the table and records the year, month,
 * department and filter it used, and AutoWrite and WriteFromGz read those recorded values, so
 * LoadData must run before them. Amounts can be zeroed, taken from the payment standards valid
 * that month, copied from the month's payroll, or recalculated as back pay. GrYn picks which half,
 * personal or company, is summed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Aldero.BaseData
{
    /// <summary>
    /// 社保月缴纳明细：每人每月一行 monPay，连同表格设计文件里的 jbxx 栏目
    /// </summary>
    internal class MonPayDataClass : BxBaseClass
    {
        private string jbxxSql;
        private int old_dwCode;
        private int old_year;
        private int old_mon;
        /// <summary>
        /// Starts as a value that differs from the default empty filter, so the first LoadData call
        /// with that filter still reloads.
        /// </summary>
        private string old_AdvFilterSql = "***";

        //当月适用的缴纳标准
        private DataTable jnbzTbl;
        /// <summary>
        /// Maps a jnbz MainId to its row index in jnbzTbl. If a person has several matching
        /// standards, the last row read wins.
        /// </summary>
        private Dictionary<int, int> jnbzDict;

        private static readonly string[] grFields = { "m_ylbx_gr", "m_sybx_gr", "m_yb_gr" };
        private static readonly string[] qyFields = { "m_ylbx_qy", "m_sybx_qy", "m_yb_qy", "m_gs_qy", "m_shengyu_qy" };

        /// <summary>
        /// 个人缴纳(true)或企业缴纳(false)
        /// </summary>
        public bool GrYn = true;

        public MonPayDataClass(string GridViewFile)
        {
            _TableName = "monPay";
            // The 1<>1 condition returns no rows, so this query only supplies the column layout,
            // and {0} becomes the jbxx column list.
            string SqlStr = "Select {0}, m.* From jbxx As j Inner Join monPay As m On (j.id=m.MainId) Where 1<>1";

            //取表头用Sql
            ShowGridClass sgc = new ShowGridClass();
            jbxxSql = sgc.GetJbxxFieldSql(GridViewFile);

            SqlStr = string.Format(SqlStr, jbxxSql);
            sgc = null;

            string[] cols = new string[] { "id", "MainId", "theYear", "theMon", "m_ylbx_gr", "m_sybx_gr", "m_yb_gr",
                "m_ylbx_qy", "m_sybx_qy", "m_yb_qy", "m_gs_qy", "m_shengyu_qy" };

            string[] fileds = new string[] { "m_ylbx_gr", "m_sybx_gr", "m_yb_gr",
                "m_ylbx_qy", "m_sybx_qy", "m_yb_qy", "m_gs_qy", "m_shengyu_qy" };

            InitTbl(SqlStr, "id", fileds, cols, new string[] { "id" });

            // ISNULL makes an empty amount count as 0, so 100, null and 50 give a real_grhj of
            // 150.
            AddExpColumn("real_grhj", "ISNULL(m_ylbx_gr,0)+ISNULL(m_sybx_gr,0)+ISNULL(m_yb_gr,0)");
            AddExpColumn("real_qyhj", "ISNULL(m_ylbx_qy,0)+ISNULL(m_sybx_qy,0)+ISNULL(m_yb_qy,0)+ISNULL(m_gs_qy,0)+ISNULL(m_shengyu_qy,0)");
        }

        /// <summary>
        /// 读入某年月某部门的数据，年月部门和筛选条件都没变时不重读，返回 0
        /// </summary>
        public int LoadData(int theYear, int theMon, int dwCode, string AdvFilterSql = "")
        {
            // Nothing is reloaded when all four inputs match the last load. A reload that finds no
            // rows also returns 0.
            if (theYear != old_year || theMon != old_mon || dwCode != old_dwCode || AdvFilterSql != old_AdvFilterSql)
            {
                string SqlStr = "Select {1}, m.* From {0} Inner Join monPay As m On (j.id=m.MainId And m.theYear=? And m.theMon=?)";

                // The department query has its own {0} slot for the jbxx columns and must expose
                // the alias j, because the outer join uses j.id.
                string Sql1 = dataClass.GetDwJbxxSql(dwCode, theYear, theMon, AdvFilterSql);
                Sql1 = string.Format(Sql1, jbxxSql);

                SqlStr = string.Format(SqlStr, Sql1, jbxxSql);

                dap.SelectCommand.CommandText = SqlStr;
                dap.SelectCommand.Parameters.Clear();
                // The ? placeholders are positional, so the year must be added before the month.
                dap.SelectCommand.Parameters.AddWithValue("theYear", theYear);
                dap.SelectCommand.Parameters.AddWithValue("theMon", theMon);
                _tbl.Clear();
                dap.Fill(_tbl);

                old_dwCode = dwCode;
                old_year = theYear;
                old_mon = theMon;
                old_AdvFilterSql = AdvFilterSql;
                // Clearing the cached standards forces AutoWrite to read them again for the new
                // month.
                jnbzTbl = null;

                MaxId = GetMaxId();
                DataChangeYn = false;
                return _tbl.Rows.Count;
            }
            return 0;
        }

        /// <summary>
        /// 读入部门当月在册而本月还没有缴纳记录的人员，返回读入人数
        /// </summary>
        public int AppendData(int theYear, int theMon, int dwCode)
        {
            HashSet<int> hashSet = new HashSet<int>();

            dataClass.BeforeAppendData(hashSet, _tbl, dap, "MainId");

            // The left join together with Isnull(m.MainId) keeps only people from the jbxx query
            // who have no monPay row for that year and month.
            string sql_new = "Select j.id As MainId,{1} From {0} Left Join (Select MainId From monPay Where theYear=? And theMon=?) As m On j.id=m.MainId Where Isnull(m.MainId)";

            string sql_jbxx = JbxxDataClass.GetJbxxDataSql(theYear, theMon, theYear, theMon, dwCode);
            sql_jbxx = string.Format(sql_jbxx, jbxxSql);

            sql_new = string.Format(sql_new, sql_jbxx, jbxxSql);

            DataTable tempTb = dataClass.FillTable(sql_new, theYear, theMon);
            // The query returns neither year nor month, so both columns are added and filled in
            // before the rows are appended.
            tempTb.Columns.Add("theYear", typeof(int));
            tempTb.Columns.Add("theMon", typeof(int));
            foreach (DataRow dr in tempTb.Rows)
            {
                dr["theYear"] = theYear;
                dr["theMon"] = theMon;
            }

            // Removing every "j." prefix turns the select list into bare names, so "j.xm,j.kqbh"
            // becomes xm and kqbh.
            string[] jbxxFields = jbxxSql.Replace("j.", "").Split(',');
            string[] insertToFields = new string[] { "theYear", "theMon", "MainId" }.Concat(jbxxFields).ToArray();

            return dataClass.AppendTable(tempTb, _tbl, insertToFields, "MainId", hashSet, ref _maxId);
        }

        /// <summary>
        /// 第 rowIndex 行填零(zeroYn)或填写当月适用的缴纳标准；grYn 为个人部分，否则为企业部分
        /// </summary>
        public void AutoWrite(bool zeroYn, bool grYn, int rowIndex)
        {
            DataRowView drv = dView[rowIndex];
            string[] fields = grYn ? grFields : qyFields;
            if (zeroYn)
            {
                foreach (string f in fields)
                {
                    drv[f] = 0m;
                }
            }
            else
            {
                if (jnbzTbl == null)
                {
                    // 标准的起止年月包含当月(按 年*12+月 比较)
                    string sql = "Select MainId,ylbx_gr,sybx_gr,yb_gr,ylbx_qy,sybx_qy,yb_qy,gs_qy,shengyu_qy From jnbz Where qsYear*12+qsMon<=? And zzYear*12+zzMon>=?";
                    // Counting months as year*12+month lets one comparison cross year boundaries.
                    // Month 12 of year Y gives Y*12+12, which is below (Y+1)*12+1 for month 1 of
                    // the next year.
                    int ym = old_year * 12 + old_mon;
                    jnbzTbl = dataClass.FillTable(sql, ym, ym);
                    jnbzDict = new Dictionary<int, int>();
                    for (int i = 0; i < jnbzTbl.Rows.Count; i++)
                    {
                        jnbzDict[dataClass.GetIntValue(jnbzTbl.Rows[i]["MainId"])] = i;
                    }
                }
                int MainId = dataClass.GetIntValue(drv["MainId"]);
                // 没有缴纳标准的人员不改动
                if (!jnbzDict.ContainsKey(MainId))
                {
                    // Returns before EndEdit, leaving the row unchanged.
                    return;
                }
                DataRow dr = jnbzTbl.Rows[jnbzDict[MainId]];
                foreach (string f in fields)
                {
                    // m_ylbx_gr 对应标准的 ylbx_gr
                    drv[f] = dataClass.GetDecimalValue(dr[f.Substring(2)]);
                }
            }
            drv.EndEdit();
        }

        /// <summary>
        /// 从本月工资表读入个人实际扣缴的养老、失业、医疗保险，返回读入人数
        /// </summary>
        public int WriteFromGz()
        {
            string sql = "Select MainId,Sum({0}) As {0},Sum({1}) As {1},Sum({2}) As {2} From gzData Where yfYear=? And yfMonth=? Group By MainId";
            sql = string.Format(sql, BxConst.FieldNameConst.gz_ylj, BxConst.FieldNameConst.gz_syj, BxConst.FieldNameConst.gz_ybj);
            // Payroll amounts are summed per person for the year and month of the last LoadData
            // call.
            DataTable tb = dataClass.FillTable(sql, old_year, old_mon);
            Dictionary<int, int> dict = dataClass.GetIdToDict(tb, "MainId");
            // Listed in the same order as grFields: pension, unemployment, medical.
            string[] gzFields = { BxConst.FieldNameConst.gz_ylj, BxConst.FieldNameConst.gz_syj, BxConst.FieldNameConst.gz_ybj };
            return dataClass.AppendDataFromOtherTable(dView, tb, "MainId", dict, gzFields, grFields);
        }

        /// <summary>
        /// 本月补差：本年1月到本月应缴减去本月以前已缴(已存盘的)，写入本月各人的缴纳额
        /// </summary>
        public void AutoWriteBucha(int theYear, int theMon)
        {
            // 补差只算本表中的人员
            DbHelp.FillTempIdTable(dView, "MainId");
            BuChaDataClass buCha = new BuChaDataClass();
            buCha.MakeBuChaData(theYear, 1, theMon, -1, theMon - 1);
            buCha.CalcBuCha(Tbl);
        }

        public override string[] GetSumFields()
        {
            // GrYn picks either the personal or the company amounts, each with its matching total
            // column.
            if (GrYn)
            {
                return new string[] { "m_ylbx_gr", "m_sybx_gr", "m_yb_gr", "real_grhj" };
            }
            return new string[] { "m_ylbx_qy", "m_sybx_qy", "m_yb_qy", "m_gs_qy", "m_shengyu_qy", "real_qyhj" };
        }
    }
}
