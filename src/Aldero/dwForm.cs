/*
 * Department maintenance form in which a DwTreeClass instance holds the table, view, tree handling
 * and saving, while the form wires the TreeView and grid to it and forwards toolbar actions. Load
 * sets the tree flags, builds the grid and then hands over the TreeView. Saving first commits the
 * pending cell edit. Closing offers to save changes and then replaces the shared bxInit.Dw.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 部门管理：左边部门树，右边为所选部门的下级部门
    /// </summary>
    public partial class dwForm : Form
    {
        /// <summary>
        /// Created once with true and used by every handler for the life of the form.
        /// </summary>
        BaseData.DwTreeClass dw = new BaseData.DwTreeClass(true);

        public dwForm()
        {
            InitializeComponent();
        }

        private void dwForm_Load(object sender, EventArgs e)
        {
            // 选择部门只过滤表格，不触发部门切换；两个开关要在设置树之前
            dw.AutoHideDwTree = false;
            dw.FocusYn = true;
            dw.CurrentYn = true;
            initGrid();
            // The TreeView is handed over last, after the flags and the grid are in place.
            dw.DwTree = DwTreeView;
        }

        private void initGrid()
        {
            exGrid1.AutoGenerateColumns = false;
            List<BxStruct.SimpleColFieldInfo> cols = new List<BxStruct.SimpleColFieldInfo>();
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "dwName", Title = "部门名称", ColWidth = 24 });
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "dwStartDate", Title = "成立日期", ColWidth = 12 });
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "dwEndDate", Title = "撤销日期", ColWidth = 12 });
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "xh", Title = "顺序号", ColWidth = 6 });
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "LeadName", Title = "负责人", ColWidth = 10 });
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "tel", Title = "电话", ColWidth = 14 });
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "class", Title = "级次", ColWidth = 5 });
            ShowGridClass sgc = new ShowGridClass();
            // Builds the seven listed columns over dw.Tbl, and the class column is then made
            // read-only.
            sgc.FillGridFromSimpleFieldList(ref exGrid1, dw.Tbl, cols);
            exGrid1.Columns["class"].ReadOnly = true;
            exGrid1.ExDataView = dw.dView;
            exGrid1.exCheckDataYn = true;
            dw.MyGrid = exGrid1;
        }

        private void SaveData()
        {
            // Clearing the current cell ends any edit in progress, so its value reaches the data
            // before dw.SaveData runs.
            exGrid1.CurrentCell = null;
            dw.SaveData();
            // 保存后重新标记有下级的部门
            dw.SetChild();
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            dw.AddNew();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            dw.DeleteRows(exGrid1);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ShowAllDwToolStripButton_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped Checked, so the new state is passed on before the
            // tree is refilled.
            dw.ShowAllDwYn = ShowAllDwToolStripButton.Checked;
            dw.FillDwTreeView();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void exGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // 改名后同步树上的名称
            if (e.RowIndex > -1 && exGrid1.Columns[e.ColumnIndex].Name == "dwname")
            {
                // The row is taken from dw.dView by grid row index, which relies on the grid
                // showing the view's rows in the same order.
                dw.ChangeNodeText(dw.dView[e.RowIndex]);
            }
        }

        private void dwForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Asks only when dw reports changes; a No discards them, because the flag is cleared
            // below either way.
            if (dw.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            dw.DataChangeYn = false;
            // 部门名称和树是缓存的，关闭后重新读取
            bxInit.Dw = new BaseData.DwTreeClass(true);
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling the event keeps the grid from showing its default data-error dialog.
            e.Cancel = true;
        }
    }
}
