/*
 * Lists the people with statue=1 in the department chosen from the toolbar and marks the selected
 * ones as reduced, with a reason and a date. Loading hands ShowData to bxInit.Dw as dw_after,
 * fills the reason list and then shows the first data. ShowData reloads tbl and builds the grid
 * columns once. Ryjs passes each selected row to RyjsClass.StartRyjs and collects the names it
 * refuses. Closing clears the callback and refills the person dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 人员减少：选择在职人员、减员原因和日期后减员
    /// </summary>
    public partial class ryjsForm : Form
    {
        DataTable tbl;
        BaseData.RyjsClass ryjs = new BaseData.RyjsClass();
        /// <summary>
        /// Stays true until init has set up the reason list and the date, so ShowData does nothing
        /// if it is called before then.
        /// </summary>
        bool InitYn = true;

        public ryjsForm()
        {
            InitializeComponent();
        }

        private void ryjsForm_Load(object sender, EventArgs e)
        {
            init();
        }

        private void init()
        {
            // dw_after is set back to null in FormClosing, so bxInit.Dw no longer holds this
            // form's ShowData after the form closes.
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = this.DwTreeView;
            // 减员原因：在职以外的人员状态
            ReasonComboBox.DataSource = new BaseData.SysCodeClass("statue", "code<>1").Lists;
            ReasonComboBox.DisplayMember = "Value";
            // Code is the selected value, and Ryjs passes it to StartRyjs as a string.
            ReasonComboBox.ValueMember = "Code";
            JsDateTimePicker.Value = DateTime.Today;
            InitYn = false;
            ShowData();
        }

        /// <summary>
        /// 显示所选部门的在职人员
        /// </summary>
        private void ShowData()
        {
            // With no department chosen there is nothing to query, and the grid keeps whatever it
            // showed before.
            if (bxInit.Dw.CurrentKey == null || InitYn)
            {
                return;
            }
            // Only rows with statue=1 are listed. {0} is replaced by the subquery that GetDwSql
            // returns, joined on MainId.
            string sql = "Select j.id,j.xm,j.sfzhm,d.dwCode From jbxx As j Inner Join ({0}) As d On j.id=d.MainId Where j.statue=1";
            tbl = dataClass.FillTable(string.Format(sql, dataClass.GetDwSql(bxInit.Dw.CurrentDwCode, 3000, 12)));
            // Columns are built from the first table loaded; later reloads only swap the data
            // view.
            if (exGrid1.Columns.Count == 0)
            {
                initGrid();
            }
            exGrid1.ExDataView = tbl.DefaultView;
            dataClass.ViewSort(exGrid1.ExDataView);
            commonClass.ShowInfo(exGrid1);
        }

        private void initGrid()
        {
            exGrid1.AutoGenerateColumns = false;
            List<BxStruct.SimpleColFieldInfo> cols = new List<BxStruct.SimpleColFieldInfo>();
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "xm", Title = "姓名", ColWidth = 10 });
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "sfzhm", Title = "身份证号码", ColWidth = 20 });
            cols.Add(new BxStruct.SimpleColFieldInfo { FieldName = "dwCode", Title = "部门", ColWidth = 20 });
            ShowGridClass sgc = new ShowGridClass();
            sgc.SpecialComboxCols = new Dictionary<string, Dictionary<short, string>>();
            sgc.SpecialComboxCols.Add("dwcode", dataClass.GetDwDicts());
            sgc.FillGridFromSimpleFieldList(ref exGrid1, tbl, cols);
            exGrid1.ExFindDefColName = "xm";
            exGrid1.exAddStatusStrip();
        }

        /// <summary>
        /// 选中人员减员
        /// </summary>
        private void Ryjs()
        {
            if (exGrid1.SelectedRows.Count == 0 || ReasonComboBox.SelectedValue == null)
            {
                commonClass.ShowOkBox("请选择人员和减员原因!");
                return;
            }
            // The selection is copied to a list before any row is processed, so the loop runs over
            // a fixed set whatever StartRyjs does to the rows.
            List<DataRowView> drvs = new List<DataRowView>();
            foreach (DataGridViewRow dgr in exGrid1.SelectedRows)
            {
                drvs.Add(dgr.DataBoundItem as DataRowView);
            }
            List<string> errs = new List<string>();
            foreach (DataRowView drv in drvs)
            {
                string xm = drv["xm"].ToString();
                // A false result is recorded and the loop goes on, so one refused person does not
                // stop the others. The time part of the picked date is dropped.
                if (!ryjs.StartRyjs(drv, ReasonComboBox.SelectedValue.ToString(), JsDateTimePicker.Value.Date))
                {
                    errs.Add("姓名:" + xm + " 减员月份及以后已有社保、工资或考勤数据,不能减员!");
                }
            }
            // Commits the row changes made in tbl during the loop before the grid is refreshed.
            tbl.AcceptChanges();
            commonClass.ShowInfo(exGrid1);
            commonClass.ShowErrForm(errs);
        }

        private void RyjsToolStripButton_Click(object sender, EventArgs e)
        {
            Ryjs();
        }

        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(this.DwToolStripButton, this.DwTreeView);
        }

        /// <summary>
        /// Clicking any other toolbar item hides the department tree.
        /// </summary>
        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem != DwToolStripButton)
            {
                DwTreeView.Visible = false;
            }
        }

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ryjsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            bxInit.Dw.dw_after = null;
            // 减员后人员字典要更新
            bxInit.FillPersonDict();
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError keeps the grid from showing its default error dialog.
            e.Cancel = true;
        }
    }
}
