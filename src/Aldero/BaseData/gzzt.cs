/*
 * Two table editors for salary account sets. GzztMcClass edits the set names in gzztMc: it
 * refreshes each set's in-use flag before loading and blocks deleting sets in use. On save it
 * removes the field rows of deleted sets and seeds each new set with three default rows in
 * gzztData. GzztDataClass edits the field rows of one set and keeps a lowercase field-to-title
 * dictionary for converting formulas between bracketed names and titles. After each save it syncs
 * the FormField layout of the matching gzData form. GetGzztFieldsTable is a standalone lookup of
 * input fields active in a month range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace Aldero.BaseData
{
    /// <summary>
    /// 账套名称类
    /// </summary>
    class GzztMcClass:BxBaseClass
    {
        public GzztMcClass()
        {
            this._TableName = "gzztMc";
            //先更新是否已被工资表引用
            string sSql = "Update gzztMc m Left Join gztables t on m.id=t.ztbh set m.ztyy=iif(t.ztbh is null,false,true)";
            DbHelp.ExecuteNonQuery(sSql);
            sSql = "Select ztmc,ztyy,id,bz From gzztMc";
            string[] fldNames = new string[] { "ztmc", "ztyy", "bz" };
            string[] GridTempFields = new string[] {"id", "ztmc", "ztyy", "bz" };
            this.InitTbl(sSql,"id",fldNames,GridTempFields,new  string[]{"id"});
            // ztmc is registered in NullFields and in RepeatFields, the latter with its caption.
            this.NullFields = new string[] { "ztmc" };
            this.RepeatFields = new Dictionary<string, string>();
            this.RepeatFields.Add("ztmc", "账套名称");
            this.MaxId =GetMaxId();
            DataChangeYn = false;
        }

        public void EditGzxm(ObvoTra.exGrid exGrid1)
        {
            // Nothing opens when the grid has no current cell.
            if (exGrid1.CurrentCell != null)
            {
                DataRowView drv = exGrid1.Rows[exGrid1.CurrentCell.RowIndex].DataBoundItem as DataRowView;

                GzztForm fm = new GzztForm();
                fm.GzztBh = dataClass.GetIntValue( drv["id"]);
                // A null ztyy counts as not in use. The form receives the set's id and in-use
                // flag, and the set name as its caption.
                fm.ztYyYn = drv["ztyy"] != System.DBNull.Value && Convert.ToBoolean(drv["ztyy"]);
                fm.Text = Convert.ToString(drv["ztmc"]);
                fm.ShowDialog();
                fm.Dispose();
                fm = null;
            }
        }

        protected override bool CanDel(DataRowView drv, ref  string errTxt)
        {
            // Uses the same null rule as EditGzxm. A set marked in use when this object was built
            // cannot be deleted.
            bool ztyyYn = drv["ztyy"] != System.DBNull.Value && Convert.ToBoolean(drv["ztyy"]);
            if (ztyyYn)
            {
                errTxt = "账套名称:{0} ,此行未能删除，原因：已被工资表引用!";
                errTxt = string.Format(errTxt, drv["ztmc"]);
                return false;
            }
            return true;
        }

        public override int SaveData()
        {
            int Result = 0;
            if (CheckData())
            {
                #region 删除记录
                // Deleted rows only expose their Original version, so the id below is read from
                // that version.
                DataRow[] rows = Tbl.Select(null, null, DataViewRowState.Deleted);
                foreach (DataRow drow in rows)
                {
                    //删除账套科目记录
                    int hsBh = dataClass.GetIntValue(drow["id", DataRowVersion.Original]);
                    string sSql = "Delete * From gzztData Where ztbh=" + hsBh;
                    DbHelp.ExecuteNonQuery(sSql);
                }
                //删除的都放后面将来不用修改（因为新增在后面要用到最大id,否则在SetAddRowId中修改ID后还要修改gzztData表，比较麻烦)
                UpdateDeleteRow(dap, _tbl);
                // The ids read in the loop below are those present after SetAddRowId. This is why
                // the seeded gzztData rows must be written only after this call.
                SetAddRowId();
                //添加账套数据记录
                DataRow[] drs = _tbl.Select(null, null, DataViewRowState.Added);
                foreach (DataRow drow in drs)
                {
                    int hsBh= dataClass.GetIntValue(drow["id"]);
                    AddGzztData(hsBh);
                }

                // Result is only what this Update reports. The gzztData deletes and inserts and
                // the earlier UpdateDeleteRow are not counted.
                Result = this.dap.Update(_tbl);
                DataChangeYn = false;
                #endregion
            }
            // Returns 0 without touching the database when CheckData fails.
            return Result;
        }

        /// <summary>
        /// Seeds a new set with three rows. gz_yfgz and gz_sfgz become editable category 1 rows
        /// with kmLb 2 and their gzKm ids. xm becomes a read-only category 3 row without a kmId.
        /// </summary>
        private void AddGzztData(int ztbh)
        {
            //添加应发工资、实发工资
            string sSql = "Select id From gzKm Where gzField='gz_yfgz'";
            int kmId = dataClass.GetIntValue(DbHelp.ExecuteScalar(sSql));
            sSql = "Select Max(id) From gzztData";
            // Ids continue from the current maximum: a maximum of 40 gives 41, 42 and 43. The
            // maximum is read again on every call, so each new set follows the previous set's
            // inserts.
            int maxId = dataClass.GetIntValue(DbHelp.ExecuteScalar(sSql));
            maxId++;
            sSql = "Insert Into gzztData (id,kmId,gzField,ztbh,gzFieldLb,gzKmLb,ReadOnly) Values ({0},{1},'{2}',{3},1,2,False)";
            sSql = string.Format(sSql,maxId,kmId,"gz_yfgz",ztbh);
            DbHelp.ExecuteNonQuery(sSql);
            
            //添加实发工资
            sSql = "Select id From gzKm Where gzField='gz_sfgz'";
            kmId = dataClass.GetIntValue(DbHelp.ExecuteScalar(sSql));
            maxId++;
            sSql = "Insert Into gzztData (id,kmId,gzField,ztbh,gzFieldLb,gzKmLb,ReadOnly) Values ({0},{1},'{2}',{3},1,2,False)";
            sSql = string.Format(sSql, maxId, kmId, "gz_sfgz", ztbh);
            DbHelp.ExecuteNonQuery(sSql);
            //添加XM
            maxId++;
            sSql = "Insert Into gzztData (id,ztbh,gzField,gzFieldLb,ReadOnly) Values ({0},{1},'xm',3,True)";
            sSql = string.Format(sSql,maxId,ztbh);
            DbHelp.ExecuteNonQuery(sSql);
        }
    }
    /// <summary>
    /// 账套科目类
    /// </summary>
    public class GzztDataClass:BaseData.BxBaseClass
    {

        /// <summary>
        /// Set by the caller. When true, CanDel also checks gzTables before allowing a stored row
        /// to be deleted.
        /// </summary>
        public bool ztYyYn = false;//true表示账套已被引用,不能删除或修改
        /// <summary>
        /// Fixed in the constructor. It is used as ztbh for new rows, in CanDel's query and in the
        /// FormField form name.
        /// </summary>
        private int current_Ztbh;//当前账套编号
        //存储字段名与标题,表名的缓存字典
        public Dictionary<string, FieldTitleTableStruct> FieldNameTitles;

        public GzztDataClass(int ztbh)
        {
            this.current_Ztbh = ztbh;
            this._TableName = "GzztData";
            // The left join keeps fields with no gzKm entry. Their title stays null until
            // SetJbxxField fills it.
            string strSql = "Select k.xsNum,k.kmmc As title,z.* From gzztData As z Left Join gzKm As k On z.kmId=k.id Where z.ztbh={0} Order By xh";
            strSql = string.Format(strSql, ztbh);
            string[] FormDataFields = new string[] {  "ztbh","gzKmlb", "csValue", 
                "kmId", "gzField", "jsgsTxt", "gzFieldLb", "xh", "ReadOnly",
                "gzztFieldStartDate", "gzztFieldEndDate","NotLessZeroYn","jsgsSxh","FixedYn" };
            string[] GridTempFields = new string[] {"id","ztbh","gzKmlb","csValue","kmId","gzField","jsgsTxt","gzFieldLb","xh","ReadOnly",
                "gzztFieldStartDate","gzztFieldEndDate","NotLessZeroYn","jsgsSxh","FixedYn" };
            this.InitTbl(strSql,"id",FormDataFields,GridTempFields,new  string[]{"id"});
            this.RepeatFields = new Dictionary<string, string>();
            this.RepeatFields.Add("gzfield", "工资科目");
            
            // FillFieldDicts must run first because SetJbxxField reads the dictionary it builds.
            this.FillFieldDicts();
            this.SetJbxxField();//给基本信息的字段添加标题，主要是后来添加的字段,当孙子表中没有相应字段时解决问题

            this.MaxId = GetMaxId();
            DataChangeYn = false;
        }


        /// <summary>
        /// 给基本信息的字段添加标题，主要是后来添加的字段,当孙子表中没有相应字段时解决问题
        /// </summary>
        private void SetJbxxField()
        {
            string fldName;
            // Rows whose name is not in the dictionary keep a null title.
            foreach (DataRow drow in Tbl.Select("title is null"))
            {
                fldName = drow["gzField"].ToString().ToLower();
                if (FieldNameTitles.ContainsKey(fldName))
                {
                    drow["title"] = FieldNameTitles[fldName].Title;
                }
            }
        }
        public override DataRow AddNew()
        {
            //已存在的字段
            string[] existFields = Tbl.AsEnumerable().Where(a => a.RowState != DataRowState.Deleted).Select(f => f["gzField"].ToString()).ToArray();
            FieldSelectForm fm = new FieldSelectForm();
            fm.GzKmYn = true;
            fm.KqXmYn = true;
            fm.ExistFileds = existFields;
            fm.ShowDialog();
            if (fm.FieldNames.Count > 0)
            {
                //取得gzKmId
                string strSql1 = "Select id,xsnum From gzKm Where gzField=?";
                OleDbCommand cmd = new OleDbCommand(strSql1,bxInit.conn);
                OleDbParameter p1 = new OleDbParameter("gzField", OleDbType.VarChar);
                p1.Size = 20;
                cmd.Parameters.Add(p1);
                bool AddYn;
                foreach (Aldero.BxStruct.SelectFieldStruct fld in fm.FieldNames)
                {
                    AddYn = false;
                    // A field already present is skipped. DataTable.Select without a row-state
                    // argument ignores deleted rows, so a field deleted in this session can be
                    // added again.
                    DataRow[] drows = Tbl.Select("gzField='" + fld.FieldName + "'");
                    if (drows.Length == 0)
                    {
                        AddYn = true;
                    }
                    if (AddYn)
                    {
                        DataRow drow;
                        drow = Tbl.NewRow();
                        // Ids come from MaxId in memory, one higher for each added row.
                        MaxId += 1;
                        drow["id"] = MaxId;
                        drow["ztbh"] = current_Ztbh;
                        drow["gzField"] = fld.FieldName;
                        drow["title"] = fld.Title;
                        // The source table decides the category. jbxx gives read-only category 3.
                        // gzkm gives editable category 1 with input type 1, plus kmId and xsNum.
                        // kqMonData gives read-only category 2. Any other table leaves these
                        // columns unset.
                        if (fld.TableName == "jbxx")
                        {
                            drow["gzFieldLb"] = 3;
                            drow["ReadOnly"] = true;
                        }
                        else if (fld.TableName == "gzkm")
                        {
                            drow["ReadOnly"] = false;
                            drow["gzFieldLb"] = 1;
                            drow["gzKmlb"] = 1;
                            cmd.Parameters[0].Value = fld.FieldName;
                            OleDbDataReader dr1 = cmd.ExecuteReader();
                            // If gzKm has no row for the field, kmId and xsNum stay empty.
                            if (dr1.Read())
                            {
                                drow["kmId"] = dr1.GetInt32(0);
                                drow["xsNum"] = dr1.GetInt16(1);
                            }
                            dr1.Close();
                        }
                        else if (fld.TableName == "kqMonData")
                        {
                            drow["ReadOnly"] = true;
                            drow["gzFieldLb"] = 2;
                        }
                        Tbl.Rows.Add(drow);
                    }
                }
            }
            fm.Dispose();
            fm = null;

            // Rows go straight into Tbl, so the return value is always null.
            return null;
        }


        public override int SaveData()
        {
            // When check fails, nothing is saved and 0 is returned. After a base save, the layout
            // of form "gzData_" plus the set number, such as "gzData_5" for set 5, is
            // synchronized.
            if (this.check())
            {
                int reInt = base.SaveData();
                SetFormGrid("gzData_" + current_Ztbh.ToString());
                return reInt;
            }
            return 0;
        }

        /// <summary>
        /// 检查输入类科目的输入类别是否为空
        /// </summary>
        /// <returns></returns>
        private bool check()
        {
            // Collects one message per non-deleted category 1 row whose gzKmlb is null. The row
            // number shown is the zero-based index in Tbl.Rows. ShowErrForm's result decides
            // whether SaveData goes on.
            List<string> errList = new List<string>();
            DataRow drow;
            int gzFieldLb,rowIndex;
            for (int i = 0; i < Tbl.Rows.Count; i++)
            {
                drow = Tbl.Rows[i];
                if (drow.RowState != DataRowState.Deleted)
                {
                    if (drow["gzKmlb"] == System.DBNull.Value)
                    {
                        gzFieldLb = dataClass.GetIntValue(drow["gzFieldLb"]);
                        if (gzFieldLb == 1)
                        {
                            rowIndex = Tbl.Rows.IndexOf(drow);
                            string errTxt = "第{0}行,科目名称:{1},输入类别为空!";
                            errTxt = string.Format(errTxt, rowIndex, drow["title"].ToString());
                            errList.Add(errTxt);
                        }
                    }
                }
            }
            return commonClass.ShowErrForm(errList);
        }

        protected override bool CanDel(DataRowView drv, ref  string errTxt)
        {
            // Fixed rows are refused first, whatever ztYyYn says.
            bool Fixed=dataClass.GetBoolValue(drv["FixedYn"]) ;
            if (Fixed)
            {
                errTxt = "科目名称:{0} ,此行未能删除，原因：工资科目是固定项，无法删除!";
                errTxt = string.Format(errTxt, drv["title"]);
                return false;
            }
            // Rows added in this session were never stored, so only stored rows of an in-use set
            // are checked.
            if (this.ztYyYn && drv.Row.RowState!=DataRowState.Added)
            {
                // Missing dates widen the window. MinValue gives 1*12+1 = 13 and MaxValue gives
                // 9999*12+12 = 120000. So a row without dates blocks deletion if gzTables has any
                // row for this set.
                DateTime gzztFieldStartDate = DateTime.MinValue;
                DateTime gzztFieldEndDate = DateTime.MaxValue;
                if (drv["gzztFieldStartDate"] != System.DBNull.Value)
                {
                    gzztFieldStartDate = (DateTime)drv["gzztFieldStartDate"];
                }
                if (drv["gzztFieldEndDate"] != System.DBNull.Value)
                {
                     gzztFieldEndDate = (DateTime)drv["gzztFieldEndDate"];
                }
                // Months are compared as year*12+month; for example, year 3 month 5 gives 41.
                string sSql = "Select Top 1 999 As cc From gzTables Where ztbh={0} And yfYear*12+yfMonth>={1} And yfYear*12+yfMonth<={2}";
                    sSql= string.Format(sSql,current_Ztbh
                        ,(gzztFieldStartDate.Year*12+gzztFieldStartDate.Month)
                        ,gzztFieldEndDate.Year*12+gzztFieldEndDate.Month);
                // A null scalar means no gzTables month of this set falls inside the row's window,
                // so deletion is allowed.
                if (DbHelp.ExecuteScalar(sSql) == null)
                {
                    return true;
                }
                else
                {
                    errTxt = "科目名称:{0} ,此行未能删除，原因：工资科目已被引用!";
                    errTxt = string.Format(errTxt, drv["title"]);
                    return false;   
                }
            }
            return true;
        }
        /// <summary>
        /// grid与form是否只读
        /// </summary>
        /// <param name="drv"></param>
        /// <returns></returns>
        public bool GetReadOnlyYn(DataRowView drv)
        {
            // Only category 1 rows are editable. Categories 2, 3 and any other value are
            // read-only.
            int gzFieldLb = dataClass.GetIntValue(drv["gzFieldLb"]);
            //gzFieldLb=1是只有输入类字段需要显示（输入类字段根据账套名称权限决定)
            if (gzFieldLb!=1)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 设置FormGrid
        /// </summary>
        private void SetFormGrid(string FormName)
        {
            // Adds the GridStyles row for the form when there is none.
            string sSql = "Select Top 1  FormName From GridStyles Where FormName='" + FormName + "'";
            if (DbHelp.ExecuteScalar(sSql) == null)
            {
                sSql = "Insert Into  GridStyles (FormName) Values ('" + FormName + "')";
                DbHelp.ExecuteNonQuery(sSql);
            }
            sSql = "Select Max(id) as maxId From FormField";
            // New FormField ids start after the table-wide maximum and rise by one for each
            // inserted field.
            int MaxId= dataClass.GetIntValue(DbHelp.ExecuteScalar(sSql));
            for (int i = 0; i < Tbl.Rows.Count; i++)
            {
                DataRow drow = Tbl.Rows[i];
                int gzFieldLb =dataClass.GetIntValue( drow["gzFieldLb"]);
                string gzField = drow["gzField"].ToString();
                sSql = "Select Top 1 FormName From FormField Where FormName='{0}' And FieldName='{1}'";
                sSql = string.Format(sSql, FormName, gzField);
                // Only fields without a FormField row for this form are inserted. Existing rows
                // are handled by the final update.
                if (DbHelp.ExecuteScalar(sSql) == null)
                {
                    string TableName = "";
                    // Category sets the table name: 1 gives GzztData, 2 gives kqMonData and 3
                    // gives jbxx. Any other value stores an empty name.
                    if (gzFieldLb == 1)
                    {
                        TableName = "GzztData";
                    }
                    else if (gzFieldLb == 2)
                    {
                        TableName = "kqMonData";
                    }
                    else if (gzFieldLb == 3)
                    {
                        TableName = "jbxx";
                    }
                    int xh = dataClass.GetIntValue(drow["xh"]);
                    MaxId++;
                    sSql = "Insert Into FormField (id,FormName,FieldName,TableName,xh,ColWidth,ReadOnly) Values ({0},'{1}','{2}','{3}',{4},6,{5})";
                    sSql = string.Format(sSql, MaxId, FormName, gzField, TableName, xh, (bool)drow["ReadOnly"]);
                    DbHelp.ExecuteNonQuery(sSql);
                }
            }
            //删除不必要的
            sSql = "Delete From FormField Where FormName='{0}' and FieldName Not In (Select gzField From gzztData Where ztbh={1})";
            sSql = string.Format(sSql, FormName,current_Ztbh);
            DbHelp.ExecuteNonQuery(sSql);

            //更新
            sSql = "Update FormField As f Inner Join GzztData As g On f.FieldName=g.gzField Set f.ReadOnly=g.ReadOnly,f.xh=g.xh Where f.FormName='{0}' And g.ztbh={1}";
            sSql = string.Format(sSql,FormName,current_Ztbh);
            DbHelp.ExecuteNonQuery(sSql);
        }

        /// <summary>
        /// 建立字段名称与标题名的字段
        /// </summary>
        public void FillFieldDicts()
        {
            // Rebuilds the dictionary from scratch. gzKm names are tagged with table "gz", and
            // FieldSet names with their own tableName. Dictionary.Add throws on a repeated
            // lowercased name, including a FieldSet name equal to a gzKm field.
            this.FieldNameTitles = new Dictionary<string, FieldTitleTableStruct>();
            string strSql = "Select kmmc,gzfield From gzKm";
            // This local Tbl hides the class's Tbl property inside the method.
            DataTable Tbl = dataClass.FillTable(strSql);
            foreach (DataRow drQx in Tbl.Rows)
            {
                FieldNameTitles.Add(drQx["gzField"].ToString().ToLower(), new FieldTitleTableStruct(drQx["kmmc"].ToString(), "gz"));
            }
            strSql = "Select FieldName,title,tableName From FieldSet";
            Tbl = dataClass.FillTable(strSql);
            foreach (DataRow drQx in Tbl.Rows)
            {
                FieldNameTitles.Add(drQx["FieldName"].ToString().ToLower(), new FieldTitleTableStruct(drQx["title"].ToString(), (drQx["tableName"].ToString())));
            }
        }
        /// <summary>
        /// Dictionary value holding a field's display title and the table tag it came from.
        /// </summary>
        public struct FieldTitleTableStruct
        {
            public string Title;
            public string TableName;
            public FieldTitleTableStruct(string fdTitle, string fdTable)
            {
                Title = fdTitle;
                TableName = fdTable;
            }
        }
        /// <summary>
        /// 转换表达式的字段名为字段标题
        /// </summary>
        /// <param name="cellValue"></param>
        /// <param name="errList"></param>
        /// <returns></returns>
        public string FieldToTitle(string cellValue, ref List<string> errList)
        {
            // Each token from GetFields loses its first and last character and is looked up in
            // lowercase. For example, "[AbC]+1", with abc titled T, becomes "[T]+1". Replace
            // changes every occurrence of the token. errList is replaced with a new list on each
            // call and collects the unknown names.
            List<string> fldCodes = BaseData.RegClass.GetFields(cellValue);
            errList = new List<string>();
            foreach (string itemTxt in fldCodes)
            {
                string fldName = itemTxt.Substring(1, itemTxt.Length - 2).ToLower();
                if (this.FieldNameTitles.ContainsKey(fldName))
                {
                    cellValue = cellValue.Replace(itemTxt, "[" + this.FieldNameTitles[fldName].Title + "]");
                }
                else
                {
                    errList.Add("未找到此字段:" + fldName);
                }
            }
            return cellValue;
        }

        /// <summary>
        /// 将表达式中字段标题名替换为字段名
        /// </summary>
        /// <param name="txtValue"></param>
        /// <param name="errList"></param>
        /// <returns></returns>
        public string TitleToField(string txtValue, ref List<string> errList)
        {
            List<string> fldTitles = BaseData.RegClass.GetFieldTitles(txtValue);
            errList = new List<string>();
            foreach (string itemTile in fldTitles)
            {
                string TitleName = itemTile.Substring(1, itemTile.Length - 2).ToLower();
                // Title matching ignores case. If several fields share a title, the first
                // replacement removes every occurrence, so the first match in dictionary order
                // wins.
                var matches = this.FieldNameTitles.Where(d => d.Value.Title.ToLower() == TitleName);
                if (matches.Count() > 0)
                {
                    foreach (var item in matches)
                    {
                        txtValue = txtValue.Replace(itemTile, "[" + item.Key + "]");
                    }
                }
                else
                {
                    errList.Add("未找到此字段:" + TitleName);
                }
            }
            return txtValue;
        }
        /// <summary>
        /// 从工资科目表中选择指定年月及账套属于指定区间的工资项目
        /// </summary>
        /// <param name="StartYear"></param>
        /// <param name="StartMon"></param>
        /// <param name="EndYear"></param>
        /// <param name="EndMon"></param>
        /// <returns></returns>
        public static List<string> GetGzztFieldsTable(int StartYear, int StartMon, int EndYear, int EndMon, int ztbh)
        {
            // {0} and {1} are the start year and month, {2} and {3} the end, and {4} the optional
            // set filter. A category 1 field qualifies when its window overlaps the range. Take
            // range year 2 months 1 to 12 (25 to 36) and a field starting year 2 month 6 (30) with
            // no end: 30 <= 36 and the end is empty, so it qualifies.
            string sSql = "Select id,gzField,ztbh,gzFieldLb,gzztFieldStartDate,gzztFieldEndDate From gzztData Where gzFieldLb=1 {4} ";
            sSql += "And ((Isnull(gzztFieldStartDate) Or (Year(gzztFieldStartDate)*12+Month(gzztFieldStartDate)<={2}*12+{3})) And (Isnull(gzztFieldEndDate) Or (Year(gzztFieldEndDate)*12+Month(gzztFieldEndDate)>={0}*12+{1}))) Order By ztbh,xh";
            string sSql2 = "";
            // A ztbh of -1 returns the fields of every set.
            if (ztbh != -1)
            {
                sSql2 = " And ztbh=" +ztbh.ToString();
            }
            sSql = string.Format(sSql, StartYear, StartMon, EndYear, EndMon, sSql2);
            DataTable moveTbl = dataClass.FillTable(sSql);
            List<string> moveList = new System.Collections.Generic.List<string>();
            string gzField;
            foreach (DataRow drow in moveTbl.Rows)
            {
                gzField = drow["gzField"].ToString();
                // Names repeated across sets are kept once, at their first position in ztbh, xh
                // order.
                if (!moveList.Contains(gzField))
                {
                    moveList.Add(gzField);
                }
            }
            return moveList;
        }
        
    }
}
