/*
 * Supplies the nested types that exGrid's other part uses: the multi-row column header model, the
 * per-column input properties, and the find, filter and cell-style dialogs. exGridHeader keeps one
 * exHeaderCell per header row and column, where a merge marks one main cell and points the cells
 * it covers back to it. exGrid.OnCellPainting hands each header cell to exDrawCell, which paints a
 * merged cell's whole rectangle from its main cell or from a visible child. FilterForm edits one
 * column's condition, builds a GridFilterSql whose operators and quoted values are ready to be
 * joined into a DataView RowFilter, and stores it in the grid's exColFilters on OK. GridFindForm
 * searches one column's shown text from the row after the current one and wraps once to the top,
 * and CellFormatForm lets a PropertyGrid edit a CellStyleClass in place.
 */
#region
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
#endregion
namespace ObvoTra
{
    public partial class exGrid : DataGridView
    {
        #region 表头类
        /// <summary>
        /// 合并类型
        /// </summary>
        public enum MergeType
        {
            MergeNo,//不用合并
            /// <summary>
            /// The main cell holds the text and the span of the merge and is drawn over the whole
            /// merged area.
            /// </summary>
            MergeYes_Main,//合并的主单元格
            /// <summary>
            /// A covered cell has its text cleared and points back to the main cell through
            /// MergeBaseCellRow and MergeBaseCellCol.
            /// </summary>
            MergeYes_child//合并的子格子
        }
        /// <summary>
        /// One header cell of a multi-row header. The merge fields matter only when Merge is not
        /// MergeNo.
        /// </summary>
        public class exHeaderCell
        {
            public string text;
            public MergeType Merge;
            public int MergeAcross;//横向合并个数(0,1)=>2
            public int MergeDown;//纵向合并个数
            /// <summary>
            /// Set only on child cells. exDrawCell and OnColumnWidthChanged use it to find the main
            /// cell.
            /// </summary>
            public int MergeBaseCellRow;//主合并的行坐标
            public int MergeBaseCellCol;//主合并的列坐标
        }
        /// <summary>
        /// Models a column header of several rows. It keeps one list of header cells per row, each
        /// holding one entry per column, and one height per row, and draws them for
        /// exGrid.OnCellPainting.
        /// </summary>
        public class exGridHeader
        {
            /// <summary>
            /// Each header row starts at this height, in pixels.
            /// </summary>
            private const int exDefaulHeaderHeight = 20;//默认的表头高度
            /// <summary>
            /// The grid whose columns this header describes. exGrid's constructor sets it.
            /// </summary>
            exGrid _grid;
            /// <summary>
            /// 表头列表
            /// </summary>
            List<List<exHeaderCell>> theHeaderCells;//全部的表头列表
            /// <summary>
            /// 表头每行高度
            /// </summary>
            List<int> theHeaderHeights;
            Color bkColor = Color.Yellow;
            /// <summary>
            /// Per-row data exists only after this is set above 1. With one row the grid paints its
            /// header normally.
            /// </summary>
            int theHeaderRows = 1;
            public exGrid Grid
            {
                get { return _grid; }
                set { _grid = value; }
            }
            /// <summary>
            /// Null until exHeaderRows is set above 1. Indexed as [row][column].
            /// </summary>
            public List<List<exHeaderCell>> HeaderCells
            {
                get { return theHeaderCells; }
            }
            /// <summary>
            /// 表头行数
            /// </summary>
            public int exHeaderRows
            {
                get { return theHeaderRows; }
                set
                {
                    // Values from 1 to 9 are accepted. Any other value is ignored without an
                    // error.
                    if (value > 0 && value < 10)
                    {
                        theHeaderRows = value;
                        // Setting 1 only records the count. The lists built before are kept but no
                        // longer drawn.
                        if (value > 1)
                        {
                            // Layout is suspended while the lists and the header height change,
                            // and resumed once at the end.
                            Grid.SuspendLayout();
                            //设置默认表头行高
                            theHeaderHeights = new List<int>();
                            for (int i = 0; i < value; i++)
                            {
                                theHeaderHeights.Add(exDefaulHeaderHeight);
                            }

                            // The header cells are built from the columns present now, so the
                            // columns must be added before the row count is set.
                            exAddHeaderList();
                            // For example, 3 rows give a header 60 pixels high.
                            Grid.ColumnHeadersHeight = exDefaulHeaderHeight * theHeaderRows;
                            // Fixing the header height keeps it equal to the sum of the row
                            // heights, which exSetHeaderRowHeight maintains.
                            Grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                            Grid.ResumeLayout();
                        }
                    }
                }
            }
            /// <summary>
            /// 获取表头行号的高度,并不是全部高度
            /// </summary>
            /// <param name="row"></param>
            /// <returns></returns>
            public int exGetHeaderRowHeight(int row)
            {
                // The height of one header row. The whole header is the sum of all rows.
                return theHeaderHeights[row];
            }
            /// <summary>
            /// 设置表头行高高度
            /// </summary>
            /// <param name="row"></param>
            /// <param name="value"></param>
            public void exSetHeaderRowHeight(int row, int value)
            {
                // Sets one row and makes the header as tall as all rows together. For example,
                // heights 20 and 30 give 50.
                theHeaderHeights[row] = value;
                int h = 0;
                for (int i = 0; i < theHeaderRows; i++)
                {
                    h += theHeaderHeights[i];
                }
                // The grid's header height is kept equal to the sum of the rows.
                Grid.ColumnHeadersHeight = h;
            }
            public string exGetHeaderText(int row, int col)
            {
                // A child cell of a merge returns the empty text set when it was merged.
                return theHeaderCells[row][col].text;
            }
            public void exSetHeaderText(int row, int col, string value)
            {
                theHeaderCells[row][col].text = value;
            }

