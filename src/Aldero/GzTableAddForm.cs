/*
 * A dialog that creates a salary table for a chosen ztbh, year and month. Load fills the three
 * drop-downs. OK reads the choices into the public properties and checks gzTables for a row with
 * the same three values; only if there is none does it call gzTb.AddGzTable. After the dialog
 * closes the caller reads OkYn and the properties. gzTb must be assigned before OK is pressed.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using Aldero.BaseData;

namespace Aldero
{
    /// <summary>
    /// 新建工资表
    /// </summary>
    public partial class GzTableAddForm : Form
    {
        public GzTablesClass gzTb;
        public bool OkYn = false;
        public int YfYear { get; set; }
        public int YfMonth { get; set; }
        public int ztbh { get; set; }

        public GzTableAddForm()
        {
            InitializeComponent();
        }

        private void GzTableAddForm_Load(object sender, EventArgs e)
        {
            GzCommonClass.FillGzztCombox(comboBox_Gzzt, false);
            commonClass.FillYearCombo(comboBox_Year);
            commonClass.FillMonthCombo(comboBox_Month);
        }

        /// <summary>
        /// 建立工资表，已存在时提示并返回false
        /// </summary>
        private bool AddGzTable()
        {
            // An empty ztbh list leaves no selection, so creation stops with a message.
            if (comboBox_Gzzt.SelectedValue == null)
            {
                MessageBox.Show("请先设置工资账套!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            ztbh = (int)comboBox_Gzzt.SelectedValue;
            YfYear = dataClass.GetIntValue(comboBox_Year.Text);
            YfMonth = dataClass.GetIntValue(comboBox_Month.Text);
            // AddGzTable shows its own message for an existing sheet but does not return it.
            dataClass.OpenConn();
            // OleDb parameters are positional for the ? placeholders, so the three values must be
            // added in the order ztbh, yfYear, yfMonth.
            using (OleDbCommand cmd = new OleDbCommand("Select 1 From gzTables Where ztbh=? And yfYear=? And yfMonth=?", bxInit.conn))
            {
                cmd.Parameters.AddWithValue("ztbh", ztbh);
                cmd.Parameters.AddWithValue("yfYear", YfYear);
                cmd.Parameters.AddWithValue("yfMonth", YfMonth);
                // ExecuteScalar returns null when no row matches, so a non-null result means the
                // table exists.
                if (cmd.ExecuteScalar() != null)
                {
                    MessageBox.Show(string.Format("工资表中存在此账套{0}年{1}月份工资表!", YfYear, YfMonth), "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            gzTb.AddGzTable(ztbh, YfYear, YfMonth, checkBox_AutoAppend.Checked);
            return true;
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            OkYn = AddGzTable();
            // On failure the dialog stays open so another combination can be chosen.
            if (OkYn)
            {
                Close();
            }
        }
    }
}
