/*
 * Lists people with their department and salary account set in a grid where only the account-set
 * column can be edited, either cell by cell or in a batch for the selected rows, and then saved
 * through RelevanceClass. Load creates the RelevanceClass instance, builds the grid on its table
 * and view, loads the first data, and assigns ShowData to bxInit.Dw.dw_after along with the tree
 * to DwTree. Every reload passes the stored advanced filter. Reloading and closing both offer to
 * save pending changes first. Closing also clears the callback and drops the data object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Aldero.BaseData;
using Aldero.BxStruct;

namespace Aldero
{
    /// <summary>
    /// 账套关联人员
    /// </summary>
    public partial class RelevanceForm : Form
    {
        /// <summary>
        /// Holds the grid's table, view and change flag. It is set to null in FormClosing, so any
        /// method here that uses it would throw if run after closing starts.
        /// </summary>
        private RelevanceClass rel;
        /// <summary>
        /// Text from the last advanced-filter dialog, passed to every LoadData. It is overwritten
        /// even when the dialog is cancelled.
        /// </summary>
        private string AdvFilterSql = "";

        public RelevanceForm()
        {
            InitializeComponent();
        }

        private void RelevanceForm_Load(object sender, EventArgs e)
        {
            // Must be created before InitGrid, which reads rel.Tbl, adds a column to it and binds
            // rel.dView.
            rel = new RelevanceClass();
            InitGrid();
            ShowData();
            GzCommonClass.FillGzztCombox(Gzzt_ToolStripComboBox.ComboBox, false);
            // Set after the first ShowData, so the shared object calls back into this form only
            // once the grid exists.
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = DwTreeView;
        }

        private void InitGrid()
        {
            exGrid1.AutoGenerateColumns = false;
            List<SimpleColFieldInfo> cols = new List<SimpleColFieldInfo>();
            cols.Add(new SimpleColFieldInfo { FieldName = "xm", Title = "姓名", ColWidth = 10 });
            cols.Add(new SimpleColFieldInfo { FieldName = "sfzhm", Title = "身份证号码", ColWidth = 20 });
            cols.Add(new SimpleColFieldInfo { FieldName = "dwcode", Title = "部门", ColWidth = 16 });
            cols.Add(new SimpleColFieldInfo { FieldName = "ztbh", Title = "工资账套", ColWidth = 16 });
            // the department column comes with the first LoadData; the grid needs it before
            rel.Tbl.Columns.Add("dwCode", typeof(short));
            ShowGridClass sg = new ShowGridClass();
            // The department dictionary is keyed by short, matching the short-typed column added
            // above, so codes can be shown as names in a combo column.
            Dictionary<string, Dictionary<short, string>> combos = rel.SpecialComboxCols();
            combos.Add("dwcode", dataClass.GetDwDicts());
            sg.SpecialComboxCols = combos;
            sg.FillGridFromSimpleFieldList(ref exGrid1, rel.Tbl, cols);
            foreach (DataGridViewColumn col in exGrid1.Columns)
            {
                // Locks every column except the account set, the only value this form edits.
                col.ReadOnly = col.Name != "ztbh";
            }
            exGrid1.ExFindDefColName = "xm";
            exGrid1.ExDataView = rel.dView;
            exGrid1.exAddStatusStrip();
            rel.MyGrid = exGrid1;
            dataClass.ViewSort(exGrid1.ExDataView);
        }

        private void ShowData()
        {
            // With no current department key nothing is loaded and no save prompt appears.
            if (bxInit.Dw.CurrentKey != null)
            {
                // Offers to save before LoadData for the new department, since reloading proceeds
                // whichever answer is given.
                if (rel.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                }
                rel.LoadData(bxInit.Dw.CurrentDwCode, AdvFilterSql);
                commonClass.ShowInfo(exGrid1);
            }
        }

        /// <summary>
        /// 选中行成批设为所选账套
        /// </summary>
        private void BatchSet()
        {
            if (Gzzt_ToolStripComboBox.ComboBox.SelectedValue == null)
            {
                return;
            }
            // The selected value is stored as a short, the same type used for the account-set
            // field across the batch.
            short ztbh = Convert.ToInt16(Gzzt_ToolStripComboBox.ComboBox.SelectedValue);
            // The flag stays raised for the whole loop and is lowered once all selected rows are
            // written.
            exGrid1.BatchChangeValueYn = true;
            foreach (DataGridViewRow row in exGrid1.SelectedRows)
            {
                DataRowView drv = (DataRowView)row.DataBoundItem;
                drv["ztbh"] = ztbh;
                // Commits each row's edit at once instead of leaving it pending on the row view.
                drv.EndEdit();
            }
            exGrid1.BatchChangeValueYn = false;
        }

        private void SaveData()
        {
            // Clearing the current cell ends any cell edit in progress, so the typed value reaches
            // the table before it is saved.
            exGrid1.CurrentCell = null;
            rel.SaveData();
        }

        private void ShowFilterAdv()
        {
            FilterAdv f = new FilterAdv();
            f.ShowDialog();
            AdvFilterSql = f.FilterSql;
            if (f.OkYn)
            {
                ShowData();
            }
            f.Dispose();
        }

        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(DwToolStripButton, DwTreeView);
        }

        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any toolbar click hides the department tree, including the click that opens it
            // through DwToolStripButton.
            DwTreeView.Visible = false;
        }

        private void BatchSetToolStripButton_Click(object sender, EventArgs e)
        {
            BatchSet();
        }

        private void FilterAdvToolStripButton_Click(object sender, EventArgs e)
        {
            ShowFilterAdv();
        }

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancels grid data errors instead of letting the grid show its default error dialog.
            e.Cancel = true;
        }

        private void RelevanceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (rel.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            // Unhooks ShowData so the shared object no longer calls into a closed form.
            bxInit.Dw.dw_after = null;
            rel = null;
        }
    }
}
