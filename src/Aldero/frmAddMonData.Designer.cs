namespace Aldero
{
    partial class frmAddMonData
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
            this.Year_label = new System.Windows.Forms.Label();
            this.Year_comboBox = new System.Windows.Forms.ComboBox();
            this.Mon_label = new System.Windows.Forms.Label();
            this.Mon_comboBox = new System.Windows.Forms.ComboBox();
            this.AutoAppend_checkBox = new System.Windows.Forms.CheckBox();
            this.Ok_button = new System.Windows.Forms.Button();
            this.Cancel_button = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // Year_label
            //
            this.Year_label.AutoSize = true;
            this.Year_label.Location = new System.Drawing.Point(20, 23);
            this.Year_label.Name = "Year_label";
            this.Year_label.Text = "年度:";
            //
            // Year_comboBox
            //
            this.Year_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Year_comboBox.Location = new System.Drawing.Point(70, 20);
            this.Year_comboBox.Name = "Year_comboBox";
            this.Year_comboBox.Size = new System.Drawing.Size(80, 20);
            this.Year_comboBox.TabIndex = 0;
            //
            // Mon_label
            //
            this.Mon_label.AutoSize = true;
            this.Mon_label.Location = new System.Drawing.Point(160, 23);
            this.Mon_label.Name = "Mon_label";
            this.Mon_label.Text = "月份:";
            //
            // Mon_comboBox
            //
            this.Mon_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Mon_comboBox.Location = new System.Drawing.Point(210, 20);
            this.Mon_comboBox.Name = "Mon_comboBox";
            this.Mon_comboBox.Size = new System.Drawing.Size(60, 20);
            this.Mon_comboBox.TabIndex = 1;
            //
            // AutoAppend_checkBox
            //
            this.AutoAppend_checkBox.AutoSize = true;
            this.AutoAppend_checkBox.Location = new System.Drawing.Point(22, 58);
            this.AutoAppend_checkBox.Name = "AutoAppend_checkBox";
            this.AutoAppend_checkBox.TabIndex = 2;
            this.AutoAppend_checkBox.Text = "自动添加人员";
            //
            // Ok_button
            //
            this.Ok_button.Location = new System.Drawing.Point(114, 95);
            this.Ok_button.Name = "Ok_button";
            this.Ok_button.Size = new System.Drawing.Size(75, 25);
            this.Ok_button.TabIndex = 3;
            this.Ok_button.Text = "确定";
            this.Ok_button.Click += new System.EventHandler(this.Ok_button_Click);
            //
            // Cancel_button
            //
            this.Cancel_button.Location = new System.Drawing.Point(195, 95);
            this.Cancel_button.Name = "Cancel_button";
            this.Cancel_button.Size = new System.Drawing.Size(75, 25);
            this.Cancel_button.TabIndex = 4;
            this.Cancel_button.Text = "取消";
            this.Cancel_button.Click += new System.EventHandler(this.Cancel_button_Click);
            //
            // frmAddMonData
            //
            this.AcceptButton = this.Ok_button;
            this.CancelButton = this.Cancel_button;
            this.ClientSize = new System.Drawing.Size(300, 140);
            this.Controls.Add(this.Year_label);
            this.Controls.Add(this.Year_comboBox);
            this.Controls.Add(this.Mon_label);
            this.Controls.Add(this.Mon_comboBox);
            this.Controls.Add(this.AutoAppend_checkBox);
            this.Controls.Add(this.Ok_button);
            this.Controls.Add(this.Cancel_button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAddMonData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建数据表";
            this.Load += new System.EventHandler(this.frmAddMonData_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label Year_label;
        private System.Windows.Forms.ComboBox Year_comboBox;
        private System.Windows.Forms.Label Mon_label;
        private System.Windows.Forms.ComboBox Mon_comboBox;
        private System.Windows.Forms.CheckBox AutoAppend_checkBox;
        private System.Windows.Forms.Button Ok_button;
        private System.Windows.Forms.Button Cancel_button;
    }
}
