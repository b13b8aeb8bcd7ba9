/*
 * Keeps per-person yearly wage totals in gz_count. Each row has twelve monthly columns plus
 * count_gz_other, their sum, the attendance months count_cq, and count_pjgz = sum / count_cq
 * rounded to 2 places. LoadData reloads only when the year, unit or filter changes, and records
 * the year that AppendFromGzData later uses. AppendDataFromJbxx adds the unit's people who lack a
 * row for that year. AppendFromGzData fills the months by pivoting gzData, and CalcGz, SetCq12 and
 * AutoSetCq recompute attendance and averages. JnbzClass.AppendGz reads count_pjgz from this
 * table.
 */
using System;

namespace Aldero.BaseData
{
    internal class gzCountClass : BxBaseClass
    {
        /// <summary>
        /// jbxx column list from the grid file. It fills the column slot of the selects and,
        /// without "j.", names the target columns when appending.
        /// </summary>
        private string jbxxSql;
        /// <summary>
        /// These sentinels make the first LoadData call reload.
        /// </summary>
        private int old_year = -1;
        private int old_dwCode = -1;
        private string old_AdvFilterSql = "***";

        public gzCountClass(string GridViewFile)
        {
            _TableName = "gz_count";
            string SqlStr = "Select {0},g.* From jbxx As j Inner Join  gz_Count As g On j.id=g.MainId Where 1<>1";

            //取表头用Sql
            ShowGridClass gc = new ShowGridClass();
            jbxxSql = gc.GetJbxxFieldSql(GridViewFile);

            SqlStr = string.Format(SqlStr, jbxxSql);
            gc = null;

            string[] FillFields = new string[] { "count_gz1", "count_gz2", "count_gz3", "count_gz4", "count_gz5", "count_gz6",
                "count_gz7", "count_gz8", "count_gz9", "count_gz10", "count_gz11", "count_gz12", "count_gz_other", 
                "count_gz_sum", "count_cq", "count_pjgz" };

            string[] Cols = new string[] {"id", "MainId", "theYear","count_gz1", "count_gz2", "count_gz3", 
                "count_gz4", "count_gz5", "count_gz6","count_gz7", "count_gz8", "count_gz9", "count_gz10", 
                "count_gz11", "count_gz12", "count_gz_other","count_gz_sum", "count_cq", "count_pjgz" };

            InitTbl(SqlStr, "id", FillFields, Cols, new string[] { "id" });
        }

        /// <summary>
        /// count_gz_sum becomes count_gz1 through count_gz12 plus count_gz_other. Example: twelve
        /// months of 3000 plus 600 other gives 36600, and count_cq 12 gives 3050.00. When count_cq
        /// is 0 or less, count_pjgz keeps its old value.
        /// </summary>
        public void CalcGz(System.Data.DataRowView drv)
        {
            decimal sum = 0;
            int i;
            string gzFieldName;
            for (i = 1; i <= 12; i++)
            {
                gzFieldName = "count_gz" + i.ToString();
                sum += dataClass.GetDecimalValue(drv[gzFieldName]);
            }
            sum += dataClass.GetDecimalValue(drv["count_gz_other"]);
            drv["count_gz_sum"] = sum;

            int count_cq = dataClass.GetIntValue(drv["count_cq"]);
            if (count_cq > 0)
            {
                decimal pj = sum / (decimal)count_cq;
                pj = Math.Round(pj, 2, MidpointRounding.AwayFromZero);
                drv["count_pjgz"] = pj;
            }

            
        }

        public void CalcGzAll()
        {
            // Only rows visible through dView are recomputed.
            foreach (System.Data.DataRowView drv in dView)
            {
                CalcGz(drv);
            }
        }

        public override System.Data.DataRow AddNew()
        {
            return null;
        }

        public int LoadData(int theYear, int dwCode, string AdvFilterSql = "")
        {
            if (theYear != old_year || dwCode != old_dwCode || AdvFilterSql != old_AdvFilterSql)
            {
                string SqlStr = "Select {0}, g.* From {1} Inner Join  gz_Count As g On j.id=g.MainId Where g.theYear={2} ";
                // The unit's people are taken as of month 1 of theYear.
                string Sql1 = dataClass.GetDwJbxxSql(dwCode, theYear, 1, AdvFilterSql);
                Sql1 = string.Format(Sql1, jbxxSql);

                SqlStr = string.Format(SqlStr, jbxxSql, Sql1, theYear);

                dap.SelectCommand.CommandText = SqlStr;
                _tbl.Clear();
                dap.Fill(_tbl);
                
                old_dwCode = dwCode;
                old_year = theYear;
                old_AdvFilterSql = AdvFilterSql;

                MaxId = GetMaxId();
                DataChangeYn = false;
                return _tbl.Rows.Count;

            }
            return 0;
        }

        public int AppendDataFromJbxx(int theYear, int dwCode)
        {
            System.Collections.Generic.HashSet<int> hashSet = new System.Collections.Generic.HashSet<int>();

            dataClass.BeforeAppendData(hashSet, _tbl, dap, "mainId");

            //要附加的数据
            string sql_new = "Select {0} As theYear,j.id As MainId,{2} From {1} Left Join gz_count As g On (j.id=g.MainId And g.theYear={0}) Where ISNULL(g.MainId)";

            string sql_jbxx = JbxxDataClass.GetJbxxDataSql(theYear, 1, theYear , 12, dwCode);
            sql_jbxx = string.Format(sql_jbxx, jbxxSql);

            sql_new = string.Format(sql_new, theYear, sql_jbxx, jbxxSql);

            System.Data.DataTable tempTb = dataClass.FillTable(sql_new);
            string jbxxSql1 = jbxxSql.Replace("j.", ""); 
            string[] jbxxFields = jbxxSql1.Split(',');

            string[] sqlNewTableFields = { "theYear", "mainId" };

            string[] insertToFields = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Concat(sqlNewTableFields, jbxxFields));

