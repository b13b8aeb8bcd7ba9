/*
 * Tests the program's exGrid the way a user drives it. Each test puts a grid on a plain Form
 * through NewGrid or PayGrid, feeds it from a small DataTable or a data class's view, and shows
 * the form before touching cells. User input is simulated by calling protected Control methods and
 * private handlers through reflection (Mouse, Invoke, OnKeyDown, ProcessCmdKey). Results are
 * checked in the bound table, the sum grid, the status strip or a workbook read back through
 * ReadSheet. Tests that call TestDb.Start share the FormField table, and the GridSet tests add
 * rows to it and then remove them again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aldero;
using Aldero.BaseData;
using ObvoTra;
using Xunit;

namespace Aldero.Tests
{
    public class GridTests
    {
        /// <summary>
        /// Three unsorted rows whose je values total 10.5 + 2 + 7 = 19.5, the sum the status-strip
        /// test expects. Only 10.5 is above 8 until a test changes a value.
        /// </summary>
        static DataTable PayTable()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("xm", typeof(string));
            tb.Columns.Add("je", typeof(decimal));
            tb.Rows.Add("张三", 10.5m);
            tb.Rows.Add("李四", 2m);
            tb.Rows.Add("王五", 7m);
            // Marks every row Unchanged, so the table starts with no pending edits.
            tb.AcceptChanges();
            return tb;
        }

        /// <summary>
        /// Turning off the new-row line keeps RowCount equal to the data rows, so the count
        /// assertions (3, 2, 63) hold.
        /// </summary>
        static exGrid NewGrid(Form fm, bool virtualYn)
        {
            exGrid g = new exGrid();
            g.AllowUserToAddRows = false;
            g.VirtualMode = virtualYn;
            g.Dock = DockStyle.Fill;
            // The grid is placed on the form so that fm.Show creates its handle; the tests show
            // the form before reading or clicking cells.
            fm.Controls.Add(g);
            return g;
        }

        /// <summary>
        /// As frmGzzt, frmkqPaiBan and frmBatchAppendInfo do: a virtual grid with the view set,
        /// cells served and written back through GridFunctions, columns rebuilt on reload.
        /// </summary>
        [Fact]
        public void VirtualGridShowsAndWritesBackItsViewRows()
        {
            using (Form fm = new Form())
            {
                exGrid g = NewGrid(fm, true);
                g.exVirtualAutoYn = false;
                DataTable tb = PayTable();
                List<string> fields = null;
                // The lambdas capture the local fields, not its current value. They therefore use
                // the list that FillGridFieldLst assigns later in the loop, and see null until
                // then.
                g.CellValueNeeded += (s, e) => GridFunctions.GridCellValueNeeded(g, e, tb.DefaultView, fields);
                g.CellValuePushed += (s, e) => GridFunctions.GridCellValuePushed(g, e, tb.DefaultView, fields);
                // Two passes run the reload path. The assertions after the loop show that
                // rebuilding does not pile up column properties: three columns and three ExColPros
                // entries.
                for (int n = 0; n < 2; n++)
                {
                    // a reload clears and rebuilds the columns
                    g.RowCount = 0;
                    g.Columns.Clear();
                    GridFunctions.AddCol(g, "xm", "姓名", 80, GridColumnInputType.TextColumm, true);
                    GridFunctions.AddCol(g, "je", "金额", 80, GridColumnInputType.Decimal, false);
                    // memo has no column in tb, so FillGridFieldLst leaves its slot empty, as
                    // checked by fields[2] being null.
                    GridFunctions.AddCol(g, "memo", "备注", 80, GridColumnInputType.TextColumm, false);
                    g.ExDataView = tb.DefaultView;
                    fields = GridFunctions.FillGridFieldLst(g, tb);
                }
                fm.Show();
                Assert.Equal(g.ColumnCount, g.ExColPros.Count);
                Assert.Equal(GridColumnInputType.Decimal, g.ExColPros[1].ColumnInputType);
                Assert.Null(fields[2]);
                Assert.Equal(3, g.RowCount);
                // Column 0, row 1 of the unsorted view is the second table row.
                Assert.Equal("李四", g[0, 1].Value);
                // Writing a virtual cell raises CellValuePushed, which the test routes to
                // GridCellValuePushed. The value must then reach tb.Rows[1], because view order
                // equals table order here.
                g[1, 1].Value = 9.5m;
                Assert.Equal(9.5m, tb.Rows[1]["je"]);
                // a filter shrinks the rows the grid draws
                GridFunctions.GridFilter(g, "je > 8");
                Assert.Equal(2, g.RowCount);
                Assert.Equal("李四", g[0, 1].Value);
                // Clearing the filters must bring back all three rows.
                g.exCancelAllFilter(true);
                Assert.Equal(3, g.RowCount);
            }
        }

        /// <summary>
        /// A date column's cell is edited in the exDateTimePt picker and the date reaches the
        /// bound row.
        /// </summary>
        [Fact]
        public void DateCellEditsThroughExDateTimePt()
        {
            using (Form fm = new Form())
            {
                exGrid g = NewGrid(fm, false);
                DataTable tb = new DataTable();
                tb.Columns.Add("rq", typeof(DateTime));
                tb.Rows.Add(new DateTime(2023, 1, 2));
                g.AutoGenerateColumns = false;
                exDateColumn col = new exDateColumn("yyyy-MM-dd");
                col.Name = "rq";
                col.DataPropertyName = "rq";
                g.Columns.Add(col);
                g.ExColPros.Add(new exGrid.exColPropertyClass { ColumnInputType = GridColumnInputType.DateColumn });
                g.ExDataView = tb.DefaultView;
                fm.Show();
                g.CurrentCell = g[0, 0];
                // BeginEdit must succeed and hand over an exDateTimePt holding the row's date. The
                // date set on the picker is committed by EndEdit.
                Assert.True(g.BeginEdit(true));
                exDateTimePt pt = Assert.IsType<exDateTimePt>(g.EditingControl);
                Assert.Equal(new DateTime(2023, 1, 2), pt.Value);
                pt.Value = new DateTime(2024, 3, 5);
                Assert.True(g.EndEdit());
                Assert.Equal(new DateTime(2024, 3, 5), tb.Rows[0]["rq"]);
            }
        }

        /// <summary>The exported sheet, read as the program's Excel import reads a workbook.</summary>
        static DataTable ReadSheet(string fileName)
        {
            // Opens the exported workbook through the program's Excel connection and loads every
            // row of the sheet named 导出数据 into a DataTable. The connection is disposed on return.
            DbExcelClass xls = new DbExcelClass();
            xls.ExcelFileName = fileName;
            using (DbConnection conn = xls.Conn)
            {
                conn.Open();
                DbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "Select * From [导出数据$]";
                DataTable tb = new DataTable();
                using (DbDataReader dr = cmd.ExecuteReader()) tb.Load(dr);
                return tb;
            }
        }

        /// <summary>
        /// Calls a non-public instance method by name on the object's runtime type, with args
        /// passed as given. It reaches the form and grid handlers, and protected members such as
        /// ProcessDialogKey on an editing control.
        /// </summary>
        static void Invoke(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>
        /// An exGrid bound to a data class's view, with a placeholder column as the layout files
        /// give: a filter narrows rows and totals, the sort menu sorts the view, the export writes
        /// the shown rows (Int64 columns included, the placeholder left out).
        /// </summary>
        [Fact]
        public void BoundGridFiltersSortsSumsAndExports()
        {
            // GrSdsRateClass is read from the test database. The test needs more than two rows in
            // it so that the filter can narrow them.
            TestDb.Start();
            GrSdsRateClass data = new GrSdsRateClass();
            using (Form fm = new Form())
            {
                exGrid g = NewGrid(fm, false);
                g.AutoGenerateColumns = false;
                GridFunctions.AddCol(g, "sds_gz_Min", "下限", 80, GridColumnInputType.intCol, false);
                GridFunctions.AddCol(g, "sds_gz_Max", "上限", 80, GridColumnInputType.intCol, false);
                GridFunctions.AddCol(g, "sds_rate", "税率", 60, GridColumnInputType.Decimal, false);
                GridFunctions.AddCol(g, "sds_sskc", "速算扣除数", 80, GridColumnInputType.intCol, false);
                // bz has no DataPropertyName. With AutoGenerateColumns off it is the one column
                // not tied to data, and the export must leave it out (see the column list at 664).
                g.Columns.Add(new DataGridViewTextBoxColumn { Name = "bz", HeaderText = "备注", ReadOnly = true });
                g.ExDataView = data.dView;
                data.MyGrid = g;
                fm.Show();
                // Totals are kept for sds_sskc only. Its total sits in exSumGrid column 3, under
                // the fourth grid column.
                g.exAutoSumYn = true;
                g.exAddSumGrid(new string[] { "sds_sskc" });
                int all = data.dView.Count;
                Assert.True(all > 2);

                GridFunctions.GridFilter(g, "sds_rate > 0.1");
                int n = data.dView.Count;
                // The range check proves the filter really narrows the rows: at least one remains
                // and at least one is hidden.
                Assert.InRange(n, 1, all - 1);
                Assert.Equal(n, g.RowCount);
                // The expected total is computed apart from the grid, with DataTable.Compute and
                // the same filter text.
                decimal sum = Convert.ToDecimal(data.Tbl.Compute("Sum(sds_sskc)", "sds_rate > 0.1"));
                Assert.Equal(sum, Convert.ToDecimal(g.exSumGrid[3, 0].Value));

                // the sort menu on the 上限 column
                typeof(exGrid).GetField("MouseAtCol", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(g, 1);
                Invoke(g, "Sort_DescToolStripMenuItem_Click", null, EventArgs.Empty);
                // After a descending sort the first shown row holds the largest sds_gz_Max among
                // the filtered rows. Both sides are compared as Int64, because Compute and the
                // cell may box different numeric types.
                object max = data.Tbl.Compute("Max(sds_gz_Max)", "sds_rate > 0.1");
                Assert.Equal(Convert.ToInt64(max), Convert.ToInt64(g[1, 0].Value));

                string file = Path.Combine(TestDb.Folder, "bound.xls");
                g.ExportToExcel(file);
                DataTable sheet = ReadSheet(file);
                // Sheet columns carry the data field names, not the header text, and come in grid
                // order without bz.
                Assert.Equal(new[] { "sds_gz_Min", "sds_gz_Max", "sds_rate", "sds_sskc" }, sheet.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(n, sheet.Rows.Count);
                // The sheet's first row equals the filtered maximum, so the export keeps the
                // sorted, filtered order.
                Assert.Equal(max.ToString(), sheet.Rows[0]["sds_gz_Max"].ToString());

                // With the filter cleared, the rows and the total both return to the whole table,
                // which an empty Compute filter sums.
                g.exCancelAllFilter(true);
                Assert.Equal(all, g.RowCount);
                Assert.Equal(Convert.ToDecimal(data.Tbl.Compute("Sum(sds_sskc)", "")), Convert.ToDecimal(g.exSumGrid[3, 0].Value));
            }
        }

        /// <summary>
        /// A virtual grid that serves its cells itself and has no data view (frmkqResult) exports
        /// the cells it shows.
        /// </summary>
        [Fact]
        public void GridWithoutDataViewExportsItsCells()
        {
            using (Form fm = new Form())
            {
                exGrid g = NewGrid(fm, true);
                g.exVirtualAutoYn = false;
                DataTable tb = PayTable();
                g.Columns.Add("xm", "姓名");
                g.Columns.Add("je", "金额");
                // Cells are served by position, so grid column 0 and 1 must match the table's
                // column order xm, je.
                g.CellValueNeeded += (s, e) => e.Value = tb.Rows[e.RowIndex][e.ColumnIndex];
                g.RowCount = tb.Rows.Count;
                fm.Show();
                Assert.False(g.HaveDataViewYn);
                // A Guid in "N" form gives a unique temp name of 32 hex digits, so parallel runs
                // do not collide.
                string file = Path.Combine(Path.GetTempPath(), "aldero-grid-" + Guid.NewGuid().ToString("N") + ".xls");
                g.ExportToExcel(file);
                DataTable sheet = ReadSheet(file);
                // The file is deleted before the assertions, so it goes away even if one of them
                // fails.
                File.Delete(file);
                Assert.Equal(3, sheet.Rows.Count);
                Assert.Equal("王五", sheet.Rows[2]["xm"]);
                // je is compared as text, because the type read back from the sheet need not be
                // decimal.
                Assert.Equal("7", sheet.Rows[2]["je"].ToString());
            }
        }

        /// <summary>
        /// The grid-settings dialog adds a field picked in FieldSelectForm to a form's columns and
        /// deletes it again; FormField and the form's grid follow each save.
        /// </summary>
        [Fact]
        public void GridSetAddsAndRemovesAColumnOfAFormsGrid()
        {
            TestDb.Start();
            const string formName = "PersonForm";
            using (Form fm = new Form())
            using (FieldSelectForm fs = new FieldSelectForm())
            {
                exGrid g = NewGrid(fm, false);
                // One text column is added per field already saved for PersonForm. It is named in
                // lower case and titled with the field name, so cols counts the form's starting
                // columns.
                foreach (DataRow dr in dataClass.FillTable("Select FieldName From FormField Where FormName='" + formName + "'").Rows)
                {
                    GridFunctions.AddCol(g, dr["FieldName"].ToString().ToLower(), dr["FieldName"].ToString(), 60, GridColumnInputType.TextColumm, false);
                }
                int cols = g.ColumnCount;
                fm.Show();
                GridSetForm set = new GridSetForm(formName, g, false, true);
                set.Show();
                // GridSetForm keeps its data class in a private field. The test reads it to reach
                // ExistFields, AddFields and the view of fields.
                GridSetClass setData = (GridSetClass)typeof(GridSetForm).GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(set);

                // 增加栏目: the picker lists attendance fields the form lacks; take the first
                fs.KqXmYn = true;
                fs.ExistFileds = setData.ExistFields;
                fs.Show();
                TreeView tree = (TreeView)fs.Controls["treeView1"];
                // The first node under the kqMonData group is checked, and OK must turn it into
                // exactly one picked field.
                TreeNode node = tree.Nodes["kqMonData"].Nodes[0];
                node.Checked = true;
                Invoke(fs, "OkButton_Click", null, EventArgs.Empty);
                Assert.Single(fs.FieldNames);
                string field = fs.FieldNames[0].FieldName;
                setData.AddFields(fs.FieldNames);
                // Saving must write one FormField row and add the column to the form's grid. That
                // column is named with the lower-cased field and titled with the node's text.
                Invoke(set, "SaveToolStripButton_Click", null, EventArgs.Empty);
                string countSql = "Select Count(*) From FormField Where FormName='" + formName + "' And FieldName='" + field + "'";
                Assert.Equal(1, dataClass.GetIntValue(DbHelp.ExecuteScalar(countSql)));
                Assert.Equal(cols + 1, g.ColumnCount);
                Assert.Equal(node.Text, g.Columns[field.ToLower()].HeaderText);
                Assert.Equal(g.ColumnCount, g.ExColPros.Count);

                // 删除栏目 on that row, then save
                exGrid setGrid = (exGrid)set.Controls["exGrid1"];
                setGrid.ClearSelection();
                // The grid row is located through the data view, on the basis that setGrid rows
                // follow dView's order.
                int row = Enumerable.Range(0, setData.dView.Count).First(i => setData.dView[i]["FieldName"].ToString() == field);
                setGrid.Rows[row].Selected = true;
                Invoke(set, "Del_ToolStripButton_Click", null, EventArgs.Empty);
                Invoke(set, "SaveToolStripButton_Click", null, EventArgs.Empty);
                // After deletion and a second save, the FormField row is gone and the grid is back
                // to its starting width.
                Assert.Equal(0, dataClass.GetIntValue(DbHelp.ExecuteScalar(countSql)));
                Assert.Equal(cols, g.ColumnCount);
                Assert.False(g.Columns.Contains(field));
                set.Close();
            }
        }

        /// <summary>
        /// 表格设置 on 人员排班, 月度考勤表 and 工资表管理: every column the dialog offers is added
        /// and saved, and the screen opened again loads it; the day and count columns cannot be
        /// deleted.
        /// </summary>
        [Fact]
        public void GridSetOffersOnlyColumnsTheScreenLoads()
        {
            TestDb.Start();
            // bxInit.Dw is set before the screens are created.
            bxInit.Dw = new DwTreeClass(true);
            // Every FormField row added below gets an id above this maximum. The finally block
            // deletes exactly those rows, leaving the table as it was.
            int maxId = dataClass.GetIntValue(DbHelp.ExecuteScalar("Select Max(id) From FormField"));
            try
            {
                foreach (Type t in new[] { typeof(kqPaiBanForm), typeof(kqMonDataForm), typeof(GzTablesForm) })
                {
                    List<string> added = new List<string>();
                    // Counts the saved day1 and WillCqDays rows for this screen. The same count
                    // after the dialog shows that a delete on them had no effect.
                    string keptSql = "Select Count(*) From FormField Where FormName='" + t.Name + "' And FieldName In ('day1','WillCqDays')";
                    int kept = dataClass.GetIntValue(DbHelp.ExecuteScalar(keptSql));
                    Form f = (Form)Activator.CreateInstance(t);
                    f.Show();
                    string handler = t == typeof(GzTablesForm) ? "GridSet_ToolStripMenuItem_Click" : "ToolStripMenuItem_GridSet_Click";
                    // Nested Dialogs.Run calls answer the settings dialog and then the field
                    // picker it opens. The picker's handler checks every node of every group and
                    // records each name in lower case. Returning true leaves closing to the form's
                    // own buttons instead of a forced DialogResult.
                    Dialogs.Run(() => Dialogs.Click(f, handler), set =>
                    {
                        Dialogs.Run(() => Dialogs.Click(set, "AddNew_ToolStripButton_Click"), fs =>
                        {
                            foreach (TreeNode g in ((TreeView)fs.Controls["treeView1"]).Nodes)
                                foreach (TreeNode n in g.Nodes)
                                {
                                    n.Checked = true;
                                    added.Add(n.Name.ToLower());
                                }
                            Invoke(fs, "OkButton_Click", null, EventArgs.Empty);
                            return true;
                        });
                        GridSetClass data = Dialogs.Get<GridSetClass>(set, "data");
                        exGrid setGrid = (exGrid)set.Controls["exGrid1"];
                        setGrid.ClearSelection();
                        // Only the day1 and WillCqDays rows are selected, so the delete attempt
                        // targets just the protected columns.
                        for (int i = 0; i < data.dView.Count; i++)
                            setGrid.Rows[i].Selected = data.dView[i]["FieldName"].ToString() == "day1" || data.dView[i]["FieldName"].ToString() == "WillCqDays";
                        // Wrapped in Dialogs.Run, so any message the delete shows is answered and
                        // the handler runs to its end.
                        Dialogs.Run(() => Dialogs.Click(set, "Del_ToolStripButton_Click"));
                        Dialogs.Click(set, "SaveToolStripButton_Click");
                        Dialogs.Click(set, "Exit_ToolStripButton_Click");
                        return true;
                    });
                    f.Close();
                    f.Dispose();
                    Assert.Equal(kept, dataClass.GetIntValue(DbHelp.ExecuteScalar(keptSql)));

                    // the screen opens again with no message
                    Assert.Empty(Dialogs.Run(() => { f = (Form)Activator.CreateInstance(t); f.Show(); }));
                    exGrid grid = Dialogs.Get<exGrid>(f, "exGrid1");
                    foreach (string fd in added)
                    {
                        // Each picked field must appear both as a grid column and as a column of
                        // the loaded data, which proves the screen's query selects it.
                        Assert.True(grid.Columns.Contains(fd) && grid.ExDataView.Table.Columns.Contains(fd), t.Name + " does not load " + fd);
                    }
                    f.Close();
                    f.Dispose();
                }
            }
            finally
            {
                DbHelp.ExecuteNonQuery("Delete From FormField Where id>" + maxId);
            }
        }

        /// <summary>
        /// The header clicks as a user makes them: a left click selects the column, so its right
        /// click offers 列样式设置; a right click on the top-left corner shows the grid's menu.
        /// </summary>
        [Fact]
        public void HeaderClicksSelectAColumnAndShowTheHeaderMenus()
        {
            using (Form fm = new Form())
            {
                exGrid g = NewGrid(fm, false);
                g.ExDataView = PayTable().DefaultView;
                fm.Show();
                // as ShowGridClass builds them
                foreach (DataGridViewColumn c in g.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Row -1 is the header row, so this is the header cell of the je column. Clicks
                // land 5 pixels inside it.
                Rectangle head = g.GetCellDisplayRectangle(1, -1, false);
                foreach (string ev in new[] { "OnMouseDown", "OnMouseUp" })
                    Mouse(g, ev, MouseButtons.Left, head.X + 5, head.Y + 5);
                Assert.Equal(new[] { g.Columns[1] }, g.SelectedColumns.Cast<DataGridViewColumn>());
                // A right button release over the selected column's header must open
                // GridHeaderMenu with 列样式设置 enabled.
                Mouse(g, "OnMouseUp", MouseButtons.Right, head.X + 5, head.Y + 5);
                Assert.True(Dialogs.Get<ContextMenuStrip>(g, "GridHeaderMenu").Visible);
                Assert.True(Dialogs.Get<ToolStripMenuItem>(g, "ColSetToolStripMenuItem").Enabled);
                Dialogs.Get<ContextMenuStrip>(g, "GridHeaderMenu").Close();
                // x = 2 lies left of the first column, inside the top-left corner cell at header
                // height, where GridAllSetMenu must open.
                Mouse(g, "OnMouseUp", MouseButtons.Right, 2, head.Y + 5);
                Assert.True(Dialogs.Get<ContextMenuStrip>(g, "GridAllSetMenu").Visible);
                Dialogs.Get<ContextMenuStrip>(g, "GridAllSetMenu").Close();
            }
        }

        /// <summary>
        /// A wide grid scrolled to its last column by the keyboard: the 合计 row follows, so each
        /// total stays under its own column.
        /// </summary>
        [Fact]
        public void SumRowFollowsTheGridScrolledSideways()
        {
            // Twelve 80-pixel columns make 960 pixels, far wider than the 380-pixel grid, so
            // moving right forces a horizontal scroll.
            using (Form fm = new Form { Width = 400, Height = 300 })
            {
                exGrid g = new exGrid { Width = 380, Height = 200, AllowUserToAddRows = false };
                fm.Controls.Add(g);
                for (int i = 0; i < 12; i++)
                    GridFunctions.AddCol(g, "je" + i, "金额" + i, 80, GridColumnInputType.Decimal, false);
                g.RowCount = 3;
                g.exAddSumGrid(new[] { "je0" });
                fm.Show();
                g.CurrentCell = g[0, 0];
                // Eleven Right keys move the current cell from column 0 to column 11, the last
                // one.
                for (int i = 0; i < 11; i++)
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new KeyEventArgs(Keys.Right) });
                // A hit test just right of the row headers on the header row finds the first
                // column still shown after scrolling.
                int first = g.HitTest(g.RowHeadersWidth + 1, 1).ColumnIndex;
                Assert.True(first > 0);
                // Sum-grid columns shown must be exactly first through 11; for example, first = 8
                // gives 8, 9, 10, 11.
                Assert.Equal(Enumerable.Range(first, 12 - first), g.exSumGrid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.Index));
            }
        }

        /// <summary>
        /// A bound, non-virtual grid over tb with the xm and je columns, shown so that its cells
        /// can be clicked and edited.
        /// </summary>
        static exGrid PayGrid(Form fm, DataTable tb)
        {
            exGrid g = NewGrid(fm, false);
            g.AutoGenerateColumns = false;
            GridFunctions.AddCol(g, "xm", "姓名", 80, GridColumnInputType.TextColumm, false);
            GridFunctions.AddCol(g, "je", "金额", 80, GridColumnInputType.Decimal, false);
            g.ExDataView = tb.DefaultView;
            fm.Show();
            return g;
        }

        /// <summary>
        /// Ctrl+C on two cells of a row and Ctrl+V on another row, as the keys reach the grid:
        /// both cells are pasted, and no cell is left in an edit.
        /// </summary>
        [Fact]
        public void CtrlCAndCtrlVCopyAndPasteCells()
        {
            using (Form fm = new Form())
            {
                DataTable tb = PayTable();
                exGrid g = PayGrid(fm, tb);
                g.CurrentCell = g[0, 0];
                // Selects row 0's two cells, with (0, 0) current.
                g[1, 0].Selected = true;
                foreach (Keys k in new[] { Keys.C, Keys.V })
                {
                    // 0x100 is the Windows key-down message. The message and Control plus the key
                    // go through ProcessCmdKey the way a real key press reaches the grid.
                    Message m = Message.Create(g.Handle, 0x100, (IntPtr)k, IntPtr.Zero);
                    typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { m, Keys.Control | k });
                    // The current cell moves after each key, so Ctrl+C copies from row 0 and
                    // Ctrl+V pastes at row 2.
                    g.CurrentCell = g[0, 2];
                }
                // Pasting must leave no cell in edit mode, and row 2 must hold both copied values.
                Assert.False(g.IsCurrentCellInEditMode);
                Assert.Equal("张三", tb.Rows[2]["xm"]);
                Assert.Equal(10.5m, tb.Rows[2]["je"]);
            }
        }

        /// <summary>
        /// Escape in a cell's edit box ends the edit, and the grid has the focus again for the
        /// next keys.
        /// </summary>
        [Fact]
        public void EscapeEndsAnEditAndTheGridTakesTheKeys()
        {
            using (Form fm = new Form())
            {
                exGrid g = PayGrid(fm, PayTable());
                g.Focus();
                g.CurrentCell = g[0, 1];
                g.BeginEdit(true);
                Control box = g.EditingControl;
                Assert.True(box.Focused);
                // Escape goes to the edit box's ProcessDialogKey, the route a key pressed inside
                // the editing control takes.
                Invoke(box, "ProcessDialogKey", Keys.Escape);
                Assert.False(g.IsCurrentCellInEditMode);
                Assert.True(g.Focused);
            }
        }

        /// <summary>
        /// A digit typed into a combo cell picks that item, also when a text cell was edited
        /// since the last combo cell.
        /// </summary>
        [Fact]
        public void DigitPicksAComboItemAfterATextCellWasEdited()
        {
            using (Form fm = new Form())
            {
                DataTable tb = new DataTable();
                tb.Columns.Add("xm", typeof(string));
                tb.Columns.Add("xb", typeof(short));
                tb.Rows.Add("张三", (short)1);
                exGrid g = NewGrid(fm, false);
                g.AutoGenerateColumns = false;
                GridFunctions.AddCol(g, "xm", "姓名", 80, GridColumnInputType.TextColumm, false);
                GridFunctions.AddCol(g, "xb", "性别", 80, GridColumnInputType.comboCol, false);
                // The combo column maps 1 to 男 and 2 to 女, stored in a short column.
                GridFunctions.SetComboCol((DataGridViewComboBoxColumn)g.Columns[1], g.ExColPros[1], new Dictionary<short, string> { { 1, "男" }, { 2, "女" } });
                g.ExDataView = tb.DefaultView;
                fm.Show();
                // 女 in the combo cell, a name in the text cell, then 男 again
                foreach (char key in "2X1")
                {
                    g.CurrentCell = g[key == 'X' ? 0 : 1, 0];
                    g.BeginEdit(true);
                    // The key press goes to the editing control itself, as typing would.
                    Invoke(g.EditingControl, "OnKeyPress", new KeyPressEventArgs(key));
                    Assert.True(g.EndEdit());
                }
                Assert.Equal((short)1, tb.Rows[0]["xb"]);
            }
        }

        /// <summary>
        /// A column selected by its header's click is counted and summed in the status strip.
        /// </summary>
        [Fact]
        public void StatusStripCountsAndSumsASelectedColumn()
        {
            using (Form fm = new Form())
            {
                DataTable tb = PayTable();
                exGrid g = PayGrid(fm, tb);
                g.exAddStatusStrip();
                g.exAutoSumSelectCellsYn = true;
                Rectangle head = g.GetCellDisplayRectangle(1, -1, false);
                // A left click on the je header selects that column: three cells whose sum is
                // 19.5, shown in "N" format.
                foreach (string ev in new[] { "OnMouseDown", "OnMouseUp" })
                    Mouse(g, ev, MouseButtons.Left, head.X + 5, head.Y + 5);
                Assert.Equal("计数=3", g.exGridStatusStrip.Items["toolStripStatusLabel_ShowCount"].Text);
                Assert.Equal("求和=" + 19.5m.ToString("N"), g.exGridStatusStrip.Items["toolStripStatusLabel_ShowSum"].Text);

                // fifty cells or more are summed once the selection settles, on the grid's thread
                for (int i = 0; i < 60; i++) tb.Rows.Add("人" + i, 1m);
                ToolStripItem sum = g.exGridStatusStrip.Items["toolStripStatusLabel_ShowSum"];
                Rectangle name = g.GetCellDisplayRectangle(0, -1, false);
                System.Threading.Thread writer = null;
                // Records the thread that last changed the sum label's text, to check that the sum
                // is written on the test's own thread.
                sum.TextChanged += (s, e) => writer = System.Threading.Thread.CurrentThread;
                // Messages are pumped in 10 ms rounds, for at most 160 rounds, until the label
                // reads 0.00. The name column's header is clicked at round 60, after a pause with
                // messages pumped.
                for (int i = 0; i < 160 && sum.Text != "求和=0.00"; i++)
                {
                    // the user waits a moment, then clicks the name column's header
                    if (i == 60)
                        foreach (string ev in new[] { "OnMouseDown", "OnMouseUp" })
                            Mouse(g, ev, MouseButtons.Left, name.X + 5, name.Y + 5);
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                Assert.Equal("计数=63", g.exGridStatusStrip.Items["toolStripStatusLabel_ShowCount"].Text);
                Assert.Equal("求和=0.00", sum.Text);
                Assert.Same(System.Threading.Thread.CurrentThread, writer);
            }
        }

        /// <summary>
        /// A column selected by its header's click, then a cell clicked: Delete clears that cell
        /// only.
        /// </summary>
        [Fact]
        public void DeleteAfterAColumnThenACellClickClearsTheCellOnly()
        {
            using (Form fm = new Form())
            {
                DataTable tb = PayTable();
                exGrid g = PayGrid(fm, tb);
                // Row -1 clicks the je header, selecting the column. Row 0 then clicks cell (0,
                // 0).
                foreach (int row in new[] { -1, 0 })
                {
                    Rectangle r = g.GetCellDisplayRectangle(row == -1 ? 1 : 0, row, false);
                    foreach (string ev in new[] { "OnMouseDown", "OnMouseUp" })
                        Mouse(g, ev, MouseButtons.Left, r.X + 5, r.Y + 5);
                }
                // Delete must clear only the clicked name cell. Every je value stays as it was,
                // although that column had been selected.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new KeyEventArgs(Keys.Delete) });
                Assert.Equal(DBNull.Value, tb.Rows[0]["xm"]);
                Assert.Equal(new object[] { 10.5m, 2m, 7m }, tb.Rows.Cast<DataRow>().Select(r => r["je"]));
            }
        }

        /// <summary>
        /// After a message box (读入人员 shows one) a click on a cell gives the grid the focus, so
        /// what is typed next goes into the cell.
        /// </summary>
        [Fact]
        public void ACellClickAfterAMessageBoxGivesTheGridTheKeys()
        {
            using (Form fm = new Form())
            {
                exGrid g = PayGrid(fm, PayTable());
                g.Focus();
                // The message box is answered automatically, so the test continues with focus back
                // on the form.
                Dialogs.Run(() => MessageBox.Show("共读入 0 条记录!"));
                Rectangle r = g.GetCellDisplayRectangle(1, 1, false);
                // A mouse press on cell (1, 1) alone must give the grid the focus.
                Mouse(g, "OnMouseDown", MouseButtons.Left, r.X + 5, r.Y + 5);
                Assert.True(g.Focused);
            }
        }

        /// <summary>
        /// 复制 on a block of two rows and 粘贴 one row lower: both rows are pasted.
        /// </summary>
        [Fact]
        public void CopyAndPasteMenusTakeABlockOfRows()
        {
            using (Form fm = new Form())
            {
                DataTable tb = PayTable();
                exGrid g = PayGrid(fm, tb);
                g.CurrentCell = g[0, 0];
                // With (0, 0) current, these three selections make a 2 × 2 block over rows 0 and
                // 1.
                foreach (Point p in new[] { new Point(1, 0), new Point(0, 1), new Point(1, 1) }) g[p.X, p.Y].Selected = true;
                Invoke(g, "CopyToolStripMenuItem_Click", null, EventArgs.Empty);
                g.CurrentCell = g[0, 1];
                // Pasting the block at row 1 fills rows 1 and 2. Row 2 gets 李四, 2, the values row
                // 1 had when copied, not the 张三 just pasted over it.
                Invoke(g, "PasteToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(new object[] { "张三", "张三", "李四" }, tb.Rows.Cast<DataRow>().Select(r => r["xm"]));
                Assert.Equal(new object[] { 10.5m, 10.5m, 2m }, tb.Rows.Cast<DataRow>().Select(r => r["je"]));
                // a paste that the grid's pasting handler cancels leaves the cells as they were
                g.exGridPasting += (object s, int c, int r, string v, ref bool cancel) => cancel = true;
                g.CurrentCell = g[0, 2];
                Invoke(g, "PasteToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal("李四", tb.Rows[2]["xm"]);
            }
        }

        /// <summary>
        /// Looks the method up on Control and invokes it on c. Reflection calls a virtual method
        /// through c's override, so exGrid's own mouse handling runs. The event has one click and
        /// no wheel delta.
        /// </summary>
        static void Mouse(Control c, string ev, MouseButtons b, int x, int y)
        {
            typeof(Control).GetMethod(ev, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new MouseEventArgs(b, 1, x, y, 0) });
        }
    }
}
