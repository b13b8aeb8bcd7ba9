namespace Aldero
{
    partial class ZcForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.JqmTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ZcmTextBox = new System.Windows.Forms.TextBox();
            this.StateLabel = new System.Windows.Forms.Label();
            this.ZcButton = new System.Windows.Forms.Button();
            this.ExitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Text = "机器码:";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            //
            // JqmTextBox
            //
            this.JqmTextBox.Location = new System.Drawing.Point(90, 20);
            this.JqmTextBox.Size = new System.Drawing.Size(270, 21);
            this.JqmTextBox.ReadOnly = true;
            this.JqmTextBox.Name = "JqmTextBox";
            this.JqmTextBox.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 63);
            this.label2.Text = "注册码:";
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            //
            // ZcmTextBox
            //
            this.ZcmTextBox.Location = new System.Drawing.Point(90, 60);
            this.ZcmTextBox.Size = new System.Drawing.Size(270, 21);
            this.ZcmTextBox.Name = "ZcmTextBox";
            this.ZcmTextBox.TabIndex = 3;
            //
            // StateLabel
            //
            this.StateLabel.AutoSize = true;
            this.StateLabel.Location = new System.Drawing.Point(20, 100);
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.TabIndex = 4;
            //
            // ZcButton
            //
            this.ZcButton.Location = new System.Drawing.Point(204, 120);
            this.ZcButton.Size = new System.Drawing.Size(75, 25);
            this.ZcButton.Text = "注册";
            this.ZcButton.Click += new System.EventHandler(this.ZcButton_Click);
            this.ZcButton.Name = "ZcButton";
            this.ZcButton.TabIndex = 5;
            //
            // ExitButton
            //
            this.ExitButton.Location = new System.Drawing.Point(285, 120);
            this.ExitButton.Size = new System.Drawing.Size(75, 25);
            this.ExitButton.Text = "退出";
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.TabIndex = 6;
            //
            // ZcForm
            //
            this.ClientSize = new System.Drawing.Size(380, 160);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.JqmTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ZcmTextBox);
            this.Controls.Add(this.StateLabel);
            this.Controls.Add(this.ZcButton);
            this.Controls.Add(this.ExitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ZcForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "软件注册";
            this.Load += new System.EventHandler(this.ZcForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox JqmTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox ZcmTextBox;
        private System.Windows.Forms.Label StateLabel;
        private System.Windows.Forms.Button ZcButton;
        private System.Windows.Forms.Button ExitButton;
    }
}
