/*
 * Edits attendance shift definitions in a grid bound to the view held by a kqBanCiClass instance,
 * which also adds, deletes and saves the rows. On load, per-column input rules are set before the
 * view is bound to the grid. Editing a start, end or break time makes the shift's standard working
 * hours be rewritten, and that column is shown in hours through cell formatting. Closing with
 * unsaved changes offers to save, then drops the data object.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Aldero.BaseData;
using ObvoTra;

namespace Aldero
{
    /// <summary>
    /// 考勤班次设置
    /// </summary>
    public partial class BanCiSetForm : Form
    {
        kqBanCiClass bc = new kqBanCiClass();

        public BanCiSetForm()
        {
            InitializeComponent();
        }

        private void BanCiSetForm_Load(object sender, EventArgs e)
        {
            initGrid();
        }

        private void initGrid()
        {
            foreach (DataGridViewColumn col in exGrid1.Columns)
            {
                // One property object is added per column, in column order, so the n-th entry
                // matches the n-th column. Every column other than the date columns and banCiName,
                // including banCiCode and WorkingHours, gets integer input of at most 5
                // characters.
                exGrid.exColPropertyClass cp = new exGrid.exColPropertyClass();
                if (col is exDateColumn)
                {
                    cp.ColumnInputType = GridColumnInputType.DateColumn;
                }
                else if (col.Name == "banCiName")
                {
                    cp.ColMaxLength = 20;
                }
                else
                {
                    cp.ColumnInputType = GridColumnInputType.intCol;
                    cp.ColMaxLength = 5;
                }
                exGrid1.ExColPros.Add(cp);
            }
            exGrid1.ExDataView = bc.dView;
            bc.MyGrid = exGrid1;
            exGrid1.exCheckDataYn = true;
        }

        private void SaveData()
        {
            // Clearing the current cell ends any edit in progress before the save.
            exGrid1.CurrentCell = null;
            bc.SaveData();
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            bc.AddNew();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            bc.DeleteRows(exGrid1);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 上下班时间或休息时间改动后重算标准工时
        /// </summary>
        private void exGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Row -1 is the header, and indexes at or past dView.Count are skipped so dView is
            // never indexed out of range.
            if (e.RowIndex > -1 && e.RowIndex < bc.dView.Count)
            {
                string name = exGrid1.Columns[e.ColumnIndex].Name;
                if (name.StartsWith("StartTime") || name.StartsWith("EndTime") || name.StartsWith("BreakTime"))
                {
                    bc.WriteWorkingHours(bc.dView[e.RowIndex]);
                }
            }
        }

        /// <summary>
        /// 标准工时以分钟保存，按小时显示
        /// </summary>
        private void exGrid1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // The stored value is replaced by the result of bc.GetHours, and setting
            // FormattingApplied keeps the grid from formatting it again.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && e.RowIndex < bc.dView.Count && exGrid1.Columns[e.ColumnIndex].Name == "WorkingHours")
            {
                e.Value = bc.GetHours(bc.dView[e.RowIndex]);
                e.FormattingApplied = true;
            }
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling this event keeps the grid from showing its default error dialog for bad
            // input.
            e.Cancel = true;
        }

        private void BanCiSetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bc.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                SaveData();
            bc.DataChangeYn = false;
            bc = null;
        }
    }
}
