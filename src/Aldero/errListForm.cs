/*
 * Modal list of messages, one per line in a read-only box. OkYn records which button closed the
 * form and stays false when it is closed any other way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 错误或提示列表，确定继续、取消放弃
    /// </summary>
    public partial class errListForm : Form
    {
        public bool OkYn;

        public errListForm()
        {
            InitializeComponent();
        }

        public void ShowErrTxt(List<string> errs)
        {
            ErrTextBox.Lines = errs.ToArray();
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            OkYn = true;
            Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            OkYn = false;
            Close();
        }
    }
}
