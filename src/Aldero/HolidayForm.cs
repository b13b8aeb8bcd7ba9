/*
 * Edits the holidays for the year picked in the toolbar combo box. The hd object holds the data
 * view that the grid shows, and it keeps the change flag. Before another year is loaded or the
 * form closes, the user is asked whether to save any edits. The InitYn flag stops a load while the
 * combo box is being filled. Editing a start or end date recomputes that row's day count.
 */
using System;
using System.Windows.Forms;
using Aldero.BaseData;
using ObvoTra;

namespace Aldero
{
    /// <summary>
    /// 节假日设置
    /// </summary>
    public partial class HolidayForm : Form
    {
        /// <summary>
        /// Holds the rows the grid is bound to and the DataChangeYn flag that every save prompt
        /// here checks.
        /// </summary>
        kqHolidayClass hd = new kqHolidayClass();

        /// <summary>
        /// 填充年度下拉框时不读数据
        /// </summary>
        bool InitYn = true;

        public HolidayForm()
        {
            InitializeComponent();
        }

        private void HolidayForm_Load(object sender, EventArgs e)
        {
            commonClass.FillYearCombo(YearToolStripComboBox.ComboBox);
            initGrid();
            // The flag is cleared only after the combo box is filled and the grid is set up. Any
            // SelectedIndexChanged raised while filling is ignored, and the single ShowData call
            // that follows does the first load.
            InitYn = false;
            ShowData();
        }

        private void initGrid()
        {
            foreach (DataGridViewColumn col in exGrid1.Columns)
            {
                // Each column gets one property entry, added in column order. Days takes integers,
                // HolidayName keeps the default input type, and every other column takes dates.
                exGrid.exColPropertyClass cp = new exGrid.exColPropertyClass();
                if (col.Name == "Days")
                {
                    cp.ColumnInputType = GridColumnInputType.intCol;
                }
                else if (col.Name != "HolidayName")
                {
                    cp.ColumnInputType = GridColumnInputType.DateColumn;
                }
                exGrid1.ExColPros.Add(cp);
            }
            exGrid1.ExDataView = hd.dView;
            // Gives hd a reference to the grid, which it uses alongside the shared data view.
            hd.MyGrid = exGrid1;
            exGrid1.exCheckDataYn = true;
        }

        /// <summary>
        /// 读入所选年度的节假日，改动过的先提示保存
        /// </summary>
        private void ShowData()
        {
            if (!InitYn)
            {
                // The year comes from the combo box text, not from the selected index.
                int year = dataClass.GetIntValue(YearToolStripComboBox.Text);
                if (hd.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    SaveData();
                // The flag is cleared whether the user saved or declined, so declining drops the
                // edits when the new year loads.
                hd.DataChangeYn = false;
                hd.LoadData(year);
            }
        }

        private void SaveData()
        {
            // Clearing the current cell ends any edit in progress before the save.
            exGrid1.CurrentCell = null;
            hd.SaveData();
        }

        private void YearToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            hd.AddNew();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            hd.DeleteRows(exGrid1);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void AutoWriteToolStripButton_Click(object sender, EventArgs e)
        {
            // As in SaveData, clearing the current cell commits a pending edit before AutoWrite
            // runs.
            exGrid1.CurrentCell = null;
            hd.AutoWrite();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 放假日期改动后重算天数
        /// </summary>
        private void exGrid1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the header row. The upper bound keeps the index inside hd.dView
            // before the row is passed to CalcDays.
            if (e.RowIndex > -1 && e.RowIndex < hd.dView.Count)
            {
                string name = exGrid1.Columns[e.ColumnIndex].Name;
                if (name == "HolidayStartDate" || name == "HolidayEndDate")
                {
                    hd.CalcDays(hd.dView[e.RowIndex]);
                }
            }
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancelling keeps an unparsable value from being committed. Because this handler
            // exists, the grid's default error dialog does not appear.
            e.Cancel = true;
        }

        private void HolidayForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (hd.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                SaveData();
            // Cleared after the prompt whatever the answer, so the edits are not offered for
            // saving a second time.
            hd.DataChangeYn = false;
            hd = null;
        }
    }
}
