/*
 * Loads detail tables for one person, identified by MainId. Each Report method runs a query and
 * replaces MxTbl with its result, so MxTbl holds only the last report loaded and is null before
 * the first call. ReportMonPay adds two computed total columns. ReportGz also returns column
 * descriptions for the pay fields it selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Aldero.BxStruct;

namespace Aldero.BaseData
{
    class LnmxClass
    {
        /// <summary>
        /// Shared by all Report methods; each call overwrites it.
        /// </summary>
        DataTable _mxTbl;
        public DataTable MxTbl
        {
            get
            {
                return _mxTbl;
            }
        }

        /// <summary>
        /// 公务员工 资历年统计明细
        /// </summary>
        public void ReportGz_Count(int id)
        {
            string sql = "Select theYear,count_gz1,count_gz2,count_gz3,count_gz4,count_gz5,count_gz6,count_gz7,count_gz8,count_gz9,count_gz10,count_gz11,count_gz12,count_gz_other,count_gz_sum,count_cq,count_pjgz From gz_count Where MainId=" + id.ToString();
            sql += " Order By theYear";
            _mxTbl = dataClass.FillTable(sql);
        }
        public void ReportMonPay(int id)
        {
            string sql = "Select theYear,theMon,m_ylbx_gr,m_sybx_gr,m_yb_gr,m_ylbx_qy,m_sybx_qy,m_yb_qy,m_gs_qy,m_shengyu_qy From monPay Where MainId=" + id.ToString() + " Order By theYear,theMon";
            _mxTbl = dataClass.FillTable(sql);
            DataColumn colHj = new DataColumn("real_grhj");
            colHj.DataType = Type.GetType("System.Decimal");
            // DataTable computes these expression columns itself and counts a null part as 0; for
            // example, 100, null and 20 give real_grhj 120.
            colHj.Expression = "ISNULL(m_ylbx_gr,0)+ISNULL(m_sybx_gr,0)+ISNULL(m_yb_gr,0)";
            _mxTbl.Columns.Add(colHj);
            colHj = new DataColumn("real_qyhj");
            colHj.DataType = Type.GetType("System.Decimal");
            colHj.Expression = "ISNULL(m_ylbx_qy,0)+ISNULL(m_sybx_qy,0)+ISNULL(m_yb_qy,0)+ISNULL(m_gs_qy,0)+ISNULL(m_shengyu_qy,0)";
            _mxTbl.Columns.Add(colHj);
        }
        /// <summary>
        /// 公务员工 资历年统计明细
        /// </summary>
        public List<SimpleColFieldInfo> ReportGz(int id)
        {
            // Selects every gzData field with gzFieldLb=1, whatever its date range or ledger.
            List<string> ZtFields = GzCommonClass.GetAllZtFieldSql();
            string band = string.Join(",", ZtFields.ToArray());
            string sql = "Select yfYear,yfMonth,"+band 
                                + " From gzData Where MainId=" + id.ToString();
            dataClass.FillTable(sql);
            _mxTbl = dataClass.FillTable(sql);
            string gzFieldSql = "Select kmmc,gzfield From gzKm";
            DataTable gzKm = dataClass.FillTable(gzFieldSql);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            // A gzfield repeated in gzKm makes Add throw.
            foreach (DataRow row in gzKm.Rows)
                dic.Add(row["gzField"].ToString(), row["kmmc"].ToString());

            List<SimpleColFieldInfo> info = new List<SimpleColFieldInfo>();
            SimpleColFieldInfo fd;
            fd = new SimpleColFieldInfo();
            fd.FieldName = "yfYear";
            fd.Title = "应发年度";
            fd.ColWidth = 5;
            info.Add(fd);

            fd = new SimpleColFieldInfo();
            fd.FieldName = "yfMonth";
            fd.Title = "月份";
            fd.ColWidth = 3;
            info.Add(fd);

            // Fields without a gzKm title are still in MxTbl but get no column description, so the
            // list describes only the titled fields, after year and month.
            foreach (string fdName in ZtFields)
            {
                if (dic.ContainsKey(fdName))
                {
                    fd = new SimpleColFieldInfo();
                    fd.FieldName = fdName;
                    fd.Title = dic[fdName];
                    fd.ColWidth = 8;
                    info.Add(fd);
                }
            }
            return info;
        }

        public void ReportKqMon(int id)
        {
            string sql = "select theYear,theMon,WillCqDays,RealCqDays,AsCqDays,AllLackDays,HolidayDays,XCqDays,LateEarLyNumber,OhterLackDays From kqMonData"
                        + " Where MainId=" + id.ToString() + " Order By theYear,theMon";
            _mxTbl = dataClass.FillTable(sql);
        }
    }
}
