/*
 * Edits the yearInfo table through the inherited BxBaseClass machinery. The constructor sets up
 * the query, ordered by qsny, with its column names and titles, and keys the table on id. CanDel
 * refuses to delete a saved row while jnbz still holds rows for that row's qsny year and month.
 * CheckData first discards added rows that lack qsny or zzny. It then checks the remaining rows in
 * qsny order for date order, gaps and overlaps, and limit ranges, collecting messages for
 * commonClass.ShowErrForm.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Aldero.BaseData
{
    internal class JfbxInfoClass : BxBaseClass
    {
        string SelectSql;

        public JfbxInfoClass()
        {
            _TableName = "yearInfo";
            SelectSql = "Select id,qsny,zzny,lastyear_pjgz,js_max,js_min,ylbx_js_max,ylbx_js_min,ylbx_qybl,ylbx_grbl,sybx_js_max,sybx_js_min,sybx_qybl,sybx_grbl,yb_js_max,yb_js_min,yb_qybl,yb_grbl,gs_js_max,gs_js_min,gs_qybl,shengyu_js_max,shengyu_js_min,shengyu_qybl From yearInfo ";

            string DtSql = SelectSql + " Order By qsny";
            // cNames lists the 23 selected columns other than id. cTitles repeats all 24 selected
            // column names, id included, so the titles are the raw column names.
            string[] cNames = { "qsny", "zzny", "lastyear_pjgz", "js_max", "js_min", "ylbx_js_max", "ylbx_js_min", "ylbx_qybl", "ylbx_grbl", "sybx_js_max", "sybx_js_min", "sybx_qybl", "sybx_grbl", "yb_js_max", "yb_js_min", "yb_qybl", "yb_grbl", "gs_js_max", "gs_js_min", "gs_qybl", "shengyu_js_max", "shengyu_js_min", "shengyu_qybl" };
            string[] cTitles = { "id", "qsny", "zzny", "lastyear_pjgz", "js_max", "js_min", "ylbx_js_max", "ylbx_js_min", "ylbx_qybl", "ylbx_grbl", "sybx_js_max", "sybx_js_min", "sybx_qybl", "sybx_grbl", "yb_js_max", "yb_js_min", "yb_qybl", "yb_grbl", "gs_js_max", "gs_js_min", "gs_qybl", "shengyu_js_max", "shengyu_js_min", "shengyu_qybl" };

            InitTbl(DtSql, "id", cNames, cTitles, new string[] { "id" });
            MaxId = GetMaxId();
        }
        /// <summary>
        /// Rows added and not yet saved can always be deleted. errTxt is written only when deletion
        /// is refused.
        /// </summary>
        protected override bool CanDel(DataRowView drv, ref string errTxt)
        {
            bool ok = true;
            if (drv.Row.RowState != DataRowState.Added)
            {
                DateTime qsny= Convert.ToDateTime(drv["qsny"]);
                if (HaveOtherData(qsny))
                {
                    errTxt = "在缴纳标准表里存在起始年月为" + qsny.ToString("yyyyMM") + "的记录,请在缴纳标准表里删除所有此起始年月的记录才能删除";
                    ok = false;
                }
            }
            return ok;
        }
        public override bool CheckData()
        {
            List<string> errColl = new List<string>();
            // The loop runs backwards because Delete on an Added row removes it from Rows at once,
            // which would shift later indexes in a forward loop.
            for (int i = _tbl.Rows.Count-1; i >=0 ; i--)
            {
                DataRow dr = _tbl.Rows[i];
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr.RowState==DataRowState.Added)
                    {
                        // Only new rows with an empty qsny or zzny are dropped silently. Saved
                        // rows with empty dates are reported as errors instead.
                        if (dr["qsny"] == DBNull.Value || dr["zzny"] == DBNull.Value)
                        {
                            dr.Delete();
                        }
                    }
                }
            }
            CheckDateAndOther(errColl);
            return commonClass.ShowErrForm(errColl);
        }
        private bool CheckDateAndOther(List<string> errColl)
        {
            // Maps each id to its 1-based position in dView, which serves as the row number in
            // messages. Every checked row's id must appear in dView, or the lookup throws. A
            // repeated id makes Add throw.
            Dictionary<int, int> deleteIds = new Dictionary<int, int>();
            for (int i = 0; i < dView.Count; i++)
            {
                deleteIds.Add(dataClass.GetIntValue(dView[i]["id"]), i+1);
            }
            // Select with no filter returns current rows only, so deleted rows are skipped.
            // Sorting by qsny lets each row be compared with the row before it.
            DataRow[] drs = _tbl.Select(null, "qsny asc");
            // Starts at DateTime.MinValue, month value 13, so the first row never fails the gap
            // and overlap check.
            DateTime shangqsny = DateTime.MinValue;
            for (int i = 0; i < drs.Length; i++)
            {
                 DataRow dr = drs[i];
                 bool blFlag = false;

                 DateTime qsny = DateTime.MinValue;
                 DateTime zzny = DateTime.MinValue;
                 int idValue = dataClass.GetIntValue(dr["id"]);
                 if (dr["qsny"] == DBNull.Value || dr["zzny"] == DBNull.Value)
                 {
                     errColl.Add("第" + deleteIds[idValue].ToString() + "行起始时间或终止时间不能为空");
                     blFlag = true;
                 }
                 else
                 {
                     qsny = Convert.ToDateTime(dr["qsny"]);
                     zzny = Convert.ToDateTime(dr["zzny"]);
                 }
                 if (!blFlag)
                 {
                     int rowIndex = deleteIds[idValue];
                     // Dates are compared as Year*12+Month, so the day is ignored. A qsny of
                     // 2020-03 gives 24243 and a zzny of 2020-02-28 gives 24242, which is reported
                     // as a start later than the end.
                     if (qsny.Year * 12 + qsny.Month > zzny.Year * 12 + zzny.Month)
                         errColl.Add("第" + rowIndex.ToString() + "行起始时间:" + qsny.ToString("yyyy-MM") + "晚于终止时间:" + zzny.ToString("yyyy-MM"));
                     if (qsny < Convert.ToDateTime("1950-1-1") || zzny < Convert.ToDateTime("1950-1-1"))
                     {
                         errColl.Add("第" + rowIndex.ToString() + "行起始时间:" + qsny.ToString("yyyy-MM") + "或终止时间:" + zzny.ToString("yyyy-MM") + " 错误");
                     }
                     // Each qsny must fall in a later month than the previous row's zzny. After a
                     // zzny of 2020-12, a qsny of 2020-12 is reported, while 2021-01 passes.
                     if (qsny.Year * 12 + qsny.Month <= shangqsny.Year * 12 + shangqsny.Month)
                         errColl.Add("第" + rowIndex.ToString() + "行起始时间:" + qsny.ToString("yyyy-MM") + "不大于上一行终止时间:" + shangqsny.ToString("yyyy-MM"));
                     if (dr["js_max"] != DBNull.Value && dr["js_min"] != DBNull.Value)
                     {
                         decimal js_max = Convert.ToDecimal(dr["js_max"]);
                         decimal js_min = Convert.ToDecimal(dr["js_min"]);
                         if (js_max < js_min)
                             errColl.Add("第" + rowIndex.ToString() + "行缴费基数上限:" + js_max.ToString() + " 小于下限:" + js_min.ToString());
                     }
                 }
                 // When a row had an empty date, zzny is still MinValue here, so the next row is
                 // compared against MinValue.
                 shangqsny = zzny;
            }
            // Always returns true; the outcome is carried in errColl.
            return true;
        }
        public bool HaveOtherData(DateTime qsny)
        {
            bool have = false;
            // The constant 22 only gives the query a non-null value to return when a jnbz row
            // matches qsny's year and month; the day is not used.
            string sql = "Select top 1 22 as cc From jnbz where qsYear="+qsny.Year.ToString ()+" And qsMon="+qsny.Month.ToString ();
            if(DbHelp.ExecuteScalar(sql)!=null)
            {  have = true; }
            return have;
        }
    }

}
