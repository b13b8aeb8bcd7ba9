using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Aldero;
using ObvoTra;
using Xunit;

namespace Aldero.Tests
{
    public class GridTests
    {
        static DataTable PayTable()
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("xm", typeof(string));
            tb.Columns.Add("je", typeof(decimal));
            tb.Rows.Add("张三", 10.5m);
            tb.Rows.Add("李四", 2m);
            tb.Rows.Add("王五", 7m);
            tb.AcceptChanges();
            return tb;
        }

        static exGrid NewGrid(Form fm, bool virtualYn)
        {
            exGrid g = new exGrid();
            g.AllowUserToAddRows = false;
            g.VirtualMode = virtualYn;
            g.Dock = DockStyle.Fill;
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
                g.CellValueNeeded += (s, e) => GridFunctions.GridCellValueNeeded(g, e, tb.DefaultView, fields);
                g.CellValuePushed += (s, e) => GridFunctions.GridCellValuePushed(g, e, tb.DefaultView, fields);
                for (int n = 0; n < 2; n++)
                {
                    // a reload clears and rebuilds the columns
                    g.RowCount = 0;
                    g.Columns.Clear();
                    GridFunctions.AddCol(g, "xm", "姓名", 80, GridColumnInputType.TextColumm, true);
                    GridFunctions.AddCol(g, "je", "金额", 80, GridColumnInputType.Decimal, false);
                    GridFunctions.AddCol(g, "memo", "备注", 80, GridColumnInputType.TextColumm, false);
                    g.ExDataView = tb.DefaultView;
                    fields = GridFunctions.FillGridFieldLst(g, tb);
                }
                fm.Show();
                Assert.Equal(g.ColumnCount, g.ExColPros.Count);
                Assert.Equal(GridColumnInputType.Decimal, g.ExColPros[1].ColumnInputType);
                Assert.Null(fields[2]);
                Assert.Equal(3, g.RowCount);
                Assert.Equal("李四", g[0, 1].Value);
                g[1, 1].Value = 9.5m;
                Assert.Equal(9.5m, tb.Rows[1]["je"]);
                // a filter shrinks the rows the grid draws
                GridFunctions.GridFilter(g, "je > 8");
                Assert.Equal(2, g.RowCount);
                Assert.Equal("李四", g[0, 1].Value);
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
                Assert.True(g.BeginEdit(true));
                exDateTimePt pt = Assert.IsType<exDateTimePt>(g.EditingControl);
                Assert.Equal(new DateTime(2023, 1, 2), pt.Value);
                pt.Value = new DateTime(2024, 3, 5);
                Assert.True(g.EndEdit());
                Assert.Equal(new DateTime(2024, 3, 5), tb.Rows[0]["rq"]);
            }
        }
    }
}