            int addNum = dataClass.AppendTable(tempTb, _tbl, insertToFields, "mainId", hashSet, ref _maxId);

            return addNum;
        }

        /// <summary>
        /// Uses old_year, so LoadData must have run first. Returns nothing and works on the rows in
        /// dView.
        /// </summary>
        public void AppendFromGzData()
        {
            // The view's MainId values go to temp_id, which the crosstab joins to limit the
            // people.
            DbHelp.FillTempIdTable(dView, "MainId");

            // The Access crosstab sums gz_yfgz per person and per month of the pay table's sfDate
            // within the year, not per yfYear or yfMonth. It makes one column, named count_gz plus
            // the month number, for each month that has pay.
            string sql_new = "TRANSFORM Sum(gz_yfgz) As yfgz Select MainId From (Select Month(t.sfDate) As sfMonth,g.MainId,g.gz_yfgz From gzData As g Inner Join gzTables As t On g.ztbh=t.ztbh And g.yfYear=t.yfYear And g.yfMonth=t.yfMonth Where Year(t.sfDate)={0})  As g Inner Join {1} As t On g.MainId=t.id Group By MainId Pivot 'count_gz'+Cstr(sfMonth)";
            sql_new = string.Format(sql_new, old_year, "temp_id");

            System.Data.DataTable tempTb = dataClass.FillTable(sql_new);

            System.Collections.Generic.Dictionary<int, int> dict = dataClass.GetIdToDict(tempTb, "MainId");

            System.Collections.Generic.List<string> fieldList = new System.Collections.Generic.List<string>();

            // Only the month columns the crosstab produced are passed on, so months with no pay
            // anywhere are not copied.
            foreach (System.Data.DataColumn dc in tempTb.Columns)
            {
                if (dc.ColumnName.StartsWith("count_gz"))
                {
                    fieldList.Add(dc.ColumnName);
                }
            }

            dataClass.AppendDataFromOtherTable(dView, tempTb, "MainId", dict, fieldList.ToArray(), fieldList.ToArray());

            // The sums and averages are recomputed after the monthly values change.
            CalcGzAll();

        }

        /// <summary>
        /// Sets count_cq to 12 for each view row and averages the existing count_gz_sum over 12.
        /// The sum itself is not recomputed.
        /// </summary>
        public void SetCq12()
        {
            //计算出缺省为12个月出勤
            foreach (System.Data.DataRowView drv in dView)
            {
                drv["count_cq"] = 12;

                if (drv["count_gz_sum"] != System.DBNull.Value)
                {
                    drv["count_pjgz"] = Math.Round((decimal)drv["count_gz_sum"] / 12, 2, MidpointRounding.AwayFromZero);
                }
            }
        }

        /// <summary>
        /// count_cq becomes the number of months with a positive wage; count_gz_other is not
        /// counted. Example: wages in months 3 to 12 only give 10, and a sum of 30000 then gives
        /// 3000.00. With no such month, count_cq is set to 0 and count_pjgz is left unchanged.
        /// </summary>
        public void AutoSetCq()
        {
            string gzFieldName;
            int qsYf, i;
            decimal gz_yf;
            foreach (System.Data.DataRowView drv in dView)
            {
                gzFieldName = "";
                qsYf = 0;
                for (i = 1; i < 13; i++)
                {
                    gzFieldName = "count_gz" + i.ToString();
                    gz_yf = dataClass.GetDecimalValue(drv[gzFieldName]);
                    if (gz_yf > 0)
                    {
                        qsYf++;
                    }

                }

                drv["count_cq"] = qsYf;
                if (drv["count_gz_sum"] != System.DBNull.Value && qsYf > 0)
                {
                    drv["count_pjgz"] = Math.Round((decimal)drv["count_gz_sum"] / qsYf, 2, MidpointRounding.AwayFromZero);
                }
            }
        }

        public void CalcExpField(System.Data.DataRowView dr)
        {
            // The pending edit is ended before GzSum is copied into count_gz_sum.
            dr.EndEdit();
            dr["count_gz_sum"] = dr["GzSum"];
            int count_cq = dataClass.GetIntValue(dr["count_cq"]);
            if (count_cq>0)
            {
                decimal gz = dataClass.GetDecimalValue(dr["count_gz_sum"]);
                dr["count_pjgz"] = Math.Round(gz / count_cq, 2, MidpointRounding.AwayFromZero);
            }
        }

        public override int SaveData()
        {
            return base.SaveData();
        }

        public override string[] GetSumFields()
        {
            // count_cq is not totalled.
            string[] sumFields = new string[] { "count_gz1", "count_gz2", "count_gz3", "count_gz4", "count_gz5", "count_gz6",
                "count_gz7", "count_gz8", "count_gz9", "count_gz10", "count_gz11", "count_gz12", "count_gz_other", 
                "count_gz_sum", "count_pjgz" };

            return sumFields;
        }
    }
}
