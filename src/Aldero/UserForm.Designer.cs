namespace Aldero
{
    partial class UserForm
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
            this.UserNameTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.OldPassWordTextBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.NewPassWordTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.ConfirmTextBox = new System.Windows.Forms.TextBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.ExitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Text = "用户名:";
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            //
            // UserNameTextBox
            //
            this.UserNameTextBox.Location = new System.Drawing.Point(100, 20);
            this.UserNameTextBox.Size = new System.Drawing.Size(170, 21);
            this.UserNameTextBox.ReadOnly = true;
            this.UserNameTextBox.Name = "UserNameTextBox";
            this.UserNameTextBox.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 53);
            this.label2.Text = "原密码:";
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            //
            // OldPassWordTextBox
            //
            this.OldPassWordTextBox.Location = new System.Drawing.Point(100, 50);
            this.OldPassWordTextBox.Size = new System.Drawing.Size(170, 21);
            this.OldPassWordTextBox.UseSystemPasswordChar = true;
            this.OldPassWordTextBox.Name = "OldPassWordTextBox";
            this.OldPassWordTextBox.TabIndex = 3;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 83);
            this.label3.Text = "新密码:";
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            //
            // NewPassWordTextBox
            //
            this.NewPassWordTextBox.Location = new System.Drawing.Point(100, 80);
            this.NewPassWordTextBox.Size = new System.Drawing.Size(170, 21);
            this.NewPassWordTextBox.UseSystemPasswordChar = true;
            this.NewPassWordTextBox.Name = "NewPassWordTextBox";
            this.NewPassWordTextBox.TabIndex = 5;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(20, 113);
            this.label4.Text = "确认新密码:";
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            //
            // ConfirmTextBox
            //
            this.ConfirmTextBox.Location = new System.Drawing.Point(100, 110);
            this.ConfirmTextBox.Size = new System.Drawing.Size(170, 21);
            this.ConfirmTextBox.UseSystemPasswordChar = true;
            this.ConfirmTextBox.Name = "ConfirmTextBox";
            this.ConfirmTextBox.TabIndex = 7;
            //
            // OkButton
            //
            this.OkButton.Location = new System.Drawing.Point(114, 145);
            this.OkButton.Size = new System.Drawing.Size(75, 25);
            this.OkButton.Text = "确定";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            this.OkButton.Name = "OkButton";
            this.OkButton.TabIndex = 8;
            //
            // ExitButton
            //
            this.ExitButton.Location = new System.Drawing.Point(195, 145);
            this.ExitButton.Size = new System.Drawing.Size(75, 25);
            this.ExitButton.Text = "退出";
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.TabIndex = 9;
            //
            // UserForm
            //
            this.ClientSize = new System.Drawing.Size(300, 190);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.UserNameTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.OldPassWordTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.NewPassWordTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.ConfirmTextBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ExitButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "用户管理";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox UserNameTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox OldPassWordTextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox NewPassWordTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox ConfirmTextBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button ExitButton;
    }
}
