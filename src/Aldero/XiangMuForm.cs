/*
 * Edits the code lists behind the dropdown items of personnel records. The list box shows one row
 * per project from xm.GetXiangMuTb; picking a row loads that project's codes into the grid. One
 * XiangMuClass instance owns the table, view and change flag, and the grid is bound to it once in
 * initGrid. Before another project is loaded and before the form closes, unsaved changes trigger a
 * Yes/No prompt, and Yes saves them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 系统项目管理：人员信息下拉项目的代码
    /// </summary>
    public partial class XiangMuForm : Form
    {
        /// <summary>
        /// Shared by every handler; initGrid also hands it the grid through MyGrid.
        /// </summary>
        BaseData.XiangMuClass xm = new BaseData.XiangMuClass();

        public XiangMuForm()
        {
            InitializeComponent();
        }

        private void XiangMuForm_Load(object sender, EventArgs e)
        {
            // The grid is bound before the list box gets its DataSource, because binding the list
            // can raise SelectedIndexChanged, which calls xm.LoadData.
            initGrid();
            // 项目表的 FieldName、title
            XiangMuListBox.DisplayMember = "title";
            // ValueMember is set before DataSource, so SelectedValue is the FieldName string that
            // ShowData and the Add button test for.
            XiangMuListBox.ValueMember = "FieldName";
            XiangMuListBox.DataSource = xm.GetXiangMuTb();
        }

        private void initGrid()
        {
            exGrid1.AutoGenerateColumns = false;
            List<BxStruct.SimpleColFieldInfo> cols = new List<BxStruct.SimpleColFieldInfo>();
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "code", Title = "项目值", ColWidth = 10 });
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "content", Title = "内容", ColWidth = 30 });
            ShowGridClass sgc = new ShowGridClass();
            // The two columns read the code and content fields of xm.Tbl. The widths 10 and 30
            // give content three times the width of code.
            sgc.FillGridFromSimpleFieldList(ref exGrid1, xm.Tbl, cols);
            exGrid1.ExDataView = xm.dView;
            exGrid1.exCheckDataYn = true;
            xm.MyGrid = exGrid1;
        }

        /// <summary>
        /// 显示所选项目的代码
        /// </summary>
        private void ShowData()
        {
            // With no selection, or a value that is not a string, as yields null and nothing is
            // loaded.
            string field = XiangMuListBox.SelectedValue as string;
            if (field == null)
            {
                return;
            }
            // Answering No goes straight to LoadData for the newly chosen field.
            if (xm.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            xm.LoadData(field);
        }

        private void SaveData()
        {
            // Clearing the current cell ends any cell edit, so a value still being typed reaches
            // the bound data before xm.SaveData runs.
            exGrid1.CurrentCell = null;
            xm.SaveData();
        }

        private void XiangMuListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowData();
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            // New rows are added only while a project is selected.
            if (XiangMuListBox.SelectedValue is string)
            {
                xm.AddNew();
            }
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            xm.DeleteRows(exGrid1);
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void XiangMuForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (xm.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            // The flag is cleared whether or not the user chose to save.
            xm.DataChangeYn = false;
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // With this handler attached, the grid does not show its default error dialog for
            // values that fail to convert.
            e.Cancel = true;
        }
    }
}
