/*
 * Lets the user check fields in a tree that groups them under table nodes. On load,
 * FieldSelectClass fills the tree from the GzKmYn and KqXmYn flags and leaves out the fields in
 * ExistFileds. Groups not named in TableNames are then removed. Checking a group sets all its
 * children to the same state. OK rebuilds FieldNames from the checked child nodes and Cancel
 * empties it, so callers set the properties before showing the form and read FieldNames after it
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Aldero.BaseData;
using Aldero.BxStruct;

namespace Aldero
{
    /// <summary>
    /// 选择要增加的字段
    /// </summary>
    public partial class FieldSelectForm : Form
    {
        /// <summary>
        /// 可选工资科目
        /// </summary>
        public bool GzKmYn { get; set; }
        /// <summary>
        /// 可选考勤项目
        /// </summary>
        public bool KqXmYn { get; set; }
        /// <summary>
        /// 已有的字段，不再列出
        /// </summary>
        public string[] ExistFileds { get; set; }
        /// <summary>
        /// 界面能载入的表，只列出这些表的项目；为空时都列出
        /// </summary>
        public string[] TableNames { get; set; }
        /// <summary>
        /// 选中的字段；取消时为空
        /// </summary>
        public List<SelectFieldStruct> FieldNames = new List<SelectFieldStruct>();

        public FieldSelectForm()
        {
            InitializeComponent();
        }

        private void FieldSelectForm_Load(object sender, EventArgs e)
        {
            FieldSelectClass fs = new FieldSelectClass();
            fs.GzKmYn = GzKmYn;
            fs.KqXmYn = KqXmYn;
            // A null ExistFileds is replaced with an empty array, so no field is excluded.
            fs.FillTree(treeView1, ExistFileds ?? new string[0]);
            // The loop runs backwards so that RemoveAt does not shift nodes that have not been
            // checked yet. A null TableNames ends the loop at once and keeps every group.
            for (int i = treeView1.Nodes.Count - 1; TableNames != null && i >= 0; i--)
            {
                if (Array.IndexOf(TableNames, treeView1.Nodes[i].Name) < 0)
                {
                    treeView1.Nodes.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// A checked group node checks all its fields.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Assigning Checked in code raises AfterCheck with TreeViewAction.Unknown, so the
            // child assignments below do not cascade again.
            if (e.Action != TreeViewAction.Unknown)
            {
                foreach (TreeNode node in e.Node.Nodes)
                {
                    node.Checked = e.Node.Checked;
                }
            }
        }

        /// <summary>
        /// Each checked field node gives its group's name as the table name.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            // Only nodes one level under a group are read, and a checked group node adds no entry
            // of its own.
            FieldNames.Clear();
            foreach (TreeNode dNode in treeView1.Nodes)
            {
                foreach (TreeNode node in dNode.Nodes)
                {
                    if (node.Checked)
                    {
                        SelectFieldStruct f = new SelectFieldStruct();
                        f.TableName = dNode.Name;
                        f.FieldName = node.Name;
                        f.Title = node.Text;
                        FieldNames.Add(f);
                    }
                }
            }
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Pressing Esc also comes here, because the form's CancelButton is CancelButton1.
            FieldNames.Clear();
            Close();
        }
    }
}
