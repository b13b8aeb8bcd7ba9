/*
 * Supplies the parts of a salary-formula editor: a grid of functions read once from FuncData, a
 * tree of salary fields an expression may use, and a check that runs an expression against the
 * gzData table. FillTree reads the gzzt field set and gsField, so both must be assigned before it
 * is called.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Aldero.BaseData;
namespace Aldero.BaseData
{
    class JsgsDataClass
    {
        public GzztDataClass gzzt;
        public string gsField { get; set; }
        private DataTable funcTbl;
        public JsgsDataClass()
        {
            string sSql = "Select name,title,otherTxt,popupYn,helpStr From FuncData Order By xh";
            // FuncData is read once per instance, and each FillFunc call rebinds this same table.
            this.funcTbl = dataClass.FillTable(sSql);
        }
        ~JsgsDataClass()
        {
            gzzt = null;
            funcTbl = null;
        }
        public void FillFunc(DataGridView dataGridView_Func)
        {
            try
            {
                // Any failure while binding or configuring the columns, such as a missing column,
                // is reported through ShowErrTxt instead of being thrown.
                dataGridView_Func.DataSource = funcTbl;
                dataGridView_Func.Columns["name"].HeaderText = "函数名称";
                dataGridView_Func.Columns["title"].HeaderText = "简介";
                dataGridView_Func.Columns["otherTxt"].Visible = false;
                dataGridView_Func.Columns["popupYn"].Visible = false;
                dataGridView_Func.Columns["helpStr"].Visible = false;
            }
            catch (System.Exception err)
            {

                commonClass.ShowErrTxt(err);
            }

        }
        /// <summary>
        /// 填充treeView_Gzx
        /// </summary>
        public void FillTree(TreeView tree1)
        {
            // Fields outside gzlb 1 in Jbxx_Gz_Field. They are lowercased to match the lowercased
            // gzField values below.
            string sSql = "Select FieldName From Jbxx_Gz_Field Where gzlb<>1";
            DataTable tbl=dataClass.FillTable(sSql);
            HashSet<string> jbxxFields=new HashSet<string>();//基本信息中的字段
            foreach(DataRow drow in tbl.Rows){
                jbxxFields.Add(drow["FieldName"].ToString().ToLower());
            }
            tree1.Nodes.Clear();
            tree1.BeginUpdate();
            TreeNode tNode = tree1.Nodes.Add("g", "工资项");
            tNode.ImageIndex = 0;
            tNode.SelectedImageIndex = 1;
            string field;
            foreach (DataRow drow in gzzt.Tbl.Rows)
            {
                field=drow["gzField"].ToString().ToLower() ;
                // A field is shown only if it has a title in FieldNameTitles and is not gsField.
                // Because field is lowercased, a gsField containing capitals never matches.
                if(this.gzzt.FieldNameTitles.ContainsKey(field) && field!=this.gsField ){
                    // Category 3 rows appear only when the field is also in jbxxFields. Every
                    // other category passes.
                    if (dataClass.GetIntValue(drow["GzFieldLb"]) != 3 || jbxxFields.Contains(field))
                    {
                        TreeNode gzNode = tNode.Nodes.Add(field, this.gzzt.FieldNameTitles[field].Title);
                        gzNode.ImageIndex = 2;
                        gzNode.SelectedImageIndex = 2;
                    }
                }
            }
            tree1.EndUpdate();
            tree1.ExpandAll();
            tree1.TopNode = tree1.Nodes[0];
        }

        /// <summary>
        /// verifyJsgs
        /// </summary>
        /// <param name="gsTxt"></param>
        /// <returns></returns>
        public string VerifyJsgs(string gsTxt)
        {
            // An empty formula returns null without touching the database.
            if (gsTxt != "")
            {
                string sSql = "Select FieldName,GzLb From Jbxx_Gz_Field Where gzlb=3";
                DataTable tbl = dataClass.FillTable(sSql);
                string sSql2 = "";
                // Builds one zero column per gzlb=3 field so the formula can name them. For
                // example, fields a and b give "0 As a,0 As b". The fixed zero columns that follow
                // serve the same purpose.
                foreach (DataRow drow in tbl.Rows)
                {
                    if (sSql2 != "")
                    {
                        sSql2 = sSql2 + ",0 As " + drow["FieldName"].ToString();
                    }
                    else
                    {
                        sSql2 = "0 As " + drow["FieldName"].ToString();
                    }
                }
                // With "Where 1<>1", running the statement evaluates the expression's columns
                // without reading rows. The string from ExecuteNonQuery is returned to the caller.
                sSql = "Select {0},{1},0 As AllLackDays,0 As AsCqDays,0 As HolidayDays,0 As LateEarLyNumber,0 As OhterLackDays,0 As RealCqDays,0 As WillCqDays,0 As XCqDays From gzData As g Where 1<>1";
                sSql = string.Format(sSql, gsTxt, sSql2);
                string returnTxt = DbHelp.ExecuteNonQuery(sSql);
                return returnTxt;
            }
            return null;
        }
    }
}
