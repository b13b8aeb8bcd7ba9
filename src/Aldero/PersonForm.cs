/*
 * Edits the basic personnel records of the department chosen in the shared department tree,
 * through the jbxx data object bound to exGrid1. On load, init points bxInit.Dw.dw_after at
 * ShowData so that picking another department reloads the grid, builds the columns, clears InitYn
 * and loads once. Before each reload and when closing, pending edits prompt a save. SaveDataYn
 * remembers that a save happened, so closing can rebuild the person dictionary through
 * bxInit.FillPersonDict.
 */
using System;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 人员基本信息
    /// </summary>
    public partial class PersonForm : Form
    {
        /// <summary>
        /// Holds the table, view, filter state and change flag behind the grid; initGrid also hands
        /// the grid back to it through MyGrid, so each refers to the other.
        /// </summary>
        BaseData.JbxxDataClass jbxx = new BaseData.JbxxDataClass();
        /// <summary>
        /// Stays true until init has bound the tree and built the grid, and while it is true
        /// ShowData returns without loading.
        /// </summary>
        bool InitYn = true;
        /// <summary>
        /// Set by SaveData and read in FormClosing, so the person dictionary is refreshed only if
        /// something was saved while the form was open.
        /// </summary>
        bool SaveDataYn = false;

        public PersonForm()
        {
            InitializeComponent();
        }

        private void PersonForm_Load(object sender, EventArgs e)
        {
            init();
        }

        private void init()
        {
            // 切换部门时重新读入人员
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = this.DwTreeView;
            OnlyZaiZhiToolStripButton.Checked = jbxx.OnlyZaiZhi;
            initGrid();
            exGrid1.exAddStatusStrip();
            // Cleared only after the grid is built, so the ShowData call below is the first one
            // that actually loads.
            InitYn = false;
            ShowData();
        }

        /// <summary>
        /// 按界面设置的栏目生成表格
        /// </summary>
        private void initGrid()
        {
            // Detaches the view and empties both the columns and their property list before
            // FillGridFromFieldList refills them, so a rebuild does not stack duplicate columns.
            exGrid1.ExDataView = null;
            exGrid1.Columns.Clear();
            exGrid1.ExColPros.Clear();
            exGrid1.AutoGenerateColumns = false;
            ShowGridClass sgc = new ShowGridClass();
            sgc.SpecialComboxCols = jbxx.SpecialComboxCols();
            sgc.FillGridFromFieldList(this.Name, ref exGrid1, jbxx.Tbl, null);
            // 部门通过内部调动改变
            if (exGrid1.Columns.Contains("dwcode"))
            {
                exGrid1.Columns["dwcode"].ReadOnly = true;
            }
            // The view is bound only after the columns exist, and AutoGenerateColumns is false, so
            // only the configured columns appear.
            exGrid1.ExDataView = jbxx.dView;
            exGrid1.ExFindDefColName = "xm";
            exGrid1.exCheckDataYn = true;
            jbxx.MyGrid = exGrid1;
            dataClass.ViewSort(jbxx.dView);
        }

        /// <summary>
        /// 显示所选部门的人员
        /// </summary>
        private void ShowData()
        {
            // The department key is checked here, but the load below uses CurrentDwCode.
            if (bxInit.Dw.CurrentKey == null || InitYn)
            {
                return;
            }
            // Answering No goes straight to LoadData without saving the edits.
            if (jbxx.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            jbxx.LoadData(bxInit.Dw.CurrentDwCode);
            commonClass.ShowInfo(exGrid1);
        }

        private void SaveData()
        {
            // 结束单元格编辑，正在输入的值才能保存
            exGrid1.CurrentCell = null;
            jbxx.SaveData();
            // Set after every call, whatever the save did.
            SaveDataYn = true;
        }

        private void ShowFilterAdv()
        {
            FilterAdv fa = new FilterAdv();
            fa.ShowDialog();
            // LoadData 自己在条件前加 " And "
            jbxx.OtherSql = fa.FilterSql == "" ? "" : fa.FilterSql.Substring(" And ".Length);
            if (fa.OkYn)
            {
                ShowData();
            }
            fa.Dispose();
        }

        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(this.DwToolStripButton, this.DwTreeView);
        }

        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Clicking any toolbar item other than the department button hides the tree.
            if (e.ClickedItem != DwToolStripButton)
            {
                DwTreeView.Visible = false;
            }
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            jbxx.AddNew();
            commonClass.ShowInfo(exGrid1);
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            jbxx.DeleteRows(exGrid1);
            commonClass.ShowInfo(exGrid1);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }

        private void OnlyZaiZhiToolStripButton_Click(object sender, EventArgs e)
        {
            // Passes the new checked state to jbxx, then reloads so the list reflects it.
            jbxx.SetOnlyZaiZhi(OnlyZaiZhiToolStripButton.Checked);
            ShowData();
        }

        private void PinYinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jbxx.MakeXmPinYin(exGrid1);
        }

        private void SfzToCsnyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jbxx.SfzToCsny(exGrid1);
        }

        private void SameNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            jbxx.GetSameName();
        }

        private void toolStripButton_FilterAdv_Click(object sender, EventArgs e)
        {
            ShowFilterAdv();
        }

        private void GridSetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GridFunctions.GridSet(this.Name, exGrid1, false, false);
            // 按新的栏目设置重建表格，下拉栏目才显示名称
            initGrid();
        }

        private void SaveGridStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowGridClass show = new ShowGridClass();
            show.SaveGridStyle(ref exGrid1, this.Name);
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PersonForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (jbxx.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            // Cleared whether or not the user chose to save.
            jbxx.DataChangeYn = false;
            // Unhooks the department callback so later department changes no longer call ShowData
            // on this closed form.
            bxInit.Dw.dw_after = null;
            if (SaveDataYn)
            {
                bxInit.FillPersonDict();
            }
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancelling suppresses the grid's default error dialog for bad cell values.
            e.Cancel = true;
        }
    }
}
