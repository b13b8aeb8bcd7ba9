/*
 * Lets the user pick one field and tick some of its code values, then builds an SQL fragment of
 * the form " And j.<field> In (<codes>)" for the caller to read from FilterSql. The static fields
 * keep the last confirmed field, codes and fragment for as long as the process runs, so each new
 * dialog opens with the previous choice restored. On load the combo box is filled, the saved field
 * is selected, the value list is rebuilt, and the saved codes are ticked again. OK and Clear
 * update the saved state and set OkYn; Cancel leaves the saved state unchanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 高级条件筛选：按人员信息的下拉项目选择人员
    /// </summary>
    public partial class FilterAdv : Form
    {
        // 上次确定的条件，取消时调用者仍读到它
        static string LastFilterSql = "";
        static string LastField = "";
        /// <summary>
        /// Codes are stored as strings so they can be compared with sysCode.codes[i].ToString() on
        /// the next load.
        /// </summary>
        static List<string> LastCodes = new List<string>();

        BaseData.SysCodeClass sysCode;

        /// <summary>
        /// 筛选条件，为空或以 " And " 开头
        /// </summary>
        public string FilterSql { get; private set; }

        /// <summary>
        /// 是否确定
        /// </summary>
        public bool OkYn { get; private set; }

        public FilterAdv()
        {
            InitializeComponent();
            FilterSql = LastFilterSql;
        }

        private void FilterAdv_Load(object sender, EventArgs e)
        {
            BaseData.FilterAdvClass fa = new BaseData.FilterAdvClass();
            fa.FillFieldCombox(FieldComboBox);
            FieldComboBox.SelectedValue = LastField;
            // Rebuilds the list for the restored field before its items are ticked. If no field is
            // selected, the list stays empty and the loop below never touches sysCode.
            ShowValues();
            for (int i = 0; i < ValueCheckedListBox.Items.Count; i++)
            {
                // Item i lines up with sysCode.codes[i] because ShowValues adds sysCode.values in
                // the same order.
                if (LastCodes.Contains(sysCode.codes[i].ToString()))
                {
                    ValueCheckedListBox.SetItemChecked(i, true);
                }
            }
        }

        /// <summary>
        /// 显示所选项目的值
        /// </summary>
        private void ShowValues()
        {
            ValueCheckedListBox.Items.Clear();
            string field = FieldComboBox.SelectedValue as string;
            if (string.IsNullOrEmpty(field))
            {
                return;
            }
            // A fresh code list is loaded for each field. Its codes and values are read by the
            // same index.
            sysCode = new BaseData.SysCodeClass(field, "");
            ValueCheckedListBox.Items.AddRange(sysCode.values);
        }

        private void FieldComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowValues();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            string field = FieldComboBox.SelectedValue as string;
            List<string> codes = new List<string>();
            foreach (int i in ValueCheckedListBox.CheckedIndices)
            {
                codes.Add(sysCode.codes[i].ToString());
            }
            if (string.IsNullOrEmpty(field) || codes.Count == 0)
            {
                FilterSql = "";
            }
            else
            {
                // With field F and ticked codes 1 and 3, this gives " And j.F In (1,3)".
                FilterSql = " And j." + field + " In (" + string.Join(",", codes) + ")";
            }
            LastFilterSql = FilterSql;
            // If nothing was ticked, the saved field is cleared, so the next dialog opens with no
            // field selected.
            LastField = FilterSql == "" ? "" : field;
            LastCodes = codes;
            OkYn = true;
            Close();
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            FilterSql = "";
            LastFilterSql = "";
            LastField = "";
            LastCodes = new List<string>();
            // OkYn is still set to true, so the caller applies the now-empty filter.
            OkYn = true;
            Close();
        }

        private void CancelButton1_Click(object sender, EventArgs e)
        {
            OkYn = false;
            Close();
        }
    }
}
