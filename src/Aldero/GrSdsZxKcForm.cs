/*
 * A form for viewing and editing a year's rows for the current bxInit.Dw selection in an exGrid
 * bound to the DataView owned by a GrSdsZxKcClass instance. Form_Load registers ShowData as the
 * callback run after the Dw selection changes, fills the year list, builds the grid, and only then
 * clears InitYn and loads. ShowData is the single reload path, reached from load, a year change, a
 * Dw change and the advanced filter. Before reloading, and again on closing, it offers to save
 * pending changes. A cell edit recalculates its own row through CalcSds, except while
 * BatchChangeValueYn is set around the bulk append and bulk calculation.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Aldero.BaseData;

namespace Aldero
{
    /// <summary>
    /// 个人所得税附加专项扣除
    /// </summary>
    public partial class GrSdsZxKcForm : Form
    {
        /// <summary>
        /// The same layout file name is given to GrSdsZxKcClass and to FillGridFromReport, so the
        /// data object and the grid columns use one layout.
        /// </summary>
        private const string GridViewFile = "个人所得税专项扣除.xml";
        /// <summary>
        /// Filter text passed to LoadData on every reload; set by ShowFilterAdv and kept across
        /// year and Dw changes.
        /// </summary>
        private string AdvFilterSql = "";
        /// <summary>
        /// While true, ShowData does nothing, so a SelectedIndexChanged raised while the year list
        /// is filled cannot reach zxkc.LoadData before InitGrid has created zxkc.
        /// </summary>
        private bool InitYn = true;
        private GrSdsZxKcClass zxkc;

        public GrSdsZxKcForm()
        {
            InitializeComponent();
        }

        private void GrSdsZxKcForm_Load(object sender, EventArgs e)
        {
            // Removed again in FormClosing, so the shared bxInit.Dw no longer calls into this form
            // after it closes.
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = DwTreeView;
            commonClass.FillYearCombo(YearToolStripComboBox.ComboBox);
            InitGrid();
            // Cleared only after InitGrid, so the first real load below runs against a built grid.
            InitYn = false;
            ShowData();
        }

        private void InitGrid()
        {
            zxkc = new GrSdsZxKcClass(GridViewFile);
            zxkc.MyGrid = exGrid1;
            exGrid1.AutoGenerateColumns = false;
            ShowGridClass g = new ShowGridClass();
            g.TableName = zxkc.TableName;
            g.FillGridFromReport(GridViewFile, ref exGrid1, zxkc.Tbl, null, true);
            exGrid1.ExDataView = zxkc.dView;
            exGrid1.exCheckDataYn = true;
            exGrid1.ExFindDefColName = "xm";
            // The sum row covers only the fields that zxkc reports as summable.
            exGrid1.exAddSumGrid(zxkc.GetSumFields());
            exGrid1.exAddStatusStrip();
            exGrid1.exAutoSumSelectCellsYn = true;
            dataClass.ViewSort(exGrid1.ExDataView);
        }

        private void ShowData()
        {
            // With no Dw key chosen nothing is loaded, and the grid keeps its previous rows.
            if (!InitYn && bxInit.Dw.CurrentKey != null)
            {
                // Asked before LoadData replaces the rows for the new year, Dw or filter, so
                // pending edits can still be written.
                if (zxkc.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                }
                zxkc.LoadData(dataClass.GetIntValue(YearToolStripComboBox.Text), bxInit.Dw.CurrentDwCode, AdvFilterSql);
                commonClass.ShowInfo(exGrid1);
                // Totals are recomputed after each load because the row set has changed.
                exGrid1.exCalcAllColSum();
            }
        }

        private void AppendFromJbxx()
        {
            if (bxInit.Dw.CurrentKey != null)
            {
                // The flag makes exGrid1_CellValueChanged skip the per-row CalcSds for every value
                // the append writes. It is reset afterwards so manual edits recalculate again.
                exGrid1.BatchChangeValueYn = true;
                int num = zxkc.AppendFromJbxx();
                exGrid1.BatchChangeValueYn = false;
                MessageBox.Show("共追加了" + num.ToString() + "条记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                commonClass.ShowInfo(exGrid1);
            }
        }

        private void SaveData()
        {
            // Clearing the current cell ends its edit so the typed value reaches the row before
            // zxkc.SaveData.
            exGrid1.CurrentCell = null;
            zxkc.SaveData();
        }

        private void ShowFilterAdv()
        {
            FilterAdv f = new FilterAdv();
            f.ShowDialog();
            AdvFilterSql = f.FilterSql;
            // The list is reloaded only when the dialog reports OkYn.
            if (f.OkYn)
            {
                ShowData();
            }
            // Disposed by hand because a form shown with ShowDialog is not disposed when it
            // closes.
            f.Dispose();
        }

        private void YearToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(DwToolStripButton, DwTreeView);
        }

        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any toolbar click hides the DwTreeView drop-down opened by DwToolStripButton.
            DwTreeView.Visible = false;
        }

        private void AppenToolStripButton_Click(object sender, EventArgs e)
        {
            AppendFromJbxx();
        }

        private void AutoCalcToolStripButton_Click(object sender, EventArgs e)
        {
            // The same batch flag as in AppendFromJbxx, so CalcSdsAll's writes do not each trigger
            // CalcSds again.
            exGrid1.BatchChangeValueYn = true;
            zxkc.CalcSdsAll();
            exGrid1.BatchChangeValueYn = false;
            exGrid1.exCalcAllColSum();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            zxkc.DeleteRows(exGrid1);
            exGrid1.exCalcAllColSum();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }

        private void FilterAdvToolStripButton_Click(object sender, EventArgs e)
        {
            ShowFilterAdv();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void exGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row. Batch operations skip the check because they do their
            // own calculation.
            if (e.RowIndex > -1 && !exGrid1.BatchChangeValueYn)
            {
                // The grid row index is used directly in dView, which holds because the grid's
                // ExDataView is zxkc.dView.
                DataRowView drv = zxkc.dView[e.RowIndex];
                zxkc.CalcSds(drv);
                // Commits the recalculated row to the table at once.
                drv.EndEdit();
            }
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancels the default error dialog; the bad value is not committed.
            e.Cancel = true;
        }

        private void GrSdsZxKcForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (zxkc.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            bxInit.Dw.dw_after = null;
            zxkc = null;
        }
    }
}
