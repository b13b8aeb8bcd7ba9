namespace Aldero
{
    partial class GzTableAddForm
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
            this.comboBox_Gzzt = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox_Year = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox_Month = new System.Windows.Forms.ComboBox();
            this.checkBox_AutoAppend = new System.Windows.Forms.CheckBox();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "工资账套";
            // 
            // comboBox_Gzzt
            // 
            this.comboBox_Gzzt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Gzzt.Location = new System.Drawing.Point(85, 19);
            this.comboBox_Gzzt.Name = "comboBox_Gzzt";
            this.comboBox_Gzzt.Size = new System.Drawing.Size(160, 20);
            this.comboBox_Gzzt.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "应发年度";
            // 
            // comboBox_Year
            // 
            this.comboBox_Year.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Year.Location = new System.Drawing.Point(85, 53);
            this.comboBox_Year.Name = "comboBox_Year";
            this.comboBox_Year.Size = new System.Drawing.Size(70, 20);
            this.comboBox_Year.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(165, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "月";
            // 
            // comboBox_Month
            // 
            this.comboBox_Month.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Month.Location = new System.Drawing.Point(190, 53);
            this.comboBox_Month.Name = "comboBox_Month";
            this.comboBox_Month.Size = new System.Drawing.Size(55, 20);
            this.comboBox_Month.TabIndex = 5;
            // 
            // checkBox_AutoAppend
            // 
            this.checkBox_AutoAppend.AutoSize = true;
            this.checkBox_AutoAppend.Checked = true;
            this.checkBox_AutoAppend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AutoAppend.Location = new System.Drawing.Point(85, 87);
            this.checkBox_AutoAppend.Name = "checkBox_AutoAppend";
            this.checkBox_AutoAppend.Size = new System.Drawing.Size(96, 16);
            this.checkBox_AutoAppend.TabIndex = 6;
            this.checkBox_AutoAppend.Text = "自动添加人员";
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(85, 120);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 7;
            this.button_Ok.Text = "确定";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(170, 120);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "取消";
            // 
            // GzTableAddForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(270, 160);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_Gzzt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox_Year);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBox_Month);
            this.Controls.Add(this.checkBox_AutoAppend);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GzTableAddForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新建工资表";
            this.Load += new System.EventHandler(this.GzTableAddForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_Gzzt;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox_Year;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox_Month;
        private System.Windows.Forms.CheckBox checkBox_AutoAppend;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Cancel;
    }
}