            public void exSetHeaderCellMerge(int row, int col, int MergeAcross, int MergeDown)
            {
                // Merges the block starting at (row, col), spanning MergeDown more rows and
                // MergeAcross more columns. The block must lie inside the header, or the list
                // indexing throws.
                exHeaderCell headerCell = theHeaderCells[row][col];
                headerCell.Merge = MergeType.MergeYes_Main;
                headerCell.MergeAcross = MergeAcross;
                headerCell.MergeDown = MergeDown;
                //影响到的其它表格
                for (int i = 0; i <= MergeDown; i++)
                {
                    for (int j = 0; j <= MergeAcross; j++)
                    {
                        // Every cell of the block except the main one becomes a child.
                        if (i != 0 || j != 0)
                        {
                            // For example, row 0, col 1 with MergeAcross 2 makes (0,2) and (0,3)
                            // children of (0,1).
                            exHeaderCell cell = theHeaderCells[row + i][col + j];
                            cell.Merge = MergeType.MergeYes_child;
                            // A child's text is cleared, so only the main cell's text is drawn
                            // across the block.
                            cell.text = "";
                            cell.MergeBaseCellRow = row;
                            cell.MergeBaseCellCol = col;
                        }
                    }
                }
            }
            /// <summary>
            /// 表头行发生变化的时候,相应改变表头练习的列表
            /// </summary>
            private void exAddHeaderList()
            {
                // Builds one cell per column for each header row, all unmerged.
                int cols = Grid.ColumnCount;
                int rows = theHeaderHeights.Count;
                theHeaderCells = new List<List<exHeaderCell>>();
                for (int i = 0; i < rows; i++)
                {
                    List<exHeaderCell> theColl = new List<exHeaderCell>();
                    for (int j = 0; j < cols; j++)
                    {
                        exHeaderCell theCell = new exHeaderCell();
                        theCell.Merge = MergeType.MergeNo;
                        // Every row starts with the column's HeaderText, so unmerged rows repeat
                        // it until exSetHeaderText changes them.
                        theCell.text = Grid.Columns[j].HeaderText;
                        theColl.Add(theCell);
                    }
                    theHeaderCells.Add(theColl);
                }
            }


