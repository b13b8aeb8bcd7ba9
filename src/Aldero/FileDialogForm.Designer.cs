namespace Aldero
{
    partial class FileDialogForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.FileListBox = new System.Windows.Forms.ListBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.ExitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // FileListBox
            //
            this.FileListBox.Location = new System.Drawing.Point(12, 12);
            this.FileListBox.Size = new System.Drawing.Size(336, 244);
            this.FileListBox.DoubleClick += new System.EventHandler(this.OkButton_Click);
            this.FileListBox.Name = "FileListBox";
            this.FileListBox.TabIndex = 0;
            //
            // OkButton
            //
            this.OkButton.Location = new System.Drawing.Point(192, 264);
            this.OkButton.Size = new System.Drawing.Size(75, 25);
            this.OkButton.Text = "确定";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.OkButton.Name = "OkButton";
            this.OkButton.TabIndex = 1;
            //
            // ExitButton
            //
            this.ExitButton.Location = new System.Drawing.Point(273, 264);
            this.ExitButton.Size = new System.Drawing.Size(75, 25);
            this.ExitButton.Text = "取消";
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.TabIndex = 2;
            //
            // FileDialogForm
            //
            this.ClientSize = new System.Drawing.Size(360, 300);
            this.Controls.Add(this.FileListBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ExitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileDialogForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择文件";
            this.Load += new System.EventHandler(this.FileDialogForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListBox FileListBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button ExitButton;
    }
}
