namespace Aldero
{
    partial class HolidayForm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.AddNewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exGrid1 = new ObvoTra.exGrid();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.YearToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.AutoWriteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.HolidayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LegalStartDate = new ObvoTra.exDateColumn("yyyy-MM-dd");
            this.LegalEndDate = new ObvoTra.exDateColumn("yyyy-MM-dd");
            this.HolidayStartDate = new ObvoTra.exDateColumn("yyyy-MM-dd");
            this.HolidayEndDate = new ObvoTra.exDateColumn("yyyy-MM-dd");
            this.Days = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TiaoXiuDate1 = new ObvoTra.exDateColumn("yyyy-MM-dd");
            this.TiaoXiuDate2 = new ObvoTra.exDateColumn("yyyy-MM-dd");
            this.TiaoXiuDate3 = new ObvoTra.exDateColumn("yyyy-MM-dd");
            this.ToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.YearToolStripComboBox,
            this.toolStripSeparator2,
            this.AddNewToolStripButton,
            this.DelToolStripButton,
            this.SaveToolStripButton,
            this.AutoWriteToolStripButton,
            this.toolStripSeparator1,
            this.ExitToolStripButton});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(880, 25);
            this.ToolStrip1.TabIndex = 15;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(30, 20);
            this.toolStripLabel1.Text = "年度";
            // 
            // YearToolStripComboBox
            // 
            this.YearToolStripComboBox.AutoSize = false;
            this.YearToolStripComboBox.DropDownHeight = 160;
            this.YearToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.YearToolStripComboBox.IntegralHeight = false;
            this.YearToolStripComboBox.Name = "YearToolStripComboBox";
            this.YearToolStripComboBox.Size = new System.Drawing.Size(60, 25);
            this.YearToolStripComboBox.ToolTipText = "选择年度";
            this.YearToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.YearToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // AddNewToolStripButton
            // 
            this.AddNewToolStripButton.Image = global::Aldero.Properties.Resources.add;
            this.AddNewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddNewToolStripButton.Name = "AddNewToolStripButton";
            this.AddNewToolStripButton.Size = new System.Drawing.Size(68, 21);
            this.AddNewToolStripButton.Text = "(&A)新增";
            this.AddNewToolStripButton.Click += new System.EventHandler(this.AddNewToolStripButton_Click);
            // 
            // DelToolStripButton
            // 
            this.DelToolStripButton.Image = global::Aldero.Properties.Resources.Delete1;
            this.DelToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelToolStripButton.Name = "DelToolStripButton";
            this.DelToolStripButton.Size = new System.Drawing.Size(69, 21);
            this.DelToolStripButton.Text = "(&D)删除";
            this.DelToolStripButton.Click += new System.EventHandler(this.DelToolStripButton_Click);
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.Image = global::Aldero.Properties.Resources.save;
            this.SaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Size = new System.Drawing.Size(67, 21);
            this.SaveToolStripButton.Text = "(&S)保存";
            this.SaveToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
            // 
            // AutoWriteToolStripButton
            // 
            this.AutoWriteToolStripButton.Image = global::Aldero.Properties.Resources.Calendar_scheduleHS;
            this.AutoWriteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AutoWriteToolStripButton.Name = "AutoWriteToolStripButton";
            this.AutoWriteToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.AutoWriteToolStripButton.Text = "自动添加";
            this.AutoWriteToolStripButton.ToolTipText = "按节假日模板添加本年度的节假日";
            this.AutoWriteToolStripButton.Click += new System.EventHandler(this.AutoWriteToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // ExitToolStripButton
            // 
            this.ExitToolStripButton.Image = global::Aldero.Properties.Resources.exitPng;
            this.ExitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExitToolStripButton.Name = "ExitToolStripButton";
            this.ExitToolStripButton.Size = new System.Drawing.Size(52, 21);
            this.ExitToolStripButton.Text = "退出";
            this.ExitToolStripButton.Click += new System.EventHandler(this.ExitToolStripButton_Click);
            // 
            // exGrid1
            // 
            this.exGrid1.AllowUserToAddRows = false;
            this.exGrid1.AllowUserToDeleteRows = false;
            this.exGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exGrid1.AutoGenerateColumns = false;
            this.exGrid1.BatchChangeValueYn = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.exGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.exGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.exGrid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HolidayName,
            this.LegalStartDate,
            this.LegalEndDate,
            this.HolidayStartDate,
            this.HolidayEndDate,
            this.Days,
            this.TiaoXiuDate1,
            this.TiaoXiuDate2,
            this.TiaoXiuDate3});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(178)))), ((int)(((byte)(202)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.exGrid1.DefaultCellStyle = dataGridViewCellStyle2;
            this.exGrid1.EnableHeadersVisualStyles = false;
            this.exGrid1.exAutoSumSelectCellsYn = false;
            this.exGrid1.exAutoSumYn = false;
            this.exGrid1.exCheckDataYn = false;
            this.exGrid1.ExDataView = null;
            this.exGrid1.ExFindColValues = null;
            this.exGrid1.ExFindDefColName = "";
            this.exGrid1.ExSortYn = false;
            this.exGrid1.Location = new System.Drawing.Point(0, 28);
            this.exGrid1.Name = "exGrid1";
            this.exGrid1.PasteCheckYn = true;
            this.exGrid1.PasteYn = true;
            this.exGrid1.RowTemplate.Height = 23;
            this.exGrid1.Size = new System.Drawing.Size(880, 420);
            this.exGrid1.TabIndex = 14;
            this.exGrid1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrid1_CellValueChanged);
            this.exGrid1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.exGrid1_DataError);
            // 
            // HolidayName
            // 
            this.HolidayName.DataPropertyName = "HolidayName";
            this.HolidayName.HeaderText = "假日名称";
            this.HolidayName.Name = "HolidayName";
            this.HolidayName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HolidayName.Width = 90;
            // 
            // LegalStartDate
            // 
            this.LegalStartDate.DataPropertyName = "LegalStartDate";
            this.LegalStartDate.HeaderText = "法定起始日期";
            this.LegalStartDate.Name = "LegalStartDate";
            this.LegalStartDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LegalStartDate.Width = 90;
            // 
            // LegalEndDate
            // 
            this.LegalEndDate.DataPropertyName = "LegalEndDate";
            this.LegalEndDate.HeaderText = "法定终止日期";
            this.LegalEndDate.Name = "LegalEndDate";
            this.LegalEndDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LegalEndDate.Width = 90;
            // 
            // HolidayStartDate
            // 
            this.HolidayStartDate.DataPropertyName = "HolidayStartDate";
            this.HolidayStartDate.HeaderText = "放假起始日期";
            this.HolidayStartDate.Name = "HolidayStartDate";
            this.HolidayStartDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HolidayStartDate.Width = 90;
            // 
            // HolidayEndDate
            // 
            this.HolidayEndDate.DataPropertyName = "HolidayEndDate";
            this.HolidayEndDate.HeaderText = "放假终止日期";
            this.HolidayEndDate.Name = "HolidayEndDate";
            this.HolidayEndDate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HolidayEndDate.Width = 90;
            // 
            // Days
            // 
            this.Days.DataPropertyName = "Days";
            this.Days.HeaderText = "放假天数";
            this.Days.Name = "Days";
            this.Days.ReadOnly = true;
            this.Days.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Days.Width = 60;
            // 
            // TiaoXiuDate1
            // 
            this.TiaoXiuDate1.DataPropertyName = "TiaoXiuDate1";
            this.TiaoXiuDate1.HeaderText = "调休上班日期1";
            this.TiaoXiuDate1.Name = "TiaoXiuDate1";
            this.TiaoXiuDate1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TiaoXiuDate1.Width = 90;
            // 
            // TiaoXiuDate2
            // 
            this.TiaoXiuDate2.DataPropertyName = "TiaoXiuDate2";
            this.TiaoXiuDate2.HeaderText = "调休上班日期2";
            this.TiaoXiuDate2.Name = "TiaoXiuDate2";
            this.TiaoXiuDate2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TiaoXiuDate2.Width = 90;
            // 
            // TiaoXiuDate3
            // 
            this.TiaoXiuDate3.DataPropertyName = "TiaoXiuDate3";
            this.TiaoXiuDate3.HeaderText = "调休上班日期3";
            this.TiaoXiuDate3.Name = "TiaoXiuDate3";
            this.TiaoXiuDate3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.TiaoXiuDate3.Width = 90;
            // 
            // HolidayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 448);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.ToolStrip1);
            this.Name = "HolidayForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "节假日设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HolidayForm_FormClosing);
            this.Load += new System.EventHandler(this.HolidayForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox YearToolStripComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton AutoWriteToolStripButton;
        private System.Windows.Forms.ToolStripButton AddNewToolStripButton;
        private System.Windows.Forms.ToolStripButton DelToolStripButton;
        private System.Windows.Forms.ToolStripButton SaveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ExitToolStripButton;
        private ObvoTra.exGrid exGrid1;
        private System.Windows.Forms.DataGridViewTextBoxColumn HolidayName;
        private ObvoTra.exDateColumn LegalStartDate;
        private ObvoTra.exDateColumn LegalEndDate;
        private ObvoTra.exDateColumn HolidayStartDate;
        private ObvoTra.exDateColumn HolidayEndDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Days;
        private ObvoTra.exDateColumn TiaoXiuDate1;
        private ObvoTra.exDateColumn TiaoXiuDate2;
        private ObvoTra.exDateColumn TiaoXiuDate3;
    }
}
