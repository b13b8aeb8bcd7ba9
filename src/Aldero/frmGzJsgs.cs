/*
 * A dialog for editing one calculation formula. The caller fills the public fields before showing
 * it. Load builds a JsgsDataClass, which fills the function grid and the item tree.
 * Double-clicking a tree node or a function row inserts text at the caret. Verify and OK both go
 * through VerifyGs, which turns titles into field names and then checks the formula. Only a
 * successful OK writes gsRealValue and the other outputs back and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Aldero.BaseData;

namespace Aldero
{
    /// <summary>
    /// 计算公式编辑
    /// </summary>
    public partial class frmGzJsgs : Form
    {
        public GzztDataClass gzzt;
        public string gsTxt = "";
        public string gsField = "";
        public bool NotLessZeroYn = true;
        public int jsgsSxh = 0;
        //确定后的公式(字段名),null表示取消
        public string gsRealValue = null;
        private JsgsDataClass jsgs;

        public frmGzJsgs()
        {
            InitializeComponent();
        }

        private void frmGzJsgs_Load(object sender, EventArgs e)
        {
            jsgs = new JsgsDataClass();
            jsgs.gzzt = gzzt;
            // The field name is passed to jsgs in lower case.
            jsgs.gsField = gsField.ToLower();
            jsgs.FillFunc(dataGridView_Func);
            jsgs.FillTree(treeView_Gzx);
            textBox_Gs.Text = gsTxt;
            checkBox_NotLessZero.Checked = NotLessZeroYn;
            // Clamps the stored order into the control's range of 0 to 999, because setting Value
            // out of range throws. For example, 1500 becomes 999 and -3 becomes 0.
            numericUpDown_Sxh.Value = Math.Max(numericUpDown_Sxh.Minimum, Math.Min(numericUpDown_Sxh.Maximum, jsgsSxh));
        }

        /// <summary>
        /// 校验公式，正确时返回字段名表示的公式，错误时提示并返回null
        /// </summary>
        private string VerifyGs()
        {
            List<string> errs = null;
            // TitleToField fills errs by reference; if ShowErrForm returns false, verification
            // stops before the formula check.
            string fieldTxt = gzzt.TitleToField(textBox_Gs.Text.Trim(), ref errs);
            if (!commonClass.ShowErrForm(errs))
            {
                return null;
            }
            // VerifyJsgs returns null for a valid formula, or otherwise a message that is shown to
            // the user.
            string errTxt = jsgs.VerifyJsgs(fieldTxt);
            if (errTxt != null)
            {
                MessageBox.Show("公式错误:" + errTxt, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return fieldTxt;
        }

        private void InsertTxt(string txt)
        {
            // Assigning SelectedText replaces any selection or inserts at the caret. Focus goes
            // back to the text box after a double-click elsewhere.
            textBox_Gs.SelectedText = txt;
            textBox_Gs.Focus();
        }

        private void treeView_Gzx_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // 只有工资项节点可以插入
            if (e.Node.Parent != null)
            {
                // Root nodes have no parent and are skipped; child node text is inserted wrapped
                // in brackets.
                InsertTxt("[" + e.Node.Text + "]");
            }
        }

        private void dataGridView_Func_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                DataRowView drv = (DataRowView)dataGridView_Func.Rows[e.RowIndex].DataBoundItem;
                // The bound row's otherTxt column is inserted, not the text shown in the grid.
                InsertTxt(drv["otherTxt"].ToString());
            }
        }

        private void dataGridView_Func_SelectionChanged(object sender, EventArgs e)
        {
            if (dataGridView_Func.CurrentRow != null)
            {
                DataRowView drv = (DataRowView)dataGridView_Func.CurrentRow.DataBoundItem;
                label_Help.Text = drv["helpStr"].ToString();
            }
        }

        private void button_Verify_Click(object sender, EventArgs e)
        {
            if (VerifyGs() != null)
            {
                MessageBox.Show("公式正确!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            string fieldTxt = VerifyGs();
            if (fieldTxt != null)
            {
                gsRealValue = fieldTxt;
                NotLessZeroYn = checkBox_NotLessZero.Checked;
                jsgsSxh = (int)numericUpDown_Sxh.Value;
                // Setting DialogResult closes the modal form. On a failed check the form stays
                // open and gsRealValue keeps its value.
                DialogResult = DialogResult.OK;
            }
        }
    }
}
