/*
 * Moves selected active staff into another department from a chosen year and month. Load hands
 * ShowData to bxInit.Dw as its dw_after callback. It then fills the pickers for target department,
 * year and month, and lists the current department's people in exGrid1. MoveTo gives each selected
 * row to the shared PersonMoveClass along with the target code, year, month and checkbox state,
 * and gathers the returned error texts into one report.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 内部调动：选择人员、调入部门和年月后调动
    /// </summary>
    public partial class moveToForm : Form
    {
        DataTable tbl;
        BaseData.PersonMoveClass pm = new BaseData.PersonMoveClass();
        /// <summary>
        /// Keeps ShowData from loading until init has filled the pickers.
        /// </summary>
        bool InitYn = true;

        public moveToForm()
        {
            InitializeComponent();
        }

        private void moveToForm_Load(object sender, EventArgs e)
        {
            init();
        }

        private void init()
        {
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = this.DwTreeView;
            // 调入部门只能是末级部门
            NewDwComboBox.DataSource = dataClass.FillTable("Select dwCode,dwName From dwInfo Where Not HaveChildYn And dwEndDate Is Null Order By fatherCode,xh");
            NewDwComboBox.DisplayMember = "dwName";
            NewDwComboBox.ValueMember = "dwCode";
            commonClass.FillYearCombo(YearComboBox);
            commonClass.FillMonthCombo(MonthComboBox);
            // Cleared just before the first ShowData, so data loads once the pickers are ready.
            InitYn = false;
            ShowData();
        }

        /// <summary>
        /// 显示所选部门的在职人员
        /// </summary>
        private void ShowData()
        {
            // Nothing loads until a department is current in bxInit.Dw and init is done.
            if (bxInit.Dw.CurrentKey == null || InitYn)
            {
                return;
            }
            // Only people with statue 1 are listed; the GetDwSql subquery supplies MainId and
            // dwCode for the join.
            string sql = "Select j.id,j.xm,j.sfzhm,d.dwCode From jbxx As j Inner Join ({0}) As d On j.id=d.MainId Where j.statue=1";
            tbl = dataClass.FillTable(string.Format(sql, dataClass.GetDwSql(bxInit.Dw.CurrentDwCode, 3000, 12)));
            // Columns are built on the first load only; later loads just rebind the new table's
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
            // The dwCode column is registered as a special combo column under the key dwcode,
            // using GetDwDicts' dictionary.
            sgc.SpecialComboxCols.Add("dwcode", dataClass.GetDwDicts());
            sgc.FillGridFromSimpleFieldList(ref exGrid1, tbl, cols);
            exGrid1.ExFindDefColName = "xm";
            exGrid1.exAddStatusStrip();
        }

        /// <summary>
        /// 选中人员调到调入部门
        /// </summary>
        private void MoveTo()
        {
            if (exGrid1.SelectedRows.Count == 0 || NewDwComboBox.SelectedValue == null)
            {
                commonClass.ShowOkBox("请选择人员和调入部门!");
                return;
            }
            // The target code is set once on the shared pm, so every row in this batch goes to the
            // same department.
            pm.New_DwCode = dataClass.GetIntValue(NewDwComboBox.SelectedValue);
            int y = dataClass.GetIntValue(YearComboBox.Text);
            int m = dataClass.GetIntValue(MonthComboBox.Text);
            List<DataRowView> drvs = new List<DataRowView>();
            // Bound rows are copied out first, so the move loop does not walk the grid's live
            // SelectedRows collection.
            foreach (DataGridViewRow dgr in exGrid1.SelectedRows)
            {
                drvs.Add(dgr.DataBoundItem as DataRowView);
            }
            List<string> errs = new List<string>();
            foreach (DataRowView drv in drvs)
            {
                string err = pm.Move(drv, y, m, NowMonCheckBox.Checked);
                // An empty string means success; any other text is kept and the remaining rows are
                // still processed.
                if (err != "")
                {
                    errs.Add(err);
                }
            }
            // Marks the current contents of tbl as unchanged, so no row is left pending after the
            // batch.
            tbl.AcceptChanges();
            commonClass.ShowInfo(exGrid1);
            commonClass.ShowErrForm(errs);
        }

        private void MoveToolStripButton_Click(object sender, EventArgs e)
        {
            MoveTo();
        }

        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(this.DwToolStripButton, this.DwTreeView);
        }

        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any toolbar click hides the tree except the department button, which is what shows
            // it.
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

        private void moveToForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the callback, so bxInit.Dw no longer calls ShowData on this closed form.
            bxInit.Dw.dw_after = null;
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError stops the DataGridView from raising its default error dialog for
            // bad cell values.
            e.Cancel = true;
        }
    }
}
