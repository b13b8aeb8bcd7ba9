/*
 * Extends DataGridView with editing, filtering, totals and export for grids that show a DataView,
 * either bound to it or in virtual mode. ExDataView holds the view: a bound grid uses it as its
 * DataSource, while a virtual grid serves its rows through CellValueNeeded and CellValuePushed.
 * The per-column conditions in exColFilters are joined by GetGridFilter into the view's RowFilter.
 * Keys and context menus lead to paste, fill-down, increment, delete and undo; each of these
 * records the old values in the gridUndo held by edit before it changes any cells, and typed or
 * pasted text is checked through ExColPros and ConverCellValue. Selection sums go to an optional
 * status strip, either computed inline or by a background thread that calls back with Invoke, and
 * column totals go to a one-row exGrid placed under this one. Overrides guarded by MonoYn make the
 * Mono runtime's DataGridView behave like the .NET one.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
#endregion

namespace ObvoTra
{
    public partial class exGrid : DataGridView
    {
        #region 全局变量
        /// <summary>
        /// Serves two purposes. It is the cell count above which bulk edits wrap their writes in
        /// BatchChangeValueYn, and it is the number of slots in exColFilters, which is indexed by
        /// column.
        /// </summary>
        const int BatchMinNum = 100;
        /// <summary>
        /// Format for the totals grid. It always shows at least one integer digit and exactly two
        /// decimals, with no group separators: 1234.5 becomes "1234.50" and 0 becomes "0.00".
        /// </summary>
        const string FormatNumberTwo = "##############0.00";
        public delegate void exComboxSelect(object sender, int Col, int Row);
        /// <summary>
        /// Signature of the paste and delete hooks. A handler gets the cell's column, row and text,
        /// and sets CancelYn to true to leave that cell unchanged.
        /// </summary>
        public delegate void exGridCellChangeValueDele(object sender, int Col, int Row, string value, ref bool CancelYn);
        /// <summary>
        /// Holds the model for the multi-row header. The constructor points it back at this grid,
        /// because its setters read the grid's columns.
        /// </summary>
        exGridHeader _exHeader = new exGridHeader();
        /// <summary>
        /// Raised by WriteCellValue once for each pasted cell, before the value is converted or
        /// written.
        /// </summary>
        public event exGridCellChangeValueDele exGridPasting;
        /// <summary>
        /// Raised by exDeleteCellsValue once for each selected cell it may clear, before the cell
        /// is set to DBNull.
        /// </summary>
        public event exGridCellChangeValueDele exGridDelete;
        /// <summary>
        /// Holds the undo stack, the per-column properties, the value last seen in the current cell
        /// and the validation error flag. The constructor's handler replaces its column list when
        /// all columns are cleared.
        /// </summary>
        gridEdit edit = new gridEdit();
        #endregion
        #region 成员变量
        /// <summary>
        /// Gates both Ctrl+V and the Paste menu item. When false, neither one reaches exGridPaste.
        /// </summary>
        bool _PasteYn = true;
        /// <summary>
        /// When true, pasted text is converted with ConverCellValue and written only if it parses
        /// for the column's input type. When false, the raw text is written.
        /// </summary>
        bool _PasteCheckYn = true;
        /// <summary>
        /// When empty, the find dialog presets no column, and StartFind then falls back to the
        /// first entry.
        /// </summary>
        string _exFindDefColName = "";
        /// <summary>
        /// When false, exFilter returns without opening the dialog, so the filter menu item does
        /// nothing.
        /// </summary>
        public bool exCanFilterYn = true;
        #endregion

        public exGrid()
        {
            // Must be set before anything else touches exHeader. exHeaderRows and ColNameTexts
            // read the column count and the header texts through Grid.
            exHeader.Grid = this;
            this.DefaultCellStyle.SelectionBackColor = Color.FromArgb(169, 178, 202);
            this.RowHeadersDefaultCellStyle.SelectionBackColor = Color.FromArgb(169, 178, 202);
            // Double buffering keeps the custom painting of row numbers and merged headers from
            // flickering while the grid scrolls.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Applies the control styles set just above.
            this.UpdateStyles();
            // Builds the header, top-left and data context menus that OnCellMouseUp shows.
            InitMenu();
            TopLeftHeaderCell.Value = "行号";
            TopLeftHeaderCell.ToolTipText = "左键点我全选,右键点我设置表格样式";
            // GetClipboardContent follows this mode, so it governs both exGridCopy and the
            // totals-row copy button.
            ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText;
            // With visual styles on, header cells ignore their own style colours. Turning them off
            // is what lets the red ForeColor given to filtered column headers show.
            EnableHeadersVisualStyles = false;
            // Columns.Clear() raises only a Refresh change, so the column properties are cleared
            // here to keep one entry per column index.
            this.Columns.CollectionChanged += (s, e) => { if (e.Action == CollectionChangeAction.Refresh && this.ColumnCount == 0) edit.initColPros(); };
            // Mono raises Scroll only from the scroll bar itself, not when a key moves the columns.
            if (MonoYn) HorizontalScrollBar.ValueChanged += (s, e) => { if (_SumGrid != null) SetSumGridScroll(); };
        }

        /// <summary>
        /// The grid lets go of its list before its rows are cleared, as the screens do before
        /// Columns.Clear. On Mono, clearing the rows ends the edit of a new row kept in edit in a
        /// sorted list; the row moves, the grid reads the list again and empties its rows, and
        /// Mono's Clear then runs past the end of its row list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && MonoYn) ExDataView = null;
            // A running sum thread ends instead of summing the disposed grid.
            SumNewYn = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disposes the find dialog if one was created and drops the grid's references to its
        /// helper objects.
        /// </summary>
        ~exGrid()
        {
            if (FindWindow != null)
            {
                FindWindow.Dispose();
                FindWindow = null;
            }
            gridCombox = null;
            gridTextbox = null;
            _SumGrid = null;
            _gridStatusStrip = null;
            edit = null;
        }

        #region 查询
        /// <summary>
        /// 默认查询的列名
        /// </summary>
        [Description("默认查找的列名")]
        [Category("Data")]
        public string ExFindDefColName
        {
            get { return _exFindDefColName; }
            set { _exFindDefColName = value; }
        }

        /// <summary>
        /// Maps column name to the text listed in the find dialog. If it is still null on the first
        /// exFind, it is filled from exHeader.ColNameTexts.
        /// </summary>
        Dictionary<string, string> _exFindColValues;
        public Dictionary<string, string> ExFindColValues
        {
            get { return _exFindColValues; }
            set { _exFindColValues = value; }
        }

        GridFindForm FindWindow;
        /// <summary>
        /// Creates the find dialog only on the first call and reuses it after that, so the search
        /// history kept in its combo lasts between calls. ShowDialog blocks until the dialog
        /// closes.
        /// </summary>
        public void exFind()
        {
            if (FindWindow == null)
            {
                if (ExFindColValues == null)
                {
                    // The dialog copies this dictionary when it is created, so changes to
                    // ExFindColValues after the first exFind do not reach it.
                    ExFindColValues = this._exHeader.ColNameTexts;
                }
                FindWindow = new GridFindForm(this, ExFindColValues, ExFindDefColName);
                // Owning the dialog by the form that holds the grid lets its CenterParent start
                // position centre it on that form.
                FindWindow.Owner = (Form)this.TopLevelControl;
            }
            FindWindow.ShowDialog();
        }
        #endregion
        #region 筛选

        private void FilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            exFilter();
        }
        private void CancelFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // MouseAtCol is the column whose header was last right-clicked, as OnCellMouseUp
            // records it, so the menu acts on that column.
            this.Columns[MouseAtCol].HeaderCell.Style.ForeColor = Color.Black;
            exCancelColFilter(MouseAtCol);
        }
        private void CancelAllFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Every header text turns black before the filters are dropped, so no column still
            // looks filtered.
            for (int i = 0; i < this.ColumnCount; i++)
            {
                Columns[i].HeaderCell.Style.ForeColor = Color.Black;
            }
            exCancelAllFilter();
        }

        /// <summary>
        /// One GridFilterSql per column index, null where the column has no condition. FilterForm
        /// writes the slot at MouseAtCol, GetGridFilter reads the slots up to ColumnCount, and
        /// exDrawCell paints a filtered column's header text red.
        /// </summary>
        protected  GridFilterSql[] exColFilters = new GridFilterSql[BatchMinNum];

        /// <summary>
        /// Works only with a view, because the result is a RowFilter. The dialog stores its
        /// condition in exColFilters itself, and this method then rebuilds the whole filter from
        /// every slot.
        /// </summary>
        public void exFilter()
        {
            if (exCanFilterYn && HaveDataViewYn)
            {
                // FilterForm reads MouseAtCol for its column, so the dialog edits the column whose
                // header menu was opened.
                FilterForm filterForm = new FilterForm(this);
                filterForm.ShowDialog();
                if (filterForm.OkYn)
                {
                    string NewRowFilter = GetGridFilter();
                    // Assigning RowFilter makes the view re-filter at once. A bound grid follows
                    // it through its binding, and a virtual grid needs the explicit RowCount reset
                    // on the next line.
                    ExDataView.RowFilter = NewRowFilter;
                    ResetVirtualRowCount();
                    // Single-row headers take this ForeColor. Multi-row headers get their red text
                    // from exColFilters in exDrawCell.
                    Columns[MouseAtCol].HeaderCell.Style.ForeColor = Color.Red;
                    // Totals come from DataTable.Compute with the current RowFilter, so they must
                    // be recomputed after every filter change.
                    if (exAutoSumYn)
                    {
                        exCalcAllColSum();
                    }
                }
            }
        }

        /// <summary>
        /// Clears one column's filter and reapplies the rest. exCancelAllFilter does the same for
        /// every column.
        /// </summary>
        public void exCancelColFilter(int col)
        {
            exColFilters[col] = null;
            this.ExDataView.RowFilter = GetGridFilter();
            ResetVirtualRowCount();
            if (exAutoSumYn) { exCalcAllColSum(); }
        }

        public void exCancelAllFilter()
        {
            exCancelAllFilter(false);
        }

        /// <summary>
        /// Clears every column filter after a data reload. ResetHeaderColorYn turns the header
        /// texts black again; pass false when the caller has just coloured the headers itself.
        /// </summary>
        public void exCancelAllFilter(bool ResetHeaderColorYn)
        {
            // Replacing the array drops every column's condition at once. Its size stays
            // BatchMinNum, as in the field initializer.
            exColFilters = new GridFilterSql[BatchMinNum];
            if (ResetHeaderColorYn)
            {
                for (int i = 0; i < this.ColumnCount; i++)
                {
                    Columns[i].HeaderCell.Style.ForeColor = Color.Black;
                }
            }
            // Header colours can be reset without a view, but there is no RowFilter to clear, so
            // the method stops here.
            if (ExDataView == null) return;
            ExDataView.RowFilter = GetGridFilter();
            ResetVirtualRowCount();
            if (exAutoSumYn) { exCalcAllColSum(); }
        }

        /// <summary>
        /// A virtual grid draws RowCount rows, so the count follows the view after its filter
        /// changes.
        /// </summary>
        public void ResetVirtualRowCount()
        {
            // Adding rows to a grid that has no columns throws, so the count is left alone until
            // columns exist. The ExDataView setter applies the same rule.
            if (VirtualMode && HaveDataViewYn && ColumnCount > 0)
            {
                this.RowCount = ExDataView.Count;
                // A virtual grid caches nothing per row, but the rows shown now map to different
                // view positions, so everything is redrawn.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Joins every non-null slot into one DataView filter expression. For example, ColName
        /// "qty", LogicA "&gt;", ValueA "5", AndOr "and", LogicB "&lt;", ValueB "10" gives "(qty
        /// &gt;5 and qty &lt;10)". Conditions on two columns are joined as "(...) and (...)".
        /// </summary>
        private string GetGridFilter()
        {
            string ss = "";
            int j = 0;
            for (int i = 0; i < this.ColumnCount; i++)
            {
                GridFilterSql s = exColFilters[i];
                string s2 = "";
                if (s != null)
                {
                    if (j > 0) { ss += " and "; }
                    // The operator and the value are joined without a space, because FilterForm's
                    // values carry their own quotes and patterns. For example, "like '%" followed
                    // by "ab%'" becomes "name like '%ab%'".
                    s2 = s.ColName + " " + s.LogicA + s.ValueA;
                    if (s.AndOr != null)
                    {
                        s2 = s2 + " " + s.AndOr + " " + s.ColName + " " + s.LogicB + s.ValueB;
                    }
                    s2 = "(" + s2 + ")";
                    ss += s2;
                    j++;
                }
            }
            // With no conditions the result is empty, and an empty RowFilter lets the view show
            // every row.
            return ss;
        }

        global::System.Data.DataView _exDataView;
        /// <summary>
        /// A virtual grid keeps the view without binding to it, since a bound grid cannot take a
        /// RowCount; its rows are served through CellValueNeeded.
        /// </summary>
        public DataView ExDataView
        {
            get { return _exDataView; }
            set
            {
                // The TableNewRow handler is removed from the old table before the swap, so a
                // table no longer shown stops ending this grid's edits. Removing a handler that
                // was never added has no effect, so this runs on .NET too.
                if (_exDataView != null) _exDataView.Table.TableNewRow -= ExDataTable_TableNewRow;
                _exDataView = value;
                // The handler is needed only on Mono, where a new row in a sorted view can take
                // the place of the row being edited.
                if (MonoYn && value != null) value.Table.TableNewRow += ExDataTable_TableNewRow;
                // Many methods test this flag instead of null, so it has to track every change of
                // the view.
                HaveDataViewYn = value != null;
                if (VirtualMode)
                {
                    // Null gives zero rows. With no columns yet, the count is left for
                    // ResetVirtualRowCount to set later.
                    if (ColumnCount > 0) this.RowCount = value == null ? 0 : value.Count;
                }
                else
                {
                    // A bound grid reads its rows from the view directly. Assigning null here
                    // unbinds it.
                    this.DataSource = _exDataView;
                }
            }
        }

        /// <summary>
        /// In a sorted list a new row may come in above the current one, and Mono would then put
        /// the value being typed into the row that took its place; the edit is ended first.
        /// </summary>
        void ExDataTable_TableNewRow(object sender, DataTableNewRowEventArgs e)
        {
            // DataSource is null in virtual mode, so only a bound grid over a sorted view loses
            // its current cell. Clearing the current cell ends the edit before the new row can
            // move in.
            if (DataSource != null && _exDataView.Sort != "") CurrentCell = null;
        }

        /// <summary>
        /// The columns, found by name whatever its case, as .NET finds them (Mono matches the exact
        /// name only; ShowGridClass names the columns in lower case).
        /// </summary>
        public new exColumnCollection Columns
        {
            // The cast always succeeds, because CreateColumnsInstance below makes the base
            // collection an exColumnCollection.
            get { return (exColumnCollection)base.Columns; }
        }

        /// <summary>
        /// The grid calls this once to create its column collection. That is the only place where
        /// exColumnCollection gets in.
        /// </summary>
        protected override DataGridViewColumnCollection CreateColumnsInstance()
        {
            return new exColumnCollection(this);
        }

        public class exColumnCollection : DataGridViewColumnCollection
        {
            public exColumnCollection(DataGridView grid) : base(grid) { }

            public new DataGridViewColumn this[string columnName]
            {
                // Returns the first column whose Name matches ignoring case, or null when none
                // matches. Because the indexer hides the base one with new rather than overriding
                // it, only code that reaches the collection through this type gets the case-blind
                // lookup.
                get { return this.Cast<DataGridViewColumn>().FirstOrDefault(c => string.Equals(c.Name, columnName, StringComparison.OrdinalIgnoreCase)); }
            }

            public new bool Contains(string columnName)
            {
                // Uses the case-blind indexer above, so it agrees with it on every name.
                return this[columnName] != null;
            }
        }

        /// <summary>
        /// 是否有数据视图
        /// </summary>
        [Category("Data")]
        public bool HaveDataViewYn { get; set; }

        bool _exVirtualAutoYn = true;
        /// <summary>
        /// In virtual mode the grid serves ExDataView's rows itself, by each column's
        /// DataPropertyName; forms with their own CellValueNeeded handlers set this false.
        /// </summary>
        [Category("Data")]
        public bool exVirtualAutoYn
        {
            // When false, OnCellValueNeeded and OnCellValuePushed leave the cells to the form's
            // own handlers, which still run through the base calls.
            get { return _exVirtualAutoYn; }
            set { _exVirtualAutoYn = value; }
        }

        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            // Rows at or past the view's count, such as a new-row line, get no value, because the
            // view cannot index them.
            if (VirtualMode && exVirtualAutoYn && HaveDataViewYn && e.RowIndex < ExDataView.Count)
            {
                string fd = Columns[e.ColumnIndex].DataPropertyName;
                // A column without a DataPropertyName, or whose field the table lacks, is left
                // empty. Unbound helper columns can sit beside bound ones this way.
                if (fd != "" && ExDataView.Table.Columns.Contains(fd))
                {
                    // Reads through the view rather than the table, so the index follows the
                    // view's filter and sort order.
                    e.Value = ExDataView[e.RowIndex][fd];
                }
            }
            // The base call raises CellValueNeeded after the value is filled in, so a form's
            // handler can still replace it.
            base.OnCellValueNeeded(e);
        }

        protected override void OnCellValuePushed(DataGridViewCellValueEventArgs e)
        {
            if (VirtualMode && exVirtualAutoYn && HaveDataViewYn && e.RowIndex < ExDataView.Count)
            {
                string fd = Columns[e.ColumnIndex].DataPropertyName;
                if (fd != "" && ExDataView.Table.Columns.Contains(fd))
                {
                    // A cleared cell pushes null, which is stored as DBNull.Value, the table's
                    // marker for no value.
                    ExDataView[e.RowIndex][fd] = e.Value ?? DBNull.Value;
                }
            }
            // The base call raises CellValuePushed after the write, for handlers that react to the
            // stored value.
            base.OnCellValuePushed(e);
        }

        #endregion


        public exGridHeader exHeader
        {
            get { return _exHeader; }
        }

        /// <summary>
        /// In a multi-row header, a merged cell that starts left of the resized column is drawn
        /// across it. The columns from where the merge starts up to the resized one are therefore
        /// invalidated so the merged rectangle is redrawn at its new width.
        /// </summary>
        protected override void OnColumnWidthChanged(DataGridViewColumnEventArgs e)
        {
            int col0 = e.Column.Index;
            //如果是多行表头
            if (exHeader.exHeaderRows > 1)
            {
                // Marks each column already invalidated, so a column covered by merges in several
                // header rows is invalidated only once.
                bool[] IsChanged = new bool[this.ColumnCount];
                for (int r = 0; r < exHeader.exHeaderRows; r++)
                {
                    exHeaderCell headerCell = exHeader.HeaderCells[r][col0];
                    if (headerCell.Merge == MergeType.MergeYes_child)
                    {

                        // For example, with a merge whose base is column 2, resizing column 4
                        // invalidates the header cells of columns 2 and 3. Column 4 itself is
                        // repainted by the resize.
                        for (int i = headerCell.MergeBaseCellCol; i < col0; i++)
                        {
                            if (IsChanged[i] == false)
                            {
                                DataGridViewCell cell = this.Columns[i].HeaderCell;

                                this.InvalidateCell(cell);
                                IsChanged[i] = true;
                            }
                        }

                    }
                }
            }

            // Widths are copied only while both grids have the same column count, which keeps
            // column i of the totals row under column i here.
            if (_SumGrid != null && _SumGrid.ColumnCount == this.ColumnCount)
            {
                _SumGrid.Columns[col0].Width = e.Column.Width;
            }
            base.OnColumnWidthChanged(e);
        }

        /// <summary>
        /// Paints two kinds of cells itself: the cells of a multi-row column header, through
        /// exHeader, and the row headers, which show a 1-based row number with the current row in
        /// red.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            int row0 = e.RowIndex;
            // A single-row header uses the default painting. Only multi-row headers are drawn by
            // exDrawCell.
            if (exHeader.exHeaderRows > 1 && row0 == -1 && e.ColumnIndex != -1)
            {
                // Marking the cell handled stops the default header text from being drawn over the
                // merged one.
                e.Handled = true;
                exHeader.exDrawCell(e);
            }

            if (e.ColumnIndex == -1 && row0 > -1)
            {
                // Row index 0 shows "1", and so on. row0 keeps this 1-based number for drawing and
                // for the current-row test below.
                row0 = e.RowIndex + 1;

                // The selected state of the row decides the background colour, as in the default
                // row header.
                e.PaintBackground(e.CellBounds, this.Rows[row0 - 1].Selected);

                //背景色
                e.Paint(e.CellBounds, DataGridViewPaintParts.Border);

                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                if (CurrentRow != null)
                {
                    // CurrentRow.Index + 1 is compared with the 1-based number, so only the
                    // current row's number is red.
                    if (row0 == CurrentRow.Index + 1)
                    {
                        e.Graphics.DrawString(row0.ToString(), e.CellStyle.Font, Brushes.Red, (RectangleF)e.CellBounds, format);
                    }
                    else
                    {
                        e.Graphics.DrawString(row0.ToString(), e.CellStyle.Font, Brushes.Black, (RectangleF)e.CellBounds, format);
                    }
                }
                else
                {
                    e.Graphics.DrawString(row0.ToString(), e.CellStyle.Font, Brushes.Black, (RectangleF)e.CellBounds, format);
                }

                //显示错误标志
                if (this.Rows[e.RowIndex].ErrorText != "")
                {
                    e.Paint(e.CellBounds, DataGridViewPaintParts.ErrorIcon);
                }
                format.Dispose();

                // Handled stops the default row header glyphs from being drawn over the number.
                e.Handled = true;
            }

            base.OnCellPainting(e);
        }



        bool _exCheckDataYn;
        /// <summary>
        /// Turns on the checks in OnCellValidating, including the undo record taken there when a
        /// cell changes.
        /// </summary>
        public bool exCheckDataYn
        {
            get { return _exCheckDataYn; }
            set { _exCheckDataYn = value; }
        }

        /// <summary>
        /// Holds input type, maximum length and display values, indexed by column. Most readers
        /// index it without checking bounds, so every column should have an entry before cells are
        /// edited or validated.
        /// </summary>
        public List<exColPropertyClass> ExColPros
        {
            get { return edit.ExColPros; }
        }


        #region 编辑
        /// <summary>
        /// The combo editing control that last got this grid's handlers. Comparing against it keeps
        /// the handlers from being added twice.
        /// </summary>
        ComboBox gridCombox = null;
        /// <summary>
        /// Reset in OnCellEnter, so the combo list drops down automatically only on the first entry
        /// into each cell.
        /// </summary>
        bool ComboxDropDownYn;

        /// <summary>
        /// The text editing control that last got the numeric-key filter. It is compared with
        /// e.Control for the same reason as gridCombox.
        /// </summary>
        DataGridViewTextBoxEditingControl gridTextbox = null;

        /// <summary>
        /// 当单元格切换为需编辑状态时触发
        /// </summary>
        /// <param name="e"></param>

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            // Combo columns get a handler that drops the list down on entry and selects by digit.
            // Text columns get the numeric-key filter and the column's MaxLength. Both editing
            // controls are reused by the grid, so each handler is attached only once to each
            // control (Mono makes a new one after a cell of another kind was edited), while
            // MaxLength is refreshed on every edit.
            int currcol = this.CurrentCell.ColumnIndex;
            // Picks the editing behaviour from the column's declared input type, not from the cell
            // type, so ExColPros must match the columns.
            GridColumnInputType currColType = this.ExColPros[currcol].ColumnInputType;
            if (currColType == GridColumnInputType.comboCol)
            {
                // Handlers are added only when the grid hands over a combo control it has not seen
                // before.
                if (gridCombox != e.Control)
                {
                    gridCombox = e.Control as ComboBox;
                    if (gridCombox != null)
                    {
                        gridCombox.Enter += new EventHandler(gridCombox_Enter);
                        gridCombox.KeyPress += new KeyPressEventHandler(gridCombox_KeyPress);
                    }
                }
            }

            switch (currColType)
            {
                case GridColumnInputType.DateColumn:
                case GridColumnInputType.comboCol:
                case GridColumnInputType.BoolCol:
                    break;
                default:
                    // Dates, combo and check columns skip the key filter and the length limit.
                    if (gridTextbox != e.Control)
                    {
                        gridTextbox = e.Control as DataGridViewTextBoxEditingControl;
                        if (gridTextbox != null)
                        {
                            // The length limit is set before the key handler, so it applies from
                            // the first keystroke of this edit.
                            gridTextbox.MaxLength = ExColPros[currcol].ColMaxLength;
                            gridTextbox.KeyPress -= new KeyPressEventHandler(TxtCells_KeyPress);
                            // Removing the handler before adding it keeps a single subscription
                            // even if this control was handled before.
                            gridTextbox.KeyPress += new KeyPressEventHandler(TxtCells_KeyPress);
                        }
                    }
                    else
                    {
                        // The same control serves different columns, so the limit of the current
                        // column is set again on every edit.
                        gridTextbox.MaxLength = ExColPros[currcol].ColMaxLength;
                    }
                    break;
            }
            base.OnEditingControlShowing(e);
        }

        void gridCombox_Enter(object sender, EventArgs e)
        {
            // The flag makes the list open only once per cell. Focus moving back into the combo
            // within the same cell leaves it closed.
            if (!ComboxDropDownYn)
            {
                ComboxDropDownYn = true;
                gridCombox.DroppedDown = true;
            }
        }
        //选择下拉表相应的字母
        void gridCombox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Escape (27), Enter and character 17 leave the list as it is. Every other key opens
            // it.
            if (e.KeyChar != 17 && e.KeyChar != 27 && e.KeyChar != '\r')
            {
                gridCombox.DroppedDown = true;
                if (e.KeyChar >= '1' && e.KeyChar <= '9')
                {
                    // Digits 1 to 9 pick the items at 0 to 8. For example, '3' selects the third
                    // item, but only when the list has at least three.
                    int selectIndex = e.KeyChar - '1';
                    if (gridCombox.Items.Count > selectIndex)
                    {
                        gridCombox.SelectedIndex = selectIndex;
                    }
                }
            }
        }

        // 文本框只能输入数字
        void TxtCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters keys by the current column's input type. Integer columns allow digits and
            // one leading minus, and the decimal types also allow one point after the first
            // character. Any other key is swallowed by setting Handled; other column types accept
            // every key.
            GridColumnInputType colType = ExColPros[CurrentCell.ColumnIndex].ColumnInputType;
            if (colType == GridColumnInputType.intCol)
            {
                // Backspace (8) is always allowed, so text can be corrected.
                if (e.KeyChar == 8) { return; }
                if (e.KeyChar < 48 || e.KeyChar > 57)
                    if (e.KeyChar == 45)
                    {
                        DataGridViewTextBoxEditingControl tbox1 = sender as DataGridViewTextBoxEditingControl;

                        if (tbox1.Text.Contains("-") || tbox1.SelectionStart != 0)
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Any other non-digit is swallowed, so an integer cell cannot receive
                        // letters or a point by typing.
                        e.Handled = true;
                    }
            }
            else if (colType == GridColumnInputType.Single || colType == GridColumnInputType.Double || colType == GridColumnInputType.Decimal)
            {
                if (e.KeyChar == 8) { return; }
                if (e.KeyChar < 48 || e.KeyChar > 57)
                {
                    DataGridViewTextBoxEditingControl tbox1 = sender as DataGridViewTextBoxEditingControl;
                    // A point (46) is kept only when there is none yet, the text is not empty and
                    // the caret is not at the start. This prevents a leading point such as ".5".
                    if ((e.KeyChar == 46 && !tbox1.Text.Contains(".")) && tbox1.Text.Length > 0 && tbox1.SelectionStart != 0)
                    {
                        e.Handled = false;
                    }
                    else if (e.KeyChar == 45)
                    {
                        DataGridViewTextBoxEditingControl tbox = sender as DataGridViewTextBoxEditingControl;

                        if (tbox.Text.Contains("-") || tbox.SelectionStart != 0)
                        {
                            e.Handled = true;
                        }
                    }
                    else
                    {
                        // Any remaining non-digit, such as a letter or a second point, is
                        // swallowed.
                        e.Handled = true;
                    }
                }
            }

        }

        /// <summary>
        /// Ctrl+F opens find, Ctrl+D fills from the row above, Ctrl+V pastes when PasteYn allows
        /// it, and Ctrl+Z undoes. Delete clears the selected cells.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.F:
                        exFind();
                        break;
                    case Keys.D:
                        CopyPreviousCell();
                        break;
                    case Keys.V:
                        // With pasting turned off, Ctrl+V only falls through to the base call.
                        if (!PasteYn) { break; }
                        exGridPaste();
                        break;
                    case Keys.Z:
                        exUndo();
                        break;
                    case Keys.E:
                        // Ctrl+E is taken here but does nothing.
                        break;
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                exDeleteCellsValue();
            }
            // The base call still runs after the shortcuts, so arrow keys and the grid's own
            // Ctrl+C keep working.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Mono's text cell starts an edit on a Ctrl+letter key, and the key then goes to the edit
        /// box; the grid's own Ctrl keys are taken here, as .NET leaves them to the grid, with Ctrl+C,
        /// which Mono's grid does not copy.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            // Only when no cell is being edited, so Ctrl+V inside an open edit box still pastes
            // into the box.
            if (MonoYn && !IsCurrentCellInEditMode && (keyData & Keys.Modifiers) == Keys.Control
                && (key == Keys.C || key == Keys.D || key == Keys.F || key == Keys.V || key == Keys.Z))
            {
                // Ctrl+C is copied here directly. The other keys go through OnKeyDown, as on .NET.
                if (key == Keys.C) exGridCopy();
                else OnKeyDown(new KeyEventArgs(keyData));
                // Returning true marks the key as handled, so it never reaches the cell.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Mono starts an edit on a key's release too, .NET on its press only; a Ctrl key taken
        /// above would otherwise leave its cell in an edit when released.
        /// </summary>
        protected override bool ProcessKeyEventArgs(ref Message m)
        {
            // WM_KEYUP is the Windows key-release message that Mono also delivers here.
            const int WM_KEYUP = 0x101;
            // Outside an edit every key release is dropped on Mono, so no release can start an
            // edit.
            if (MonoYn && m.Msg == WM_KEYUP && !IsCurrentCellInEditMode) return true;
            return base.ProcessKeyEventArgs(ref m);
        }

        /// <summary>
        /// Mono's Escape ends the edit but leaves the focus in the hidden edit box, so the grid took
        /// no more keys; the grid takes the focus back, as on .NET.
        /// </summary>
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            bool done = base.ProcessDataGridViewKey(e);
            if (MonoYn && done && e.KeyCode == Keys.Escape) Focus();
            return done;
        }

        protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
        {
            // Empty text is never checked, so a cell can always be cleared.
            if (_exCheckDataYn && e.FormattedValue.ToString() != "")
            {
                string sErr = "";
                object o = null;
               
                // The converted value is discarded. Only whether the text fits the column's type
                // matters here.
                if (!ConverCellValue(e.ColumnIndex, e.FormattedValue.ToString(), ref o))
                {
                    sErr = "输入的数值不正确!";
                }

                //显示错误信息
                if (sErr != "")
                {
                    //编辑状态下
                    if (edit.ErrYn)
                    {
                        // With the error flag set, the row shows the message and the cell keeps
                        // focus until its text is fixed.
                        Rows[e.RowIndex].ErrorText = sErr;
                        e.Cancel = true;
                        edit.ErrYn = true;
                    }
                    else//编辑状态下右击其它格子，光标转移到其它格子
                    {
                        // Otherwise the edit is cancelled, so the bad text is dropped and the cell
                        // goes back to its old value.
                        edit.ErrYn = false;
                        Rows[e.RowIndex].ErrorText = "";
                        CancelEdit();
                    }
                }
                else
                {
                    Rows[e.RowIndex].ErrorText = "";
                }

                //保存改变后的值到红备做的下一个操作
                if (!e.Cancel)
                {
                    // Validation runs before the typed value is stored, so the cell's Value still
                    // holds the old value. That old value is what the undo entry records.
                    DataGridViewCell gridCell = this[e.ColumnIndex, e.RowIndex];
                    if (e.ColumnIndex > -1 && e.RowIndex > -1
                        && gridCell.Value != null
                        && !gridCell.Value.Equals(edit.originalCellValue)
                    )
                    {
                        // An undo entry is added only when the old value differs from the one
                        // remembered at the last validation. Leaving a cell unchanged adds
                        // nothing.
                        exAddUndo(e.ColumnIndex, e.RowIndex, gridCell.Value);
                    }

                    // Remembers the value for the next comparison. exDeleteCellsValue also sets it
                    // after a delete.
                    edit.originalCellValue = gridCell.Value;
                }
            }
            base.OnCellValidating(e);
        }

        protected override void OnCellValidated(DataGridViewCellEventArgs e)
        {
            // Every validated cell clears the flag and its row's error, whether or not the check
            // ran.
            edit.ErrYn = false;
            Rows[e.RowIndex].ErrorText = "";
            base.OnCellValidated(e);
        }

        protected override void OnCellEnter(DataGridViewCellEventArgs e)
        {
            // Each cell entered may drop its combo list down once more.
            ComboxDropDownYn = false;
            base.OnCellEnter(e);
        }

        /// <summary>
        /// In a sorted list the row stays in edit while its cells are typed, so it keeps its place
        /// until it is left or saved, as on .NET; Mono would move it at once and put the next value
        /// typed into the row that took its place. Elsewhere the edit that Mono's binding leaves
        /// open on its first row is ended, so a value typed there is not held from the save.
        /// </summary>
        protected override void OnCellBeginEdit(DataGridViewCellCancelEventArgs e)
        {
            DataRowView drv = MonoYn && DataSource != null ? Rows[e.RowIndex].DataBoundItem as DataRowView : null;
            if (drv != null)
            {
                if (drv.DataView.Sort != "") drv.BeginEdit();
                else drv.EndEdit();
            }
            base.OnCellBeginEdit(e);
        }

        /// <summary>
        /// Leaving a row, or clearing the current cell before a save, ends the cell's and the row's
        /// edits first, as .NET does; Mono ends the row's edit only after it has taken the new row
        /// by its index (where another row may have moved in), and not at all for a cleared cell.
        /// The chosen row is found again once the row left has sorted into its place.
        /// </summary>
        protected override bool SetCurrentCellAddressCore(int columnIndex, int rowIndex, bool setAnchorCellAddress, bool validateCurrentCell, bool throughMouseClick)
        {
            if (MonoYn && DataSource != null && CurrentCellAddress.Y > -1 && rowIndex != CurrentCellAddress.Y)
            {
                // The bound item is taken before the edit ends, because ending it can move rows in
                // a sorted view.
                object item = rowIndex > -1 ? Rows[rowIndex].DataBoundItem : null;
                // If the cell's edit cannot end, for example because validation cancelled it, the
                // row's edit is left open and the index stays as asked.
                if (EndEdit())
                {
                    BindingContext[DataSource, DataMember].EndCurrentEdit();
                    // Looks up where the chosen item sits after the row that was left has moved
                    // into its sorted place.
                    if (item != null) rowIndex = ((System.Collections.IList)DataSource).IndexOf(item);
                }
            }
            return base.SetCurrentCellAddressCore(columnIndex, rowIndex, setAnchorCellAddress, validateCurrentCell, throughMouseClick);
        }
        #endregion 编辑
        #region 撤销
        /// <summary>
        /// Keeps up to undoMax undo entries, newest last. Each entry holds the column, row and old
        /// value of every cell changed in one operation, and Undo writes the newest entry back and
        /// drops it.
        /// </summary>
        public class gridUndo
        {
            /// <summary>
            /// When the stack is full, each new entry drops the oldest, so the stack never holds
            /// more than this many.
            /// </summary>
            const int undoMax = 50;//最多备份多少次
            /// <summary>
            /// 单元格撤消
            /// </summary>
            public struct undoStruct
            {
                /// <summary>
                /// Stores a position and a value, not a row object. After rows are sorted or
                /// filtered, an entry restores whichever row is at that index then.
                /// </summary>
                int _colIndex, _rowIndex;
                object _cellValue;
                public int ColIndex
                {
                    get { return _colIndex; }
                    set { _colIndex = value; }
                }

                public int RowIndex
                {
                    get { return _rowIndex; }
                    set { _rowIndex = value; }
                }

                public object CellValue
                {
                    get { return _cellValue; }
                    set { _cellValue = value; }
                }

                public undoStruct(int col, int row, object value)
                {
                    _colIndex = col;
                    _rowIndex = row;
                    _cellValue = value;
                }
            }

            /// <summary>
            /// 行备份结构类
            /// </summary>
            class undoClass
            {
                DataGridViewRow row;
                /// <summary>
                /// The cells of one operation. Undo writes them all back together.
                /// </summary>
                List<undoStruct> undoLst = new List<undoStruct>();
                public List<undoStruct> UndoList
                {
                    get { return undoLst; }
                }

                public undoClass(List<DataGridViewCell> cells)
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        // The value is read now, before the caller changes the cell, so it is the
                        // value to restore.
                        undoLst.Add(new undoStruct(cell.ColumnIndex, cell.RowIndex, cell.Value));
                    }
                }
                public undoClass(DataGridViewSelectedCellCollection cells)
                {
                    foreach (DataGridViewCell cell in cells)
                    {
                        undoLst.Add(new undoStruct(cell.ColumnIndex, cell.RowIndex, cell.Value));
                    }
                }

                public undoClass(int col, int row, object originalValue)
                {
                    undoLst.Add(new undoStruct(col, row, originalValue));
                }
            }

            /// <summary>
            /// Adds an entry for a single cell, as OnCellValidating does after a typed change.
            /// </summary>
            public void AddUndo(int col, int row, object originalValue)
            {
                BeforeAdd();
                undoList.Add(new undoClass(col, row, originalValue));
            }

            /// <summary>
            /// Adds an entry for the current selection, as delete, fill-down and increment do.
            /// </summary>
            public void AddUndo(DataGridViewSelectedCellCollection cells)
            {
                BeforeAdd();
                undoList.Add(new undoClass(cells));
            }

            /// <summary>
            /// Adds an entry for an explicit cell list, as exGridPaste does with the cells it will
            /// write.
            /// </summary>
            public void AddUndo(List<DataGridViewCell> cells)
            {
                BeforeAdd();
                undoList.Add(new undoClass(cells));
            }

            private void BeforeAdd()
            {
                // For example, at 50 entries the 51st add removes entry 0 first, so the count
                // stays 50.
                if (undoList.Count == undoMax) { undoList.RemoveAt(0); }
            }
            /// <summary>
            /// 当大批量撤消的时候，用这个
            /// </summary>
            public void Clear()
            {
                // Called whenever rows are removed, because the stored row indexes would then
                // point at other rows.
                undoList.Clear();
            }

            public int count
            {
                get { return undoList.Count; }
            }

            /// <summary>
            /// Restores the newest entry and then removes it, so repeated calls step back one
            /// operation at a time.
            /// </summary>
            public void Undo(exGrid grid1)
            {
                if (count > 0)
                {
                    undoClass undo = undoList[count - 1];//取出最后一个Undo
                    DataGridViewCell cell;
                    foreach (undoStruct us in undo.UndoList)
                    {
                        try
                        {
                            cell = grid1[us.ColIndex, us.RowIndex];
                            // Read-only cells are skipped, except in combo columns, which are
                            // restored even when read-only.
                            if (grid1.ExColPros[us.ColIndex].ColumnInputType == GridColumnInputType.comboCol || !cell.ReadOnly)
                            {
                                // Each cell is written in its own try. A position that no longer
                                // exists throws, is skipped, and the other cells are still
                                // restored.
                                cell.Value = us.CellValue;
                            }
                        }
                        catch (Exception) { }
                    }
                    // The entry is removed even when some of its cells could not be written.
                    undoList.RemoveAt(count - 1);//撤消一次少一个备份
                }
            }

            List<undoClass> undoList = new List<undoClass>();
        }

        /// <summary>
        /// Holds the editing state that exGrid shares between its handlers: the undo stack, the
        /// per-column properties, the last remembered cell value and the validation error flag.
        /// </summary>
        public class gridEdit
        {
            //撤销
            public gridUndo Undo
            {
                get { return _Undo; }
            }
            /// <summary>
            /// One undo stack per grid, shared by paste, delete, fill-down, increment and typed
            /// edits.
            /// </summary>
            gridUndo _Undo = new gridUndo();
            List<exColPropertyClass> _exColPros = new List<exColPropertyClass>();
            public List<exColPropertyClass> ExColPros
            {
                get { return _exColPros; }
            }
            /// <summary>
            /// The value of the cell at its last validation, or after the last delete.
            /// OnCellValidating compares against it before adding an undo entry.
            /// </summary>
            public object originalCellValue;

            bool _ErrYn;
            /// <summary>
            /// Read by OnCellValidating to choose between keeping the error and cancelling the
            /// edit. Cleared by OnCellValidated.
            /// </summary>
            public bool ErrYn
            {
                get { return _ErrYn; }
                set { _ErrYn = value; }
            }
            /// <summary>
            /// Replaces the list with an empty one. Callers that kept the old list keep a list the
            /// grid no longer uses.
            /// </summary>
            public void initColPros()
            {
                _exColPros = new List<exColPropertyClass>();
            }
            ~gridEdit() { _exColPros = null; }
        }

        #endregion
        #region 标题类

        /// <summary>
        /// Created on the first selection large enough to need the worker. It wakes the worker and
        /// also serves as the lock shared by OnSelectionChanged and StartSumCells.
        /// </summary>
        AutoResetEvent SumArEvent;
        /// <summary>
        /// Null while no worker runs. It is set and cleared only under the lock on SumArEvent, so a
        /// new worker starts only after the old one has given up the field.
        /// </summary>
        Thread sumThread;
        /// <summary>
        /// True means the current sum is out of date: the selection changed, a cell was left or the
        /// grid is being disposed. It is written on the grid's thread and read by the worker, hence
        /// volatile.
        /// </summary>
        volatile bool SumNewYn;

        #region 计数与求和
        /// <summary>
        /// Created by exAddStatusStrip. The selection count and sum labels below live on it.
        /// </summary>
        StatusStrip _gridStatusStrip;
        /// <summary>
        /// Labels 1 to 3 get no text in this code and only take up space through Spring.
        /// </summary>
        ToolStripStatusLabel toolStripStatusLabel1;
        ToolStripStatusLabel toolStripStatusLabel2;
        ToolStripStatusLabel toolStripStatusLabel3;
        /// <summary>
        /// Shows the selected cell count on every selection change while auto-summing is on.
        /// </summary>
        ToolStripStatusLabel toolStripStatusLabel_ShowCount;
        /// <summary>
        /// Shows the sum, either written inline by OnSelectionChanged or by SumSelectCells on the
        /// grid's thread.
        /// </summary>
        ToolStripStatusLabel toolStripStatusLabel_ShowSum;
        /// <summary>
        /// Added to the strip but given no text in this code.
        /// </summary>
        ToolStripStatusLabel toolStripStatusLabel_ShowPrompt;

        /// <summary>
        /// Its click copies the totals grid's row to the clipboard.
        /// </summary>
        ToolStripSplitButton toolStripSplitButton_Copy;

        bool _exAutoSumYn;
        /// <summary>
        /// When true, column totals are recomputed after filters change and after batch edits end.
        /// </summary>
        public bool exAutoSumYn
        {
            get { return _exAutoSumYn; }
            set { _exAutoSumYn = value; }
        }

        /// <summary>
        /// Turns on the count and sum of the selected cells. OnSelectionChanged writes the count
        /// label without a null check, so exAddStatusStrip must be called before this is set.
        /// </summary>
        public bool exAutoSumSelectCellsYn { get; set; }

        //状态栏
        public StatusStrip exGridStatusStrip
        {
            get { return _gridStatusStrip; }
        }
        /// <summary>
        /// The count taken by OnSelectionChanged. The worker's cell loop uses it as its upper
        /// bound.
        /// </summary>
        int Current_GridSelectCount;
        /// <summary>
        /// Creates the strip only once and adds it to the parent, where it docks at the bottom. The
        /// grid must already have a Parent.
        /// </summary>
        public void exAddStatusStrip()
        {
            if (_gridStatusStrip == null)
            {
                initStatusStrip();
                this.Parent.Controls.Add(_gridStatusStrip);
            }
        }

        /// <summary>
        /// When true, the worker's cell loop stops early and the next selection change ends the
        /// worker.
        /// </summary>
        public bool StopSumYn;

        private void toolStripSplitButton_Copy_ButtonClick(object sender, EventArgs e)
        {
            if (_SumGrid != null)
            {
                // The totals grid has no current cell, so its row is selected just long enough to
                // copy it and then deselected.
                _SumGrid.Rows[0].Selected = true;
                object o = _SumGrid.GetClipboardContent();
                if (o != null)
                {
                    Clipboard.SetDataObject(o);
                }
                _SumGrid.Rows[0].Selected = false;
                // Clears the cell that selecting the row may have made current, so no cell stays
                // highlighted.
                _SumGrid.CurrentCell = null;
            }
        }

        /// <summary>
        /// Runs on the background thread started from OnSelectionChanged. Each pass waits up to 10
        /// ms, sums only if no newer selection has arrived, then waits up to 500 ms or until Set()
        /// wakes it. The sum itself runs on the grid's thread, which owns the selection and the
        /// status strip. The loop ends once SumNewYn is true after a wait, and the thread then
        /// clears sumThread so the next large selection starts a fresh thread.
        /// </summary>
        void StartSumCells()
        {
            bool endYn;
            do
            {
                SumArEvent.WaitOne(10);//ar线程10毫秒来一次
                if (!SumNewYn)
                {
                    // Invoke blocks the worker until the sum has run on the grid's thread. The
                    // bool that SumSelectCells returns is not used.
                    Invoke((Func<bool>)SumSelectCells);
                }
                SumArEvent.WaitOne(500);//ar线程500毫秒来一次
                // OnSelectionChanged checks sumThread and signals under the same lock, so the
                // thread cannot end in between and leave a new selection without its sum.
                lock (SumArEvent)
                {
                    endYn = SumNewYn;
                    if (endYn) sumThread = null;
                }
            } while (!endYn);
        }

        /// <summary>
        /// Returns false when a newer selection or StopSumYn interrupted it. The sum label is
        /// written only when the pass completed.
        /// </summary>
        private bool SumSelectCells()
        {
            //先看有没有多选列
            decimal colsum = 0;
            bool ErrYn = false;
            DataGridViewCell aCell = null;

            // A pass already out of date skips the column path and goes to the cell loop, which
            // stops at once on the same flag.
            if (!SumNewYn)
            {
                // When whole columns are selected, each numeric column is totalled through
                // GetColSum on the bound table, so the filter is applied. This avoids walking
                // every selected cell one by one. Mono's GetColumnCount counts no selected column.
                int cols = MonoYn ? SelectedColumns.Count : Columns.GetColumnCount(DataGridViewElementStates.Selected);
                // With whole columns selected, each column is totalled once from the table instead
                // of cell by cell.
                if (cols > 0)
                {
                    for (int i = 0; i < cols; i++)
                    {
                        // The flag is checked between columns, so a change of selection ends the
                        // pass after the current column.
                        if (SumNewYn)
                        {
                            ErrYn = true;
                            break;
                        }
                        int col0 = this.SelectedColumns[i].Index;
                        // Only columns whose input type orders at or below Decimal are added.
                        // Columns beyond ExColPros are skipped.
                        if (col0 < ExColPros.Count && ExColPros[col0].ColumnInputType <= GridColumnInputType.Decimal)
                        {
                            // GetColSum returns 0 without a view, so in an unbound grid
                            // whole-column selections sum to 0.
                            colsum += GetColSum(col0);
                        }
                    }
                    if (!ErrYn)//防止线程出错了
                    {
                        if (_gridStatusStrip != null)
                        {
                            // "N" uses group separators and two decimals in the current culture,
                            // so 1234.5 shows as "1,234.50" under en-US.
                            toolStripStatusLabel_ShowSum.Text = "求和=" + colsum.ToString("N");
                        }
                    }
                    return !ErrYn;
                }
            }

            //获取选中的
            for (int i = Current_GridSelectCount - 1; i >= 0; i--)
            {
                if (SumNewYn||StopSumYn)
                {
                    ErrYn = true;
                    break;
                }
                try
                {
                    aCell = this.SelectedCells[i];
                }
                // The selection can shrink after it was counted; Mono then throws
                // ArgumentOutOfRange.
                catch (Exception ex) when (ex is InvalidCastException || ex is ArgumentOutOfRangeException)
                {
                    ErrYn = true;
                    break;
                }
                // Hidden cells and columns beyond ExColPros are left out. Text that does not parse
                // adds 0 through GetDecimalValue.
                if (aCell.Visible && aCell.ColumnIndex < ExColPros.Count && ExColPros[aCell.ColumnIndex].ColumnInputType <= GridColumnInputType.Decimal)
                {
                    colsum += GetDecimalValue(aCell.Value);
                }
            }

            if (!ErrYn)//防止线程出错了
            {
                if (_gridStatusStrip != null)
                {
                    toolStripStatusLabel_ShowSum.Text = "求和=" + colsum.ToString("N");
                }
            }
            return !ErrYn;
        }


        /// <summary>
        /// Computed once per process. The type exists only under the Mono runtime.
        /// </summary>
        internal static readonly bool MonoYn = Type.GetType("Mono.Runtime") != null;
        /// <summary>
        /// Mono's combo cell shows the stored code; show the code's text from DisplayValues, as
        /// .NET's combo cell does.
        /// </summary>
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            // Codes are parsed as short, for example a stored value of 2 shows DisplayValues[2].
            // Values with no entry fall through to the default formatting.
            short code;
            string txt;
            if (MonoYn && e.ColumnIndex >= 0 && e.ColumnIndex < ExColPros.Count && ExColPros[e.ColumnIndex].DisplayValues != null
                && e.Value != null && short.TryParse(e.Value.ToString(), out code) && ExColPros[e.ColumnIndex].DisplayValues.TryGetValue(code, out txt))
            {
                e.Value = txt;
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        /// <summary>
        /// Mono's combo cell stores the picked text, not its code; on Mono a combo column gets an
        /// exComboxCell with the same list, which stores the code as .NET's combo cell does.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            DataGridViewComboBoxColumn col = e.Column as DataGridViewComboBoxColumn;
            // The template check makes this run only once per column, even if OnColumnAdded is
            // raised again.
            if (MonoYn && col != null && !(col.CellTemplate is exComboxCell))
            {
                // The new template copies the list source and the display and value members, so
                // the cells show the same items as before.
                col.CellTemplate = new exComboxCell { DataSource = col.DataSource, DisplayMember = col.DisplayMember, ValueMember = col.ValueMember, DisplayStyle = col.DisplayStyle };
            }
            base.OnColumnAdded(e);
        }

        protected override void OnCellLeave(DataGridViewCellEventArgs e)
        {
            // Marks any sum in progress as out of date. The next selection change clears the flag
            // again before asking for a new sum.
            SumNewYn = true;
            base.OnCellLeave(e);
        }

        /// <summary>
        /// Small selections are summed inline; here "small" means 2 to 49 cells. A single cell
        /// shows no new sum. A selection of 50 cells or more is handed to the background sum thread,
        /// which sums it once the selection has settled.
        /// </summary>
        protected override void OnSelectionChanged(EventArgs e)
        {
            if (exAutoSumSelectCellsYn && !StopSumYn)
            {
                // Set before anything else, so a worker pass still running sees that its selection
                // is out of date.
                SumNewYn = true;
                // Mono's GetCellCount leaves out the cells selected with their column.
                Current_GridSelectCount = MonoYn ? SelectedCells.Count : GetCellCount(DataGridViewElementStates.Selected);

                // The count is shown for every selection, including 0 and 1 cells.
                toolStripStatusLabel_ShowCount.Text = "计数=" + Current_GridSelectCount.ToString();
                // Selections of 2 to 49 cells are summed here on the grid's thread. Counts of 0 or
                // 1, and 50 or more, go to the worker below.
                if (Current_GridSelectCount < 50 && Current_GridSelectCount > 1)
                {
                    decimal dmSum = 0;
                    foreach (DataGridViewCell cell in this.SelectedCells)
                    {
                        if (cell.Visible && cell.ColumnIndex < ExColPros.Count && ExColPros[cell.ColumnIndex] != null && ExColPros[cell.ColumnIndex].ColumnInputType <= GridColumnInputType.Decimal)
                        {
                            // The same filter as the worker's cell loop, plus a null check on the
                            // column's properties.
                            dmSum += GetDecimalValue(cell.Value);
                        }
                    }
                    toolStripStatusLabel_ShowSum.Text = "求和=" + dmSum.ToString("N");
                }
                else
                {
                    // The event is created once and then kept. It is also the lock object below,
                    // so it must exist before the lock is taken.
                    if (SumArEvent == null)
                    {
                        SumArEvent = new AutoResetEvent(false);
                    }
                    // Starting a worker or signalling it happens under the same lock that the
                    // worker takes before it ends. The two cannot cross, and no worker is started
                    // twice.
                    lock (SumArEvent)
                    {
                        // With no worker running, a new background thread is started. Background
                        // threads do not keep the process alive.
                        if (sumThread == null)
                        {
                            // Cleared before the thread starts, so its first pass sums instead of
                            // skipping.
                            SumNewYn = false;
                            sumThread = new Thread(StartSumCells);
                            sumThread.IsBackground = true;
                            sumThread.Start();
                        }
                        else
                        {
                            // The short sleep lets a worker about to sum see SumNewYn and skip that
                            // pass before the flag is cleared and the worker is signalled again.
                            Thread.Sleep(10);
                            SumNewYn = false;
                            SumArEvent.Set();//启动线程
                        }
                    }
                }
            }
            //如果停止自动求和
            if (exAutoSumSelectCellsYn && StopSumYn)
            {
                // When summing is stopped, a running worker is aborted and forgotten, so the next
                // selection would start a fresh one.
                if (sumThread != null)
                {
                    sumThread.Abort();
                    sumThread = null;
                }
            }
            base.OnSelectionChanged(e);
        }
        #endregion
        #region 分布列计算求和
        /// <summary>
        /// 批量修改值时不会触发
        /// </summary>
        bool _batchChangeValueYn;
        /// <summary>
        /// The one-row totals grid placed under this grid in the same parent. It is null until
        /// exAddSumGrid is called.
        /// </summary>
        exGrid _SumGrid;
        /// <summary>
        /// Bulk edits of more than BatchMinNum cells set this true before writing and false after.
        /// Going back to false recomputes every column total once when exAutoSumYn is on.
        /// </summary>
        public bool BatchChangeValueYn
        {
            get { return _batchChangeValueYn; }
            set
            {
                _batchChangeValueYn = value;
                if (!value && exAutoSumYn)
                {
                    exCalcAllColSum();
                }
            }
        }
        /// <summary>
        /// The totals grid, or null when none has been added or it has been removed.
        /// </summary>
        public exGrid exSumGrid
        {
            get { return _SumGrid; }
        }
        /// <summary>
        /// Lower-cased names of the columns to total. exCalcColSum lower-cases each grid column
        /// name before looking it up, so the match ignores case.
        /// </summary>
        HashSet<string> exSumFields;
        /// <summary>
        /// Replaces the set of columns to total and creates the totals grid only once. The grid
        /// needs a Parent, and its columns must exist already, since the totals grid copies
        /// ColumnCount when it is created.
        /// </summary>
        public void exAddSumGrid(string[] SumFields)
        {
            if (SumFields != null && SumFields.Length > 0)
            {
                exSumFields = new HashSet<string>();
                foreach (string sf in SumFields)
                {
                    exSumFields.Add(sf.ToLower());
                }

                if (_SumGrid == null)
                {
                    initSumGrid();
                    // The totals grid is added beside this grid in the parent, not inside it, so
                    // it is positioned by OnSizeChanged.
                    this.Parent.Controls.Add(_SumGrid);
                    _SumGrid.CurrentCell = null;
                }
            }
        }
        /// <summary>
        /// Removes the totals grid from the parent but leaves exSumFields as it is.
        /// </summary>
        public void exRemoveSumgrid()
        {
            if (_SumGrid != null)
            {
                this.Parent.Controls.Remove(_SumGrid);
                _SumGrid = null;
            }
        }
        Action<int> ColSumAction;
        /// <summary>
        /// Totals every column in exSumFields into row 0 of the totals grid. Columns not in the set
        /// are left untouched.
        /// </summary>
        public void exCalcAllColSum()
        {
            for (int i = 0; i < this.ColumnCount; i++)
            {
                exCalcColSum(i);
            }
        }
        public void exCalcColSum(int ColIndex)
        {
            string colName = this.Columns[ColIndex].Name.ToLower();
            // A column is totalled only if its lower-cased Name is in the set.
            if (exSumFields != null && exSumFields.Contains(colName))
            {
                // For example, a column sum of 1234.5 is written as "1234.50".
                _SumGrid[ColIndex, 0].Value = (GetColSum(ColIndex)).ToString(FormatNumberTwo);
            }
        }
        decimal GetColSum(int ColIndex)
        {
            // The grid column's Name, not its DataPropertyName, is used as the table field name in
            // the expression.
            string colName = this.Columns[ColIndex].Name.ToLower();
            // A grid with no view always totals 0.
            if (!HaveDataViewYn) return 0;
            DataTable theTable = this.ExDataView.Table;

            string exp = "Sum(" + colName + ")";
            // Compute sums the table rows that match the view's RowFilter. When no row matches it
            // returns DBNull, whose empty text GetDecimalValue turns into 0.
            decimal d1 = GetDecimalValue(theTable.Compute(exp, this.ExDataView.RowFilter));
            return d1;

        }
        /// <summary>
        /// 列表显示统计
        /// </summary>
        private void initSumGrid()
        {

            // The totals grid is itself an exGrid, so it gets the same constructor set-up, menus
            // and row-header painting as this one.
            _SumGrid = new exGrid();
            _SumGrid.DefaultCellStyle.BackColor = Color.LemonChiffon;
            _SumGrid.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // The totals grid takes its column widths from this grid, so users may not resize or
            // add to it.
            _SumGrid.AllowUserToResizeColumns = false;
            _SumGrid.AllowUserToResizeRows = false;
            _SumGrid.AllowUserToAddRows = false;
            _SumGrid.ColumnCount = this.ColumnCount;
            _SumGrid.Width = this.Width;
            // Placed one pixel below this grid's bottom edge, at the same left edge.
            _SumGrid.Location = new System.Drawing.Point(this.Location.X, this.Height + this.Location.Y + 1);
            _SumGrid.Height = 20;
            _SumGrid.ColumnHeadersVisible = false;
            // The row header stays visible so that column 0 starts at the same x as here.
            // OnRowHeadersWidthChanged keeps the widths equal.
            _SumGrid.RowHeadersVisible = true;
            _SumGrid.BorderStyle = BorderStyle.FixedSingle;
            // Only a vertical bar is allowed. The horizontal position is copied from this grid by
            // SetSumGridScroll.
            _SumGrid.ScrollBars = ScrollBars.Vertical;

            DataGridViewRow dr = new DataGridViewRow();
            // The row header carries a label, which SumGrid_CellPainting draws over the row number
            // that OnCellPainting paints first.
            dr.HeaderCell.Value = "合计";
            dr.Height = _SumGrid.Height;
            _SumGrid.Rows.Add(dr);

            // Disabled and read-only, so the totals can be neither selected by mouse nor edited.
            _SumGrid.Enabled = false;
            _SumGrid.ReadOnly = true;

            // Column widths are copied once here. Later width changes follow through
            // OnColumnWidthChanged.
            for (int i = 0; i < this.ColumnCount; i++)
            {
                _SumGrid.Columns[i].Width = this.Columns[i].Width;
            }
            // Runs after the totals grid's own OnCellPainting, because the base call raises the
            // CellPainting event.
            _SumGrid.CellPainting += new DataGridViewCellPaintingEventHandler(SumGrid_CellPainting);
        }

        /// <summary>
        /// Builds the status strip: three spacer labels, the prompt, count and sum labels, and a
        /// button that copies the totals row.
        /// </summary>
        private void initStatusStrip()
        {
            _gridStatusStrip = new StatusStrip();
            this.toolStripStatusLabel2 = new ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel_ShowCount = new ToolStripStatusLabel();
            this.toolStripStatusLabel_ShowPrompt = new ToolStripStatusLabel();
            this.toolStripStatusLabel_ShowSum = new ToolStripStatusLabel();
            this.toolStripSplitButton_Copy = new ToolStripSplitButton();
            //
            // _gridStatusStrip
            //
            this._gridStatusStrip.Items.AddRange(new ToolStripItem[] {
            this.toolStripStatusLabel1,this.toolStripStatusLabel2,this.toolStripStatusLabel3,
            this.toolStripStatusLabel_ShowPrompt,this.toolStripStatusLabel_ShowCount,this.toolStripStatusLabel_ShowSum,
            this.toolStripSplitButton_Copy});
            this._gridStatusStrip.Name = "GridStatusStrip";
            this._gridStatusStrip.Size = new System.Drawing.Size(200, 22);
            this._gridStatusStrip.Text = "GridStatusStrip";
            // Docks at the bottom of the parent that exAddStatusStrip adds it to.
            _gridStatusStrip.Dock = DockStyle.Bottom;
            //
            // toolStripStatusLabel1
            //
            this.toolStripStatusLabel1.AutoSize = false;
            this.toolStripStatusLabel1.AutoToolTip = true;
            this.toolStripStatusLabel1.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel1.BorderStyle = Border3DStyle.SunkenInner;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(110, 17);
            // Spring makes the labels share the strip's free width evenly.
            this.toolStripStatusLabel1.Spring = true;
            //
            // toolStripStatusLabel2
            //
            this.toolStripStatusLabel2.AutoSize = false;
            this.toolStripStatusLabel2.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel2.BorderStyle = Border3DStyle.SunkenInner;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(110, 17);
            this.toolStripStatusLabel2.Spring = true;
            //
            // toolStripStatusLabel3
            //
            this.toolStripStatusLabel3.AutoSize = false;
            this.toolStripStatusLabel3.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel3.BorderStyle = Border3DStyle.SunkenInner;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.Size = new System.Drawing.Size(110, 17);
            this.toolStripStatusLabel3.Spring = true;

            //
            // toolStripStatusLabel_ShowCount
            //
            this.toolStripStatusLabel_ShowCount.AutoSize = false;
            this.toolStripStatusLabel_ShowCount.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel_ShowCount.BorderStyle = Border3DStyle.SunkenInner;
            this.toolStripStatusLabel_ShowCount.Name = "toolStripStatusLabel_ShowCount";
            this.toolStripStatusLabel_ShowCount.Size = new System.Drawing.Size(110, 17);
            this.toolStripStatusLabel_ShowCount.Spring = true;
            //
            // toolStripStatusLabel_ShowPrompt
            //
            this.toolStripStatusLabel_ShowPrompt.AutoSize = false;
            this.toolStripStatusLabel_ShowPrompt.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel_ShowPrompt.BorderStyle = Border3DStyle.SunkenInner;
            this.toolStripStatusLabel_ShowPrompt.Name = "toolStripStatusLabel_ShowPrompt";
            this.toolStripStatusLabel_ShowPrompt.Size = new System.Drawing.Size(110, 17);
            this.toolStripStatusLabel_ShowPrompt.Spring = true;
            //
            // toolStripStatusLabel_ShowSum
            //
            this.toolStripStatusLabel_ShowSum.AutoSize = false;
            this.toolStripStatusLabel_ShowSum.AutoToolTip = true;
            this.toolStripStatusLabel_ShowSum.BorderSides = ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel_ShowSum.BorderStyle = Border3DStyle.SunkenInner;
            this.toolStripStatusLabel_ShowSum.Name = "toolStripStatusLabel_ShowSum";
            this.toolStripStatusLabel_ShowSum.Size = new System.Drawing.Size(110, 17);
            this.toolStripStatusLabel_ShowSum.Spring = true;

            //
            //toolStripSplitButton_Copy
            //
            this.toolStripSplitButton_Copy.AutoSize = false;
            this.toolStripSplitButton_Copy.ImageTransparentColor = Color.Magenta;
            this.toolStripSplitButton_Copy.Name = "toolStripSplitButton_Copy";
            this.toolStripSplitButton_Copy.Size = new System.Drawing.Size(90, 20);
            this.toolStripSplitButton_Copy.Text = "复制合计行";
            // Click, not ButtonClick, is handled, so both parts of the split button copy.
            this.toolStripSplitButton_Copy.Click += new EventHandler(toolStripSplitButton_Copy_ButtonClick);

        }
        #endregion

        /// <summary>
        /// Keeps the totals grid as wide as this grid and directly below it after every resize.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            if (_SumGrid != null)
            {
                _SumGrid.Width = this.Width;
                _SumGrid.Location = new System.Drawing.Point(this.Location.X, this.Height + this.Location.Y + 1);
                // A resize can show or hide this grid's vertical scroll bar, which
                // SetSumGridScroll mirrors.
                SetSumGridScroll();
            }
            base.OnSizeChanged(e);
        }
        protected override void OnScroll(ScrollEventArgs e)
        {
            // Only horizontal scrolling moves the totals columns. Vertical scrolling does not
            // affect them.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
            {
                if (_SumGrid != null)
                {
                    SetSumGridScroll();
                }
            }
            base.OnScroll(e);
        }

        private void SetSumGridScroll()
        {

            // When this grid shows a vertical bar, its columns have less width. A second row in
            // the 20-pixel totals grid makes it show a vertical bar too, so its columns start and
            // end at the same places.
            if (VerticalScrollBar.Visible)
            {
                _SumGrid.RowCount = 2;
            }
            else { _SumGrid.RowCount = 1; }
            // Copying the offset lines the totals columns up under the columns shown here.
            _SumGrid.HorizontalScrollingOffset = HorizontalScrollingOffset;
            // Mono's offset above does not scroll; Mono scrolls by whole columns, so the columns
            // scrolled out of this grid (left of the first one shown) are hidden in the totals grid.
            int first = MonoYn ? HitTest((RowHeadersVisible ? RowHeadersWidth : 0) + 1, 1).ColumnIndex : -1;
            // For example, if column 3 is the first shown, columns 0 to 2 are hidden in the totals
            // grid unless they are frozen. Columns hidden here stay hidden there.
            for (int i = 0; MonoYn && i < _SumGrid.ColumnCount && i < ColumnCount; i++)
            {
                _SumGrid.Columns[i].Visible = Columns[i].Visible && (Columns[i].Frozen || i >= first);
            }
            // Changing rows and visibility can give the totals grid a current cell, which would be
            // drawn highlighted.
            _SumGrid.CurrentCell = null;
        }

        protected override void OnRowHeadersWidthChanged(EventArgs e)
        {
            if (_SumGrid != null)
            {
                // Equal row header widths keep column 0 of both grids at the same x.
                _SumGrid.RowHeadersWidth = this.RowHeadersWidth;
            }
            base.OnRowHeadersWidthChanged(e);
        }
        /// <summary>
        /// Draws the row header label of the totals grid over the row number drawn before it.
        /// </summary>
        void SumGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            int row0 = e.RowIndex;
            if (e.ColumnIndex == -1 && row0 > -1)
            {
                // A row without a label, such as the second row SetSumGridScroll may add, keeps
                // the number that OnCellPainting drew.
                if (e.FormattedValue == null) { return; }
                // The background is painted again to cover the number before the label is drawn.
                e.PaintBackground(e.CellBounds, _SumGrid.Rows[row0].Selected);
                //画边线
                e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(e.FormattedValue.ToString(), e.CellStyle.Font, Brushes.Black, (RectangleF)e.CellBounds, format);
                format.Dispose();
                // Handled stops the default painting from drawing over the label.
                e.Handled = true;
            }
        }
        #endregion

        #region 复制

        /// <summary>
        /// Puts the header texts on the clipboard joined by tabs, for example "A\tB\tC" for three
        /// columns.
        /// </summary>
        private void CopyHeaderRowStripMenuItem_Click(object sender, EventArgs e)
        {
            string str = "";
            for (int i = 0; i < ColumnCount; i++)
            {
                DataGridViewColumn dgvColumn = Columns[i];
                str += dgvColumn.HeaderText;
                if (i < ColumnCount - 1)
                {
                    str += '\t';
                }
                // The clipboard is rewritten on each pass. The last pass leaves the full row.
                Clipboard.SetText(str);
            }
        }
        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            exGridCopy();
        }

        private void exGridCopy()
        {
            // Returns null when there is nothing to copy, and the clipboard is then left as it
            // was.
            object o = GetClipboardContent();
            if (o != null)
            {
                Clipboard.SetDataObject(o);
            }
        }

        #endregion
        #region 粘贴

        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (PasteYn)
            {
                exGridPaste();
            }
        }

        /// <summary>
        /// Pastes tab- and line-separated text starting at the current cell. Lines past the last
        /// row and values past the last column are dropped. Returns false when the grid is
        /// read-only, the clipboard has no text or no cell is current.
        /// </summary>
        private bool exGridPaste()
        {
            // A read-only grid pastes nothing. Single read-only cells are skipped later, in
            // WriteCellValue.
            if (!ReadOnly)
            {
                string selectedData = Clipboard.GetText();
                // With no current cell there is no place to start, so nothing is pasted.
                if (string.IsNullOrEmpty(selectedData) || CurrentCell == null)
                {
                    return false;
                }

                // The current cell is the top-left corner of the pasted block.
                int startRowIndex = CurrentCell.RowIndex;
                int startColIndex = CurrentCell.ColumnIndex;
                // Spreadsheet copies end with a trailing CRLF, which would otherwise split into an
                // extra empty row. That last empty piece is skipped only when the text ends with
                // a line break. Mono's grid copies its rows with LF alone.
                bool lastSplitYn = selectedData.EndsWith("\n");
                // For example, "1\t2\r\n3\t4\r\n" at row 5, column 2 splits into "1\t2", "3\t4"
                // and a trailing "". The empty last piece is skipped, and cells (2,5), (3,5),
                // (2,6) and (3,6) receive 1, 2, 3 and 4.
                string[] data = selectedData.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                List<DataGridViewCell> Cells = new List<DataGridViewCell>();
                List<string> Strs = new List<string>();
                //选中的数据处理

                for (int i = 0; i < data.Length; i++)
                {
                    // Stops at the last row of the grid. The paste does not add rows.
                    if (startRowIndex + i < RowCount)
                    {
                        // When the text does not end with a line break, the last line is real data
                        // and is kept.
                        if (!lastSplitYn || (i != data.Length - 1))//过滤掉最后一个
                        {
                            // Only one leading tab is removed, so that a line copied with an empty
                            // first cell still starts at the current column.
                            if (data[i].StartsWith("\t"))
                                data[i] = data[i].Substring(1, data[i].Length - 1);

                            // 份割
                            string[] cellValues = data[i].Split('\t');
                            // Values beyond the grid's last column are left out by the check
                            // below.
                            int cellLength = cellValues.Length;//一行中的列数
                            DataGridViewRow currentRow = this.Rows[startRowIndex + i];
                            for (int j = 0; j < cellLength; j++)//一行中的列
                            {
                                // Only cells inside the grid are collected, so the undo entry and
                                // the writes cover the same cells.
                                if (startColIndex + j < ColumnCount)//如果本格是要变动的数据格
                                {
                                    //备份
                                    Cells.Add(currentRow.Cells[startColIndex + j]);
                                    Strs.Add(cellValues[j]);
                                }
                            }
                        }
                    }
                    else { break; }
                }
                //备份
                if (Cells.Count > 0)
                {
                    // The undo entry reads the old values now, before any cell is written.
                    edit.Undo.AddUndo(Cells);
                }
                // More than BatchMinNum cells are written under BatchChangeValueYn, so totals are
                // recomputed once at the end rather than per cell.
                if (Cells.Count > BatchMinNum)
                {
                    BatchChangeValueYn = true;
                }
                for (int i = 0; i < Cells.Count; i++)
                {
                    WriteCellValue(Cells[i], Strs[i]);
                }
                if (Cells.Count > BatchMinNum)
                {
                    BatchChangeValueYn = false;
                }
                // Returns true even when every value was rejected or cancelled, since the paste
                // itself ran.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes one pasted value. Hidden and read-only cells are skipped, the exGridPasting hook
        /// may cancel, and with PasteCheckYn the text is stored only if it converts.
        /// </summary>
        private void WriteCellValue(DataGridViewCell cell, string value)
        {
            int col = cell.ColumnIndex;
            int row = cell.RowIndex;
            // Cells in hidden columns are never pasted into, though they were counted in the
            // block.
            if (Columns[col].Visible && !cell.ReadOnly)
            {
                bool cancelYn = false;
                //粘板前的操作
                if (exGridPasting != null)
                {
                    // The handler gets the raw text before conversion, and CancelYn starts false
                    // for each cell.
                    exGridPasting(this, col, row, value, ref cancelYn);
                }
                // A cancelled paste leaves the cell unchanged.
                if (!cancelYn && PasteCheckYn)
                {//在验证的情况下,输入正常的数值才有效
                    object o = null;
                    // Text that does not convert leaves the cell as it was. An empty value
                    // converts to DBNull and clears the cell.
                    if (ConverCellValue(col, value, ref o))
                    {
                        cell.Value = o;
                    }
                }
                else if (!cancelYn)
                {
                    // Without the check, the raw text is written and the cell's own type
                    // conversion decides what is stored.
                    cell.Value = value;
                }
            }
        }

        public bool PasteYn
        {
            get { return _PasteYn; }
            set
            {
                _PasteYn = value;
            }
        }
        public bool PasteCheckYn
        {
            get
            {
                return _PasteCheckYn;
            }
            set { _PasteCheckYn = value; }
        }

        #endregion
        #region 从上一个单元格复制
        /// <summary>
        /// Fills each selected cell from the cell directly above it, as Ctrl+D does, and returns
        /// how many cells were written. Cells in row 0 have nothing above and are skipped.
        /// </summary>
        public int CopyPreviousCell()
        {
            int rows = 0;
            if (SelectedCells.Count > 0)
            {
                // The old values of the whole selection are recorded, so one Ctrl+Z undoes the
                // fill.
                exAddUndo(SelectedCells);
                List<Point> points = new List<Point>();
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    // Each Point holds the row index in X and the column index in Y. The code
                    // below uses its names as they stand with that layout.
                    points.Add(new Point(cell.RowIndex, cell.ColumnIndex));
                }
                if (points.Count > BatchMinNum)
                {
                    BatchChangeValueYn = true;
                }
                // Sorting by row and then column fills from the top down. For example, selecting
                // rows 3 to 5 of a column copies row 2 into row 3, then the new row 3 into row 4,
                // and so on, so the top value runs down the whole selection.
                points.Sort(CompareRowCol);//排序
                for (int i = 0; i < points.Count; i++)
                {
                    Point p = points[i];
                    // currCol holds the row index here, so currCol > 0 means the cell is not in
                    // the first row.
                    int currCol = p.X;
                    if (currCol > 0)
                    {
                        int preCol = currCol - 1;
                        int currRow = points[i].Y;
                        // The grid indexer takes (column, row), so this[currRow, currCol] is the
                        // selected cell and ExColPros[currRow] its column's properties. Read-only
                        // cells are filled only in combo columns.
                        if (ExColPros[currRow].ColumnInputType == GridColumnInputType.comboCol || !this[currRow, currCol].ReadOnly)
                        {
                            try
                            {
                                DataGridViewCell theCell = this[currRow, currCol];
                                // this[currRow, preCol] is the cell in the same column, one row
                                // up.
                                theCell.Value = this[currRow, preCol].Value;
                                // A failing write is swallowed and not counted, so the result
                                // counts only the cells that were filled.
                                rows++;
                            }
                            catch (Exception)
                            {

                            }

                        }
                    }
                }

                // Turning the batch flag off recomputes the totals once after a large fill.
                if (points.Count > BatchMinNum)
                {
                    BatchChangeValueYn = false;
                }
            }
            // The number of cells written, 0 when nothing was selected.
            return rows;
        }

        #endregion

        #region 数字递增
        private void CellsIncreaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CellsIncrease(1);
        }
        #endregion

        #region 数字递增
        /// <summary>
        /// Like CopyPreviousCell, but writes the value above plus AddNum, and only into numeric,
        /// non-read-only cells. With the sorted top-down order the values count up. For example,
        /// with 5 above a three-cell selection, the cells get 6, 7 and 8.
        /// </summary>
        public void CellsIncrease(int AddNum)
        {
            if (SelectedCells.Count > 0)
            {
                exAddUndo(SelectedCells);
                List<Point> points = new List<Point>();
                foreach (DataGridViewCell cell in SelectedCells)
                {
                    points.Add(new Point(cell.RowIndex, cell.ColumnIndex));
                }
                if (points.Count > BatchMinNum)
                {
                    BatchChangeValueYn = true;
                }
                points.Sort(CompareRowCol);//排序
                for (int i = 0; i < points.Count; i++)
                {
                    Point p = points[i];
                    int currCol = p.X;
                    if (currCol > 0)
                    {
                        int preCol = currCol - 1;
                        int currRow = points[i].Y;
                        // The column's input type must lie between intCol and Decimal. Other
                        // columns are skipped.
                        GridColumnInputType currType = ExColPros[currRow].ColumnInputType;
                        if (currType >= GridColumnInputType.intCol && currType <= GridColumnInputType.Decimal && !this[currRow, currCol].ReadOnly)
                        {
                            try
                            {
                                if (currType == GridColumnInputType.intCol)
                                {
                                    // Integer columns read the value above with GetIntValue, so
                                    // text that does not parse counts as 0. For example, a "3.5"
                                    // above gives 0 + AddNum.
                                    this[currRow, currCol].Value = GetIntValue(this[currRow, preCol].Value) + AddNum;
                                }
                                else
                                {
                                    // The other numeric types use decimal arithmetic, so a 2.5
                                    // above becomes 3.5.
                                    this[currRow, currCol].Value = GetDecimalValue(this[currRow, preCol].Value) + AddNum;
                                }

                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                if (points.Count > BatchMinNum)
                {
                    BatchChangeValueYn = false;
                }
            }

        }
        /// <summary>
        /// Orders points by X and then by Y, which with the layout above means by row and then by
        /// column.
        /// </summary>
        int CompareRowCol(Point cellA, Point cellB)
        {
            int rc = CompareXy(cellA.X, cellB.X);
            if (rc == 0)
            {
                rc = CompareXy(cellA.Y, cellB.Y);
            }
            return rc;
        }
        /// <summary>
        /// Returns 1, 0 or -1, the result List.Sort expects from a comparison.
        /// </summary>
        int CompareXy(int x, int y)
        {
            if (x > y) { return 1; }
            else if (x == y) { return 0; }
            else { return -1; }
        }
        #endregion
        #region 删除选中列的值和表格撤销
        /// <summary>
        /// Clears the selected cells to DBNull and returns how many cells were processed. Each cell
        /// may be vetoed through exGridDelete, and the whole selection is recorded for undo first.
        /// </summary>
        public int exDeleteCellsValue()
        {
            int rows = 0;
            // A read-only grid clears nothing and returns 0.
            if (!this.ReadOnly)
            {
                // The undo entry covers every selected cell, including cells that will not be
                // cleared.
                exAddUndo(this.SelectedCells);//备份
                // Large deletes run under BatchChangeValueYn, so totals are recomputed once when
                // it is turned off below.
                if (this.SelectedCells.Count > BatchMinNum) { this.BatchChangeValueYn = true; }
                foreach (DataGridViewCell c in this.SelectedCells)
                {
                    try
                    {
                        // Combo columns raise the event even when read-only, but such a cell is
                        // not cleared below.
                        if (ExColPros[c.ColumnIndex].ColumnInputType == GridColumnInputType.comboCol
                            || !c.ReadOnly)
                        {
                            bool CancelYn = false;
                            if (exGridDelete != null)
                            {
                                // The handler gets the cell's text before deletion and may set
                                // CancelYn to keep it.
                                exGridDelete(this, c.ColumnIndex, c.RowIndex, c.Value.ToString(), ref CancelYn);
                            }
                            // The read-only check is repeated here, because a read-only combo cell
                            // passed the first test.
                            if (!CancelYn && !c.ReadOnly)
                            {
                                c.Value = System.DBNull.Value;
                            }
                        }
                        // Counted whether the cell was cleared, cancelled or skipped as read-only.
                        // Only a cell that threw is left out.
                        rows++;
                    }
                    catch (Exception)
                    {
                    }
                }
                if (this.SelectedCells.Count > BatchMinNum) { this.BatchChangeValueYn = false; }
                if (this.CurrentCell != null)
                {
                    // The cleared value becomes the remembered value, so validating the current
                    // cell next does not add a second undo entry for the delete.
                    edit.originalCellValue = this.CurrentCell.Value;//恢复原值
                }
            }
            return rows;
        }

        /// <summary>
        /// Public wrappers that let forms add undo entries to the grid's stack before changing
        /// cells themselves.
        /// </summary>
        public void exAddUndo(int col, int row, object originalValue)
        {
            edit.Undo.AddUndo(col, row, originalValue);
        }
        public void exAddUndo(DataGridViewSelectedCellCollection cells)
        {
            edit.Undo.AddUndo(cells);
        }
        public void exAddUndo(List<DataGridViewCell> cells)
        {
            edit.Undo.AddUndo(cells);
        }
        /// <summary>
        /// Undoes the newest entry, with the batch flag around it when the stack holds more than
        /// BatchMinNum entries.
        /// </summary>
        public void exUndo()
        {
            if (edit.Undo.count > BatchMinNum) { BatchChangeValueYn = true; }
            edit.Undo.Undo(this);
            if (edit.Undo.count > BatchMinNum) { BatchChangeValueYn = false; }
        }
        /// <summary>
        /// Drops every undo entry. The grid calls it whenever rows are removed.
        /// </summary>
        public void clearUndoList()
        {
            edit.Undo.Clear();
        }

        protected override void OnUserDeletedRow(DataGridViewRowEventArgs e)
        {
            // Undo entries address cells by index, and after a row is deleted those indexes point
            // at other rows.
            clearUndoList();
            base.OnUserDeletedRow(e);
        }
        #endregion

        #region 单元格式设置 表格样式设置
        /// <summary>
        /// Records where the mouse was released, so the menus opened from OnCellMouseUp appear at
        /// the pointer.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Set before the base call, which raises CellMouseUp, so the location is current when
            // the menus are shown.
            MouseLocation.X = e.X;
            MouseLocation.Y = e.Y;
            base.OnMouseUp(e);
            // Mono raises CellMouseUp on data cells only, so a header's menu is raised here.
            HitTestInfo hit = HitTest(e.X, e.Y);
            // On .NET the base call has already raised CellMouseUp for headers, so the extra call
            // is made only on Mono.
            if (MonoYn && (hit.Type == DataGridViewHitTestType.ColumnHeader || hit.Type == DataGridViewHitTestType.TopLeftHeader))
            {
                OnCellMouseUp(new DataGridViewCellMouseEventArgs(hit.ColumnIndex, -1, e.X, e.Y, e));
            }
        }

        /// <summary>
        /// Mono raises CellMouseDown on data cells only, so a column header's click, which selects
        /// its column, is raised here. After a dialog Mono gives the focus back to no control, and a
        /// click does not take it for the form's active control, so the grid takes it here.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (MonoYn && !ContainsFocus) Focus();
            HitTestInfo hit = HitTest(e.X, e.Y);
            if (MonoYn && hit.Type == DataGridViewHitTestType.ColumnHeader)
            {
                OnCellMouseDown(new DataGridViewCellMouseEventArgs(hit.ColumnIndex, -1, e.X, e.Y, e));
            }
            base.OnMouseDown(e);
        }

        Point MouseLocation = new Point(0, 0);
        /// <summary>
        /// Records the clicked cell in MouseAtCol and MouseAtRow, then on a right click shows one
        /// of three menus: the column menu on a column header, the grid menu on the top-left cell,
        /// and the data menu on a data cell.
        /// </summary>
        protected override void OnCellMouseUp(DataGridViewCellMouseEventArgs e)
        {
            MouseAtCol = e.ColumnIndex;
            MouseAtRow = e.RowIndex;
            if (e.RowIndex == -1 && e.Button == MouseButtons.Right)
            {
                if (e.ColumnIndex >= 0)
                {
                    // The freeze item's text follows the clicked column's current state, so the
                    // same item both freezes and unfreezes.
                    this.FrozenColToolStripMenuItem.Text = this.Columns[MouseAtCol].Frozen ? "取消冻结此列及之后列" : "冻结此列及之前列";
                    // Column styling needs selected columns, because SetColStyle reads
                    // SelectedColumns[0]. Both style items are disabled otherwise.
                    ColSetToolStripMenuItem.Enabled = this.SelectedColumns.Count > 0;
                    DeleteColStyleToolStripMenuItem.Enabled = ColSetToolStripMenuItem.Enabled;
                    // The menu opens at the position saved in OnMouseUp, in grid coordinates.
                    GridHeaderMenu.Show(this, MouseLocation);
                }
                else if (e.ColumnIndex == -1)
                {
                    // Column index -1 with row -1 is the top-left header cell.
                    GridAllSetMenu.Show(this, MouseLocation);
                }
            }
            else if (e.RowIndex > -1 && e.ColumnIndex >= 0 && e.Button == MouseButtons.Right)
            {
                // With one or no cell selected, the right-clicked cell becomes current. A larger
                // selection is kept, so copy and paste act on it.
                if (this.SelectedCells.Count < 2)
                {
                    this.CurrentCell = this[e.ColumnIndex, e.RowIndex];
                }
                GridDataMenu.Show(this, MouseLocation);
            }
            // Mono's own handling looks up a data row, which a header (row -1) is not.
            if (e.RowIndex > -1 || !MonoYn)
            {
                base.OnCellMouseUp(e);
            }
        }
        /// <summary>
        /// The selection mode the grid had before its first left click. -1 means not yet saved.
        /// Header clicks switch the mode, and other clicks restore it from here.
        /// </summary>
        int currcentSelectMode = -1;

        /// <summary>
        /// When false, a header click keeps the normal selection mode instead of selecting the
        /// whole column.
        /// </summary>
        bool _ExCanSelectColumnYn = true;
        /// <summary>
        /// 是否可以点击列标题选中整列
        /// </summary>
        public bool ExCanSelectColumnYn
        {
            get { return _ExCanSelectColumnYn; }
            set { _ExCanSelectColumnYn = value; }
        }

        /// <summary>
        /// 选中的行数
        /// </summary>
        public int ExSelectRowCount { get; set; }

        /// <summary>
        /// A left click on a column header switches to ColumnHeaderSelect so that the whole column
        /// is selected, and a click anywhere else restores the saved mode. Right clicks leave the
        /// mode alone, so a right-click menu keeps the selection it acts on.
        /// </summary>
        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                // Saved only once, so later switches to ColumnHeaderSelect never overwrite the
                // grid's own mode.
                if (this.currcentSelectMode == -1)
                {
                    this.currcentSelectMode = (int)this.SelectionMode;
                }
                //选中列。
                //如果选中的是标题头前面的指示单元格
                if (e.RowIndex < 0 && e.ColumnIndex > -1 && ExCanSelectColumnYn)
                {
                    // DataGridView throws when this mode is set while any column's SortMode is
                    // Automatic, so such grids need other sort modes.
                    this.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;
                }
                else
                {
                    // Mono keeps the selection when the mode changes (.NET clears it), so the column
                    // selected before stayed selected beside the cell clicked.
                    if (MonoYn && (int)this.SelectionMode != this.currcentSelectMode) ClearSelection();
                    // Restores the mode saved on the first click.
                    this.SelectionMode = (DataGridViewSelectionMode)this.currcentSelectMode;
                }
            }
            // Mono's own handling looks up a data row, which a header (row -1) is not.
            if (e.RowIndex > -1 || !MonoYn)
            {
                base.OnCellMouseDown(e);
            }
        }
        protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
        {
            // Rows removed through code, a filter or a reload clear the undo stack for the same
            // reason as user deletes.
            clearUndoList();
            base.OnRowsRemoved(e);
        }
        private void AllFormatSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetAllCellsStyle();
        }
        private void ColSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetColStyle();
        }
        private void DeleteColStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteColStyle();
        }

        /// <summary>
        /// Resets the font, alignment and colours of the selected columns to their unset values, so
        /// the grid's defaults apply again.
        /// </summary>
        private void DeleteColStyle()
        {
            foreach (DataGridViewColumn c in SelectedColumns)
            {
                // A null font and Color.Empty mean not set, and the column then inherits the
                // grid's default cell style.
                c.DefaultCellStyle.Font = null;
                c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;
                c.DefaultCellStyle.ForeColor = Color.Empty;
                c.DefaultCellStyle.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Copies the grid's default cell style and row height into a CellStyleClass, lets the user
        /// edit it in CellFormatForm, and writes it back only if the dialog was closed with OK.
        /// </summary>
        private void SetAllCellsStyle()
        {
            CellStyleClass style = new CellStyleClass();
            style.前景色 = DefaultCellStyle.ForeColor;
            style.背景色 = DefaultCellStyle.BackColor;
            style.字体 = DefaultCellStyle.Font;
            style.对齐方式 = DefaultCellStyle.Alignment;
            // The row height is copied first, because CellStyleClass ignores heights outside 6 to
            // 299, and an unset height would stay 0.
            style.默认行高 = RowTemplate.Height;
            CellFormatForm ff = new CellFormatForm();
            ff.CellStyle = style;
            ff.ShowDialog();
            // OkYn is read from the dialog and not CellStyle, because style is still referenced
            // here after the dialog drops its own reference on cancel.
            if (ff.OkYn)
            {
                DefaultCellStyle.ForeColor = style.前景色;
                DefaultCellStyle.BackColor = style.背景色;
                DefaultCellStyle.Font = style.字体;
                DefaultCellStyle.Alignment = style.对齐方式;

                // Existing rows keep their own heights, so each one is set when the default
                // changes. New rows take the template height.
                if (style.默认行高 != RowTemplate.Height)
                {
                    RowTemplate.Height = style.默认行高;
                    foreach (DataGridViewRow r in Rows)
                    {
                        r.Height = style.默认行高;
                    }
                }
            }
        }
        /// <summary>
        /// Edits the style of all selected columns at once. Properties on which the columns differ
        /// are shown empty and are written back only if the user fills them in.
        /// </summary>
        private void SetColStyle()
        {
            List<CellStyleClass> styles = new List<CellStyleClass>();
            foreach (DataGridViewColumn c in SelectedColumns)
            {
                CellStyleClass style = new CellStyleClass();
                style.字体 = c.DefaultCellStyle.Font;
                style.对齐方式 = c.DefaultCellStyle.Alignment;
                style.前景色 = c.DefaultCellStyle.ForeColor;
                style.背景色 = c.DefaultCellStyle.BackColor;
                styles.Add(style);
            }
            // At least one column must be selected. The menu item that calls this is enabled only
            // then.
            CellStyleClass currStyle = styles[0];
            for (int i = 1; i < styles.Count; i++)
            {
                // A property that differs from the first column is cleared. For example, two
                // columns with different fonts show no font, and each keeps its own font unless
                // one is picked.
                currStyle.字体 = styles[i].字体 == currStyle.字体 ? currStyle.字体 : null;
                currStyle.对齐方式 = styles[i].对齐方式 == currStyle.对齐方式 ? currStyle.对齐方式 : DataGridViewContentAlignment.NotSet;
                currStyle.前景色 = styles[i].前景色 == currStyle.前景色 ? currStyle.前景色 : Color.Empty;
                currStyle.背景色 = styles[i].背景色 == currStyle.背景色 ? currStyle.背景色 : Color.Empty;
            }

            CellFormatForm ff = new CellFormatForm();
            ff.CellStyle = currStyle;
            ff.ShowDialog();
            // CellFormatForm sets CellStyle to null when closed without OK, so a cancelled dialog
            // changes nothing.
            if (ff.CellStyle != null)
            {
                foreach (DataGridViewColumn c in SelectedColumns)
                {
                    // Only properties that are set are applied, which keeps each column's own
                    // value for properties left empty.
                    if (currStyle.字体 != null)
                    {
                        c.DefaultCellStyle.Font = currStyle.字体;
                    }

                    if (currStyle.前景色 != Color.Empty)
                    {
                        c.DefaultCellStyle.ForeColor = currStyle.前景色;
                    }
                    if (currStyle.背景色 != Color.Empty)
                    {
                        c.DefaultCellStyle.BackColor = currStyle.背景色;
                    }

                    if (currStyle.对齐方式 != DataGridViewContentAlignment.NotSet)
                    {
                        c.DefaultCellStyle.Alignment = currStyle.对齐方式;
                    }
                }
            }
        }

        #region 初始化菜单
        /// <summary>
        /// Set on every cell mouse up, including on headers. The header menu items and FilterForm
        /// use it as the target column.
        /// </summary>
        protected int MouseAtCol;
        protected int MouseAtRow;
        /// <summary>
        /// The menu shown on a right click of a column header.
        /// </summary>
        private ContextMenuStrip GridHeaderMenu;
        private ContextMenuStrip GridAllSetMenu;
        private ToolStripMenuItem FrozenColToolStripMenuItem;
        private ToolStripMenuItem AutoResizeColumnsToolStripMenuItem;

        private ToolStripMenuItem AllFormatSetToolStripMenuItem;
        private ToolStripMenuItem ColSetToolStripMenuItem;
        private ToolStripMenuItem DeleteColStyleToolStripMenuItem;
        private ToolStripMenuItem FilterToolStripMenuItem;
        private ToolStripMenuItem CancelFilterToolStripMenuItem;
        private ToolStripMenuItem CancelAllFilterToolStripMenuItem;
        private ToolStripMenuItem CopyHeaderRowStripMenuItem;//复制标题行
        private ToolStripMenuItem SortToolStripMenuItem;
        private ToolStripMenuItem Sort_AscToolStripMenuItem;
        private ToolStripMenuItem Sort_DescToolStripMenuItem;
        private ToolStripMenuItem CancelSortToolStripMenuItem;
        private ContextMenuStrip GridDataMenu;
        private ToolStripMenuItem CopyToolStripMenuItem;
        private ToolStripMenuItem PasteToolStripMenuItem;
        private ToolStripMenuItem ExportDataToolStripMenuItem;
        private ToolStripMenuItem CellsIncreaseToolStripMenuItem;

        /// <summary>
        /// Builds the three context menus and wires their items. Each handler is removed before it
        /// is added, so it is subscribed only once.
        /// </summary>
        private void InitMenu()
        {
            GridHeaderMenu = new ContextMenuStrip();
            this.GridHeaderMenu.Name = "RightMenu";
            this.GridHeaderMenu.Size = new System.Drawing.Size(153, 70);
            this.FrozenColToolStripMenuItem = new ToolStripMenuItem();
            this.DeleteColStyleToolStripMenuItem = new ToolStripMenuItem();
            this.ColSetToolStripMenuItem = new ToolStripMenuItem();
            this.FilterToolStripMenuItem = new ToolStripMenuItem();
            this.CancelFilterToolStripMenuItem = new ToolStripMenuItem();
            this.CancelAllFilterToolStripMenuItem = new ToolStripMenuItem();
            this.CopyHeaderRowStripMenuItem = new ToolStripMenuItem();

            this.GridHeaderMenu.Items.AddRange(new ToolStripItem[] { this.FrozenColToolStripMenuItem, this.ColSetToolStripMenuItem, this.DeleteColStyleToolStripMenuItem, this.FilterToolStripMenuItem, this.CancelFilterToolStripMenuItem, this.CancelAllFilterToolStripMenuItem, this.CopyHeaderRowStripMenuItem });

            //
            // FrozenColToolStripMenuItem
            //
            this.FrozenColToolStripMenuItem.Name = "FrozenColToolStripMenuItem";
            this.FrozenColToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.FrozenColToolStripMenuItem.Text = "冻结选中列";
            // The same remove-then-add pattern is used for every menu item below.
            this.FrozenColToolStripMenuItem.Click -= new System.EventHandler(FrozenColToolStripMenuItem_Click);
            this.FrozenColToolStripMenuItem.Click += new System.EventHandler(FrozenColToolStripMenuItem_Click);
            // 
            // ColSetToolStripMenuItem
            // 
            this.ColSetToolStripMenuItem.Name = "ColSetToolStripMenuItem";
            this.ColSetToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ColSetToolStripMenuItem.Text = "(&S)列样式设置";
            this.ColSetToolStripMenuItem.Click -= new System.EventHandler(ColSetToolStripMenuItem_Click);
            this.ColSetToolStripMenuItem.Click += new System.EventHandler(ColSetToolStripMenuItem_Click);

            //DeleteColStyleToolStripMenuItem
            this.DeleteColStyleToolStripMenuItem.Name = "DeleteColStyleToolStripMenuItem";
            this.DeleteColStyleToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.DeleteColStyleToolStripMenuItem.Text = "(&S)删除列样式";
            this.DeleteColStyleToolStripMenuItem.Click -= new System.EventHandler(DeleteColStyleToolStripMenuItem_Click);
            this.DeleteColStyleToolStripMenuItem.Click += new System.EventHandler(DeleteColStyleToolStripMenuItem_Click);


            // FilterToolStripMenuItem
            this.FilterToolStripMenuItem.Name = "FilterToolStripMenuItem";
            this.FilterToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.FilterToolStripMenuItem.Text = "筛选(&T)";
            this.FilterToolStripMenuItem.Click -= new System.EventHandler(FilterToolStripMenuItem_Click);
            this.FilterToolStripMenuItem.Click += new System.EventHandler(FilterToolStripMenuItem_Click);
            // CancelFilterToolStripMenuItem
            this.CancelFilterToolStripMenuItem.Name = "CancelFilterToolStripMenuItem";
            this.CancelFilterToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.CancelFilterToolStripMenuItem.Text = "取消当前列筛选(&Y)";
            this.CancelFilterToolStripMenuItem.Click -= new System.EventHandler(CancelFilterToolStripMenuItem_Click);
            this.CancelFilterToolStripMenuItem.Click += new System.EventHandler(CancelFilterToolStripMenuItem_Click);
            //
            // CancelAllFilterToolStripMenuItem
            //
            this.CancelAllFilterToolStripMenuItem.Name = "CancelAllFilterToolStripMenuItem";
            this.CancelAllFilterToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.CancelAllFilterToolStripMenuItem.Text = "取消所有筛选(&R)";
            this.CancelAllFilterToolStripMenuItem.Click -= new System.EventHandler(CancelAllFilterToolStripMenuItem_Click);
            this.CancelAllFilterToolStripMenuItem.Click += new System.EventHandler(CancelAllFilterToolStripMenuItem_Click);

            //复制标题行
            this.CopyHeaderRowStripMenuItem.Name = "CopyHeaderRowStripMenuItem";
            this.CopyHeaderRowStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.CopyHeaderRowStripMenuItem.Text = "复制标题行";
            this.CopyHeaderRowStripMenuItem.Click -= new System.EventHandler(this.CopyHeaderRowStripMenuItem_Click);
            this.CopyHeaderRowStripMenuItem.Click += new System.EventHandler(this.CopyHeaderRowStripMenuItem_Click);
            {

                CancelSortToolStripMenuItem = new ToolStripMenuItem();
                Sort_AscToolStripMenuItem = new ToolStripMenuItem();
                Sort_DescToolStripMenuItem = new ToolStripMenuItem();
                SortToolStripMenuItem = new ToolStripMenuItem();
                SortToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.Sort_AscToolStripMenuItem, this.Sort_DescToolStripMenuItem, this.CancelSortToolStripMenuItem });
                //排序
                //
                // SortToolStripMenuItem
                //
                this.SortToolStripMenuItem.Name = "SortToolStripMenuItem";
                this.SortToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
                this.SortToolStripMenuItem.Text = "排序";
                // The sort submenu stays hidden until ExSortYn is set to true.
                this.SortToolStripMenuItem.Visible = false;
                // Sort_AscToolStripMenuItem
                this.Sort_AscToolStripMenuItem.Name = "Sort_AscToolStripMenuItem";
                this.Sort_AscToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
                this.Sort_AscToolStripMenuItem.Text = "升序";
                this.Sort_AscToolStripMenuItem.Click -= new System.EventHandler(Sort_AscToolStripMenuItem_Click);
                this.Sort_AscToolStripMenuItem.Click += new System.EventHandler(Sort_AscToolStripMenuItem_Click);
                // Sort_DescToolStripMenuItem
                this.Sort_DescToolStripMenuItem.Name = "Sort_DescToolStripMenuItem";
                this.Sort_DescToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
                this.Sort_DescToolStripMenuItem.Text = "降序";
                this.Sort_DescToolStripMenuItem.Click -= new System.EventHandler(Sort_DescToolStripMenuItem_Click);
                this.Sort_DescToolStripMenuItem.Click += new System.EventHandler(Sort_DescToolStripMenuItem_Click);
                // CancelSortToolStripMenuItem
                this.CancelSortToolStripMenuItem.Name = "CancelSortToolStripMenuItem";
                this.CancelSortToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
                this.CancelSortToolStripMenuItem.Text = "取消排序";
                this.CancelSortToolStripMenuItem.Click -= new System.EventHandler(CancelSortToolStripMenuItem_Click);
                this.CancelSortToolStripMenuItem.Click += new System.EventHandler(CancelSortToolStripMenuItem_Click);

                // The sort submenu is added last, so it follows the other header items.
                this.GridHeaderMenu.Items.Add(this.SortToolStripMenuItem);
            }


            this.AllFormatSetToolStripMenuItem = new ToolStripMenuItem();
            // 
            // AllFormatSetToolStripMenuItem
            // 
            this.AllFormatSetToolStripMenuItem.Name = "AllFormatSetToolStripMenuItem";
            this.AllFormatSetToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.AllFormatSetToolStripMenuItem.Text = "表格样式";
            this.AllFormatSetToolStripMenuItem.Click -= new System.EventHandler(AllFormatSetToolStripMenuItem_Click);
            this.AllFormatSetToolStripMenuItem.Click += new System.EventHandler(AllFormatSetToolStripMenuItem_Click);


            this.AutoResizeColumnsToolStripMenuItem = new ToolStripMenuItem();
            this.AutoResizeColumnsToolStripMenuItem.Name = "AutoResizeColumnsToolStripMenuItem";
            this.AutoResizeColumnsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.AutoResizeColumnsToolStripMenuItem.Text = "自动调整所有列宽";
            this.AutoResizeColumnsToolStripMenuItem.Click -= new System.EventHandler(AutoResizeColumnsToolStripMenuItem_Click);
            this.AutoResizeColumnsToolStripMenuItem.Click += new System.EventHandler(AutoResizeColumnsToolStripMenuItem_Click);




            // The menu shown on a right click of the top-left cell, with grid-wide style and
            // column sizing.
            this.GridAllSetMenu = new ContextMenuStrip();
            this.GridAllSetMenu.Name = "GridAllSetMenu";
            this.GridAllSetMenu.Size = new System.Drawing.Size(153, 70);
            this.GridAllSetMenu.Items.AddRange(
                new ToolStripItem[] {
            this.AllFormatSetToolStripMenuItem,this.AutoResizeColumnsToolStripMenuItem});

            // The menu shown on a right click of a data cell.
            GridDataMenu = new ContextMenuStrip();
            this.GridDataMenu.Name = "DataMenu";
            this.GridDataMenu.Size = new System.Drawing.Size(153, 70);

            this.ExportDataToolStripMenuItem = new ToolStripMenuItem();
            // 
            // ExportDataToolStripMenuItem
            // 
            this.ExportDataToolStripMenuItem.Name = "ExportDataToolStripMenuItem";
            this.ExportDataToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.ExportDataToolStripMenuItem.Text = "&导出数据为Excel文件(&X)";
            this.ExportDataToolStripMenuItem.Click -= new System.EventHandler(ExportDataToolStripMenuItem_Click);
            this.ExportDataToolStripMenuItem.Click += new System.EventHandler(ExportDataToolStripMenuItem_Click);


            this.CopyToolStripMenuItem = new ToolStripMenuItem();
            this.CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            this.CopyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.CopyToolStripMenuItem.Text = "复制(&C)";
            this.CopyToolStripMenuItem.Click -= new System.EventHandler(CopyToolStripMenuItem_Click);
            this.CopyToolStripMenuItem.Click += new System.EventHandler(CopyToolStripMenuItem_Click);

            this.PasteToolStripMenuItem = new ToolStripMenuItem();
            this.PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            this.PasteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.PasteToolStripMenuItem.Text = "粘贴(&V)";
            this.PasteToolStripMenuItem.Click -= new System.EventHandler(PasteToolStripMenuItem_Click);
            this.PasteToolStripMenuItem.Click += new System.EventHandler(PasteToolStripMenuItem_Click);

            this.CellsIncreaseToolStripMenuItem = new ToolStripMenuItem();
            this.CellsIncreaseToolStripMenuItem.Name = "CellsIncrease";
            this.CellsIncreaseToolStripMenuItem.Text = "数字递增";
            this.CellsIncreaseToolStripMenuItem.Click -= new System.EventHandler(CellsIncreaseToolStripMenuItem_Click);
            this.CellsIncreaseToolStripMenuItem.Click += new System.EventHandler(CellsIncreaseToolStripMenuItem_Click);


            // Copy, paste, export and increment act on the current selection.
            this.GridDataMenu.Items.AddRange(new ToolStripItem[] { this.CopyToolStripMenuItem, this.PasteToolStripMenuItem, this.ExportDataToolStripMenuItem, this.CellsIncreaseToolStripMenuItem });

        }
        #endregion

        /// <summary>
        /// 冻结内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrozenColToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // DataGridView also freezes every column to the left of a frozen column, so this
            // freezes or unfreezes from the left edge up to the clicked column.
            this.Columns[MouseAtCol].Frozen = !this.Columns[MouseAtCol].Frozen;
        }
        #region 导出数据
        /// <summary>
        /// The sheet created and filled by the export. It is also the table name in the SQL
        /// statements.
        /// </summary>
        private string ExportTableName = "导出数据";
        /// <summary>
        /// The empty workbook that is copied to a new file name before the export writes into it.
        /// </summary>
        public string ExcelTempalteName = Aldero.bxInit.TempalteExcelFileName;
        /// <summary>
        /// 按给定的语句导出数据到Excel文件
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="ExportExcelSql"></param>
        public void ExportToExcel(OleDbConnection conn, string ExportExcelSql)
        {
            System.Windows.Forms.SaveFileDialog sfd = new SaveFileDialog();
            sfd.DefaultExt = "xls";
            sfd.Filter = "Excel文件|*.xls";
            string fileName = null;
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                fileName = sfd.FileName;
                // Any {0} in the statement becomes the chosen path. The statement then runs on the
                // caller's connection, which must already be open.
                ExportExcelSql = string.Format(ExportExcelSql, fileName);
                OleDbCommand cmd = new OleDbCommand(ExportExcelSql, conn);
                // Runs once. The statement itself decides what is written into the file.
                cmd.ExecuteNonQuery();
                MessageBox.Show("导出成功", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void ExportDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportToExcel();
        }
        /// <summary>
        /// 导出数据到Excel
        /// </summary>
        public void ExportToExcel()
        {
            // Any error in the dialog or the export is caught and shown in a message box, so the
            // menu handler never throws.
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.DefaultExt = "xls";
                sfd.Filter = "Excel文件|*.xls";
                string fileName = null;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    fileName = sfd.FileName;
                    // A new file name gets a copy of the template first, so the workbook exists
                    // before the OLE DB connection opens it.
                    if (!System.IO.File.Exists(fileName))
                    {
                        try
                        {
                            // A failed copy is reported, and the export is still attempted below.
                            System.IO.File.Copy(ExcelTempalteName, fileName);
                        }
                        catch (Exception ex)
                        {
                            // The message box reports the error but does not end the method.
                            MessageBox.Show("出现错误，错误原因：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    // Success is reported only when this call returns without throwing. Otherwise
                    // the outer catch shows the error.
                    ExportToExcel(fileName);
                    MessageBox.Show("导出成功!", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("出现错误：" + ex.Message);
            }
        }

        /// <summary>
        /// Writes the grid's rows into the sheet 导出数据 of the given workbook: the view's rows
        /// when the grid has one, otherwise the cells the grid shows.
        /// </summary>
        public void ExportToExcel(string fileName)
        {
            // Uses the Jet 4.0 OLE DB provider with the Excel 8.0 format. HDR=YES makes the
            // sheet's first row hold the field names.
            string fileType = "Provider=Microsoft.jet.oledb.4.0;Extended Properties='Excel 8.0;HDR=YES;IMEX=2';" + "Data Source={0};";
            fileType = string.Format(fileType, fileName);
            OleDbConnection excelConn = new OleDbConnection(fileType);
            // The connection opens the workbook itself, so the file must exist or be creatable by
            // the provider.
            excelConn.Open();
            // With a view, its rows are exported in the view's filter and sort order. Without one,
            // the cells shown are copied into a new table.
            DataView dv = HaveDataViewYn ? ExDataView : GetGridCellsView();
            Dictionary<string, Type> Fields;
            // Fields receives the exported columns and their types. The insert uses the same set.
            string createExcelSheetSql = GetCreateExcelSheetSql(dv, out Fields);
            OleDbCommand cmd = new OleDbCommand(createExcelSheetSql, excelConn);
            // Creates the sheet and its header row. This fails if the workbook already has a sheet
            // of that name.
            cmd.ExecuteNonQuery();

            // Inserts one row per view row.
            InsertExcelData(dv, Fields, excelConn);
            // Closed only after every row has been inserted.
            excelConn.Close();
            excelConn.Dispose();
        }

        /// <summary>
        /// The shown cells of a grid without a data view, one text column per grid column except
        /// for numeric, date and check columns.
        /// </summary>
        private DataView GetGridCellsView()
        {
            DataTable tb = new DataTable();
            for (int i = 0; i < this.ColumnCount; i++)
            {
                Type t = Columns[i].ValueType;
                // Columns without a specific value type become string columns.
                if (t == null || t == typeof(object)) t = typeof(string);
                tb.Columns.Add(Columns[i].Name, t);
            }
            for (int r = 0; r < this.RowCount; r++)
            {
                // The empty new-row line at the bottom holds no data and is not exported.
                if (Rows[r].IsNewRow) continue;
                DataRow row = tb.NewRow();
                for (int i = 0; i < this.ColumnCount; i++)
                {
                    object v = this[i, r].Value;
                    // Null and empty cells become DBNull, so they are exported as blanks.
                    row[i] = v == null || v.ToString() == "" ? DBNull.Value : v;
                }
                tb.Rows.Add(row);
            }
            return tb.DefaultView;
        }

        /// <summary>
        /// 得到创建excel的sql语句
        /// </summary>
        /// <param name="Fields">导出的字段及类型</param>
        /// <returns></returns>
        private string GetCreateExcelSheetSql(DataView dv, out Dictionary<string, Type> Fields)
        {
            //创建excel表
            string strSql = "Create Table " + ExportTableName + " (";
            // Builds "Create Table 导出数据 (...)" from the grid's columns. For example, a string
            // column name with MaxLength -1 and an int column qty give "name text(10),qty
            // integer".
            Fields = new Dictionary<string, Type>();
            for (int i = 0; i < this.ColumnCount; i++)
            {
                // With a view, each grid column is matched to its table field through
                // DataPropertyName. Otherwise it is matched by position in the table built from
                // the cells.
                DataColumn dc = HaveDataViewYn ? dv.Table.Columns[Columns[i].DataPropertyName] : dv.Table.Columns[i];
                // Placeholder columns with no table field are not exported.
                if (dc == null) continue;
                // Two grid columns bound to the same field make Add throw, because each field can
                // appear only once.
                Fields.Add(dc.ColumnName, dc.DataType);
                string type = "";
                if (dc.DataType == typeof(string))
                {
                    type = dc.ColumnName + " text(";
                    // A string column with no length limit gets text(10). Otherwise its MaxLength
                    // is used.
                    int len = dc.MaxLength <= 0 ? 10 : dc.MaxLength;
                    type += len.ToString() + ")";
                }
                else if (dc.DataType == typeof(byte) || dc.DataType == typeof(short) || dc.DataType == typeof(int) || dc.DataType == typeof(long))
                {
                    type = dc.ColumnName + " integer";
                }
                else if (dc.DataType == typeof(float) || dc.DataType == typeof(double) || dc.DataType == typeof(decimal))
                {
                    type = dc.ColumnName + " double";
                }
                else if (dc.DataType == typeof(DateTime))
                {
                    type = dc.ColumnName + " datetime";
                }
                else if (dc.DataType == typeof(bool))
                {
                    type = dc.ColumnName + " bit";
                }

                // A trailing comma follows every column, and the TrimEnd below removes the last
                // one.
                strSql += type + ",";
            }
            // The closing parenthesis follows the last column without a comma.
            strSql = strSql.TrimEnd(',') + ")";
            return strSql;
        }

        /// <summary>
        /// 将数据插入excel
        /// </summary>
        /// <param name="Fields"></param>
        /// <param name="excelConn"></param>
        private void InsertExcelData(DataView dv, Dictionary<string, Type> Fields, OleDbConnection excelConn)
        {
            //插入数据
            string strSql = "Insert Into " + ExportTableName + "(";
            // One command is reused for every row, with its parameters rebuilt each time.
            OleDbCommand cmd = new OleDbCommand();
            cmd.Connection = excelConn;

            foreach (string name in Fields.Keys)
            {
                strSql += name + ",";
            }
            // Drops the comma after the last field name.
            strSql = strSql.Remove(strSql.Length - 1, 1);

            strSql = strSql + ") Values (";
            foreach (string name in Fields.Keys)
            {
                strSql += "?,";
            }
            // OLE DB binds "?" by position, so the values below are added in the same key order as
            // the names.
            cmd.CommandText = strSql.Remove(strSql.Length - 1) + ")";
            // Iterates the view, so only the rows the view shows are exported.
            foreach (DataRowView dr in dv)
            {
                // The parameters are cleared for each row, so the count always matches the number
                // of "?" markers.
                cmd.Parameters.Clear();
                foreach (string name in Fields.Keys)
                {
                    object pValue = System.DBNull.Value;
                    // DBNull stays DBNull in every column type, so a blank cell is exported as
                    // blank.
                    if (dr[name] == System.DBNull.Value)
                    {
                        pValue = System.DBNull.Value;
                    }
                    else if (Fields[name] == typeof(string))
                    {
                        pValue = dr[name].ToString();
                    }
                    else if (Fields[name] == typeof(byte) || Fields[name] == typeof(short) || Fields[name] == typeof(int) || Fields[name] == typeof(long))
                    {
                        // Integer fields go through GetIntValue, so a value that does not parse is
                        // written as 0.
                        pValue = GetIntValue(dr[name]);
                    }
                    else if (Fields[name] == typeof(float) || Fields[name] == typeof(double) || Fields[name] == typeof(decimal))
                    {
                        // Floating and decimal fields are written as double, to match the "double"
                        // column type created for them.
                        pValue = (double)GetDecimalValue(dr[name]);
                    }
                    else if (Fields[name] == typeof(DateTime))
                    {
                        pValue = dr[name];
                    }
                    else if (Fields[name] == typeof(bool))
                    {
                        pValue = dr[name];
                    }

                    OleDbParameter para = cmd.Parameters.AddWithValue("?", pValue);
                    if (Fields[name] == typeof(DateTime))
                    {
                        // Dates are typed explicitly as OleDbType.Date, so the provider stores
                        // them as dates.
                        para.OleDbType = OleDbType.Date;
                    }
                }

                // One insert per row, run on the open connection.
                cmd.ExecuteNonQuery();

            }
        }
        #endregion
        #region 排序
        bool _ExSortYn;
        public bool ExSortYn
        {
            get { return _ExSortYn; }
            set
            {
                _ExSortYn = value;
                // Shows or hides the sort submenu in the column header menu.
                this.SortToolStripMenuItem.Visible = value;
            }
        }
        private void Sort_AscToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ExDataView != null)
            {
                // Sorts by the clicked column's bound field, for example "qty asc". Columns with
                // no DataPropertyName give an invalid sort string.
                string ColName = this.Columns[MouseAtCol].DataPropertyName;
                ExDataView.Sort = ColName + " asc";
            }
        }
        private void Sort_DescToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ExDataView != null)
            {
                string ColName = this.Columns[MouseAtCol].DataPropertyName;
                ExDataView.Sort = ColName + " desc";
            }
        }
        private void CancelSortToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ExDataView != null)
            {
                // An empty Sort string returns the view to its natural order.
                ExDataView.Sort = "";
            }
        }
        #endregion

        #region 新的
        /// <summary>
        /// Converts text to the value stored for the column's input type and returns whether the
        /// text fits. Empty text always succeeds and gives DBNull. Parsing uses the current
        /// culture.
        /// </summary>
        bool ConverCellValue(int col, string inValue, ref object outValue)
        {
            bool okYn = true;
            // Empty text bypasses every type check, so any cell can be cleared.
            if (inValue != string.Empty)
            {
                GridColumnInputType gridColType = ExColPros[col].ColumnInputType;
                switch (gridColType)
                {
                    case GridColumnInputType.intCol:
                        int i = 0;
                        // For example, "12" gives 12 and "1.5" fails.
                        okYn = int.TryParse(inValue, out i);
                        if (!okYn) { break; }
                        outValue = i;
                        break;
                    case GridColumnInputType.Single:
                        float f = 0;
                        okYn = float.TryParse(inValue, out f);
                        if (!okYn) { break; }
                        outValue = f;
                        break;
                    case GridColumnInputType.Double:
                        double db = 0;
                        okYn = double.TryParse(inValue, out db);
                        if (!okYn) { break; }
                        outValue = db;
                        break;
                    case GridColumnInputType.Decimal:
                        decimal d = 0;
                        okYn = decimal.TryParse(inValue, out d);
                        if (!okYn) { break; }
                        outValue = d;
                        break;
                    case GridColumnInputType.TextColumm:
                        // Text longer than ColMaxLength fails, so the default limit of 10 rejects
                        // an 11-character string.
                        okYn = inValue.Length <= ExColPros[col].ColMaxLength;
                        if (!okYn) { break; }
                        outValue = inValue;
                        break;
                    case GridColumnInputType.DateColumn:
                        DateTime dt;
                        okYn = DateTime.TryParse(inValue, out dt);
                        if (!okYn) { break; }
                        outValue = dt;
                        break;
                    case GridColumnInputType.PercentCol:
                        
                        decimal dc=0;
                        if (inValue.EndsWith("%"))
                        {
                            inValue= inValue.Replace("%", "");
                            okYn = decimal.TryParse(inValue, out dc);
                            // A trailing percent sign divides by 100, so "12.5%" gives 0.125,
                            // while "12.5" gives 12.5.
                            dc = dc / 100;
                        }
                        else
                        {
                            okYn = decimal.TryParse(inValue, out dc);
                        }
                        if (!okYn) { break; }
                        outValue = dc;
                        break;
                    case GridColumnInputType.comboCol:
                        Dictionary<short, string> ds = ExColPros[col].DisplayValues;
                        // Looks up the code whose display text equals the input, so a combo cell
                        // can be pasted by its shown text. Text with no match fails.
                        var re1 = ds.Where(x => x.Value == inValue).Select(x => x.Key);
                        okYn = false;
                        foreach (short s in re1)
                        {
                            int ii = s;
                            // The short code is stored widened to int.
                            outValue = ii;
                            okYn = true;
                            break;
                        }
                        break;
                    case GridColumnInputType.BoolCol:
                        string S = inValue.ToUpper();
                        // Any case of "true" gives true. Every other text gives false, and this
                        // case never fails.
                        bool bl = S == "TRUE";
                        outValue = bl;
                        break;
                    case GridColumnInputType.yyyymmColumn:
                        inValue = inValue.Trim();
                        if (inValue.Length != 6) { okYn = false; break; }
                        // Six characters are read as a four-digit year and a two-digit month and
                        // checked by parsing the first day of that month. A 5-character input
                        // fails at once.
                        string sd = inValue.Substring(0, 4) +"-"+ inValue.Substring(4, 2) + "-1";
                        DateTime d2;
                        okYn = DateTime.TryParse(sd, out d2);
                        // The trimmed text is stored as it is, not the parsed date.
                        outValue = inValue;
                        break;
                    default:
                        outValue = inValue;
                        break;
                }
            }
            else
            {
                // An empty input is stored as DBNull and counts as valid.
                outValue = DBNull.Value;
            }
            return okYn;
        }

        #endregion

        #region 静态

        public decimal GetDecimalValue(object value)
        {
            decimal result = (decimal)0.0;
            if (value != null)
            {
                // null, DBNull and any text that does not parse all give 0, because DBNull's text
                // is empty.
                decimal.TryParse(value.ToString(), out result);
            }
            return result;
        }
        public static int GetIntValue(object value)
        {
            int result = 0;
            if (value != null)
            {
                // Only whole-number text parses. "3.5" and "abc" both give 0.
                int.TryParse(value.ToString(), out result);
            }
            return result;
        }

        #endregion

        private void AutoResizeColumnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sizes every column to its content in one call, from the top-left menu.
            this.AutoResizeColumns();
        }
        #endregion
    }
}
