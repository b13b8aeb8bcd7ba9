/*
 * Lets the user edit the list of attendance items in a grid, working through the kqXiangMuClass
 * instance xm. On load, the grid gets per-column input rules and xm's data view, and xm is given
 * the grid. The toolbar hands add, delete, save and colour actions to xm. After each save, the
 * global item dictionary is reloaded. On close, unsaved changes lead to a save prompt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Aldero.BaseData;
using ObvoTra;

namespace Aldero
{
    /// <summary>
    /// 考勤项目
    /// </summary>
    public partial class KqXiangMu : Form
    {
        /// <summary>
        /// Owns the grid's data view and the DataChangeYn flag that decides whether closing asks to
        /// save.
        /// </summary>
        kqXiangMuClass xm = new kqXiangMuClass();

        /// <summary>
        /// 出勤类别，与 kqMonDataClass.CountCqDays 的计数顺序一致
        /// </summary>
        static readonly Dictionary<short, string> CqLbDict = new Dictionary<short, string>
        {
            { 1, "出勤" }, { 2, "缺勤" }, { 3, "视同出勤" }, { 4, "假日" }
        };

        public KqXiangMu()
        {
            InitializeComponent();
        }

        private void KqXiangMu_Load(object sender, EventArgs e)
        {
            initGrid();
        }

        private void initGrid()
        {
            // Four column rules are added in sequence: text of at most 20 characters, text of at
            // most 4, a combo showing CqLbDict names, and an integer of at most 5 characters.
            exGrid1.ExColPros.Add(new exGrid.exColPropertyClass { ColumnInputType = GridColumnInputType.TextColumm, ColMaxLength = 20 });
            exGrid1.ExColPros.Add(new exGrid.exColPropertyClass { ColumnInputType = GridColumnInputType.TextColumm, ColMaxLength = 4 });
            exGrid1.ExColPros.Add(new exGrid.exColPropertyClass { ColumnInputType = GridColumnInputType.comboCol, DisplayValues = CqLbDict });
            exGrid1.ExColPros.Add(new exGrid.exColPropertyClass { ColumnInputType = GridColumnInputType.intCol, ColMaxLength = 5 });
            // The combo shows each dictionary Value but stores its short Key, so picking "假日"
            // stores 4.
            cqLb.DataSource = new BindingSource(CqLbDict, null);
            cqLb.DisplayMember = "Value";
            cqLb.ValueMember = "Key";
            exGrid1.ExDataView = xm.dView;
            xm.MyGrid = exGrid1;
            exGrid1.exCheckDataYn = true;
        }

        private void SaveData()
        {
            // Clearing the current cell ends any edit in progress before the save.
            exGrid1.CurrentCell = null;
            // The global dictionary is reloaded only after xm.SaveData returns, so it reflects
            // what was just stored.
            xm.SaveData();
            // 月度考勤等使用的全局考勤项目
            bxInit.KqXiangMuDict = KqData.GetKqXiangMuAllDict();
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            xm.AddNew();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            xm.DeleteRows(exGrid1);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void SetColorToolStripButton_Click(object sender, EventArgs e)
        {
            xm.SetColor(exGrid1);
        }

        private void DelColorToolStripButton_Click(object sender, EventArgs e)
        {
            xm.DeleteColor(exGrid1);
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 缩写名称按项目颜色显示
        /// </summary>
        private void exGrid1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells have index -1, and the Count check keeps GetColor inside the view's
            // rows; only the ShowTxt column is tinted.
            if (e.RowIndex > -1 && e.ColumnIndex > -1 && e.RowIndex < xm.dView.Count && exGrid1.Columns[e.ColumnIndex].Name == "ShowTxt")
            {
                int color = xm.GetColor(e.RowIndex);
                // Zero means no colour was set, so the default ForeColor stays.
                if (color != 0)
                {
                    e.CellStyle.ForeColor = Color.FromArgb(color);
                }
            }
        }

        /// <summary>
        /// 系统固定项目不可修改
        /// </summary>
        private void exGrid1_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex > -1 && e.RowIndex < xm.dView.Count)
            {
                // Read-only state is recomputed from the row's data each time a row is entered.
                exGrid1.Rows[e.RowIndex].ReadOnly = xm.GetReadOnlyYn(xm.dView[e.RowIndex]);
            }
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancelling keeps the grid from showing its default error dialog for values that fail
            // conversion.
            e.Cancel = true;
        }

        private void KqXiangMu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No leaves the edits unsaved; the flag is then cleared whatever the answer.
            if (xm.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                SaveData();
            xm.DataChangeYn = false;
            xm = null;
        }
    }
}
