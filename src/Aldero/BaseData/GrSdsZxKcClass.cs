/*
 * Maintains an editable table of each person's yearly special-deduction amounts from GrSdsZxkc,
 * joined with columns from Jbxx. The constructor builds only the column schema. LoadData fills the
 * rows for one year and unit. AppendFromJbxx then adds the missing people, using the year and unit
 * remembered from that load, so it must run after LoadData. CalcSds and CalcSdsAll recompute the
 * two subtotal columns from their component amounts.
 */
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
namespace Aldero.BaseData
{
    class GrSdsZxKcClass:BxBaseClass
    {
        private string jbxxSql;
        /// <summary>
        /// Parameters of the last successful load. The starting values -1 and "***" differ from
        /// ordinary arguments, so the first LoadData always queries.
        /// </summary>
        private int old_year = -1;
        private int old_dwCode = -1;
        private string old_AdvFilterSql = "***";

        /// <summary>
        /// 专项扣除类
        /// </summary>
        /// <param name="GridViewFile"></param>
        public GrSdsZxKcClass(string GridViewFile)
        {

            this._TableName = "GrSdsZxkc";
                ShowGridClass showGrid = new ShowGridClass();
                this.jbxxSql = showGrid.GetJbxxFieldSql(GridViewFile);
                showGrid = null;
            // "Where 1<>1" returns no rows, so this query only gives InitTbl the column structure.
            string sSql = "Select  g.*,{0} From GrSdsZxkc As g Inner Join Jbxx as j On (g.MainId=j.id) Where 1<>1";
            sSql = string.Format(sSql, jbxxSql);
            string[] FormDataFields = new string[] {  "sds_znjy",
                "sds_jxjy", "sds_zfdk",  "sds_zfzj",  "sds_sylr",
                "sds_fjkc_hj","sds_syjkbx","sds_syylbx","sds_qtkc",
                "sds_qthj"};
            string[] GridTempFields = new string[] {"id","MainId","theYear","sds_znjy",
                "sds_jxjy", "sds_zfdk",  "sds_zfzj",  "sds_sylr",
                "sds_fjkc_hj","sds_syjkbx","sds_syylbx","sds_qtkc",
                "sds_qthj"};
            this.InitTbl(sSql,"id",FormDataFields,GridTempFields,new  string[]{"id"});
        }

        public int LoadData(int theYear, int dwCode, string AdvFilterSql = "")
        {
           
            // Reload only when a parameter changed. Otherwise the current rows stay and 0 is
            // returned, the same value as a load that finds no rows.
            if (theYear != old_year || dwCode != old_dwCode || AdvFilterSql!=old_AdvFilterSql)
            {
                string sSql = "Select g.*,{0} From GrSdsZxkc As g Inner Join {2} On (g.MainId=j.id) Where g.theYear={1} ";
                // The unit query carries its own {0} for the field list. It is filled here before
                // the query becomes the {2} join source, which must expose alias j.
                string jbxxSql = dataClass.GetDwJbxxSql(dwCode, theYear, 12, AdvFilterSql);
                jbxxSql = string.Format(jbxxSql, this.jbxxSql);
                sSql = string.Format(sSql, this.jbxxSql, theYear, jbxxSql);
                dap.SelectCommand.CommandText = sSql;
                // Clearing first keeps Fill from merging the new rows into the previous load.
                _tbl.Clear();
                dap.Fill(_tbl);
                // The cache is updated only after Fill succeeds, so a failed query is retried on
                // the next call.
                old_dwCode = dwCode;
                old_year = theYear;
                old_AdvFilterSql = AdvFilterSql;
                this.MaxId = GetMaxId();
                DataChangeYn = false;
                return _tbl.Rows.Count;
            }
            return 0;
        }
        /// <summary>
        /// 从jbxx表中追加记录
        /// </summary>
        /// <returns></returns>
        public int AppendFromJbxx()
        {
            HashSet<int> IdList=new HashSet<int>();
           dataClass.BeforeAppendData(IdList,_tbl,dap,"MainId");
            // The left join with ISNULL(g.MainId) keeps only Jbxx people who have no stored row
            // for old_year.
            string sSql = "Select {0} As theYear,j.id As MainId,{1} From {2} Left Join GrSdsZxkc As g On (j.id=g.MainId And g.theYear={0}) Where ISNULL(g.MainId)";
            // The year (months 1 to 12) and the unit come from the last LoadData. Before any load,
            // both are still -1.
            string jbxxSql =BaseData.JbxxDataClass.GetJbxxDataSql(old_year, 1, old_year, 12, old_dwCode);
            jbxxSql = string.Format(jbxxSql, this.jbxxSql);
            sSql = string.Format(sSql, old_year, this.jbxxSql, jbxxSql);
            DataTable tblSjf = dataClass.FillTable(sSql);
            // Every column the query returns is copied, so the select list decides what
            // AppendTable moves.
            string[]moveFields=dataClass.GetTbFieldList(tblSjf).ToArray();
            return dataClass.AppendTable(tblSjf, _tbl, moveFields, "mainId",IdList,ref _maxId);
        }

        /// <summary>
        /// Writes two subtotals on the given row. For example, sds_znjy 1000, sds_jxjy 500,
        /// sds_zfdk 0, sds_zfzj 0 and sds_sylr 2000 give sds_fjkc_hj 3500.
        /// </summary>
        public void CalcSds(DataRowView drv)
        {
            //汇总附加扣除
            string[] skFields = new string[] { "sds_znjy", "sds_jxjy", "sds_zfdk", "sds_zfzj", "sds_sylr" };
            decimal value=0 ;
            foreach (string fld in skFields)
            {
                value += dataClass.GetDecimalValue(drv[fld]);
            }
            drv["sds_fjkc_hj"] = value;
            //汇总其他专项
            skFields = new string[] { "sds_syjkbx", "sds_syylbx", "sds_qtkc" };
            value = 0;
            foreach (string fld in skFields)
            {
                value += dataClass.GetDecimalValue(drv[fld]);
            }
            drv["sds_qthj"] = value;
        }
        public void CalcSdsAll()
        {
            // Iterates dView, so only rows visible through the current view are recalculated.
            foreach (DataRowView drv in dView)
            {
                this.CalcSds(drv);
            }
        }

        public override string[] GetSumFields()
        {
           string[] sumFields=new string[]{"sds_znjy", "sds_jxjy", "sds_zfdk", "sds_zfzj","sds_sylr","sds_fjkc_hj",
               "sds_syjkbx","sds_syylbx","sds_qtkc","sds_qthj"};
            return sumFields;
        }
    }
}
