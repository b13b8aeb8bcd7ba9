/*
 * Modal dialog that picks a year, optionally a month, and whether to auto-append. Callers set
 * ShowMonthYn and EnabledAutoAppendCheckYn before showing it, because Load reads them, and read
 * theYear, theMon and AutoAppendYn after an OK result.
 */
using System;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 新建数据表：选择年度（和月份），是否自动添加人员
    /// </summary>
    public partial class frmAddMonData : Form
    {
        public bool ShowMonthYn { get; set; } = true;
        public bool EnabledAutoAppendCheckYn { get; set; } = true;
        public int theYear { get; set; }
        public int theMon { get; set; }
        public bool AutoAppendYn { get; set; }

        public frmAddMonData()
        {
            InitializeComponent();
        }

        private void frmAddMonData_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources._205;
            commonClass.FillYearCombo(Year_comboBox);
            commonClass.FillMonthCombo(Mon_comboBox);
            Mon_label.Visible = ShowMonthYn;
            Mon_comboBox.Visible = ShowMonthYn;
            AutoAppend_checkBox.Enabled = EnabledAutoAppendCheckYn;
            // The box starts checked exactly when it is enabled, so a disabled box always gives
            // false.
            AutoAppend_checkBox.Checked = EnabledAutoAppendCheckYn;
        }

        private void Ok_button_Click(object sender, EventArgs e)
        {
            theYear = DataClass.GetIntValue(Year_comboBox.Text);
            // When the month is hidden, 0 is returned instead of the combo's value.
            theMon = ShowMonthYn ? DataClass.GetIntValue(Mon_comboBox.Text) : 0;
            AutoAppendYn = AutoAppend_checkBox.Checked;
            // Setting DialogResult closes the modal form, so the results are filled in first.
            this.DialogResult = DialogResult.OK;
        }

        private void Cancel_button_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
