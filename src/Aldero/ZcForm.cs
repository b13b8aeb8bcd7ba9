/*
 * Registers the program. Load shows the machine code and the current registration state. A typed
 * code is accepted only if it equals Zc.JiaMi of the machine code, and is then stored with
 * Zc.SetReg.
 */
using System;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 软件注册：显示机器码，输入的注册码正确才保存
    /// </summary>
    public partial class ZcForm : Form
    {
        public ZcForm()
        {
            InitializeComponent();
        }

        private void ZcForm_Load(object sender, EventArgs e)
        {
            JqmTextBox.Text = Zc.jiQiMa();
            StateLabel.Text = bxInit.ZcYn ? "已注册" : "未注册";
        }

        private void ZcButton_Click(object sender, EventArgs e)
        {
            // Surrounding spaces in the typed code are ignored.
            if (ZcmTextBox.Text.Trim() != Zc.JiaMi(JqmTextBox.Text))
            {
                commonClass.ShowOkBox("注册码不正确!");
                return;
            }
            Zc.SetReg(ZcmTextBox.Text.Trim());
            bxInit.ZcYn = true;
            // Application.OpenForms is searched by form Name. When no form named MainForm is open,
            // only this dialog's label changes.
            Form main = Application.OpenForms["MainForm"];
            if (main != null)
                main.Text = main.Text.Replace("--未注册", "");
            StateLabel.Text = "已注册";
            commonClass.ShowOkBox("注册成功!");
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
