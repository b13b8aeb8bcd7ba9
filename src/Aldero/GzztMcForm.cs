/*
 * Editor grid for payroll account sets. Load creates the GzztMcClass instance, then InitGrid binds
 * the grid to its table and view and hands the grid back to it. Toolbar buttons pass add, delete
 * and save to that instance. The item button, or a double-click on a read-only cell, saves pending
 * changes first and then opens item editing. Closing asks whether to save unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Aldero.BaseData;
using Aldero.BxStruct;

namespace Aldero
{
    /// <summary>
    /// 工资账套
    /// </summary>
    public partial class GzztMcForm : Form
    {
        /// <summary>
        /// Created in Load and set to null when the form closes. Every handler reads it, so none
        /// can run before Load.
        /// </summary>
        private GzztMcClass mc;

        public GzztMcForm()
        {
            InitializeComponent();
        }

        private void GzztMcForm_Load(object sender, EventArgs e)
        {
            mc = new GzztMcClass();
            InitGrid();
        }

        private void InitGrid()
        {
            exGrid1.AutoGenerateColumns = false;
            List<SimpleColFieldInfo> cols = new List<SimpleColFieldInfo>();
            cols.Add(new SimpleColFieldInfo { FieldName = "ztmc", Title = "账套名称", ColWidth = 20 });
            cols.Add(new SimpleColFieldInfo { FieldName = "ztyy", Title = "已被引用", ColWidth = 8 });
            cols.Add(new SimpleColFieldInfo { FieldName = "bz", Title = "备注", ColWidth = 30 });
            ShowGridClass sg = new ShowGridClass();
            sg.FillGridFromSimpleFieldList(ref exGrid1, mc.Tbl, cols);
            // ztyy is the only column made read-only here, so the double-click handler opens item
            // editing only from this column.
            exGrid1.Columns["ztyy"].ReadOnly = true;
            exGrid1.ExDataView = mc.dView;
            exGrid1.exCheckDataYn = true;
            // Gives mc the grid, so its add, delete and save work on the same rows that are shown.
            mc.MyGrid = exGrid1;
        }

        private void SaveData()
        {
            // Clearing the current cell ends any open cell edit, so a value still being typed is
            // part of the save.
            exGrid1.CurrentCell = null;
            mc.SaveData();
        }

        /// <summary>
        /// 编辑账套项目，新账套的id在保存时才确定，所以先保存
        /// </summary>
        private void EditGzxm()
        {
            if (mc.DataChangeYn)
            {
                // 保存会清除当前单元格，保存成功后回到原来的行
                int row = exGrid1.CurrentCell == null ? -1 : exGrid1.CurrentCell.RowIndex;
                SaveData();
                // Selection is restored only if the save cleared DataChangeYn and the row still
                // exists. For example, row 2 of 5 rows goes back to cell [0,2].
                if (!mc.DataChangeYn && row > -1 && row < exGrid1.RowCount)
                {
                    exGrid1.CurrentCell = exGrid1[0, row];
                }
            }
            mc.EditGzxm(exGrid1);
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            mc.AddNew();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            mc.DeleteRows(exGrid1);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void GzxmToolStripButton_Click(object sender, EventArgs e)
        {
            EditGzxm();
        }

        private void exGrid1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Indexes of -1 mean a header was clicked, so only data cells count.
            if (e.RowIndex >= 0 && e.ColumnIndex > -1 && exGrid1.Columns[e.ColumnIndex].ReadOnly)
            {
                EditGzxm();
            }
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GzztMcForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mc.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            // Set to null after the save prompt, whatever the answer.
            mc = null;
        }
    }
}
