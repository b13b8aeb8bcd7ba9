namespace Aldero
{
    partial class GzTableFinishForm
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
            this.label_Ztmc = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label_YfNy = new System.Windows.Forms.Label();
            this.checkBox_Finish = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dateTimePicker_SfDate = new System.Windows.Forms.DateTimePicker();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "工资账套:";
            // 
            // label_Ztmc
            // 
            this.label_Ztmc.AutoSize = true;
            this.label_Ztmc.Location = new System.Drawing.Point(90, 20);
            this.label_Ztmc.Name = "label_Ztmc";
            this.label_Ztmc.Size = new System.Drawing.Size(0, 12);
            this.label_Ztmc.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "应发年月:";
            // 
            // label_YfNy
            // 
            this.label_YfNy.AutoSize = true;
            this.label_YfNy.Location = new System.Drawing.Point(90, 45);
            this.label_YfNy.Name = "label_YfNy";
            this.label_YfNy.Size = new System.Drawing.Size(0, 12);
            this.label_YfNy.TabIndex = 3;
            // 
            // checkBox_Finish
            // 
            this.checkBox_Finish.AutoSize = true;
            this.checkBox_Finish.Location = new System.Drawing.Point(22, 72);
            this.checkBox_Finish.Name = "checkBox_Finish";
            this.checkBox_Finish.Size = new System.Drawing.Size(60, 16);
            this.checkBox_Finish.TabIndex = 4;
            this.checkBox_Finish.Text = "已结账";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "实发日期:";
            // 
            // dateTimePicker_SfDate
            // 
            this.dateTimePicker_SfDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker_SfDate.Location = new System.Drawing.Point(90, 99);
            this.dateTimePicker_SfDate.Name = "dateTimePicker_SfDate";
            this.dateTimePicker_SfDate.ShowCheckBox = true;
            this.dateTimePicker_SfDate.Size = new System.Drawing.Size(130, 21);
            this.dateTimePicker_SfDate.TabIndex = 6;
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(64, 138);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 7;
            this.button_Ok.Text = "确定";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(145, 138);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "取消";
            // 
            // GzTableFinishForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(250, 180);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_Ztmc);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label_YfNy);
            this.Controls.Add(this.checkBox_Finish);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dateTimePicker_SfDate);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GzTableFinishForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "结账处理";
            this.Load += new System.EventHandler(this.GzTableFinishForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Ztmc;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label_YfNy;
        private System.Windows.Forms.CheckBox checkBox_Finish;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dateTimePicker_SfDate;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Cancel;
    }
}
