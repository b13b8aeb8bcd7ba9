namespace Aldero
{
    partial class FilterAdv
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
            this.FieldLabel = new System.Windows.Forms.Label();
            this.FieldComboBox = new System.Windows.Forms.ComboBox();
            this.ValueLabel = new System.Windows.Forms.Label();
            this.ValueCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.OkButton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.CancelButton1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // FieldLabel
            // 
            this.FieldLabel.AutoSize = true;
            this.FieldLabel.Location = new System.Drawing.Point(12, 15);
            this.FieldLabel.Name = "FieldLabel";
            this.FieldLabel.Size = new System.Drawing.Size(53, 12);
            this.FieldLabel.TabIndex = 0;
            this.FieldLabel.Text = "筛选项目";
            // 
            // FieldComboBox
            // 
            this.FieldComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.FieldComboBox.Location = new System.Drawing.Point(71, 12);
            this.FieldComboBox.Name = "FieldComboBox";
            this.FieldComboBox.Size = new System.Drawing.Size(201, 20);
            this.FieldComboBox.TabIndex = 1;
            this.FieldComboBox.SelectedIndexChanged += new System.EventHandler(this.FieldComboBox_SelectedIndexChanged);
            // 
            // ValueLabel
            // 
            this.ValueLabel.AutoSize = true;
            this.ValueLabel.Location = new System.Drawing.Point(12, 42);
            this.ValueLabel.Name = "ValueLabel";
            this.ValueLabel.Size = new System.Drawing.Size(53, 12);
            this.ValueLabel.TabIndex = 2;
            this.ValueLabel.Text = "包含的值";
            // 
            // ValueCheckedListBox
            // 
            this.ValueCheckedListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ValueCheckedListBox.CheckOnClick = true;
            this.ValueCheckedListBox.Location = new System.Drawing.Point(71, 42);
            this.ValueCheckedListBox.Name = "ValueCheckedListBox";
            this.ValueCheckedListBox.Size = new System.Drawing.Size(201, 244);
            this.ValueCheckedListBox.TabIndex = 3;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.Location = new System.Drawing.Point(53, 298);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(69, 23);
            this.OkButton.TabIndex = 4;
            this.OkButton.Text = "确定(&O)";
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // ClearButton
            // 
            this.ClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearButton.Location = new System.Drawing.Point(128, 298);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(69, 23);
            this.ClearButton.TabIndex = 5;
            this.ClearButton.Text = "清除(&R)";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // CancelButton1
            // 
            this.CancelButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton1.Location = new System.Drawing.Point(203, 298);
            this.CancelButton1.Name = "CancelButton1";
            this.CancelButton1.Size = new System.Drawing.Size(69, 23);
            this.CancelButton1.TabIndex = 6;
            this.CancelButton1.Text = "取消(&C)";
            this.CancelButton1.UseVisualStyleBackColor = true;
            this.CancelButton1.Click += new System.EventHandler(this.CancelButton1_Click);
            // 
            // FilterAdv
            // 
            this.AcceptButton = this.OkButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.CancelButton1;
            this.ClientSize = new System.Drawing.Size(284, 333);
            this.Controls.Add(this.FieldLabel);
            this.Controls.Add(this.FieldComboBox);
            this.Controls.Add(this.ValueLabel);
            this.Controls.Add(this.ValueCheckedListBox);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.CancelButton1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FilterAdv";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "高级条件筛选";
            this.Load += new System.EventHandler(this.FilterAdv_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label FieldLabel;
        private System.Windows.Forms.ComboBox FieldComboBox;
        private System.Windows.Forms.Label ValueLabel;
        private System.Windows.Forms.CheckedListBox ValueCheckedListBox;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.Button ClearButton;
        private System.Windows.Forms.Button CancelButton1;
    }
}
