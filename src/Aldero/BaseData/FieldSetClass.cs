/*
 * Builds WinForms input controls for named fields from the settings stored in the FieldSet table.
 * The constructor loads every FieldSet row. It also loads the column schema of jbxx, which is
 * later used to cap text lengths. AddFieldControl looks up a field's row, picks a control by its
 * controlType and sizes it to fit a given rectangle. FindFieldName returns the raw settings row to
 * callers.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Data;

namespace Aldero.BaseData
{
    internal class FieldSetClass
    {
        private DataTable tbl;
        private DataTable jbxxFieldsTbl;
        public FieldSetClass()
        {string sql = "select FieldName,title,controlType,checkErr,ErrStr,ReadOnly,Multiline from FieldSet";
            tbl = dataClass.FillTable(sql);
            // The condition 1<>1 matches no rows, so only the column definitions of jbxx are
            // fetched.
            jbxxFieldsTbl = dataClass.FillTable("select * from jbxx where 1<>1");
        }
        ~FieldSetClass()
        {
            tbl.Dispose();
            tbl = null;
        }
        /// <summary>
        /// Rows.Find searches on tbl's primary key and returns null when no row matches. It throws
        /// if the filled table has no primary key.
        /// </summary>
        public DataRow FindFieldName(string FieldName)
        {
            DataRow dr = tbl.Rows.Find(FieldName);
            return dr;
        }
        /// <summary>
        /// Returns null when the field has no FieldSet row or its controlType is none of the four
        /// handled values. Text, date and combo controls are inset by 2 pixels on each side. For
        /// example, a rect with Left 10 and Width 100 gives Left 12 and Width 96.
        /// </summary>
        public Control AddFieldControl(string FieldName, Rectangle rect)
        {
            DataRow dr = tbl.Rows.Find(FieldName);
            if (dr != null)
            {
                switch (dr["controlType"].ToString())
                {
                    case "text":
                        ObvoTra.exText txt = new ObvoTra.exText();
                        txt.Name = FieldName;
                        txt.exErrTxt = dr["ErrStr"].ToString();
                        // ReadOnly and Multiline must hold booleans, because the casts throw on
                        // DBNull.
                        txt.ReadOnly = (bool)dr["ReadOnly"];
                        if ((bool)dr["Multiline"]) { txt.Multiline = true; txt.ScrollBars = ScrollBars.Both; }
                        // A field that is not a jbxx column, or a MaxLength of zero or less, is
                        // left unset.
                        int maxLen = jbxxFieldsTbl.Columns.Contains(FieldName) ? jbxxFieldsTbl.Columns[FieldName].MaxLength : -1;
                        if (maxLen > 0) txt.MaxLength = maxLen;
                        txt.Width = rect.Width - 4;
                        txt.Left = rect.Left + 2;
                        txt.Height = rect.Height;
                        // Height is set before Top so the control is centred by its actual height.
                        // For example, a rect with Top 20 and Height 30 and a control that keeps
                        // Height 20 gives Top 25.
                        txt.Top = rect.Top + (rect.Height - txt.Height) / 2;
                        return txt;
                    case "dateText":
                        ObvoTra.exDateTimePt dt = new ObvoTra.exDateTimePt();
                        dt.Name = FieldName;
                        dt.Checked = false;
                        dt.Width = rect.Width - 4;
                        dt.Left = rect.Left + 2;
                        dt.Height = rect.Height;
                        dt.Top = rect.Top + (rect.Height - dt.Height) / 2;
                        return dt;
                    case "combo":
                        ObvoTra.exComboBox cb = new ObvoTra.exComboBox();
                        cb.Name = FieldName;
                        cb.FlatStyle = FlatStyle.System;
                        cb.DropDownStyle = ComboBoxStyle.DropDownList;
                        cb.Width = rect.Width - 4;
                        cb.Left = rect.Left + 2;
                        cb.Height = rect.Height;
                        cb.Top = rect.Top + (rect.Height - cb.Height) / 2;
                        return cb;
                    case "check":
                        ObvoTra.exCheckBox ch = new ObvoTra.exCheckBox();
                        ch.Name = FieldName;
                        // The check box uses a fixed width of 80 and carries the field title as
                        // its text. A rect with Left 0 and Width 200 centres it at Left 60.
                        ch.Width = 80;
                        ch.Text = dr["title"].ToString();
                        ch.Left = rect.Left + (rect.Width - ch.Width) / 2;
                        ch.Top = rect.Top + (rect.Height - ch.Height) / 2;
                        return ch;
                }
                return null;
            }
            else { return null; }
        }
    }
}
