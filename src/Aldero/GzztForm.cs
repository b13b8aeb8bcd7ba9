/*
 * Lets the user edit the items of one salary account set in a virtual-mode grid whose values live
 * in a data object's DataView. On Load, init builds that data object for GzztBh, copies ztYyYn
 * into it and lays out the grid from an XML layout file. The grid reads and writes cells through
 * dView by row index, using the GridFields list. Toolbar buttons add, delete and save through the
 * data object, and double-clicking the formula column opens a formula editor. On close the form
 * offers to save if the data reports changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObvoTra;

namespace Aldero
{
    public partial class GzztForm : Form
    {
        /// <summary>
        /// Read only in init during Load, so callers must set this and ztYyYn before the form is
        /// shown.
        /// </summary>
        public int GzztBh { get; set; }
        public bool ztYyYn = false;
        private const string GridViewFile = "工资账套项目.xml";
        private const string jsgsGridViewFile = "计算公式表格.xml";
        private Aldero.BaseData.GzztDataClass data;
        /// <summary>
        /// Maps grid columns to table fields; the CellValueNeeded and CellValuePushed handlers
        /// index it, so initGrid must fill it before the grid asks for values.
        /// </summary>
        private List<string> GridFields;
        public GzztForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here: data must exist and carry ztYyYn before initGrid reads data.Tbl and
        /// data.dView.
        /// </summary>
        private void init()
        {
            Icon = Properties.Resources._205;
            data = new Aldero.BaseData.GzztDataClass(GzztBh);
            data.ztYyYn = this.ztYyYn;
            initGrid();
        }
        private void initGrid()
        {
            Dictionary<string, GridColumnInputType> columnInputTypes = new Dictionary<string, GridColumnInputType>();
            // The start and end date columns take year-month input instead of free text.
            columnInputTypes.Add("gzztfieldstartdate", GridColumnInputType.yyyymmColumn);
            columnInputTypes.Add("gzztfieldenddate", GridColumnInputType.yyyymmColumn);
            //用xml生成表格格式
            exGrid1.AutoGenerateColumns = false;
            ShowGridClass tool = new ShowGridClass();
            tool.FillGridFromReport(GridViewFile, ref exGrid1, data.Tbl, columnInputTypes, true);
            exGrid1.ExDataView = data.dView;
            exGrid1.exCheckDataYn = true;
            exGrid1.PasteYn = false;
            //特殊的需要修改
            if (exGrid1.Columns.Contains("title"))
            {
                exGrid1.Columns["title"].ReadOnly = true;
            }
            if (exGrid1.Columns.Contains("gzFieldLb"))
            {
                exGrid1.Columns["gzFieldLb"].ReadOnly = true;
            }
            if (exGrid1.Columns.Contains("jsgsTxt"))
            {
                exGrid1.Columns["jsgsTxt"].ReadOnly = true;
            }
            if (exGrid1.Columns.Contains("xsNum"))
            {
                exGrid1.Columns["xsNum"].ReadOnly = true;
            }
            // Built after all columns are final, so it matches the grid's column order.
            GridFields = GridFunctions.FillGridFieldLst(exGrid1, data.Tbl);
            exGrid1.exCanFilterYn = false;
            data.MyGrid = exGrid1;
        }
        #region temp
        private void AddNew()
        {
            data.AddNew();
            // A virtual-mode grid has no data source, so after adding a row its RowCount is set by
            // hand to the view's count; without this the new row would not appear.
            exGrid1.RowCount = data.dView.Count;
        }
        private void Delete()
        {
            data.DeleteRows(exGrid1);
        }
        private void SaveData()
        {
            // Clearing the current cell ends any open edit, so the pending value is pushed into
            // dView before saving.
            exGrid1.CurrentCell = null;
            data.SaveData();
        }
        #endregion
        /// <summary>
        /// 表格取值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exGrid1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridFunctions.GridCellValueNeeded(exGrid1, e, data.dView, GridFields);
        }
        /// <summary>
        /// 表格赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exGrid1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridFunctions.GridCellValuePushed(exGrid1, e, data.dView, GridFields);
        }
        /// <summary>
        /// 编辑公式
        /// </summary>
        /// <param name="drv"></param>
        private void EditJsgs(DataRowView drv)
        {
            // Only rows whose gzkmLb equals 2 can take a formula; any other row just shows a
            // notice.
            if (DataClass.GetIntValue(drv["gzkmLb"]) == 2)
            {
                Aldero.frmGzJsgs frmGzJsgs = new Aldero.frmGzJsgs();
                frmGzJsgs.Text = "计算公式:" + drv["title"].ToString();
                frmGzJsgs.gzzt = this.data;
                Int32 intIndex = exGrid1.CurrentCell.RowIndex;
                // The dialog starts from the cell's formatted value, which for this column is the
                // text CellFormatting produces through data.FieldToTitle.
                frmGzJsgs.gsTxt = exGrid1.CurrentCell.FormattedValue.ToString();
                frmGzJsgs.gsField = drv["gzField"].ToString();
                //新增字段
                if (drv["NotLessZeroYn"] != DBNull.Value)
                {
                    frmGzJsgs.NotLessZeroYn = DataClass.GetBoolValue(drv["NotLessZeroYn"]);
                }
                else
                {
                    frmGzJsgs.NotLessZeroYn = true;
                }
                frmGzJsgs.jsgsSxh = DataClass.GetIntValue(drv["jsgsSxh"]);
                frmGzJsgs.ShowDialog();
                // When gsRealValue is null, the cell, NotLessZeroYn and jsgsSxh are all left as
                // they were.
                if (frmGzJsgs.gsRealValue != null)
                {
                    exGrid1.CurrentCell.Value = frmGzJsgs.gsRealValue;
                    drv["NotLessZeroYn"] = frmGzJsgs.NotLessZeroYn;
                    drv["jsgsSxh"] = frmGzJsgs.jsgsSxh;
                }
                frmGzJsgs.Dispose();
            }
            else
            {
                MessageBox.Show("只有计算项才能编辑公式!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        /// <summary>
        /// 窗体载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GzztForm_Load(object sender, EventArgs e)
        {
            init();
        }

        private void exGrid1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header cells have index -1 and are ignored.
            if (e.ColumnIndex != -1 && e.RowIndex >= 0)
            {
                if (exGrid1.Columns[e.ColumnIndex].Name.ToLower() == "jsgstxt")
                {
                    EditJsgs(data.dView[e.RowIndex]);
                }
            }
        }
        private void exGrid1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < 0) return;
            string strField = exGrid1.Columns[e.ColumnIndex].Name.ToLower();
            // Formula text holds field names; for display it is turned into titles by the data
            // object, and the returned error list is not used.
            if (strField == "jsgstxt"
                || strField == "jsgstj")
            {
                string strJsgs = e.Value.ToString();
                List<string> Errmsg = null;
                e.Value = data.FieldToTitle(strJsgs, ref Errmsg);
                e.FormattingApplied = true;
            }
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            AddNew();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            Delete();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void exGrid1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Each time a row is entered, the data object decides whether that whole row is
            // read-only.
            if (e.RowIndex >= 0)
            {
                DataGridViewRow r = exGrid1.Rows[e.RowIndex];
                DataRowView drv = data.dView[e.RowIndex];
                r.ReadOnly = data.GetReadOnlyYn(drv);
            }
        }

        /// <summary>
        /// Reopens these four columns after a row has been made read-only, so sequence, date range
        /// and visibility stay editable on every row.
        /// </summary>
        private void exGrid1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            string strField = exGrid1.Columns[e.ColumnIndex].Name.ToLower();
            string[] fields = { "xh", "gzztfieldstartdate"
                                ,"gzztfieldenddate","visible"};
            if (fields.Contains(strField))
            {
                exGrid1[e.ColumnIndex, e.RowIndex].ReadOnly = false;
            }
        }

        private void GzztForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Yes saves and No closes without saving; the close is never cancelled.
            if (data.DataChangeYn == true)
            {
                if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                }
            }
            data = null;
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event stops the grid's default error dialog, and Cancel cancels the
            // operation that failed.
            e.Cancel = true;
        }
    }
}
