/*
 * Edits a monthly shift schedule for one department, held in a kqPaiBanClass instance and shown in
 * exGrid1. On load the form registers ShowData as the department tree's dw_after callback, fills
 * the year, month and shift combos, and builds the grid. After that, ShowData runs on each year,
 * month or department change: it offers to save pending edits, reloads rows and rebuilds the
 * columns when the year or month changed. The toolbar handlers pass their work to paiBan or to the
 * grid helpers, and closing the form offers a last save before paiBan is dropped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObvoTra;
using Aldero.BaseData;

namespace Aldero
{
    public partial class kqPaiBanForm : Form
    {
        #region 变量

        /// <summary>
        /// Shared by every handler: it owns the table, the view, the DataChangeYn flag and the last
        /// loaded year and month. It is set to null on closing.
        /// </summary>
        Aldero.BaseData.kqPaiBanClass paiBan = new Aldero.BaseData.kqPaiBanClass();

        /// <summary>
        /// Stays true until init has filled the combos and built the grid, so any
        /// SelectedIndexChanged raised during filling makes ShowData do nothing.
        /// </summary>
        bool InitYn = true;

        private List<string> GridErrColl = new List<string>();

        #endregion

        #region ---- 构造\初始化 ----

        public kqPaiBanForm()
        {
            InitializeComponent();
        }

        #region 加载初始化

        private void kqPaiBanForm_Load(object sender, EventArgs e)
        {
            init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void init()
        {
            // With this callback set, choosing a department in DwTreeView reruns ShowData for the
            // new department.
            bxInit.Dw.dw_after = new Action(this.ShowData);
            bxInit.Dw.DwTree = DwTreeView;

            commonClass.FillYearCombo(YearToolStripComboBox.ComboBox);
            commonClass.FillMonthCombo(MonthToolStripComboBox.ComboBox);
            paiBan.FillKqBanCiCombox(BanCi_ToolStripComboBox.ComboBox);

            // initGrid reads the year and month from the combos, so it must run after they are
            // filled.
            initGrid();

            // InitYn must be cleared before this call, or the first ShowData returns without
            // loading anything.
            InitYn = false;
            ShowData();
        }

        /// <summary>
        /// 初始表格
        /// </summary>
        private void initGrid()
        {
            int year = dataClass.GetIntValue(YearToolStripComboBox.Text);
            int month = dataClass.GetIntValue(MonthToolStripComboBox.Text);

            // The old binding and columns are removed before the field list rebuilds them, so
            // columns from the previous month do not linger.
            exGrid1.ExDataView = null;
            exGrid1.Columns.Clear();
            ShowGridClass show = new ShowGridClass();
            show.SpecialComboxCols = paiBan.SpecialComboxCols();
            // The hidden field set depends on year and month, which is why ShowData rebuilds the
            // grid when either one changes.
            show.NoShowFields = KqCommonClass.GetNoShowFields(year, month);
            show.FillGridFromFieldList(this.Name, ref exGrid1, paiBan.Tbl, null);
            show = null;

            // Turned off so that binding paiBan.dView adds no columns beyond those from the field
            // list.
            exGrid1.AutoGenerateColumns = false;
            exGrid1.ExDataView = paiBan.dView;

            //表头文字换行
            exGrid1.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            // With the designer's wrapping header style, a 60-pixel header lets long day headers
            // span several lines.
            exGrid1.ColumnHeadersHeight = 60;

            //设置列不可编辑
            GridFunctions.SetColReadonly(exGrid1);

            // Added after SetColReadonly, so it is made read-only here. It binds to CqDays by
            // DataPropertyName.
            DataGridViewTextBoxColumn dColumn = new DataGridViewTextBoxColumn();
            dColumn.HeaderText = "应出勤天数";
            dColumn.Name = "CqDays";
            dColumn.DataPropertyName = "CqDays";
            dColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            dColumn.ReadOnly = true;
            // The new column takes its width from PaiBanCqDays, so that column must exist in the
            // field list built above or this line throws; the field list names its columns in
            // lower case, and Mono looks column names up case-sensitively.
            dColumn.Width = exGrid1.Columns["paibancqdays"].Width;
            exGrid1.Columns.Add(dColumn);

            exGrid1.Columns["paibancqdays"].Visible = false;  //隐藏实际综合工时天数列

            // The dictionary goes by ref so the header setup can fill paiBan's per-day work flags
            // for the chosen month.
            KqCommonClass.SetKqGridHeader(year, month, exGrid1, ref paiBan.DaysWorkYnDict);
            dataClass.ViewSort(exGrid1.ExDataView);
        }

        #endregion

        /// <summary>
        /// 显示数据
        /// </summary>
        private void ShowData()
        {
            if (!InitYn)
            {
                int year = dataClass.GetIntValue(YearToolStripComboBox.Text);
                int month = dataClass.GetIntValue(MonthToolStripComboBox.Text);

                bxInit.CurrentYear = year;
                bxInit.CurrentMonth = month;
                bool ChangeYN = false;
                // Compared with the month paiBan last kept. Moving from month 5 to month 6 of the
                // same year sets ChangeYN, but picking another department leaves it false and
                // keeps the columns.
                if (month != paiBan.old_month || year != paiBan.old_year)
                {
                    ChangeYN = true;
                }

                if (bxInit.Dw.CurrentKey != null)
                {
                    int dwCode = bxInit.Dw.CurrentDwCode;
                    // Data loads only for a positive month value.
                    if (month > 0)
                    {
                        // The prompt comes before LoadData replaces the rows. Answering No
                        // discards the edits, because the flag is cleared anyway.
                        if (paiBan.DataChangeYn)
                        {
                            if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                SaveData();
                            }
                        }
                        paiBan.DataChangeYn = false;
                        paiBan.LoadData(year, month, dwCode);
                    }
                }
                // Rebuilding after the load rebinds the grid to paiBan.dView with the new month's
                // columns.
                if (ChangeYN)
                {
                    initGrid();
                }
            }
        }

        #endregion

        #region 保存数据

        private void SaveData()
        {
            // Clearing the current cell commits any cell still being edited into the view before
            // paiBan saves.
            exGrid1.CurrentCell = null;
            paiBan.SaveData();
        }

        #endregion

        #region 从基础信息中自动添加

        private void AppendJbxxData()
        {
            // Rows are appended only when a department is selected; the message reports the count
            // paiBan returns.
            if (bxInit.Dw.CurrentKey != null)
            {
                int a = paiBan.AppendFromJbxx();
                MessageBox.Show("共追加了" + a.ToString() + "条记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region 自动排班

        private void AutoWrite()
        {
            paiBan.AutoPaiBan();
            // Dropping the current cell and repainting shows the values AutoPaiBan wrote.
            exGrid1.CurrentCell = null;
            exGrid1.Refresh();
        }

        #endregion

        #region 选中单元格设置为指定班次

        private void WriteSelectCells()
        {
            // Runs only when a shift is chosen and at least one cell is selected.
            if (BanCi_ToolStripComboBox.SelectedIndex > -1 &&
                exGrid1.GetCellCount(DataGridViewElementStates.Selected) > 0)
            {
                // The cast needs the combo's SelectedValue to be an int, or it throws.
                int banci = (int)BanCi_ToolStripComboBox.ComboBox.SelectedValue;
                foreach (DataGridViewCell dc in exGrid1.SelectedCells)
                {
                    // Only columns named from "day" change. For example, a selection over a name
                    // cell and day3 changes only day3.
                    if (exGrid1.Columns[dc.ColumnIndex].Name.StartsWith("day"))
                    {
                        dc.Value = banci;
                    }
                }
            }
        }

        #endregion

        #region 退出

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region 选择部门

        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(DwToolStripButton, DwTreeView);
        }

        #endregion

        #region 年度改变选项UI

        private void YearToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        #endregion

        #region 月份改变选项UI

        private void MonthToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        #endregion

        #region 读入人员

        private void AppenToolStripButton_Click(object sender, EventArgs e)
        {
            AppendJbxxData();
        }

        #endregion

        #region 保存数据

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        #endregion

        #region 删除人员

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            // The grid itself is passed so paiBan can act on its rows.
            paiBan.DeleteRows(exGrid1);
        }

        #endregion

        #region 自动排班

        private void AutoWriteToolStripButton_Click(object sender, EventArgs e)
        {
            AutoWrite();
        }

        #endregion

        #region 选中单元格设置班次

        private void WriteSelectCells_ToolStripButton_Click(object sender, EventArgs e)
        {
            WriteSelectCells();
        }

        #endregion

        #region 表格设置

        private void ToolStripMenuItem_GridSet_Click(object sender, EventArgs e)
        {
            GridFunctions.GridSet(this.Name, exGrid1, true, true);
        }

        #endregion

        #region 保存表格样式

        private void SaveGridStyle_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowGridClass show = new ShowGridClass();
            show.SaveGridStyle(ref exGrid1, this.Name);
            show = null;
        }

        #endregion

        #region 数据发生错误事件处理

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancelling stops the grid's default error dialog for cell values it cannot convert.
            e.Cancel = true;
        }

        #endregion

        #region 查找

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }

        #endregion

        #region 窗体关闭事件

        private void kqPaiBanForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Same save prompt as ShowData, so unsaved edits are offered once more before the form
            // closes.
            if (paiBan.DataChangeYn)
            {
                if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                }
            }
            paiBan.DataChangeYn = false;
            // Releases the schedule data. No handler that uses paiBan may run after closing.
            paiBan = null;
        }

        #endregion        
    }
}
