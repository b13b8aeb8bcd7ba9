/*
 * A dialog that edits the stored column layout of another form's grid, FormGrid, through a
 * GridSetClass loaded for that form's name. Its own grid shows each layout row's title, order,
 * width and read-only flag. Adding opens FieldSelectForm, limited to tables already in use, and
 * deleting removes layout rows. SaveData notes the deleted fields and added rows from the row
 * states before calling data.SaveData. Only when that save leaves DataChangeYn false does it
 * remove and add the matching columns in the live FormGrid. Closing offers to save and then clears
 * the change flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Aldero.BaseData;
using ObvoTra;

namespace Aldero
{
    /// <summary>
    /// 表格栏目设置：增加、删除、保存界面表格的栏目
    /// </summary>
    public partial class GridSetForm : Form
    {
        GridSetClass data;
        /// <summary>
        /// The calling form's grid, changed in place by SaveData; null skips that step.
        /// </summary>
        exGrid FormGrid;
        /// <summary>
        /// Passed on to FieldSelectForm to choose which kinds of items it offers.
        /// </summary>
        bool GzKmYn, KqXmYn;

        public GridSetForm(string FormName, exGrid grid1, bool gzKmYn, bool kqXmYn)
        {
            InitializeComponent();
            FormGrid = grid1;
            GzKmYn = gzKmYn;
            KqXmYn = kqXmYn;
            data = new GridSetClass(FormName);
            initGrid();
        }

        private void initGrid()
        {
            exGrid1.AutoGenerateColumns = false;
            // The title is read-only; users change order, width and the read-only flag.
            GridFunctions.AddCol(exGrid1, "title", "栏目名称", 140, GridColumnInputType.TextColumm, true);
            GridFunctions.AddCol(exGrid1, "xh", "序号", 60, GridColumnInputType.intCol, false);
            GridFunctions.AddCol(exGrid1, "ColWidth", "列宽", 60, GridColumnInputType.Double, false);
            GridFunctions.AddCol(exGrid1, "ReadOnly", "只读", 50, GridColumnInputType.BoolCol, false);
            exGrid1.ExDataView = data.dView;
            data.MyGrid = exGrid1;
        }

        private void AddNew_ToolStripButton_Click(object sender, EventArgs e)
        {
            FieldSelectForm fm = new FieldSelectForm();
            fm.GzKmYn = GzKmYn;
            fm.KqXmYn = KqXmYn;
            List<string> existFields = new List<string>();
            List<string> tables = new List<string>();
            // Built from the current layout rows, so the selection dialog can leave out fields
            // already present. The table list gets one entry per row, duplicates included.
            foreach (DataRowView drv in data.dView)
            {
                existFields.Add(drv["FieldName"].ToString());
                tables.Add(drv["TableName"].ToString());
            }
            fm.ExistFileds = existFields.ToArray();
            // 只列出界面栏目所在表的项目，别的表界面载入不了
            fm.TableNames = tables.ToArray();
            fm.ShowDialog();
            // Nothing is added when the dialog returns no fields.
            if (fm.FieldNames.Count > 0)
            {
                data.AddFields(fm.FieldNames);
            }
        }

        private void Del_ToolStripButton_Click(object sender, EventArgs e)
        {
            data.DeleteRows(exGrid1);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void Exit_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Saves the columns, then removes the deleted and adds the new columns in the form's grid.
        /// </summary>
        private void SaveData()
        {
            // Commits the cell being edited so its value is in the table before the row states are
            // read.
            exGrid1.EndEdit();
            List<string> delFields = new List<string>();
            List<DataRow> addRows = new List<DataRow>();
            foreach (DataRow dr in data.Tbl.Rows)
            {
                if (dr.RowState == DataRowState.Deleted)
                {
                    // A deleted row's values can be read only through the Original version. The
                    // field name is lowercased like the added columns below.
                    delFields.Add(dr["FieldName", DataRowVersion.Original].ToString().ToLower());
                }
                else if (dr.RowState == DataRowState.Added)
                {
                    addRows.Add(dr);
                }
            }
            // The two lists reflect the row states as they stood before this save.
            data.SaveData();
            // A change flag still set after saving is taken as an unsaved state, and FormGrid is
            // then left as it was.
            if (data.DataChangeYn || FormGrid == null) return;
            foreach (string fd in delFields)
            {
                if (FormGrid.Columns.Contains(fd))
                {
                    // The column and its exColPropertyClass are removed at the same index to keep
                    // the two lists aligned.
                    int i = FormGrid.Columns[fd].Index;
                    FormGrid.Columns.RemoveAt(i);
                    if (i < FormGrid.ExColPros.Count) FormGrid.ExColPros.RemoveAt(i);
                }
            }
            float w1;
            using (Graphics g = FormGrid.CreateGraphics())
            {
                // ColWidth is scaled by the width of "A" in the grid font. If "A" measures 7.5
                // pixels and ColWidth is 12, the column becomes (int)(12 * 7.5) = 90 pixels wide.
                w1 = g.MeasureString("A", FormGrid.DefaultCellStyle.Font).Width;
            }
            foreach (DataRow dr in addRows)
            {
                string fd = dr["FieldName"].ToString().ToLower();
                // A field that already has a column is never added twice.
                if (FormGrid.Columns.Contains(fd)) continue;
                // The type comes from the bound table. For example, bool gives BoolCol, decimal,
                // double and float give Decimal, and int, long and short give intCol. Any other
                // type, or a field missing from the table, stays a text column.
                GridColumnInputType t = GridColumnInputType.TextColumm;
                if (FormGrid.ExDataView != null && FormGrid.ExDataView.Table.Columns.Contains(fd))
                {
                    Type dtp = FormGrid.ExDataView.Table.Columns[fd].DataType;
                    if (dtp == typeof(bool)) t = GridColumnInputType.BoolCol;
                    else if (dtp == typeof(decimal) || dtp == typeof(double) || dtp == typeof(float)) t = GridColumnInputType.Decimal;
                    else if (dtp == typeof(int) || dtp == typeof(long) || dtp == typeof(short)) t = GridColumnInputType.intCol;
                }
                GridFunctions.AddCol(FormGrid, fd, dr["title"].ToString(), (int)(dataClass.GetDecimalValue(dr["ColWidth"]) * (decimal)w1), t, (bool)dr["ReadOnly"]);
            }
        }

        private void GridSetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //退出时,如果数据有改动,提示是否保存
            if (data.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            // Cleared whether or not the user chose to save, so the same changes are not reported
            // again.
            data.DataChangeYn = false;
        }
    }
}
