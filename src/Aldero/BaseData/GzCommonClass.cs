/*
 * Static helpers for the payroll screens. Some fill combo boxes with pay categories, years, months
 * and ledgers. Others build SQL column lists or field-name lists from FormField, gzKm, gzData and
 * gzztData. Each method runs its own queries through dataClass.FillTable and keeps no state
 * between calls. GetZtFieldSql and GetAllZtFieldSql both read the gzztData rows with gzFieldLb=1.
 * The first limits them to a month range and a ledger and emits Sum aggregates. The second returns
 * every such field name once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    class GzCommonClass
    {
        public static void FillGzlbCombox(ComboBox combo1)
        {
            string sql = "select * from sysData where field='gzlb'";
            DataTable tbl = dataClass.FillTable(sql);
            BindingSource bs = new BindingSource();
            bs.DataSource = tbl;
            // When combo1 is null the query still runs, but nothing is bound.
            if (combo1 != null)
            {
                combo1.DisplayMember = "content";
                combo1.ValueMember = "code";
                combo1.DataSource = bs;
            }
        }
        /// <summary>
        /// Builds the comma-joined select list for one form. jbxx fields get a "j." prefix, except
        /// dwcode, which stays bare, and are also appended to jbxxSql, which starts a fresh list
        /// when it is empty. Other fields get the AsName prefix, and their bare names come back
        /// through fdNames. For example, jbxx field xm and field gz1 with AsName "g." give
        /// "j.xm,g.gz1", jbxxSql "j.xm" and fdNames {"gz1"}.
        /// </summary>
        public static string GetFieldsSql(string FormName, string AsName,ref string[] fdNames,ref string jbxxSql)
        {
            string sql = "Select id,FormName,FieldName,TableName From FormField Where FormName='" + (FormName ?? "").Replace("'", "''") + "'";
            DataTable tbl = dataClass.FillTable(sql);
            sql = "";
            List<string> fdList = new List<string>();
            foreach (DataRow row in tbl.Rows)
            {
                string fd = row["FieldName"].ToString();
                if (row["TableName"].ToString() == "jbxx")
                {
                    if (fd.ToLower() != "dwcode")
                        fd = "j." + fd;
                    if (jbxxSql != "")
                        jbxxSql += ",";
                    jbxxSql += fd;
                }
                else
                {
                    fdList.Add(fd);
                    fd = AsName + fd;
                }
                sql = sql + fd + ",";
            }
            fdNames = fdList.ToArray();
            // Drops the trailing comma; if the form has no FormField rows, the result is an empty
            // string.
            if (sql.EndsWith(","))
                sql = sql.Substring(0, sql.Length - 1);
            return sql;
        }

        /// <summary>
        /// Lists each distinct yfYear in ascending order, with an all-years entry first when AllYn
        /// is set. It then selects the last item, which is the latest year, or the all-years entry
        /// when no years exist.
        /// </summary>
        public static void FillGzYearCombo(ComboBox combo1,bool AllYn)
        {
            combo1.Items.Clear();
            string sql = "Select DISTINCT yfYear From gzTables Order By yfYear";
            DataTable tbl = dataClass.FillTable(sql);
            List<string> Years = (from x in tbl.AsEnumerable() select x["yfYear"].ToString()).ToList();
            if (AllYn)
                Years.Insert(0, "所有年度");
            combo1.Items.AddRange(Years.ToArray());
            if (combo1.Items.Count > 0)
                combo1.SelectedIndex = combo1.Items.Count - 1;
        }

        /// <summary>
        /// Ledger names from gzztMc are keyed by id. With AllYn the key -1 stands for all ledgers,
        /// which is the value GetZtFieldSql and ReportClass.ReportGz treat as no ledger filter. An
        /// id repeated in gzztMc makes Dictionary.Add throw.
        /// </summary>
        public static void FillGzztCombox(ComboBox combo1, bool AllYn)
        {
            Dictionary<int, string> dic = new Dictionary<int, string>();
            string sql = "Select * From gzztMc";
            DataTable tbl = dataClass.FillTable(sql);
            if (AllYn)
                dic.Add(-1, "所有账套");
            foreach (DataRow row in tbl.Rows)
            {
                dic.Add(dataClass.GetIntValue(row["id"]), row["ztmc"].ToString());
            }
            if (dic.Count > 0)
            {
                BindingSource source = new BindingSource();
                source.DataSource = dic;
                combo1.DisplayMember = "Value";
                combo1.ValueMember = "Key";
                combo1.DataSource = source;
            }
            else
            {
                // The binding is removed before Items is cleared, because a ComboBox does not
                // allow Items to be modified while DataSource is set.
                combo1.DataSource = null;
                combo1.Items.Clear();
            }
        }

        /// <summary>
        /// Lists the yfMonth values stored for the given year in ascending order and selects the
        /// last one, the latest month; year is an int, so it goes straight into the query text.
        /// </summary>
        public static void FillGzMonthCombo(ComboBox combo1,int year)
        {
            combo1.Items.Clear();
            string sql = "Select yfMonth From gzTables Where yfYear=" + year.ToString() + " Order by yfMonth";
            DataTable tbl = dataClass.FillTable(sql);
            string[] Months = (from x in tbl.AsEnumerable() select Convert.ToString(x["yfMonth"])).ToArray();
            combo1.Items.AddRange(Months);
            if (combo1.Items.Count > 0)
                combo1.SelectedIndex = combo1.Items.Count - 1;
        }

        /// <summary>
        /// 根据字段名，得到字段小数位数，用于工资表录入
        /// </summary>
        public static Dictionary<string, int> GetKmXsNum(string[] FieldNames)
        {
            // An empty FieldNames array returns null, not an empty dictionary.
            if (FieldNames.Length > 0)
            {
                Dictionary<string,int> xsDic = new Dictionary<string,int>(FieldNames.Length);
                foreach(string fd in FieldNames)
                {
                    // Keys are lower-cased and start at 2 decimal places; gzKm then overrides only
                    // the fields that were requested. Names in FieldNames that differ only by case
                    // make Add throw.
                    xsDic.Add(fd.ToLower(), 2);
                }
                string sql = "Select gzfield,xsnum From gzKm";
                DataTable tbl = dataClass.FillTable(sql);
                string fdName;
                foreach (DataRow row in tbl.Rows)
                {
                    
                    fdName = row["gzfield"].ToString().ToLower();
                    if ( xsDic.ContainsKey(fdName))
                    {
                        xsDic[fdName] = dataClass.GetIntValue(row["xsnum"]);
                    }
                }
                return xsDic;
            }
            return null;
        }

        /// <summary>
        /// 获得gzData所有gz开头的字段
        /// </summary>
        public static string[] GetAllGZFields()
        {
            List<string> fds = new List<string>();
            // The always-false condition returns no rows but still fills the column schema, so
            // gzData's column names can be read without loading data.
            string sql = "Select * From gzData where 1<>1";
            DataTable tbl = dataClass.FillTable(sql);
            foreach (DataColumn column in tbl.Columns)
            {
                // StartsWith is case-sensitive, so only names beginning with lowercase "gz" match;
                // they are returned lower-cased.
                if (column.ColumnName.StartsWith("gz"))
                    fds.Add(column.ColumnName.ToLower());
            }
            return fds.ToArray();
        }
        #region 公务员工资统计部分函数

        /// <summary>
        /// 得到工资分类Sql
        /// </summary>
        public static string GetZtFieldSql(int StartYear, int StartMon, int EndYear, int EndMon,int ztbh, ref List<string> Fields)
        {
            // A field qualifies when its validity period overlaps the requested range, with months
            // compared as year*12+month and a null date meaning open-ended. Its start must be on
            // or before the end month, and its end on or after the start month. For example,
            // 2020/3 to 2020/6 becomes 24243 to 24246, so a field starting in 2020/6 (24246) is
            // included.
            string sql = "Select id,gzField,ztbh,gzFieldLb,gzztFieldStartDate,gzztFieldEndDate From gzztData"
                        + " Where gzFieldLb=1 {4} "
                        + "And ((Isnull(gzztFieldStartDate) Or (Year(gzztFieldStartDate)*12+Month(gzztFieldStartDate)<={2}*12+{3})) And (Isnull(gzztFieldEndDate) Or (Year(gzztFieldEndDate)*12+Month(gzztFieldEndDate)>={0}*12+{1}))) Order By ztbh,xh";
            string zt = "";
            // A ztbh of -1 means all ledgers and adds no condition at placeholder {4}.
            if (ztbh != -1)
                zt = " And ztbh=" + ztbh.ToString();
            sql = string.Format(sql, StartYear, StartMon, EndYear, EndMon, zt);

            DataTable tbl = dataClass.FillTable(sql);
            string asNames = "";
            foreach (DataRow row in tbl.Rows)
            {
                string fd = row["gzField"].ToString();
                // Fields belongs to the caller and may already hold names. Each new name is added
                // once and contributes ",Sum(fd) As fd", so the result begins with a comma and is
                // meant to follow an earlier select item such as Count(*).
                if(!Fields.Contains(fd))
                {
                    Fields.Add(fd);
                    asNames += ",Sum(" + fd + ") As " + fd;
                }
            }
            return asNames;
        }

        /// <summary>
        /// 得到全局的工资统计字段名
        /// </summary>
        public static List<string> GetAllZtFieldSql()
        {
            // Unlike GetZtFieldSql, there is no date or ledger filter and no Order By; each field
            // name appears once, in the order the rows are returned.
            List<string> Fields = new List<string>();
            string sql = "Select gzField From gzztData Where gzFieldLb=1 ";
            DataTable tbl = dataClass.FillTable(sql);
            foreach (DataRow row in tbl.Rows)
            {
                string fd = row["gzField"].ToString();
                if (!Fields.Contains(fd))
                {
                    Fields.Add(fd);
                }
            }
            return Fields;
        }
        #endregion
    }
}
