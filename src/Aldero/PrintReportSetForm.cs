/*
 * Dialog that edits the report name and file rows of one form through BaseData.PrintReportSet. The
 * constructor builds two text columns by hand, binds the set's view to the grid and resets the
 * change flag. Rows are saved from the Save button or from the prompt on closing. SavedYn turns
 * true once a save leaves no pending changes and stays true, and PrintCommon.SetReport returns it.
 */
using System;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 报表设置:窗体的报表名称及报表文件
    /// </summary>
    public partial class PrintReportSetForm : Form
    {
        private BaseData.PrintReportSet rs;
        /// <summary>
        /// 是否保存过
        /// </summary>
        public bool SavedYn;

        public PrintReportSetForm(string formName)
        {
            InitializeComponent();
            rs = new BaseData.PrintReportSet(formName);
            AddGridCol("ReportName", "报表名称", 160);
            AddGridCol("ReportFileName", "报表文件", 280);
            exGrid1.AutoGenerateColumns = false;
            exGrid1.ExDataView = rs.dView;
            // Cleared after binding, so the closing prompt reflects only the user's edits.
            rs.DataChangeYn = false;
        }

        private void AddGridCol(string fieldName, string title, int width)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = fieldName;
            col.DataPropertyName = fieldName;
            col.HeaderText = title;
            col.Width = width;
            // Sorting is disabled, so rows keep the order of the bound view.
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            exGrid1.Columns.Add(col);
            ObvoTra.exGrid.exColPropertyClass cp = new ObvoTra.exGrid.exColPropertyClass();
            cp.ColumnInputType = ObvoTra.GridColumnInputType.TextColumm;
            // Uses the table column's MaxLength when positive; a DataColumn without a limit
            // reports -1, so 50 stays 50 while -1 becomes 100.
            cp.ColMaxLength = rs.Tbl.Columns[fieldName].MaxLength > 0 ? rs.Tbl.Columns[fieldName].MaxLength : 100;
            exGrid1.ExColPros.Add(cp);
        }

        private void SaveData()
        {
            // Commits the cell still being edited so its value is included in the save.
            exGrid1.EndEdit();
            rs.SaveData();
            // A save counts only if the set reports no remaining changes afterwards.
            if (!rs.DataChangeYn)
            {
                SavedYn = true;
            }
        }

        private void AddToolStripButton_Click(object sender, EventArgs e)
        {
            rs.AddNew();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            rs.DeleteRows(exGrid1);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void PrintReportSetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Prompts only when there are changes; answering No closes without saving.
            if (rs.DataChangeYn)
            {
                if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveData();
                }
            }
        }
    }
}
