/*
 * Builds a two-level TreeView of fields that can still be picked. FillTree clears the tree and
 * adds up to three group nodes. FillNode fills each group from its own query and skips any field
 * name already in ExistFileds.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    class FieldSelectClass
    {
        //可选工资科目
        public bool GzKmYn { get; set; }
        //考勤项目
        public bool KqXmYn { get; set; }
        public FieldSelectClass()
        {
        }

        private void FillNode(TreeView tree1, string[] ExistFileds, string sql, string NodeName, string NodeTitle, string NameFd, string TitleFd)
        {
            // Group nodes show image 0, or image 1 when selected. Field nodes show image 2 in both
            // states, with the NameFd value as key and the TitleFd value as text.
            TreeNode dNode = tree1.Nodes.Add(NodeName, NodeTitle);
            dNode.ImageIndex = 0;
            dNode.SelectedImageIndex = 1;
            DataTable dt = dataClass.FillTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                string sfd = dr[NameFd].ToString();
                //非表头字段
                if (!ExistFileds.Contains(sfd))
                {
                    TreeNode node = dNode.Nodes.Add(dr[NameFd].ToString(), dr[TitleFd].ToString());
                    node.ImageIndex = 2;
                    node.SelectedImageIndex = 2;
                }
            }
        }
        public void FillTree(TreeView tree1, string[] ExistFileds)
        {
            tree1.Nodes.Clear();
            tree1.BeginUpdate();
            string sql = null;
            if (GzKmYn)
            {
                sql = "Select kmmc,gzfield From GzKm ";
                FillNode(tree1, ExistFileds, sql, "gzkm", "工资项", "gzfield", "kmmc");
            }
            if (KqXmYn)
            {
                sql = "Select FieldName,title From FieldSet Where tableName='kqMonData'";
                FillNode(tree1, ExistFileds, sql, "kqMonData", "考勤项", "FieldName", "title");
            }
            // The Jbxx group is always added last, so Nodes[0] exists for TopNode even when both
            // flags are false.
            sql = "Select * From FieldSet Where FieldName In (Select FieldName From Jbxx_Gz_Field) Order By xh";
            FillNode(tree1, ExistFileds, sql, "jbxx", "基本信息项", "FieldName", "title");
            tree1.EndUpdate();
            tree1.ExpandAll();
            tree1.TopNode = tree1.Nodes[0];
        }
    }
}
