/*
 * Edits the SysData code list of one combo field chosen through LoadData. LoadData records the
 * field, reads its ReadOnly flag from FieldSet, and loads that field's rows ordered by code.
 * AddNew stamps new rows with the recorded field, and CanDel refuses rows marked FixedYn. SaveData
 * refuses to save while the field is read-only. GetXiangMuTb lists the FieldSet combo fields that
 * have ShowListYn set.
 */
namespace Aldero.BaseData
{
    internal class XiangMuClass : BxBaseClass
    {
        /// <summary>
        /// 当前的项目字段名
        /// </summary>
        string currentField;

        /// <summary>
        /// 当前项目是否为只读
        /// </summary>
        bool ReadOnly;

        public XiangMuClass()
        {
            _TableName = "SysData";

            // 1<>1 makes this query return the schema only.
            string SqlStr = "Select id,field,code,content,canEdit,FixedYn from SysData Where 1<>1";

            string[] fields = new string[] { "field", "code", "content", "canEdit", "FixedYn" };
            string[] cols = new string[] { "id", "field", "code", "content", "canEdit", "FixedYn" };

            InitTbl(SqlStr, "id", fields, cols, new string[] { "id" });

            // content and code are listed in NullFields and RepeatFields, with the labels used in
            // the messages.
            NullFields = new string[] { "content", "code" };
            RepeatFields = new System.Collections.Generic.Dictionary<string, string>();
            RepeatFields.Add("code", "项目值");
            RepeatFields.Add("content", "内容");

        }

        /// <summary>
        /// LoadData should run first, so that the new row is tied to the loaded field.
        /// </summary>
        public override System.Data.DataRow AddNew()
        {

            System.Data.DataRow tr = Tbl.NewRow();

            MaxId += 1;
            tr["id"] = MaxId;
            tr["field"] = this.currentField;

            Tbl.Rows.Add(tr);
            return tr;
        }

        protected override bool CanDel(System.Data.DataRowView drv, ref string errTxt)
        {
            //不能删除
            // Rows added here leave FixedYn unset (the database default is false).
            if (drv["FixedYn"] != System.DBNull.Value && System.Convert.ToBoolean(drv["FixedYn"]))
            {
                errTxt = drv["content"] + " 所在行未能删除,因为此项目为系统保留";
                return false;
            }

            return true;

        }

        public System.Data.DataTable GetXiangMuTb()
        {
            string Sql = "Select * From FieldSet Where controltype='combo' And ShowListYn";
            System.Data.DataTable tb = dataClass.FillTable(Sql);
            return tb;
        }

        /// <summary>
        /// For a read-only field it shows a message and returns 0, and the edits stay unsaved in
        /// the table.
        /// </summary>
        public override int SaveData()
        {
            if (this.ReadOnly)
            {
                System.Windows.Forms.MessageBox.Show("此项目不能修改!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return 0;
            }
            else
            {
                return base.SaveData();
            }
        }

        /// <param name="field">取FieldSet表中的出有combox型的控件FieldName</param>
        public void LoadData(string field)
        {
            this.currentField = field;
            // Doubling single quotes keeps a quote in the field name from ending the SQL literal.
            string safeField = field == null ? null : field.Replace("'", "''");

            //判断此项目是否为后台固定项目
            string Sql = "Select ReadOnly From FieldSet where FieldName='" + safeField + "'";
            // If the scalar comes back null, Convert.ToBoolean gives false and the field counts as
            // editable.
            this.ReadOnly = System.Convert.ToBoolean(DbHelp.ExecuteScalar(Sql));

            //取主数据
            Sql = "Select id,field,code,content,canEdit,FixedYn From sysData Where field='" + safeField + "' Order By code";
            dap.SelectCommand.CommandText = Sql;
            _tbl.Clear();
            // Clear followed by Fill drops the rows of any field loaded before.
            dap.Fill(_tbl);

            MaxId = GetMaxId();
            DataChangeYn = false;
        }

    }
}
