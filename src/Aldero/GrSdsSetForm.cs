/*
 * Edits the tax brackets shown in the grid (lower and upper bound, rate, quick deduction) and the
 * annual base deduction shown in the toolbar box. Load creates a GrSdsRateClass, shows its stored
 * deduction, binds the four columns to rate.Tbl, and gives rate a reference to the grid. The add,
 * delete, calculate and save buttons all delegate to rate. On closing, unsaved row changes prompt
 * a save, and then rate is released.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Aldero.BaseData;
using Aldero.BxStruct;

namespace Aldero
{
    /// <summary>
    /// 个人所得税税率
    /// </summary>
    public partial class GrSdsSetForm : Form
    {
        /// <summary>
        /// Created in Load and set to null when the form closes. Every handler assumes it is set.
        /// </summary>
        private GrSdsRateClass rate;

        public GrSdsSetForm()
        {
            InitializeComponent();
        }

        private void GrSdsSetForm_Load(object sender, EventArgs e)
        {
            rate = new GrSdsRateClass();
            StartNumToolStripTextBox.Text = GrSdsRateClass.GetSdsStartNum().ToString();
            // Mono sizes a ToolStripTextBox from its text box, which it leaves 1 pixel wide
            StartNumToolStripTextBox.TextBox.Width = 70;
            InitGrid();
        }

        private void InitGrid()
        {
            // Without this, the grid would also show every other column of rate.Tbl.
            exGrid1.AutoGenerateColumns = false;
            List<SimpleColFieldInfo> cols = new List<SimpleColFieldInfo>();
            cols.Add(new SimpleColFieldInfo { FieldName = "sds_gz_Min", Title = "应纳税所得额下限", ColWidth = 16 });
            cols.Add(new SimpleColFieldInfo { FieldName = "sds_gz_Max", Title = "应纳税所得额上限", ColWidth = 16 });
            cols.Add(new SimpleColFieldInfo { FieldName = "sds_rate", Title = "税率", ColWidth = 8 });
            cols.Add(new SimpleColFieldInfo { FieldName = "sds_sskc", Title = "速算扣除数", ColWidth = 10 });
            ShowGridClass sg = new ShowGridClass();
            sg.FillGridFromSimpleFieldList(ref exGrid1, rate.Tbl, cols);
            exGrid1.ExDataView = rate.dView;
            exGrid1.exCheckDataYn = true;
            rate.MyGrid = exGrid1;
        }

        private void SaveData()
        {
            // Clearing the current cell ends any edit in progress, so a value the user just typed
            // reaches the table before the save.
            exGrid1.CurrentCell = null;
            int startNum;
            // A value that is not an integer, such as "60000.5", stops the whole save, rate rows
            // included.
            if (!int.TryParse(StartNumToolStripTextBox.Text.Trim(), out startNum))
            {
                MessageBox.Show("年基本减除费用应为整数!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The deduction is passed on before the row check, so it is set even when no rows have
            // changed.
            rate.SetSdsStartNum(startNum);
            if (rate.DataChangeYn)
            {
                rate.SaveData();
            }
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            rate.AddNew();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            rate.DeleteRows(exGrid1);
        }

        private void CalcSskcToolStripButton_Click(object sender, EventArgs e)
        {
            rate.CalcSskcs();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GrSdsSetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If the save is refused because of a bad deduction, the close still goes ahead, since
            // e.Cancel is never set.
            if (rate.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            rate = null;
        }
    }
}
