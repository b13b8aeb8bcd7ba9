namespace Aldero
{
    partial class BanCiSetForm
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
            this.banCiName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.banCiCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTimeA = new ObvoTra.exDateColumn("HH:mm");
            this.EndTimeA = new ObvoTra.exDateColumn("HH:mm");
            this.BreakTimeA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartTimeB = new ObvoTra.exDateColumn("HH:mm");
            this.EndTimeB = new ObvoTra.exDateColumn("HH:mm");
            this.BreakTimeB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OverTimeNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.WorkingHours = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNewToolStripButton,
            this.DelToolStripButton,
            this.SaveToolStripButton,
            this.toolStripSeparator1,
            this.ExitToolStripButton});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(880, 25);
            this.ToolStrip1.TabIndex = 15;
            this.ToolStrip1.Text = "ToolStrip1";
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
            this.banCiName,
            this.banCiCode,
            this.StartTimeA,
            this.EndTimeA,
            this.BreakTimeA,
            this.StartTimeB,
            this.EndTimeB,
            this.BreakTimeB,
            this.OverTimeNum,
            this.WorkingHours});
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
            this.exGrid1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.exGrid1_CellFormatting);
            this.exGrid1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrid1_CellValueChanged);
            this.exGrid1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.exGrid1_DataError);
            // 
            // banCiName
            // 
            this.banCiName.DataPropertyName = "banCiName";
            this.banCiName.HeaderText = "班次名称";
            this.banCiName.Name = "banCiName";
            this.banCiName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.banCiName.Width = 100;
            // 
            // banCiCode
            // 
            this.banCiCode.DataPropertyName = "banCiCode";
            this.banCiCode.HeaderText = "班次代码";
            this.banCiCode.Name = "banCiCode";
            this.banCiCode.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.banCiCode.Width = 70;
            // 
            // StartTimeA
            // 
            this.StartTimeA.DataPropertyName = "StartTimeA";
            this.StartTimeA.HeaderText = "第一时段上班";
            this.StartTimeA.Name = "StartTimeA";
            this.StartTimeA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartTimeA.Width = 80;
            // 
            // EndTimeA
            // 
            this.EndTimeA.DataPropertyName = "EndTimeA";
            this.EndTimeA.HeaderText = "第一时段下班";
            this.EndTimeA.Name = "EndTimeA";
            this.EndTimeA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndTimeA.Width = 80;
            // 
            // BreakTimeA
            // 
            this.BreakTimeA.DataPropertyName = "BreakTimeA";
            this.BreakTimeA.HeaderText = "第一时段休息(分钟)";
            this.BreakTimeA.Name = "BreakTimeA";
            this.BreakTimeA.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BreakTimeA.Width = 80;
            // 
            // StartTimeB
            // 
            this.StartTimeB.DataPropertyName = "StartTimeB";
            this.StartTimeB.HeaderText = "第二时段上班";
            this.StartTimeB.Name = "StartTimeB";
            this.StartTimeB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.StartTimeB.Width = 80;
            // 
            // EndTimeB
            // 
            this.EndTimeB.DataPropertyName = "EndTimeB";
            this.EndTimeB.HeaderText = "第二时段下班";
            this.EndTimeB.Name = "EndTimeB";
            this.EndTimeB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.EndTimeB.Width = 80;
            // 
            // BreakTimeB
            // 
            this.BreakTimeB.DataPropertyName = "BreakTimeB";
            this.BreakTimeB.HeaderText = "第二时段休息(分钟)";
            this.BreakTimeB.Name = "BreakTimeB";
            this.BreakTimeB.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.BreakTimeB.Width = 80;
            // 
            // OverTimeNum
            // 
            this.OverTimeNum.DataPropertyName = "OverTimeNum";
            this.OverTimeNum.HeaderText = "弹性时间(分钟)";
            this.OverTimeNum.Name = "OverTimeNum";
            this.OverTimeNum.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.OverTimeNum.Width = 80;
            // 
            // WorkingHours
            // 
            this.WorkingHours.DataPropertyName = "WorkingHours";
            this.WorkingHours.HeaderText = "标准工时(小时)";
            this.WorkingHours.Name = "WorkingHours";
            this.WorkingHours.ReadOnly = true;
            this.WorkingHours.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.WorkingHours.Width = 80;
            // 
            // BanCiSetForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 448);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.ToolStrip1);
            this.Name = "BanCiSetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "考勤班次设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BanCiSetForm_FormClosing);
            this.Load += new System.EventHandler(this.BanCiSetForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripButton AddNewToolStripButton;
        private System.Windows.Forms.ToolStripButton DelToolStripButton;
        private System.Windows.Forms.ToolStripButton SaveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton ExitToolStripButton;
        private ObvoTra.exGrid exGrid1;
        private System.Windows.Forms.DataGridViewTextBoxColumn banCiName;
        private System.Windows.Forms.DataGridViewTextBoxColumn banCiCode;
        private ObvoTra.exDateColumn StartTimeA;
        private ObvoTra.exDateColumn EndTimeA;
        private System.Windows.Forms.DataGridViewTextBoxColumn BreakTimeA;
        private ObvoTra.exDateColumn StartTimeB;
        private ObvoTra.exDateColumn EndTimeB;
        private System.Windows.Forms.DataGridViewTextBoxColumn BreakTimeB;
        private System.Windows.Forms.DataGridViewTextBoxColumn OverTimeNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn WorkingHours;
    }
}
