/*
 * Lists the names of the files in Path that match the Ext pattern. OK or a double-click stores the
 * selected name in FileName, sets OkYn and closes the form. Cancel closes it and leaves OkYn
 * false, so callers should check OkYn before they use FileName.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 在一个目录中选择文件，FileName返回不带路径的文件名
    /// </summary>
    public partial class FileDialogForm : Form
    {
        public string FileName = "";
        public string Path = "";
        public string Ext = "*.*";
        public bool OkYn;

        public FileDialogForm()
        {
            InitializeComponent();
        }

        private void FileDialogForm_Load(object sender, EventArgs e)
        {
            // If the directory is missing, the list is left empty instead of an exception being
            // raised.
            if (Directory.Exists(Path))
            {
                foreach (string f in Directory.GetFiles(Path, Ext))
                    FileListBox.Items.Add(System.IO.Path.GetFileName(f));
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            // If nothing is selected, the form stays open and OkYn is unchanged.
            if (FileListBox.SelectedItem == null) return;
            FileName = FileListBox.SelectedItem.ToString();
            OkYn = true;
            Close();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
