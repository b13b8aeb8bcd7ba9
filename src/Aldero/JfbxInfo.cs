/*
 * Edits the contribution base limits and the company and personal rates for each contribution
 * period. At load, the grid columns are built from a layout file, and the two start and end fields
 * take only year and month. The toolbar buttons pass add, delete and save to JfbxInfoClass. On
 * closing, the user is asked about unsaved changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 年度缴费比例：每个缴费期间的缴费基数上下限和企业、个人缴费比例
    /// </summary>
    public partial class JfbxInfo : Form
    {
        /// <summary>
        /// Layout file that FillGridFromReport reads to build the grid columns.
        /// </summary>
        private const string GridViewFile = "年度缴费比例.xml";
        BaseData.JfbxInfoClass jfbx;

        public JfbxInfo()
        {
            InitializeComponent();
        }

        private void JfbxInfo_Load(object sender, EventArgs e)
        {
            initGrid();
        }

        private void initGrid()
        {
            // Created at load rather than in the constructor, so jfbx is null until Load has run.
            jfbx = new BaseData.JfbxInfoClass();
            jfbx.MyGrid = this.exGrid1;
            // With automatic generation off, the grid shows only the columns that come from the
            // layout file.
            this.exGrid1.AutoGenerateColumns = false;
            // 起止年月只输入年月
            Dictionary<string, ObvoTra.GridColumnInputType> specialCols = new Dictionary<string, ObvoTra.GridColumnInputType>();
            specialCols.Add("qsny", ObvoTra.GridColumnInputType.yyyymmColumn);
            specialCols.Add("zzny", ObvoTra.GridColumnInputType.yyyymmColumn);
            ShowGridClass sg = new ShowGridClass();
            // The grid is passed by ref, so the helper may replace the instance. The data view is
            // attached only after this call.
            sg.FillGridFromReport(GridViewFile, ref this.exGrid1, jfbx.Tbl, specialCols, true);
            sg = null;
            this.exGrid1.ExDataView = jfbx.dView;
        }

        private void AddNew()
        {
            jfbx.AddNew();
        }

        private void Delete()
        {
            jfbx.DeleteRows(this.exGrid1);
        }

        private void SaveData()
        {
            // 结束正在编辑的单元格,使其值一起保存
            this.exGrid1.CurrentCell = null;
            jfbx.SaveData();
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

        private void JfbxInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (jfbx.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            // The flag is cleared whatever the answer, so choosing No discards the edits.
            jfbx.DataChangeYn = false;
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancelling rejects a bad cell value and stops the grid's default error dialog.
            e.Cancel = true;
        }
    }
}