            /// <summary>
            /// Draws all header rows of one column, stacked from the top by the row heights.
            /// Unmerged cells fill their own slot, main cells fill their whole merged block, and a
            /// child draws its main cell's block only when that block would otherwise be left
            /// undrawn.
            /// </summary>
            public void exDrawCell(DataGridViewCellPaintingEventArgs e)
            {
                int col = e.ColumnIndex;
                // Columns scrolled out of view are not drawn.
                if (Grid.Columns[col].Displayed)
                {
                    int y0 = 0;//在y轴上是否产生偏移
                    //先画主单元格,再画子单元格
                    for (int i = 0; i < theHeaderRows; y0 += theHeaderHeights[i], i++)
                    {
                        // y0 grows by each row's height, so row i is drawn below all the rows
                        // above it.
                        exGrid.exHeaderCell headerCell = theHeaderCells[i][col];
                        int rx = e.CellBounds.X;
                        int ry = e.CellBounds.Y + y0;
                        int rw = e.CellBounds.Width;
                        Brush txtColor = Brushes.Black;
                        // A column with a filter condition draws its header text red, matching the
                        // colour set on single-row headers.
                        if (Grid.exColFilters[col] != null)
                        {
                            txtColor = Brushes.Red;
                        }
                        switch (headerCell.Merge)
                        {
                            case MergeType.MergeNo:
                                // An unmerged cell fills only its own row of this column.
                                int rh = theHeaderHeights[i];
                                Rectangle r0 = new Rectangle(rx, ry, rw, rh);
                                exDraw(e, r0, headerCell.text, i,txtColor);
                                break;
                            case MergeType.MergeYes_Main:
                                // The main cell draws the whole merged block from its own corner.
                                Rectangle r = exGetMergeMainCellRect(headerCell, rx, ry, col, i);
                                exDraw(e, r, headerCell.text, i,txtColor);
                                break;
                            case MergeType.MergeYes_child:
                                //判断本格的主箱格是否可见
                                if (Grid.Columns[headerCell.MergeBaseCellCol].Displayed)
                                {
                                    if (col > 0)
                                    {
                                        if (Grid.Columns[col - 1].Displayed)
                                        {
                                            // When the main cell's column and the column to the
                                            // left are both shown, those columns have already
                                            // drawn the block, so this child draws nothing.
                                            break;
                                        }
                                    }
                                }
                                // Otherwise this child is the leftmost visible part of the block,
                                // and it draws the block using the main cell's text.
                                exGrid.exHeaderCell mCell = theHeaderCells[headerCell.MergeBaseCellRow][headerCell.MergeBaseCellCol];
                                Rectangle r1 = exGetMergeChildCellRect(mCell, headerCell, rx, ry, col, i);
                                // The main cell's row is passed as the header row of the drawn
                                // block.
                                exDraw(e, r1, mCell.text, headerCell.MergeBaseCellRow,txtColor);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            /// <summary>
            /// Fills the rectangle with the cell's back colour, draws light top and left lines and
            /// grid-coloured right and bottom lines, and centres the text.
            /// </summary>
            private void exDraw(DataGridViewCellPaintingEventArgs e, Rectangle cellRect, string text, int headerRow,Brush txtColor)
            {

                bkColor = bkColor == Color.Yellow ? Color.White : Color.Yellow;

                using (Brush gridBrush = new SolidBrush(Grid.GridColor))
                {
                    using (Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor))
                    {
                        using (Pen gridLinePen = new Pen(gridBrush))
                        {
                            // Erase the cell.背景色, 
                            e.Graphics.FillRectangle(backColorBrush, cellRect);
                            //绘制边框亮线为原灰 暗线为原黑3D立体,
                            e.Graphics.DrawLine(new Pen(Color.LightGray), cellRect.X, cellRect.Y, cellRect.Right, cellRect.Y);
                            // Light lines on the top and left and grid-coloured lines on the right
                            // and bottom give each header cell a raised edge.
                            e.Graphics.DrawLine(new Pen(Color.LightGray), cellRect.X, cellRect.Y + 1, cellRect.X, cellRect.Bottom);
                            e.Graphics.DrawLine(gridLinePen, cellRect.Right - 1, cellRect.Y + 1, cellRect.Right - 1, cellRect.Bottom);
                            e.Graphics.DrawLine(gridLinePen, cellRect.X, cellRect.Bottom - 1, cellRect.Right, cellRect.Bottom - 1);

                            // Draw the text内容格.
                            if (text != null)
                            {

                                // Text is centred both ways within the whole rectangle, so merged
                                // text sits in the middle of the block.
                                StringFormat format = new StringFormat();
                                format.Alignment = StringAlignment.Center;
                                format.LineAlignment = StringAlignment.Center;
                                e.Graphics.DrawString((string)text,
                                    e.CellStyle.Font, txtColor,
                                    cellRect, format);
                                format.Dispose();

                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Finds the main cell's corner from a child's position and returns the block's
            /// rectangle.
            /// </summary>
            private Rectangle exGetMergeChildCellRect(exHeaderCell mCell, exHeaderCell cell, int x, int y, int col, int row)
            {
                // Moves left by the widths of the columns from the main cell's column up to this
                // one. For example, with widths 50 and 60 between them, x moves left by 110.
                for (int i = cell.MergeBaseCellCol; i < col; i++)
                {
                    x -= Grid.Columns[i].Width;
                }
                // Moves up by the heights of the header rows above this one within the block.
                for (int i = cell.MergeBaseCellRow; i < row; i++)
                {
                    y -= theHeaderHeights[i];
                }
                // The corner found is that of the main cell, so the block's size comes from its
                // spans.
                return exGetMergeMainCellRect(mCell, x, y, cell.MergeBaseCellCol, cell.MergeBaseCellRow);
            }
            /// <summary>
            /// Width is the sum of the columns col to col + MergeAcross, and height is the sum of
            /// the rows row to row + MergeDown. For example, MergeAcross 1 over widths 50 and 60
            /// gives 110.
            /// </summary>
            private Rectangle exGetMergeMainCellRect(exHeaderCell cell, int x, int y, int col, int row)
            {
                int w = 0, h = 0; ;
                // Hidden columns inside the block still count toward the width.
                for (int i = 0; i <= cell.MergeAcross; i++)
                {
                    w += Grid.Columns[i + col].Width;
                }
                // Starts with the main row's height and adds one height for each row merged below.
                h = theHeaderHeights[row];
                for (int i = 1; i <= cell.MergeDown; i++)
                {
                    h += theHeaderHeights[row + i];
                }
                return new Rectangle(x, y, w, h);
            }


            /// <summary>
            /// Maps column name to the header text shown in the find dialog. It is built on first
            /// use and not rebuilt afterwards.
            /// </summary>
            Dictionary<string, string> _ColNameTexts;
            /// <summary>
            /// 表头文本
            /// </summary>
            public Dictionary<string, string> ColNameTexts
            {
                get
                {
                    // Built only on the first read. Columns added or renamed later are not
                    // reflected.
                    if (_ColNameTexts == null)
                    {
                        Get_ColNameTexts();
                    }
                    return _ColNameTexts;
                }

            }
            /// <summary>
            /// Collects one text per column. With multiple header rows this is the lowest non-empty
            /// text in that column, and with one row it is HeaderText.
            /// </summary>
            private void Get_ColNameTexts()
            {
                if (_ColNameTexts == null)
                {
                    _ColNameTexts = new Dictionary<string, string>();
                    for (int i = 0; i < Grid.ColumnCount; i++)
                    {
                        string v = "";
                        if (this.exHeaderRows > 1)
                        {
                            // For example, a column whose rows read "Amount" and "Tax" gets "Tax".
                            // A column under a merge, with an empty lower row, gets the text above
                            // it.
                            for (int j = 0; j < this.exHeaderRows; j++)
                            {
                                string s = exGetHeaderText(j, i);
                                if (s != "")
                                {
                                    v = s;
                                }
                            }
                        }
                        else
                        {
                            v = Grid.Columns[i].HeaderText;
                        }
                        // Columns whose text is empty everywhere are not offered in the find
                        // dialog.
                        if (v != "")
                        {
                            // Keys are column names, so two columns with the same name would make
                            // Add throw.
                            _ColNameTexts.Add(Grid.Columns[i].Name, v);
                        }
                    }
                }
            }
            ~exGridHeader()
            {
                theHeaderCells = null;
                theHeaderHeights = null;
                _ColNameTexts = null;
                Grid = null;
            }
        }
        #endregion
    }

    public partial class exGrid : DataGridView
    {
        //单元格属性类
        /// <summary>
        /// 每一列的属性
        /// </summary>
        public class exColPropertyClass
        {
            /// <summary>
            /// Every new column entry is a text column limited to 10 characters until its
            /// properties are changed.
            /// </summary>
            public exColPropertyClass()
            {
                ColMaxLength = 10;
                ColumnInputType = GridColumnInputType.TextColumm;
            }
            private int _ColMaxLength;
            /// <summary>
            /// 最大长度
            /// </summary>
            public int ColMaxLength
            {
                get { return _ColMaxLength; }
                // Negative lengths are stored as 0.
                set { _ColMaxLength = value < 0 ? 0 : value; }
            }
            /// <summary>
            /// 内容类型
            /// </summary>
            public GridColumnInputType ColumnInputType;
            /// <summary>
            /// Maps code to display text for combo columns, and is null for other columns. Mono
            /// formatting, paste conversion and the filter value lists all read it.
            /// </summary>
            private Dictionary<short, string> _DisplayValues;
            /// <summary>
            /// 组合框的选项值
            /// </summary>
            public Dictionary<short, string> DisplayValues
            {
                get { return _DisplayValues; }
                set { _DisplayValues = value; }
            }
        }
    }

    public partial class exGrid : DataGridView
    {
        #region 组合数值对
        /// <summary>
        /// Pairs an integer code with its text.
        /// </summary>
        public class CodesValues
        {
            #region 属性
            private int _code;

            public int Code
            {
                get { return _code; }
                set { _code = value; }
            }
            private string _value;

            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }
            #endregion
            public CodesValues(int theCode, string theValue)
            {
                _code = theCode;
                _value = theValue;
            }
        }
        #endregion
        #region 查找
        /// <summary>
        /// Modal search over one column. It starts at the row after the current cell, checks the
        /// rows below first, then wraps to the top once, and moves the current cell to the first
        /// match.
        /// </summary>
        private class GridFindForm : Form
        {
            GroupBox groupBox1;
            Label label1;
            CheckBox checkBox_Exact;
            Label label2;
            Button FindButton;
            Button EscButton;
            ComboBox comboBox_SelectCol;
            ComboBox comboBox_Find;
            exGrid grid1;
            Dictionary<string, string> _exFindColValues;
            /// <summary>
            /// Binds the column combo to the name-to-text dictionary, showing the text and
            /// returning the name.
            /// </summary>
            BindingSource bs = new BindingSource();
            /// <summary>
            /// The column dictionary and the default column are fixed when the dialog is created,
            /// and exFind then reuses the same dialog.
            /// </summary>
            public GridFindForm(exGrid theGrid, Dictionary<string, string> FindColValues, string DefColName)
            {
                InitializeComponent();
                grid1 = theGrid;
                _exFindColValues = FindColValues;
                FillColName(DefColName);
            }
            /// <summary>
            /// Fills the column combo and presets DefCol, when given, by its position among the
            /// dictionary's keys.
            /// </summary>
            void FillColName(string DefCol)
            {
                bs.DataSource = _exFindColValues;
                comboBox_SelectCol.Items.Clear();
                comboBox_SelectCol.DataSource = bs;
                comboBox_SelectCol.DisplayMember = "Value";
                comboBox_SelectCol.ValueMember = "Key";
                if (DefCol != "")
                {
                    BindingSource b = new BindingSource();
                    b.DataSource = _exFindColValues.Keys;
                    // A name that is not among the keys gives -1, which leaves no column selected.
                    comboBox_SelectCol.SelectedIndex = b.IndexOf(DefCol);
                }
            }
            private void StartSet()
            {
            }
            /// <summary>
            /// Does nothing when there are no columns. With none selected, it searches the first
            /// column.
            /// </summary>
            private void StartFind()
            {
                if (comboBox_SelectCol.Items.Count == 0)
                {
                    return;
                }
                if (comboBox_SelectCol.SelectedIndex == -1)
                {
                    comboBox_SelectCol.SelectedIndex = 0;
                }
                // With no current cell, CurrentCellAddress.Y is -1, so the search starts at row 0.
                int begin = grid1.CurrentCellAddress.Y + 1;
                // SelectedValue is the column name, the dictionary key, not the header text shown.
                string findColSelect = comboBox_SelectCol.SelectedValue.ToString();
                string findStr = comboBox_Find.Text;
                // Searches up to RowCount, which includes the new-row line when the grid shows
                // one.
                Find(begin, grid1.RowCount, findColSelect, findStr);
                SaveFindHistory();
            }

            /// <summary>
            /// 保存查找历史记录
            /// </summary>
            private void SaveFindHistory()
            {
                string findStr = comboBox_Find.Text;
                // An empty text or one already in the list is not added again.
                if (findStr != "" && !comboBox_Find.Items.Contains(findStr))
                {
                    // Keeps at most 10 entries. At 10, the oldest at index 9 is removed before the
                    // new text goes in at the top.
                    if (comboBox_Find.Items.Count > 9)
                    {
                        comboBox_Find.Items.RemoveAt(9);
                    }
                    comboBox_Find.Items.Insert(0, findStr);
                }
            }
            /// <summary>
            /// Searches rows rowIndex to maxRowIndex - 1 and stops at the first match. If there is
            /// none and the range did not start at 0, it searches rows 0 to rowIndex - 1 once. For
            /// example, from row 8 of 20 it checks 8 to 19, then 0 to 7.
            /// </summary>
            private void Find(int rowIndex, int maxRowIndex, string ColName, string findStr)
            {
                if (findStr != "")
                {
                    bool findYn = false;
                    bool isExact = this.checkBox_Exact.Checked;
                    // Rows are checked top-down, so the first match below the start wins.
                    for (int i = rowIndex; i < maxRowIndex; i++)
                    {
                        DataGridViewCell cell = grid1[ColName, i];
                        // Compares the shown text, so combo columns are searched by their display
                        // text and numbers by their formatted form.
                        string curStr = cell.FormattedValue.ToString();
                        if (isExact)
                        {
                            if (curStr == findStr)
                            {
                                grid1.CurrentCell = cell;
                                findYn = true;
                                break;
                            }
                        }
                        else
                        {
                            // A non-exact search matches any cell whose text contains the search
                            // text.
                            if (curStr.IndexOf(findStr) > -1)
                            {
                                grid1.CurrentCell = cell;
                                findYn = true;
                                break;
                            }
                        }
                    }

                    if (!findYn)
                    {
                        if (rowIndex > 0)
                        {
                            // The second call starts at 0, so if it also finds nothing it shows
                            // the not-found message instead of recursing again.
                            Find(0, rowIndex, ColName, findStr);
                            rowIndex = 0;
                        }
                        else
                        {
                            // Reached only when a search that started at row 0 finds nothing.
                            MessageBox.Show("未找到!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            private void FindForm_Load(object sender, EventArgs e)
            {
                this.StartSet();
            }
            private void FindForm_Shown(object sender, EventArgs e)
            {
                // Each time the dialog is shown, the cursor starts in the search text.
                this.comboBox_Find.Focus();
            }
            private void EscButton_Click(object sender, EventArgs e)
            {
                this.Close();
            }
            private void FindButton_Click(object sender, EventArgs e)
            {
                this.StartFind();
            }

            private void comboBox_Find_KeyPress(object sender, KeyPressEventArgs e)
            {
                // Enter in the search text runs the search, like the find button.
                if (e.KeyChar == '\r')
                {
                    this.StartFind();
                }
            }
            /// <summary>
            /// Lays out the dialog. CancelButton is the Esc button, so Escape closes it.
            /// </summary>
            private void InitializeComponent()
            {
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.checkBox_Exact = new System.Windows.Forms.CheckBox();
                this.label2 = new System.Windows.Forms.Label();
                this.label1 = new System.Windows.Forms.Label();
                this.FindButton = new System.Windows.Forms.Button();
                this.EscButton = new System.Windows.Forms.Button();
                this.comboBox_Find = new System.Windows.Forms.ComboBox();
                this.comboBox_SelectCol = new System.Windows.Forms.ComboBox();
                this.groupBox1.SuspendLayout();
                this.CancelButton = this.EscButton;
                this.SuspendLayout();
                // 
                // groupBox1
                // 
                this.groupBox1.Controls.Add(this.comboBox_SelectCol);
                this.groupBox1.Controls.Add(this.comboBox_Find);
                this.groupBox1.Controls.Add(this.checkBox_Exact);
                this.groupBox1.Controls.Add(this.label2);
                this.groupBox1.Controls.Add(this.label1);
                this.groupBox1.Location = new System.Drawing.Point(8, 12);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(293, 104);
                this.groupBox1.TabIndex = 0;
                this.groupBox1.TabStop = false;
                // 
                // checkBox_Exact
                // 
                this.checkBox_Exact.AutoSize = true;
                this.checkBox_Exact.Location = new System.Drawing.Point(215, 63);
                this.checkBox_Exact.Name = "checkBox_Exact";
                this.checkBox_Exact.Size = new System.Drawing.Size(72, 16);
                this.checkBox_Exact.TabIndex = 3;
                this.checkBox_Exact.Text = "精确查找";
                this.checkBox_Exact.UseVisualStyleBackColor = true;
                // 
                // label2
                // 
                this.label2.AutoSize = true;
                this.label2.Location = new System.Drawing.Point(9, 64);
                this.label2.Name = "label2";
                this.label2.Size = new System.Drawing.Size(53, 12);
                this.label2.TabIndex = 6;
                this.label2.Text = "查找范围";
                // 
                // label1
                // 
                this.label1.AutoSize = true;
                this.label1.Location = new System.Drawing.Point(9, 25);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(53, 12);
                this.label1.TabIndex = 7;
                this.label1.Text = "查找内容";
                // 
                // FindButton
                // 
                this.FindButton.Location = new System.Drawing.Point(57, 126);
                this.FindButton.Name = "FindButton";
                this.FindButton.Size = new System.Drawing.Size(67, 20);
                this.FindButton.TabIndex = 4;
                this.FindButton.Text = "查找(&F)";
                this.FindButton.UseVisualStyleBackColor = true;
                this.FindButton.Click += new System.EventHandler(this.FindButton_Click);
                // 
                // EscButton
                // 
                this.EscButton.Location = new System.Drawing.Point(196, 126);
                this.EscButton.Name = "EscButton";
                this.EscButton.Size = new System.Drawing.Size(67, 20);
                this.EscButton.TabIndex = 5;
                this.EscButton.Text = "取消(&C)";
                this.EscButton.UseVisualStyleBackColor = true;
                this.EscButton.Click += new System.EventHandler(this.EscButton_Click);
                // 
                // comboBox_Find
                // 
                this.comboBox_Find.FormattingEnabled = true;
                this.comboBox_Find.Location = new System.Drawing.Point(69, 22);
                this.comboBox_Find.Name = "comboBox_Find";
                this.comboBox_Find.Size = new System.Drawing.Size(218, 20);
                this.comboBox_Find.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Find_KeyPress);
                this.comboBox_Find.TabIndex = 1;
                // 
                // comboBox_SelectCol
                // 
                this.comboBox_SelectCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.comboBox_SelectCol.FormattingEnabled = true;
                this.comboBox_SelectCol.Location = new System.Drawing.Point(69, 59);
                this.comboBox_SelectCol.Name = "comboBox_SelectCol";
                this.comboBox_SelectCol.Size = new System.Drawing.Size(129, 20);
                this.comboBox_SelectCol.TabIndex = 2;
                // 
                // FindForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(313, 158);
                this.Controls.Add(this.EscButton);
                this.Controls.Add(this.FindButton);
                this.Controls.Add(this.groupBox1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
                this.Name = "FindForm";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "查找";
                this.Load += new System.EventHandler(this.FindForm_Load);
                this.Shown += new System.EventHandler(this.FindForm_Shown);
                this.groupBox1.ResumeLayout(false);
                this.groupBox1.PerformLayout();
                this.ResumeLayout(false);
            }
        }
        #endregion
        #region 筛选类
        /// <summary>
        /// One column's condition: an operator and value, and optionally AndOr with a second
        /// operator and value on the same column. The values already carry their quotes or
        /// patterns, and GetGridFilter joins them as they stand.
        /// </summary>
        protected class GridFilterSql
        {
            public string ColName;
            public string LogicA; //=,<,>,<=,=>,<>
            public string LogicB;
            public string ValueA; //值A
            public string ValueB;
            /// <summary>
            /// "and" or "or" when there is a second condition, and null otherwise. GetGridFilter
            /// adds the second part only when it is set.
            /// </summary>
            public string AndOr;
        }

        /// <summary>
        /// Edits the condition of the column in MouseAtCol. On OK it writes a GridFilterSql into
        /// that column's slot of exColFilters and sets OkYn, which exFilter reads after ShowDialog
        /// returns.
        /// </summary>
        private class FilterForm : Form
        {
            /// <summary>
            /// The null-test operators take no value, and GetFilterSql clears the value for them.
            /// </summary>
            const string IsNullLogics = "is null";
            const string NotIsNullLogics = "not is null";
            exGrid FilterGrid;
            List<ListCombo> LogicsA;
            List<ListCombo> LogicsB;
            /// <summary>
            /// True only after OK, which tells exFilter whether to rebuild the RowFilter.
            /// </summary>
            public bool OkYn = false;
            Button OK_button;
            Button Cancel_button;
            GroupBox groupBox1;
            ComboBox comboBoxA;
            /// <summary>
            /// Captures the grid, so that init can read MouseAtCol, the column properties and the
            /// current conditions.
            /// </summary>
            public FilterForm(exGrid grid1)
            {
                InitializeComponent();
                FilterGrid = grid1;
            }
            private void FilterForm_Load(object sender, EventArgs e)
            {
                init();
            }
            /// <summary>
            /// The order matters: the operator lists come first, then the value lists, and
            /// ShowOldFilter last, so the saved selections have lists to select from.
            /// </summary>
            void init()
            {
                SetLogicList();
                comboBox_LogicA.DataSource = LogicsA;
                comboBox_LogicA.DisplayMember = "Value";
                comboBox_LogicA.ValueMember = "Code";

                comboBox_LogicB.DataSource = LogicsB;
                comboBox_LogicB.DisplayMember = "Value";
                comboBox_LogicB.ValueMember = "Code";
                // The second operator starts unselected, so a condition has only one part unless a
                // second operator is picked.
                comboBox_LogicB.SelectedIndex = -1;

                SetCombox();
                // Shows the column's current condition, if any, so it can be edited rather than
                // retyped.
                ShowOldFilter();
            }

            void SetLogicList()
            {
                LogicsA = new List<ListCombo>();
                LogicsA.Add(new ListCombo("=", "等于"));
                LogicsA.Add(new ListCombo("<>", "不等于"));
                LogicsA.Add(new ListCombo(">", "大于"));
                LogicsA.Add(new ListCombo(">=", "大于或等于"));
                LogicsA.Add(new ListCombo("<", "小于"));
                LogicsA.Add(new ListCombo("<=", "小于或等于"));
                // The pattern operators are offered only for string columns. Their codes include
                // the opening quote, for example "like '%" for "contains", which GetGridFilter
                // joins directly to the value. Mono leaves ValueType null on bound columns, whose
                // type is then the bound field's.
                DataGridViewColumn col0 = FilterGrid.Columns[FilterGrid.MouseAtCol];
                if ((col0.ValueType ?? FilterGrid.ExDataView.Table.Columns[col0.DataPropertyName].DataType).Name == "String")
                {
                    LogicsA.Add(new ListCombo("like '", "起始于"));
                    LogicsA.Add(new ListCombo("not like '", "并非起始于"));
                    LogicsA.Add(new ListCombo("like '%", "包含"));
                    LogicsA.Add(new ListCombo("not like '%", "不包含"));
                }
                LogicsA.Add(new ListCombo(IsNullLogics, "空值"));
                LogicsA.Add(new ListCombo(NotIsNullLogics, "非空值"));
                // A separate copy of the list, because two combos bound to the same list object
                // share one current position, and picking in one would change the other.
                LogicsB = new List<ListCombo>(LogicsA);
            }
            /// <summary>
            /// 过滤，与或还是会保留的
            /// </summary>
            void ShowOldFilter()
            {
                // Only the column being edited has its saved condition shown.
                GridFilterSql filter = FilterGrid.exColFilters[FilterGrid.MouseAtCol];
                if (filter != null)
                {
                    GetOldCombox(LogicsA, comboBox_LogicA, comboBoxA, filter.LogicA, filter.ValueA);
                    if (filter.LogicB != null)
                    {
                        GetOldCombox(LogicsB, comboBox_LogicB, comboBoxB, filter.LogicB, filter.ValueB);
                        if (filter.AndOr == "and")
                        {
                            radioButtonAnd.Checked = true;
                        }
                        else
                        {
                            radioButtonOr.Checked = true;
                        }
                    }
                }
            }
            /// <summary>
            /// Selects the saved operator and value. List values are matched by their code, and
            /// free text has its quotes and trailing percent sign removed.
            /// </summary>
            void GetOldCombox(List<ListCombo> Logics, ComboBox combox_Logic, ComboBox combox_Value, string logicV, string Value)
            {
                if (Value != null && Value != "")
                {
                    if (combox_Value.DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        if (FilterGrid.ExColPros[FilterGrid.MouseAtCol].ColumnInputType != GridColumnInputType.BoolCol)
                        {
                            // Codes are stored as text and parsed back to int to select the
                            // matching item. Boolean columns parse true or false instead.
                            int v = Convert.ToInt32(Value);
                            combox_Value.SelectedValue = v;
                        }
                        else
                        {
                            bool v = Convert.ToBoolean(Value);
                            combox_Value.SelectedValue = v;
                        }
                    }
                    else
                    {
                        // For example, a saved "'ab'" or "ab%'" shows as "ab".
                        combox_Value.Text = GetOldValue(Value);
                    }
                }
                // The operator is selected last, after the value is in place.
                combox_Logic.SelectedValue = logicV;
            }
            /// <summary>
            /// Removes every single quote and then one trailing percent sign. For example, "ab%'"
            /// gives "ab".
            /// </summary>
            string GetOldValue(string value)
            {
                string s = value.Replace("'", "");
                if (s.EndsWith("%"))
                {
                    s = s.Remove(s.Length - 1);
                }
                return s;
            }

            #region 值选项
            /// <summary>
            /// Both value combos get the same kind of list, so GetValue can use comboBoxA's style
            /// for either one.
            /// </summary>
            void SetCombox()
            {
                SetComboxList(comboBoxA, ValueListSourceA);
                SetComboxList(comboBoxB, ValueListSourceB);
                int col = FilterGrid.MouseAtCol;
                // Boolean columns get a yes-or-no list, which replaces any display-value list set
                // just above.
                if (FilterGrid.ExColPros[col].ColumnInputType == GridColumnInputType.BoolCol)
                {
                    FillBoolCombox(comboBoxA);
                    FillBoolCombox(comboBoxB);
                }
            }
            /// <summary>
            /// Offers true and false as values, bound through a BindingSource so SelectedValue
            /// returns the bool.
            /// </summary>
            void FillBoolCombox(ComboBox combo1)
            {
                combo1.DropDownStyle = ComboBoxStyle.DropDownList;
                Dictionary<bool, string> ds = new Dictionary<bool, string>();
                ds.Add(true, "是");
                ds.Add(false, "否");
                BindingSource bs = new BindingSource();
                bs.DataSource = ds;
                combo1.DataSource = bs;
                combo1.ValueMember = "Key";
                combo1.DisplayMember = "Value";
                // Starts empty, so no value is chosen until the user picks one.
                combo1.SelectedIndex = -1;
            }
            /// <summary>
            /// Separate sources for the two combos, for the same reason LogicsB is a copy: a shared
            /// source would tie both selections together.
            /// </summary>
            BindingSource ValueListSourceA = new BindingSource();
            BindingSource ValueListSourceB = new BindingSource();
            //组合的样式
            void SetComboxList(ComboBox combo1, BindingSource ValueListSource)
            {
                // Columns with display values get a fixed list of codes. All other columns get a
                // free text box.
                int col = FilterGrid.MouseAtCol;
                if (FilterGrid.ExColPros[col].DisplayValues != null)
                {
                    // A drop-down list allows only listed items, so GetValue reads the code from
                    // SelectedValue.
                    combo1.DropDownStyle = ComboBoxStyle.DropDownList;
                    //选项数据源
                    ValueListSource.DataSource = FilterGrid.ExColPros[col].DisplayValues;
                    combo1.DataSource = ValueListSource;

                    combo1.ValueMember = "Key";
                    combo1.DisplayMember = "Value";
                    combo1.SelectedIndex = -1;
                }
                else
                {
                    // The data source is cleared before the style changes, so the box takes free
                    // text.
                    combo1.DataSource = null;
                    combo1.DropDownStyle = ComboBoxStyle.DropDown;
                }
            }

            ComboBox comboBox_LogicA;
            RadioButton radioButtonOr;
            RadioButton radioButtonAnd;
            ComboBox comboBoxB;
            ComboBox comboBox_LogicB;

            /// <summary>
            /// Builds the condition from the dialog. An empty value turns a part into "is null",
            /// and the null tests carry no value. For example, a date that does not parse gives a
            /// null value, and that part becomes "is null".
            /// </summary>
            GridFilterSql GetFilterSql()
            {
                DataGridViewColumn col0 = FilterGrid.Columns[FilterGrid.MouseAtCol];
                GridFilterSql s = new GridFilterSql();
                //第1部分
                if (comboBox_LogicA.SelectedIndex > -1)
                {
                    s.ColName = col0.Name;
                    s.LogicA = comboBox_LogicA.SelectedValue.ToString();
                    s.ValueA = GetValue(col0, s.LogicA, comboBoxA);
                    //空值判断
                    if (string.IsNullOrEmpty(s.ValueA))
                    {
                        // A part with no usable value becomes a null test rather than a comparison
                        // against nothing.
                        s.LogicA = IsNullLogics;
                    }
                    // Null tests carry no value, so GetGridFilter writes just the column and the
                    // operator.
                    if (s.LogicA == IsNullLogics || s.LogicA == NotIsNullLogics)
                    {
                        s.ValueA = "";
                    }
                }
                //第2部分
                if (comboBox_LogicB.SelectedIndex > -1)
                {
                    //关系.
                    if (radioButtonAnd.Checked)
                    {
                        // The radio button chooses how the second part joins the first. It
                        // defaults to and.
                        s.AndOr = "and";
                    }
                    else
                    {
                        s.AndOr = "or";
                    }
                    //比较
                    s.LogicB = comboBox_LogicB.SelectedValue.ToString();
                    s.ValueB = GetValue(col0, s.LogicB, comboBoxB);
                    //空值判断
                    if (string.IsNullOrEmpty(s.ValueB))
                    {
                        s.LogicB = IsNullLogics;
                    }
                    if (s.LogicB == IsNullLogics || s.LogicB == NotIsNullLogics)
                    {
                        s.ValueB = "";
                    }
                }
                return s;
            }

            #region 获取值类型

            /// <summary>
            /// Turns the typed or picked value into filter text. Text is quoted, or given a closing
            /// "%'" after pattern operators; numbers that do not parse become "0"; dates that do
            /// not parse become null; a picked list item gives its code.
            /// </summary>
            string GetValue(DataGridViewColumn col, string LogicStr, ComboBox combo1)
            {
                string s = "";
                // comboBoxA's style decides for both conditions. SetCombox always gives both
                // combos the same style.
                if (comboBoxA.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    // Single quotes are removed from the typed text, so the value cannot end the
                    // quoted string early.
                    s = combo1.Text.Replace("'", "");
                    //数字,文本
                    GridColumnInputType t = FilterGrid.ExColPros[FilterGrid.MouseAtCol].ColumnInputType;
                    switch (t)
                    {
                        case GridColumnInputType.TextColumm:
                            if (LogicStr.Contains("like"))
                            {
                                // Pattern operators already supply the opening quote and any
                                // leading percent sign, so the value only closes them. For
                                // example, "ab" with "like '%" gives "like '%ab%'".
                                s += "%'";
                            }
                            else
                            {
                                s = "'" + s + "'";
                            }
                            break;
                        case GridColumnInputType.intCol:
                        case GridColumnInputType.Single:
                        case GridColumnInputType.Double:
                        case GridColumnInputType.Decimal:
                            decimal d = 0;
                            // Numeric text that does not parse compares against "0".
                            if (!decimal.TryParse(s, out d)) { s = "0"; }
                            break;
                        case GridColumnInputType.DateColumn:
                            DateTime dt1;
                            if (!DateTime.TryParse(s, out dt1))
                            {
                                // Returning null makes GetFilterSql turn this part into a null
                                // test.
                                s = null;
                            }
                            break;
                    }
                }
                else
                {
                    if (combo1.SelectedIndex > -1)
                    {
                        s = combo1.SelectedValue.ToString();
                    }
                    else
                    {
                        // With no item picked, the list value compares against "0".
                        s = "0";
                    }
                }
                return s;
            }
            #endregion
            /// <summary>
            /// 关闭返回
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void Cancel_button_Click(object sender, EventArgs e)
            {
                this.Close();
            }
            /// <summary>
            /// 确定
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            private void OK_button_Click(object sender, EventArgs e)
            {
                // Overwrites any condition the column already had.
                FilterGrid.exColFilters[FilterGrid.MouseAtCol] = GetFilterSql();
                this.OkYn = true;
                this.Close();
            }
            #endregion
            private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
            {
                if (e.KeyChar == '\r')
                {
                    // Enter in a value box confirms like the OK button.
                    OK_button_Click(null, null);
                }
            }

            /// <summary>
            /// Lays out the dialog. The and button starts checked, and the Cancel button closes the
            /// dialog with Cancel as its result.
            /// </summary>
            private void InitializeComponent()
            {
                this.OK_button = new System.Windows.Forms.Button();
                this.Cancel_button = new System.Windows.Forms.Button();
                this.groupBox1 = new System.Windows.Forms.GroupBox();
                this.radioButtonOr = new System.Windows.Forms.RadioButton();
                this.radioButtonAnd = new System.Windows.Forms.RadioButton();
                this.comboBoxB = new System.Windows.Forms.ComboBox();
                this.comboBox_LogicB = new System.Windows.Forms.ComboBox();
                this.comboBoxA = new System.Windows.Forms.ComboBox();
                this.comboBox_LogicA = new System.Windows.Forms.ComboBox();
                this.groupBox1.SuspendLayout();
                this.SuspendLayout();
                // 
                // OK_button
                // 
                this.OK_button.Location = new System.Drawing.Point(170, 183);
                this.OK_button.Name = "OK_button";
                this.OK_button.Size = new System.Drawing.Size(85, 28);
                this.OK_button.TabIndex = 12;
                this.OK_button.Text = "确定(&O)";
                this.OK_button.UseVisualStyleBackColor = true;
                this.OK_button.Click += new System.EventHandler(this.OK_button_Click);
                // 
                // Cancel_button
                // 
                this.Cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Cancel_button.Location = new System.Drawing.Point(303, 183);
                this.Cancel_button.Name = "Cancel_button";
                this.Cancel_button.Size = new System.Drawing.Size(85, 28);
                this.Cancel_button.TabIndex = 13;
                this.Cancel_button.Text = "取消(&C)";
                this.Cancel_button.UseVisualStyleBackColor = true;
                this.Cancel_button.Click += new System.EventHandler(this.Cancel_button_Click);
                // 
                // groupBox1
                // 
                this.groupBox1.Controls.Add(this.radioButtonOr);
                this.groupBox1.Controls.Add(this.radioButtonAnd);
                this.groupBox1.Controls.Add(this.comboBoxB);
                this.groupBox1.Controls.Add(this.comboBox_LogicB);
                this.groupBox1.Controls.Add(this.comboBoxA);
                this.groupBox1.Controls.Add(this.comboBox_LogicA);
                this.groupBox1.Location = new System.Drawing.Point(3, 21);
                this.groupBox1.Name = "groupBox1";
                this.groupBox1.Size = new System.Drawing.Size(414, 144);
                this.groupBox1.TabIndex = 14;
                this.groupBox1.TabStop = false;
                this.groupBox1.Text = "筛选设置";
                // 
                // radioButtonOr
                // 
                this.radioButtonOr.AutoSize = true;
                this.radioButtonOr.Location = new System.Drawing.Point(77, 66);
                this.radioButtonOr.Name = "radioButtonOr";
                this.radioButtonOr.Size = new System.Drawing.Size(35, 16);
                this.radioButtonOr.TabIndex = 5;
                this.radioButtonOr.Text = "或";
                this.radioButtonOr.UseVisualStyleBackColor = true;
                // 
                // radioButtonAnd
                // 
                this.radioButtonAnd.AutoSize = true;
                this.radioButtonAnd.Checked = true;
                this.radioButtonAnd.Location = new System.Drawing.Point(19, 66);
                this.radioButtonAnd.Name = "radioButtonAnd";
                this.radioButtonAnd.Size = new System.Drawing.Size(35, 16);
                this.radioButtonAnd.TabIndex = 4;
                this.radioButtonAnd.TabStop = true;
                this.radioButtonAnd.Text = "与";
                this.radioButtonAnd.UseVisualStyleBackColor = true;
                // 
                // comboBoxB
                // 
                this.comboBoxB.Font = new System.Drawing.Font("宋体", 10F);
                this.comboBoxB.FormattingEnabled = true;
                this.comboBoxB.Location = new System.Drawing.Point(158, 104);
                this.comboBoxB.Name = "comboBoxB";
                this.comboBoxB.Size = new System.Drawing.Size(242, 21);
                this.comboBoxB.TabIndex = 3;
                this.comboBoxB.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
                this.comboBoxB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
                // 
                // comboBox_LogicB
                // 
                this.comboBox_LogicB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.comboBox_LogicB.Font = new System.Drawing.Font("宋体", 10F);
                this.comboBox_LogicB.FormattingEnabled = true;
                this.comboBox_LogicB.Location = new System.Drawing.Point(6, 104);
                this.comboBox_LogicB.Name = "comboBox_LogicB";
                this.comboBox_LogicB.Size = new System.Drawing.Size(146, 21);
                this.comboBox_LogicB.TabIndex = 2;
                // 
                // comboBoxA
                // 
                this.comboBoxA.Font = new System.Drawing.Font("宋体", 10F);
                this.comboBoxA.FormattingEnabled = true;
                this.comboBoxA.Location = new System.Drawing.Point(158, 31);
                this.comboBoxA.Name = "comboBoxA";
                this.comboBoxA.Size = new System.Drawing.Size(242, 21);
                this.comboBoxA.TabIndex = 1;
                this.comboBoxA.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
                this.comboBoxA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
                // 
                // comboBox_LogicA
                // 
                this.comboBox_LogicA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.comboBox_LogicA.Font = new System.Drawing.Font("宋体", 10F);
                this.comboBox_LogicA.FormattingEnabled = true;
                this.comboBox_LogicA.Location = new System.Drawing.Point(6, 31);
                this.comboBox_LogicA.Name = "comboBox_LogicA";
                this.comboBox_LogicA.Size = new System.Drawing.Size(146, 21);
                this.comboBox_LogicA.TabIndex = 0;
                // 
                // FilterForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.CancelButton = this.Cancel_button;
                this.ClientSize = new System.Drawing.Size(423, 215);
                this.Controls.Add(this.groupBox1);
                this.Controls.Add(this.Cancel_button);
                this.Controls.Add(this.OK_button);
                this.Name = "FilterForm";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Text = "筛选";
                this.Load += new System.EventHandler(this.FilterForm_Load);
                this.groupBox1.ResumeLayout(false);
                this.groupBox1.PerformLayout();
                this.ResumeLayout(false);
            }
        }
        #endregion

        #region 列表项目组合框

        /// <summary>
        /// One operator choice in the filter dialog. Code is the text put into the filter
        /// expression, and Value the label shown.
        /// </summary>
        public class ListCombo
        {
            public ListCombo(string theCode, string theValue)
            {
                // Code may carry a trailing quote or percent sign that the value completes. For
                // example, "like '%" is completed by "ab%'".
                _code = theCode;
                _value = theValue;
            }
            #region 属性
            private string _code;

            public string Code
            {
                get { return _code; }
                set { _code = value; }
            }
            private string _value;

            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }
            #endregion


        }
        #endregion
        #region 单元格外观类
        /// <summary>
        /// A dialog in which a PropertyGrid edits CellStyle directly. Edits change the object at
        /// once, and closing without OK only clears the dialog's own reference.
        /// </summary>
        private class CellFormatForm : Form
        {
            public bool OkYn = false;
            /// <summary>
            /// The object being edited, or null after the dialog closes without OK.
            /// </summary>
            public CellStyleClass CellStyle { get; set; }
            public CellFormatForm()
            {
                InitializeComponent();
            }
            PropertyGrid propertyGrid1;
            Button Ok_button;
            Button Cancel_button;
            private void InitializeComponent()
            {
                this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
                this.Ok_button = new System.Windows.Forms.Button();
                this.Cancel_button = new System.Windows.Forms.Button();
                this.SuspendLayout();
                //
                // propertyGrid1
                // 
                this.propertyGrid1.Location = new System.Drawing.Point(-1, 2);
                this.propertyGrid1.Name = "propertyGrid1";
                this.propertyGrid1.Size = new System.Drawing.Size(323, 252);
                this.propertyGrid1.Font = new Font("宋体", 12);
                this.propertyGrid1.TabIndex = 7;
                // 
                // Ok_button
                // 
                this.Ok_button.Location = new System.Drawing.Point(33, 260);
                this.Ok_button.Name = "Ok_button";
                this.Ok_button.Size = new System.Drawing.Size(75, 23);
                this.Ok_button.TabIndex = 8;
                this.Ok_button.Text = "确定(&O)";
                this.Ok_button.UseVisualStyleBackColor = true;
                this.Ok_button.Click += new System.EventHandler(this.Ok_button_Click);
                // 
                // Cancel_button
                // 
                this.Cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.Cancel_button.Location = new System.Drawing.Point(172, 260);
                this.Cancel_button.Name = "Cancel_button";
                this.Cancel_button.Size = new System.Drawing.Size(75, 23);
                this.Cancel_button.TabIndex = 9;
                this.Cancel_button.Text = "取消(&C)";
                this.Cancel_button.UseVisualStyleBackColor = true;
                this.Cancel_button.Click += new System.EventHandler(this.Cancel_button_Click);
                // 
                // CellFormatForm
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.MaximizeBox = false;
                this.CancelButton = this.Cancel_button;
                this.ClientSize = new System.Drawing.Size(325, 295);
                this.Controls.Add(this.Cancel_button);
                this.Controls.Add(this.Ok_button);
                this.Controls.Add(this.propertyGrid1);
                this.Name = "CellFormatForm";
                this.Text = "格式设置";
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                this.Load += new System.EventHandler(this.CellFormatForm_Load);
                this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CellFormatForm_FormClosed);
                this.ResumeLayout(false);

            }
            private void CellFormatForm_Load(object sender, EventArgs e)
            {
                // Edits go straight into the object passed in. Callers read the same object back
                // after the dialog closes.
                propertyGrid1.SelectedObject = CellStyle;

            }
            private void CellFormatForm_FormClosed(object sender, FormClosedEventArgs e)
            {
                // Any close other than OK, including the window's close box, leaves CellStyle
                // null, which is how callers tell a cancel.
                if (!OkYn)
                {
                    this.CellStyle = null;
                }
            }
            private void Cancel_button_Click(object sender, EventArgs e)
            {
                this.Close();
            }
            private void Ok_button_Click(object sender, EventArgs e)
            {
                this.OkYn = true;
                this.Close();
            }
        }
        /// <summary>
        /// The style values the PropertyGrid shows. The Category and Description attributes group
        /// and describe them in the grid.
        /// </summary>
        public class CellStyleClass
        {
            /// <summary>
            /// The backing field of 默认行高. It starts at 0 until a height within range is set.
            /// </summary>
            private int rowHeight;
            #region 属性
            [Description("单元格字体")]
            [Category("字体.颜色")]
            public System.Drawing.Font 字体
            {
                get; set;
            }

            [Category("字体.颜色"), Description("单元格前景色")]
            public System.Drawing.Color 前景色
            {
                get; set;
            }
            [Description("单元格背景色")]
            [Category("字体.颜色")]
            public System.Drawing.Color 背景色
            {
                get; set;
            }
            [Category("布局")]
            [Description("单元格对齐方式")]

            public System.Windows.Forms.DataGridViewContentAlignment 对齐方式
            {
                get; set;
            }

            public int 默认行高
            {
                get { return rowHeight; }
                set
                {
                    // Only heights from 6 to 299 are kept. Any other value is ignored and the
                    // previous height stays, so 300 leaves it as it was.
                    if (value > 5 && value < 300)
                    {
                        rowHeight = value;
                    }
                }
            }
            #endregion

        }
        #endregion
    }
}
