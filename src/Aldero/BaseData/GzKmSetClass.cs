/*
 * Maintains the gzKm rows and, before loading them, recomputes each row's ztyy flag from whether
 * any gzztData row references its id. The constructor runs that update, loads the table through
 * InitTbl, then builds GzFields from the gz-prefixed columns of gzData. AddNew relies on that list
 * to give each new row a gzfield that no other row uses yet. CanDel refuses rows flagged ztyy or
 * FixedYn. kmmc is listed in both NullFields and RepeatFields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace Aldero.BaseData
{
    class GzKmSetClass : BxBaseClass
    {
        /// <summary>
        /// Names of gzData columns that start with "gz", in schema order; MakeGzColList fills it
        /// and GetGzColName reads it.
        /// </summary>
        List<string> GzFields;

        public GzKmSetClass()
        {
            _TableName = "GzKm";

            //update表为更新ztyy字段
            string sqlUpdate = "Update gzKm k Left Join gzztData z on k.id=z.kmId set k.ztyy=iif(z.kmId is null,False,True)";

            // The update runs before the select, so the loaded ztyy values match current
            // references. The left join leaves kmId null where no gzztData row matches, which
            // gives False.
            DbHelp.ExecuteNonQuery(sqlUpdate);

            string SqlStr = "select id,kmmc,gzfield,xsnum,formatStr,bz,ztyy,FixedYn,sdsKcLb from gzKm";

            string[] cols = new string[] { "kmmc", "gzfield", "xsnum", "formatStr", "bz", "ztyy", "FixedYn", "sdsKcLb" };
            string[] fileds = new string[] { "id", "kmmc", "gzfield", "xsnum", "formatStr", "bz", "ztyy", "FixedYn", "sdsKcLb" };

            InitTbl(SqlStr, "id", cols, fileds, new string[] { "id" });
            this.MakeGzColList();


            NullFields = new string[] { "kmmc"};
            RepeatFields = new Dictionary<string, string>();
            RepeatFields.Add("kmmc", "科目名称");

            // AddNew takes each new id by incrementing MaxId, so it is seeded here after the rows
            // are loaded.
            MaxId = GetMaxId();
            DataChangeYn = false;

        }

        private void MakeGzColList()
        {
            GzFields = new List<string>();
            // The condition 1<>1 returns no rows, so only the gzData column schema is fetched.
            string SqlStr = "Select * From gzData where 1<>1";
            System.Data.DataTable tb = dataClass.FillTable(SqlStr);
            foreach (System.Data.DataColumn dc in tb.Columns)
            {
                // StartsWith here is case-sensitive.
                if (dc.ColumnName.StartsWith("gz"))
                {
                    GzFields.Add(dc.ColumnName);
                }
            }
        }

        /// <summary>
        /// A new row gets the next id, the first gz column no other row uses, and 2 in xsnum.
        /// </summary>
        public override DataRow AddNew()
        {
            System.Data.DataRow tr = Tbl.NewRow();

            MaxId += 1;
            tr["id"] = MaxId;
            tr["gzfield"] = GetGzColName();
            tr["xsnum"] = 2;

            Tbl.Rows.Add(tr);
            return tr;
        }

        protected override bool CanDel(System.Data.DataRowView drv, ref string errTxt)
        {
            bool ztyyValue = dataClass.GetBoolValue(drv["ztyy"]);
            bool isFixField = dataClass.GetBoolValue(drv["FixedYn"]);
            // ztyy comes from the gzztData check made at construction. Either flag refuses the
            // deletion and puts the row's kmmc into errTxt.
            if (ztyyValue || isFixField)
            {
                errTxt = "科目名称:{0} ,此行未能删除，原因：已被工资账套引用或是固定科目!";
                errTxt = string.Format(errTxt, drv["kmmc"]);
                return false;
            }
            return true;

        }

        /// <summary>
        /// Scans GzFields in order and returns the first name that no live row holds in gzfield, or
        /// null when every name is taken. Example: with GzFields gz1, gz2, gz3 and rows using gz1
        /// and gz3, it returns gz2.
        /// </summary>
        public string GetGzColName()
        {
            string rstr = null;

            // Deleted rows are skipped because reading their fields throws. This also frees a
            // deleted row's column for reuse.
            var source1 = _tbl.AsEnumerable().Where(a => a.RowState != DataRowState.Deleted);
            int count;

            for (int i = 0; i < GzFields.Count; i++)
            {
                // The filter is re-run over every row for each field name.
                count = source1.Where(a => a["gzfield"].ToString() == GzFields[i]).Count();
                if (count == 0)
                {
                    rstr = GzFields[i];
                    break;
                }
            }
            return rstr;
        }
    }
}
