/*
 * Builds department summary reports into RptTbl and drives expand and collapse of them in an
 * exGrid. Each Report method runs an aggregate query grouped by DwCode and keys the result on
 * DwCode. It then clones that schema into RptTbl and calls FillDwReportData, which writes one row
 * per department holding the sums for the department and all its descendants, indented by class
 * and placed under its parent. A parent's dwName ends in " -" when expanded or " +" when
 * collapsed. HideOrShowChildDw, HideAllChildDw and ShowAllChildDw flip these markers and set grid
 * row visibility by index, so grid rows must match RptTbl rows one to one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aldero.BxStruct;
using Aldero.BxConst;

namespace Aldero.BaseData
{
    class ReportClass
    {

        private DataTable _rptTbl;
        public DataTable RptTbl
        {
            get { return _rptTbl; }
        }
        /// <summary>
        /// The deepest department class written into RptTbl, where 0 means all classes; it must be
        /// set before a Report method runs.
        /// </summary>
        public int ShowChildDwClass;

        public void FillDwClassCombox(ComboBox combo1)
        {
            // Offers each distinct class above 0 once, in ascending order, and selects the first.
            string sql = "Select class From dwInfo Where class>0 Group By class Order By class";
            DataTable tbl = dataClass.FillTable(sql);
            foreach (DataRow row in tbl.Rows)
            {
                combo1.Items.Add(dataClass.GetIntValue(row["class"]));
            }
            if (combo1.Items.Count > 0)
                combo1.SelectedIndex = 0;
        }


        public void ReportGz_Count(int StartYear, int EndYear)
        {
            // A gz_count row counts for a department when December of its year (theYear*12+12)
            // falls inside the person's DwCodeId period. rs counts these rows, and only the
            // columns listed in fds are added up into RptTbl.
            string sql = "Select d.dwName,d.fatherCode,d.class,g.* From dwInfo As d Inner Join (Select DwCode,Count(*) as rs,Sum(count_gz1) As count_gz1,Sum(count_gz2) As count_gz2,Sum(count_gz3) As count_gz3,Sum(count_gz4) As count_gz4,Sum(count_gz5) As count_gz5,Sum(count_gz6) As count_gz6,Sum(count_gz7) As count_gz7,Sum(count_gz8) As count_gz8,Sum(count_gz9) As count_gz9,Sum(count_gz10) As count_gz10,Sum(count_gz11) As count_gz11,Sum(count_gz12) As count_gz12,Sum(count_gz_other) As count_gz_other,Sum(count_gz_Sum) As count_gz_Sum,Avg(count_pjgz) As count_pjgz From gz_count As g Inner Join  DwCodeId as d on g.MainId=d.MainId And g.theYear*12+12>=d.StartYear*12+d.StartMon And g.theYear*12+12<=d.EndYear*12+d.EndMon Where g.theYear>={0} And g.theYear<={1} Group By DwCode) As g On d.DwCode=g.DwCode Where d.class>0";
            sql = string.Format(sql, StartYear, EndYear);
            DataTable tbl = dataClass.FillTable(sql);
            // Clone copies the primary key, so RptTbl is keyed on DwCode too and each department
            // can be added only once.
            tbl.PrimaryKey = new DataColumn[] { tbl.Columns["DwCode"] };
            _rptTbl = tbl.Clone();
            string[] fds = new string[] {"rs","count_gz1","count_gz2","count_gz3","count_gz4","count_gz5"
										,"count_gz6","count_gz7","count_gz8","count_gz9","count_gz10"
										,"count_gz11","count_gz12","count_gz_other","count_gz_sum"};
            FillDwReportData(tbl, fds);
        }
        public void ReportRs(string Field)
        {
            // A crosstab (TRANSFORM ... PIVOT) that counts people with statue=1 and DwCodeId
            // endYear=3000 per department and per value of Field. Each value becomes a column
            // named "lb" plus the value, and a null value becomes "lb" alone; for example, values
            // 1 and 2 give columns lb1 and lb2.
            string sql = "TRANSFORM Sum(rs) As rs Select DwCode,dwName,fatherCode,class "
                            +"From (Select d.dwName,d.fatherCode,d.class,j.* From dwInfo As d "
                            +"Inner Join (Select d.DwCode,j.{0},Count(*) as Rs From jbxx As j "
                            +"Inner Join DwCodeId As d On j.id=d.MainId "
                            +"Where j.statue=1 And d.endYear=3000 Group By d.DwCode,j.{0}) As j "
                            +"On d.DwCode=j.DwCode) As j  "
                            +"Group By dwCode,dwName,fatherCode,class "
                            +"Pivot 'lb'+iif(IsNull({0}),'',Cstr({0}))";
            sql = string.Format(sql, Field);
            DataTable tbl = dataClass.FillTable(sql);
            DataColumn column = new DataColumn();
            column.ColumnName = "hj";
            column.DataType = typeof(int);
            tbl.Columns.Add(column);
            column.SetOrdinal(4);       //将列放到第5个位置
            List<string> SumColumns = new List<string>();
            // The lb columns are totalled per row into hj; for example, lb1=3 and lb2=4 give hj 7.
            foreach (DataColumn col in tbl.Columns)
            {
                if (col.ColumnName.StartsWith("lb"))
                    SumColumns.Add(col.ColumnName);
            }
            int rs;
            //合计
            foreach (DataRow row in tbl.Rows)
            {
                rs = 0;
                foreach (string fd in SumColumns)
                {
                    rs += dataClass.GetIntValue(row[fd]);
                }
                row["hj"] = rs;
            }
            // hj is added to the rolled-up columns only after the row totals exist, so
            // FillDwReportData also sums it across descendants.
            SumColumns.Add("hj");

            tbl.PrimaryKey = new DataColumn[] { tbl.Columns["DwCode"] };
            _rptTbl = tbl.Clone();
            string[] fds = SumColumns.ToArray();
            FillDwReportData(tbl, fds);
        }

        /// <summary>
        /// Adds grid columns that match RptTbl as ReportRs builds it, so ReportRs must run first.
        /// It adds a department-name column, then one int column for each lb column and for hj, in
        /// RptTbl column order. Widths are multiples of the width of "A" in the grid font: 20 for
        /// the name and 8 for counts. Each column added gets a matching ExColPros entry in the same
        /// order.
        /// </summary>
        public void SetRsGrid(ObvoTra.exGrid exGrid1,string Field)
        {
            float wid;
            using (Graphics g = exGrid1.CreateGraphics())
            {
                wid = g.MeasureString("A", exGrid1.DefaultCellStyle.Font).Width;
            }
            exGrid1.exHeader.exHeaderRows = 1;
            //添加部门列
            DataGridViewTextBoxColumn newCol = new DataGridViewTextBoxColumn();
            ObvoTra.exGrid.exColPropertyClass colPro = new ObvoTra.exGrid.exColPropertyClass();
            newCol.Name = "dwName";
            newCol.DataPropertyName = "dwName";
            newCol.HeaderText = "部门名称";
            newCol.Width = dataClass.GetIntValue(20 * wid);
            newCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            colPro.ColumnInputType = ObvoTra.GridColumnInputType.TextColumm;
            exGrid1.Columns.Add(newCol);
            exGrid1.ExColPros.Add(colPro);

            //查询系统字典
            string sql = "Select code,content From sysData Where Field='" + Field.ToLower().Replace("'", "''") + "'";
            DataTable tbl = dataClass.FillTable(sql);
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (DataRow row in tbl.Rows)
            {
                dic.Add(dataClass.GetIntValue(row["code"]), row["content"].ToString());
            }
            string lbStr;
            int lb;
            foreach (DataColumn col in RptTbl.Columns)
            {
                if (col.ColumnName.StartsWith("lb") || col.ColumnName == "hj")
                {
                    newCol = new DataGridViewTextBoxColumn();
                    colPro = new ObvoTra.exGrid.exColPropertyClass();
                    newCol.Name = col.ColumnName;
                    newCol.DataPropertyName = col.ColumnName;
                    if (newCol.Name == "hj")
                    {
                        newCol.HeaderText = "人数小计";
                    }
                    else
                    {
                        // The text after "lb" is the Field value, looked up as a sysData code for
                        // that Field. An empty value is the null group, and a code missing from
                        // sysData gets an invalid-value header.
                        lbStr = col.ColumnName.Replace("lb", "");
                        if (lbStr == "")
                        {
                            newCol.HeaderText = "空值";
                        }
                        else
                        {
                            lb = dataClass.GetIntValue(lbStr);
                            if (dic.ContainsKey(lb))
                                newCol.HeaderText = dic[lb];
                            else
                                newCol.HeaderText = "非法值:" + lb.ToString();
                        }
                    }
                    newCol.Width = dataClass.GetIntValue( 8* wid);
                    newCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                    colPro.ColumnInputType = ObvoTra.GridColumnInputType.intCol;
                    exGrid1.Columns.Add(newCol);
                    exGrid1.ExColPros.Add(colPro);
                }
            }
        }
        /// <summary>
        /// 月实发统计
        /// </summary>
        public void ReportMonpay(int StartYear, int StartMon, int EndYear, int EndMon)
        {
            // A row counts when its month, theYear*12+theMon, lies inside both the requested range
            // and the DwCodeId period; for example, 2021/1 to 2021/3 becomes 24253 to 24255.
            string sql = "Select d.dwName,d.fatherCode,d.class,g.* "
	                +"From dwInfo As d Inner Join (Select DwCode,Count(*) as rs,Sum(m_ylbx_gr) As m_ylbx_gr,Sum(m_sybx_gr) As m_sybx_gr,Sum(m_yb_gr) As m_yb_gr,Sum(m_ylbx_qy) As m_ylbx_qy,Sum(m_sybx_qy) As m_sybx_qy,Sum(m_yb_qy) As m_yb_qy,Sum(m_gs_qy) As m_gs_qy,Sum(m_shengyu_qy) As m_shengyu_qy ,Sum(m_ylbx_gr+m_sybx_gr+m_yb_gr) As real_grhj, Sum(m_ylbx_qy+m_sybx_qy+m_yb_qy+m_gs_qy+m_shengyu_qy) As real_qyhj From monPay As m Inner Join  DwCodeId as d On m.MainId=d.MainId And m.theYear*12+theMon>=d.StartYear*12+d.StartMon And m.theYear*12+theMon<=d.EndYear*12+d.EndMon  Where (m.theYear*12+m.theMon)>=({0}*12+{1}) And (theYear*12+theMon)<=({2}*12+{3}) Group By DwCode) As g On d.DwCode=g.DwCode Where d.class>0";
            sql = string.Format(sql, StartYear, StartMon, EndYear, EndMon);
            DataTable tbl = dataClass.FillTable(sql);
            tbl.PrimaryKey = new DataColumn[] { tbl.Columns["DwCode"] };
            _rptTbl = tbl.Clone();
            string[] fds = new string[] {"rs","m_ylbx_gr","m_sybx_gr","m_yb_gr","m_ylbx_qy","m_sybx_qy","m_yb_qy"
                                        ,"m_gs_qy","m_shengyu_qy","real_grhj","real_qyhj"};
            FillDwReportData(tbl, fds);
        }
        /// <summary>
        /// 工资统计
        /// </summary>
        public List<SimpleColFieldInfo> ReportGz(int StartYear, int StartMon, int EndYear, int EndMon, int ztbh)
        {
            List<string> ZtFields = new List<string>();
            // GetZtFieldSql runs while this string is built, filling ZtFields and returning the
            // Sum list that follows Count(*). The {0} to {4} placeholders belong to the outer text
            // and are filled afterwards.
            string sql = "Select d.dwName,d.fatherCode,d.class,g.* From dwInfo As d Inner Join (Select DwCode,Count(*) as rs"
                                + GzCommonClass.GetZtFieldSql(StartYear, StartMon, EndYear, EndMon, ztbh, ref ZtFields)
                                + " From gzData As g Inner Join  DwCodeId as d On g.MainId=d.MainId And g.yfYear*12+g.yfMonth>=d.StartYear*12+d.StartMon And g.yfYear*12+g.yfMonth<=d.EndYear*12+d.EndMon Where (g.yfYear*12+g.yfMonth)>=({0}*12+{1}) And (g.yfYear*12+g.yfMonth)<=({2}*12+{3}) {4} Group By DwCode)"
                                + " As g On d.dwCode=g.DwCode Where d.class>0";
            string zt = "";
            // A ztbh of -1 means every ledger, which matches GetZtFieldSql.
            if (ztbh != -1)
                zt = " And ztbh=" + ztbh.ToString();
            sql = string.Format(sql, StartYear, StartMon, EndYear, EndMon, zt);
            DataTable tbl = dataClass.FillTable(sql);
            tbl.PrimaryKey = new DataColumn[] { tbl.Columns["DwCode"] };
            _rptTbl = tbl.Clone();
            // rs joins the columns to add up. dwName is then put in front only for GetFieldsInfo,
            // which adds its own entries for dwName and rs.
            ZtFields.Insert(0, "rs");
            string[] fds = ZtFields.ToArray();
            FillDwReportData(tbl, fds);
            ZtFields.Insert(0, "dwName");
            return GetFieldsInfo(ZtFields);
        }
        /// <summary>
        /// Returns the department name (width 15) and head count (width 3), then each name in
        /// FieldNames that has a gzKm title (width 8), in FieldNames order.
        /// </summary>
        private List<SimpleColFieldInfo> GetFieldsInfo(List<string> FieldNames)
        {
            string sql = "Select kmmc,gzfield From gzKm";
            DataTable tbl = dataClass.FillTable(sql);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (DataRow row in tbl.Rows)
                dic.Add(row["gzField"].ToString(), row["kmmc"].ToString());
            List<SimpleColFieldInfo> info = new List<SimpleColFieldInfo>();
            SimpleColFieldInfo fd;
            fd = new SimpleColFieldInfo();
            fd.FieldName = "dwName";
            fd.Title = "部门名称";
            fd.ColWidth = 15;
            info.Add(fd);

            // FieldNames gets a column only when gzKm has a title for it, so rs is added here.
            fd = new SimpleColFieldInfo();
            fd.FieldName = "rs";
            fd.Title = "人数";
            fd.ColWidth = 3;
            info.Add(fd);
            foreach (string fdName in FieldNames)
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

        /// <summary>
        /// 得到统计后的rptTbl：按部门层级汇总SumFields各列
        /// </summary>
        private void FillDwReportData(DataTable dataTbl, string[] SumFields)
        {
            //获取部门表树型结构
            string sql = "Select dwCode,dwName,fatherCode,dwStartDate,dwEndDate,xh,class From dwInfo  Order By class Asc ,xh Desc";
            // Walks every department by class ascending and xh descending, so parents come before
            // children. Each department it keeps gets a new RptTbl row, inserted directly below
            // its parent. Siblings are all inserted at the same spot, so the sibling with the
            // highest xh goes in first and ends up last, which leaves siblings in ascending xh
            // order.
            DataTable allTbl = dataClass.FillTable(sql);
            int dwclass;
            int dwCode;

            DataRow newrow;
            string fatherCode;
            DataRow[] dRows;
            string filter;
            foreach (DataRow row in allTbl.Rows)
            {
                dwclass = dataClass.GetIntValue(row["class"]);
                if (dwclass <= ShowChildDwClass || ShowChildDwClass == 0)
                {
                    dwCode = dataClass.GetIntValue(row["DwCode"]);

                    newrow = _rptTbl.NewRow();
                    newrow["DwCode"] = dwCode;
                    newrow["dwName"] = row["dwName"];
                    newrow["fatherCode"] = row["fatherCode"];
                    newrow["class"] = row["class"];
                    // Names are indented four spaces per level below class 1; for example, class 3
                    // gets eight spaces.
                    if (dwclass > 1)
                        newrow["dwName"] = new string(' ', (dwclass - 1) * 4) + row["dwName"].ToString();
                    // A descendant's fatherCode is this department's own path or starts with it and
                    // a dot. For example, fatherCode ".1.5" and dwCode 7 give ".1.5.7".
                    fatherCode = row["fatherCode"].ToString() + "." + dwCode.ToString();

                    //DwCode的所有子部门和DwCode自身部门统计
                    filter = "";
                    // With dwCode 0 the filter stays empty and Select returns every row of
                    // dataTbl, so that row totals the whole report.
                    if(dwCode!=0)
                        filter = "fatherCode='" + fatherCode + "' Or fatherCode Like '" + fatherCode + ".%' Or dwCode=" + dwCode.ToString();
                    dRows = dataTbl.Select(filter);
                    foreach (DataRow drow in dRows)
                    {
                        foreach (string fieldName in SumFields)
                        {
                            // Sums build up as decimals in newrow's own cells; for example, a
                            // department's own rs of 2 and children with 3 and 5 give 10.
                            newrow[fieldName] = dataClass.GetDecimalValue(drow[fieldName]) + dataClass.GetDecimalValue(newrow[fieldName]);
                        }
                    }
                    //获取上级部门，为了找到该结果行应该插入的地方
                    fatherCode = row["fatherCode"].ToString();

                    // The parent code is the last dot-separated part of fatherCode; ".1.5" gives
                    // "5", and a fatherCode with no dot is used whole.
                    int firstPoint = fatherCode.LastIndexOf(".") + 1;
                    string fatherDw = fatherCode.Substring(firstPoint, fatherCode.Length - firstPoint);

                    bool isInsert = false;
                    DataRow fRow;
                    for (int i = 0; i < _rptTbl.Rows.Count; i++)
                    {
                        fRow = _rptTbl.Rows[i];
                        if (fRow["dwCode"].ToString() == fatherDw)
                        {
                            //将上级部门设置为'含有子部门'
                            string dwName = fRow["dwName"].ToString();
                            // The " -" marker shows that a row has child rows; it is added once,
                            // however many children are inserted.
                            if (!dwName.EndsWith(" -"))
                                fRow["dwName"] = dwName + " -";
                            _rptTbl.Rows.InsertAt(newrow, i + 1);
                            isInsert = true;
                            break;
                        }
                    }

                    if (!isInsert)  //上级部门不存在（刚创建时,没有顶级部门002000)
                        _rptTbl.Rows.InsertAt(newrow, 0);
                }
            }
        }

        /// <summary>
        /// Toggles one department row. Collapsing hides every following row until one of the same
        /// or a lower class, which is the whole subtree. Expanding shows again only the descendants
        /// whose ancestors inside the subtree are all expanded. For this it tracks, per class,
        /// whether rows of the next class down may be shown.
        /// </summary>
        public void HideOrShowChildDw(ObvoTra.exGrid exGrid1, int rowIndex)
        {
            string dwName = RptTbl.Rows[rowIndex]["dwName"].ToString();
            if (dwName.EndsWith(" -"))
            {
                _rptTbl.Rows[rowIndex]["dwName"] = dwName.Substring(0, dwName.Length - 1) + "+";

                //如果下级class>上级class，且下级class< 上一个class[上一个class为上一个+记录行的class]
                int fClass = dataClass.GetIntValue(RptTbl.Rows[rowIndex]["class"]);

                for (int i = rowIndex + 1; i < RptTbl.Rows.Count; i++)
                {
                    int cClass = dataClass.GetIntValue(RptTbl.Rows[i]["class"]);
                    if (cClass <= fClass)
                        break;
                    //将该下级行变为不显示
                    exGrid1.Rows[i].Visible = false;
                }
            }
            else if (dwName.EndsWith(" +"))
            {
                _rptTbl.Rows[rowIndex]["dwName"] = RptTbl.Rows[rowIndex]["dwName"].ToString().Substring(0, dwName.Length - 1) + "-";
                //如果下级class>上级class，且下级class>= 上一个class[上一个class为上一个+记录行的class]

                //展开所有df-》df，df-》cf ==>df，cf,cf-》gf 要判断df+，cf-，gf-
                int cClass, fClass;
                fClass = dataClass.GetIntValue(RptTbl.Rows[rowIndex]["class"]);
                Dictionary<int, bool> dic = new Dictionary<int, bool>();  //key为class，是否显示
                dic.Add(fClass,true);
                for (int i = rowIndex + 1; i < RptTbl.Rows.Count; i++)
                {
                    cClass = dataClass.GetIntValue(RptTbl.Rows[i]["class"]);
                    //出现df不含子部门->df含子部门，出现 df-导致后面全行都隐藏
                    if (cClass <= fClass)
                        break;
                   
                    if (RptTbl.Rows[i]["dwName"].ToString().EndsWith("+"))
                    {
                        //将下级非首级的+-字段不显示
                        if (!dic.ContainsKey(cClass))
                            dic.Add(cClass, false);
                        else
                            dic[cClass] = false;
                    }
                    else if (RptTbl.Rows[i]["dwName"].ToString().EndsWith("-"))
                    {
                        //保证df-》cf,cf-》gf：如果发现cf-则设置其下面记录行显示
                        if (!dic.ContainsKey(cClass))
                            dic.Add(cClass, true);
                        else
                            dic[cClass] = true;
                    }
                    //如果+-标志为false,设置下面记录为false
                    if (!dic[cClass - 1])
                        dic[cClass] = false;
                    // A row is made visible only when the level just above it is open; rows under
                    // a collapsed level are left as they are.
                    if (dic[cClass - 1])
                        exGrid1.Rows[i].Visible = true;
                }
            }
        }

        /// <summary>
        /// Collapses every expanded row and hides its subtree, walking from the last row down to
        /// row 1.
        /// </summary>
        public void HideAllChildDw(ObvoTra.exGrid exGrid1)
        {
            if (RptTbl == null)
                return;
            if(RptTbl.Rows.Count > 0)
                // 隐藏列绑定时，会出现areprossing[colIndex],colIndex=-1 issue，所以加
                exGrid1.CurrentCell = exGrid1[1, 0];
            for (int i = RptTbl.Rows.Count - 1; i > 0; i--)
            {
                string dwName = RptTbl.Rows[i]["dwName"].ToString();
                if (dwName.EndsWith(" -"))
                {
                    RptTbl.Rows[i]["dwName"] = dwName.Substring(0, dwName.Length - 1) + "+";
                    //如果下级class>上级class，则下级类别为不显示
                    int dwClass = dataClass.GetIntValue(RptTbl.Rows[i]["class"]);
                    for (int j = i + 1; j < RptTbl.Rows.Count; j++)
                    {
                        int cClass = dataClass.GetIntValue(RptTbl.Rows[j]["class"]);
                        if (cClass <= dwClass)
                            break;
                        exGrid1.Rows[j].Visible = false;
                    }
                }
            }
        }


        /// <summary>
        /// Marks every collapsed row as expanded and makes the grid row at each RptTbl index
        /// visible, so the grid needs at least as many rows as RptTbl.
        /// </summary>
        public void ShowAllChildDw(ObvoTra.exGrid exGrid1)
        {
            if (RptTbl != null)
            {
                for (int i = 0; i < RptTbl.Rows.Count; i++)
                {
                    string dwName = RptTbl.Rows[i]["dwName"].ToString();
                    if (dwName.EndsWith(" +"))
                        RptTbl.Rows[i]["dwName"] = dwName.Substring(0, dwName.Length - 1) + "-";
                    exGrid1.Rows[i].Visible = true;
                }
            }
        }
    }
}
