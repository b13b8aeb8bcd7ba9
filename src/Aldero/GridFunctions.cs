/*
 * Static helpers shared by forms that use exGrid. AddCol appends a column and a matching
 * exColPropertyClass together, so that grid1.Columns and grid1.ExColPros keep the same index for
 * each column; GridSetForm removes both by one index. FillGridFieldLst maps each column index to a
 * table field, or to null. The two virtual-mode handlers use that list to read and write cells of
 * a DataView. GridFilter and SetColReadonly work on the grid's ExDataView, and GetNextNCell counts
 * cells row by row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ObvoTra;

namespace Aldero
{
    /// <summary>
    /// 表格的共用函数
    /// </summary>
    public static class GridFunctions
    {
        /// <summary>
        /// 增加一列：组合框列、复选框列或文本列，并增加对应的栏目属性
        /// </summary>
        public static void AddCol(exGrid grid1, string FieldName, string HeaderText, int Width, GridColumnInputType InputType, bool ReadOnly)
        {
            DataGridViewColumn col;
            // Only comboCol and BoolCol get their own column class. Every other input type, for
            // example intCol or Double, gets a text box column, with its type still recorded in
            // the exColPropertyClass below.
            if (InputType == GridColumnInputType.comboCol)
            {
                col = new DataGridViewComboBoxColumn();
            }
            else if (InputType == GridColumnInputType.BoolCol)
            {
                col = new DataGridViewCheckBoxColumn();
            }
            else
            {
                col = new DataGridViewTextBoxColumn();
            }
            col.Name = FieldName;
            // Name and DataPropertyName are both the field name, so callers can find the column by
            // field through Columns.Contains and Columns[field].
            col.DataPropertyName = FieldName;
            col.HeaderText = HeaderText;
            col.Width = Width;
            col.ReadOnly = ReadOnly;
            // Column-header selection needs every column unsortable.
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            grid1.Columns.Add(col);
            exGrid.exColPropertyClass cp = new exGrid.exColPropertyClass();
            cp.ColumnInputType = InputType;
            // Appended at the same position as the column, so Columns[i] and ExColPros[i] describe
            // one column as long as every column is added this way.
            grid1.ExColPros.Add(cp);
        }

        /// <summary>
        /// 组合框列的选项
        /// </summary>
        public static void SetComboCol(DataGridViewComboBoxColumn col, exGrid.exColPropertyClass ColPro, Dictionary<short, string> dict)
        {
            ColPro.ColumnInputType = GridColumnInputType.comboCol;
            ColPro.DisplayValues = dict;
            // A BindingSource over the dictionary lists KeyValuePair items. The cell stores the
            // short Key and shows the Value text.
            col.DataSource = new BindingSource(dict, null);
            col.ValueMember = "Key";
            col.DisplayMember = "Value";
            col.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
        }

        /// <summary>
        /// 每一列对应的字段名，表中没有的字段为null
        /// </summary>
        public static List<string> FillGridFieldLst(exGrid grid1, DataTable tbl)
        {
            List<string> lst = new List<string>();
            foreach (DataGridViewColumn col in grid1.Columns)
            {
                string fd = col.DataPropertyName;
                // The list index equals the column index. For example, columns bound to "xm", to
                // nothing and to "abc" (not in tbl) give ["xm", null, null], and the virtual
                // handlers skip the null entries.
                lst.Add(fd != "" && tbl.Columns.Contains(fd) ? fd : null);
            }
            return lst;
        }

        /// <summary>
        /// 虚拟模式的表格取值
        /// </summary>
        public static void GridCellValueNeeded(exGrid grid1, DataGridViewCellValueEventArgs e, DataView dv, List<string> GridFields)
        {
            // A row past dv.Count, such as after a filter shrinks the view, or an unbound column
            // leaves e.Value unset.
            if (e.RowIndex < dv.Count && e.ColumnIndex < GridFields.Count && GridFields[e.ColumnIndex] != null)
            {
                e.Value = dv[e.RowIndex][GridFields[e.ColumnIndex]];
            }
        }

        /// <summary>
        /// 虚拟模式的表格赋值
        /// </summary>
        public static void GridCellValuePushed(exGrid grid1, DataGridViewCellValueEventArgs e, DataView dv, List<string> GridFields)
        {
            if (e.RowIndex < dv.Count && e.ColumnIndex < GridFields.Count && GridFields[e.ColumnIndex] != null)
            {
                DataRowView drv = dv[e.RowIndex];
                // A null from the grid is stored as DBNull.Value, the DataRow form of a missing
                // value.
                drv[GridFields[e.ColumnIndex]] = e.Value ?? DBNull.Value;
                // Commits each pushed value to the table straight away.
                drv.EndEdit();
            }
        }

        /// <summary>
        /// 按条件筛选表格的数据
        /// </summary>
        public static void GridFilter(exGrid grid1, string Filter)
        {
            grid1.ExDataView.RowFilter = Filter;
            // The filter changes how many rows the view exposes, so the grid's row count is reset
            // and, when exAutoSumYn is set, the totals are recomputed.
            grid1.ResetVirtualRowCount();
            if (grid1.exAutoSumYn)
            {
                grid1.exCalcAllColSum();
            }
        }

        /// <summary>
        /// 设置表格的栏目
        /// </summary>
        public static void GridSet(string FormName, exGrid grid1, bool GzKmYn, bool KqXmYn)
        {
            GridSetForm fm = new GridSetForm(FormName, grid1, GzKmYn, KqXmYn);
            fm.ShowDialog();
            fm.Dispose();
        }

        /// <summary>
        /// 没有字段、字段只读或是计算列的栏目设为只读
        /// </summary>
        public static void SetColReadonly(exGrid grid1)
        {
            // With no ExDataView, tbl is null and only columns with an empty DataPropertyName
            // become read-only.
            DataTable tbl = grid1.ExDataView == null ? null : grid1.ExDataView.Table;
            foreach (DataGridViewColumn col in grid1.Columns)
            {
                string fd = col.DataPropertyName;
                if (fd == "" || (tbl != null && !tbl.Columns.Contains(fd)))
                {
                    col.ReadOnly = true;
                }
                else if (tbl != null && (tbl.Columns[fd].ReadOnly || tbl.Columns[fd].Expression != ""))
                {
                    col.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// 从某单元格起按行向后数第n个单元格
        /// </summary>
        public static DataGridViewCell GetNextNCell(DataGridView grid1, int row, int col, int n)
        {
            // Cells are counted row-major. With 5 columns, row 2, column 3 and n 4 give k = 17,
            // which is column 17 % 5 = 2 of row 17 / 5 = 3. A negative n counts backwards.
            int k = row * grid1.ColumnCount + col + n;
            return grid1[k % grid1.ColumnCount, k / grid1.ColumnCount];
        }
    }
}
