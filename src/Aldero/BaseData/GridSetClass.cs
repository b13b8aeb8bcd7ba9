/*
 * Loads and edits the grid columns configured for one form, stored as FormField rows joined to
 * FieldSet for each field's title. The constructor loads the rows in xh order through the
 * inherited InitTbl, then records the loaded field names and the current maximum id. AddFields
 * appends new rows with ids counted up from that maximum, and CanDel refuses deletion of fixed
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Aldero;
using Aldero.BxStruct;

namespace Aldero.BaseData
{
    class GridSetClass:BxBaseClass
    {
        private string current_FormName;

        public string[] ExistFields { get; set; }

        public GridSetClass(string FormName)
            : base()
        {
            _TableName = "FormField";
            current_FormName = FormName;

            // FormName goes into the SQL with single quotes doubled; a null name becomes an empty
            // string.
            string sql = "Select f.id,f.FormName,f.FieldName,f.TableName,f.xh,f.ReadOnly,f.FixedYn,f.ColWidth,t.title as title From FormField As f Inner Join FieldSet As t On f.FieldName=t.FieldName Where f.FormName='" + (FormName ?? "").Replace("'", "''") + "' order by f.xh";
            string[] HiddenCols = new string[] { "id", "FormName", "FieldName", "xh", "ColWidth", "TableName", "ReadOnly" };
            string[] dataGridColumnName = new string[] { "FormName", "FieldName", "xh", "ColWidth", "TableName", "ReadOnly" };

            this.InitTbl(sql, "id", dataGridColumnName, HiddenCols, new string[] { "id" });
            // Holds the field names as loaded here; AddFields does not add to it.
            this.ExistFields = Tbl.AsEnumerable().Select(f => f["FieldName"].ToString()).ToArray();
            this.MaxId = GetMaxId();
        }


        /// <summary>
        /// The message is always set but only matters when the result is false, which happens for
        /// rows whose FixedYn is true.
        /// </summary>
        protected override bool CanDel(DataRowView drv, ref string errTxt)
        {
            errTxt = "标题:" + drv["title"].ToString() + " 不可删除！";
            return !Convert.ToBoolean(drv["FixedYn"]);
        }

        public void AddFields(List<SelectFieldStruct> FieldNames)
        {
            foreach (SelectFieldStruct f in FieldNames)
            {
                // Ids come from MaxId, incremented once per field; after MaxId 10, a batch of
                // three gets 11, 12 and 13.
                this.MaxId += 1;
                System.Data.DataRow row = this._tbl.NewRow();
                row["id"] = this.MaxId;
                row["FormName"] = this.current_FormName;
                row["TableName"] = f.TableName;
                row["FieldName"] = f.FieldName;
                row["title"] = f.Title;
                row["ColWidth"] = 6;
                row["xh"] = 0;
                // Added fields can be deleted again, before or after saving.
                row["FixedYn"] = false;
                // Fields from table jbxx are added read-only.
                row["ReadOnly"] = f.TableName == "jbxx" ? true : false;
                this._tbl.Rows.Add(row);

            }
            // Clearing the sort leaves the view in table order, so new rows are not placed by
            // their xh of 0.
            this.dView.Sort = "";
        }

    }
}
