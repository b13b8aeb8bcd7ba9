/*
 * Shows a fixed dialog with the program title and version, both filled in when the form loads.
 */
using System;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 关于：程序标题和版本
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            Form main = Application.OpenForms["MainForm"];
            // Uses the caption of the open MainForm when one exists, otherwise the product name.
            TitleLabel.Text = main != null ? main.Text : Application.ProductName;
            VersionLabel.Text = "版本: " + Application.ProductVersion;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
