/*
 * Dialog for closing a payroll table. The caller fills ztmc, yfNy, FinishYn and sfDate before
 * showing it. Load copies them into the controls, and OK copies the finished flag and pay date
 * back and sets okYn. Cancel closes through the form's CancelButton and leaves okYn false.
 */
using System;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 工资表结账处理
    /// </summary>
    public partial class GzTableFinishForm : Form
    {
        public string yfNy = "";
        public string ztmc = "";
        public bool FinishYn { get; set; }
        //实发日期,null表示未发放
        public DateTime? sfDate { get; set; }
        public bool okYn = false;

        public GzTableFinishForm()
        {
            InitializeComponent();
        }

        private void GzTableFinishForm_Load(object sender, EventArgs e)
        {
            label_Ztmc.Text = ztmc;
            label_YfNy.Text = yfNy;
            checkBox_Finish.Checked = FinishYn;
            // A null sfDate shows today's date with the picker's checkbox cleared. The cleared
            // checkbox, not the date, is what marks the pay date as unset.
            dateTimePicker_SfDate.Value = sfDate ?? DateTime.Today;
            dateTimePicker_SfDate.Checked = sfDate != null;
        }

        private void button_Ok_Click(object sender, EventArgs e)
        {
            FinishYn = checkBox_Finish.Checked;
            // .Date drops any time part, so a chosen date always comes back at midnight.
            sfDate = dateTimePicker_SfDate.Checked ? dateTimePicker_SfDate.Value.Date : (DateTime?)null;
            okYn = true;
            Close();
        }
    }
}
