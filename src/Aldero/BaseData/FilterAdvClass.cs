/*
 * Fills a combo box with the jbxx fields from FieldSet whose control type is combo and that are
 * marked for listing, showing each title and keeping the field name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Aldero.BxConst;

using ListCombo = ObvoTra.exGrid.ListCombo;

namespace Aldero.BaseData
{
    class FilterAdvClass
    {
        public void FillFieldCombox(ComboBox combo1)
        {
            string sql = "Select FieldName,title From FieldSet Where tableName='jbxx' And controlType='combo' And ShowListYn=true";

            DataTable tbl = dataClass.FillTable(sql);
            List<ListCombo> listCob = new List<ListCombo>();
            // The empty first entry lets the user choose no field, and it stays even when the
            // query returns no rows.
            listCob.Add(new ListCombo("", ""));
            foreach(DataRow row in tbl.Rows)
            {
                listCob.Add(new ListCombo(row["FieldName"].ToString(), row["title"].ToString()));
            }
            combo1.DataSource = listCob;
            combo1.DisplayMember = "Value";
            combo1.ValueMember = "Code";
        }
    }
}
