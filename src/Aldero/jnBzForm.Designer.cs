namespace Aldero
{
    partial class jnBzForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(jnBzForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.DwTreeView = new System.Windows.Forms.TreeView();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.YearToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.DwToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AppenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.AppendGzToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.AppendPreYearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AppendLastTwoToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.OverWriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoCalctoolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FindToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_FilterAdv = new System.Windows.Forms.ToolStripButton();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exGrid1 = new ObvoTra.exGrid();
            this.ToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // DwTreeView
            // 
            this.DwTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DwTreeView.Location = new System.Drawing.Point(431, 179);
            this.DwTreeView.Name = "DwTreeView";
            this.DwTreeView.Size = new System.Drawing.Size(200, 280);
            this.DwTreeView.TabIndex = 8;
            this.DwTreeView.Visible = false;
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.YearToolStripComboBox,
            this.DwToolStripButton,
            this.toolStripSeparator1,
            this.AppenToolStripButton,
            this.AppendGzToolStripDropDownButton,
            this.AutoCalctoolStripButton,
            this.FindToolStripButton,
            this.DelToolStripButton,
            this.SaveToolStripButton,
            this.toolStripSeparator2,
            this.toolStripButton_FilterAdv,
            this.ExitToolStripButton});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(920, 25);
            this.ToolStrip1.TabIndex = 7;
            this.ToolStrip1.Text = "ToolStrip1";
            this.ToolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip1_ItemClicked);
            // 
            // YearToolStripComboBox
            // 
            this.YearToolStripComboBox.AutoSize = false;
            this.YearToolStripComboBox.DropDownHeight = 160;
            this.YearToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.YearToolStripComboBox.DropDownWidth = 70;
            this.YearToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.YearToolStripComboBox.IntegralHeight = false;
            this.YearToolStripComboBox.Name = "YearToolStripComboBox";
            this.YearToolStripComboBox.Size = new System.Drawing.Size(120, 25);
            this.YearToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.YearToolStripComboBox_SelectedIndexChanged);
            // 
            // DwToolStripButton
            // 
            this.DwToolStripButton.Image = global::Aldero.Properties.Resources.OPENFOLD;
            this.DwToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DwToolStripButton.Name = "DwToolStripButton";
            this.DwToolStripButton.Size = new System.Drawing.Size(85, 21);
            this.DwToolStripButton.Text = "选择部门";
            this.DwToolStripButton.Click += new System.EventHandler(this.DwToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // AppenToolStripButton
            // 
            this.AppenToolStripButton.Image = global::Aldero.Properties.Resources.DOC;
            this.AppenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AppenToolStripButton.Name = "AppenToolStripButton";
            this.AppenToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.AppenToolStripButton.Text = "读入人员";
            this.AppenToolStripButton.Click += new System.EventHandler(this.AppenToolStripButton_Click);
            // 
            // AppendGzToolStripDropDownButton
            // 
            this.AppendGzToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AppendPreYearToolStripMenuItem,
            this.AppendLastTwoToolStripMenuItem1,
            this.toolStripSeparator3,
            this.OverWriteToolStripMenuItem});
            this.AppendGzToolStripDropDownButton.Image = global::Aldero.Properties.Resources.document;
            this.AppendGzToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AppendGzToolStripDropDownButton.Name = "AppendGzToolStripDropDownButton";
            this.AppendGzToolStripDropDownButton.Size = new System.Drawing.Size(85, 21);
            this.AppendGzToolStripDropDownButton.Text = "读入工资";
            // 
            // AppendPreYearToolStripMenuItem
            // 
            this.AppendPreYearToolStripMenuItem.Image = global::Aldero.Properties.Resources.EditTableHS;
            this.AppendPreYearToolStripMenuItem.Name = "AppendPreYearToolStripMenuItem";
            this.AppendPreYearToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.AppendPreYearToolStripMenuItem.Text = "读入上年平均工资";
            this.AppendPreYearToolStripMenuItem.Click += new System.EventHandler(this.AppendPreYearToolStripMenuItem_Click);
            // 
            // AppendLastTwoToolStripMenuItem1
            // 
            this.AppendLastTwoToolStripMenuItem1.Name = "AppendLastTwoToolStripMenuItem1";
            this.AppendLastTwoToolStripMenuItem1.Size = new System.Drawing.Size(172, 22);
            this.AppendLastTwoToolStripMenuItem1.Text = "读入前年平均工资";
            this.AppendLastTwoToolStripMenuItem1.Click += new System.EventHandler(this.AppendLastTwoToolStripMenuItem1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(169, 6);
            // 
            // OverWriteToolStripMenuItem
            // 
            this.OverWriteToolStripMenuItem.Checked = true;
            this.OverWriteToolStripMenuItem.CheckOnClick = true;
            this.OverWriteToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.OverWriteToolStripMenuItem.Name = "OverWriteToolStripMenuItem";
            this.OverWriteToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.OverWriteToolStripMenuItem.Text = "覆盖非零工资";
            this.OverWriteToolStripMenuItem.ToolTipText = "选择后将更新所有人员工资,否则只更新工资为零的人员";
            // 
            // AutoCalctoolStripButton
            // 
            this.AutoCalctoolStripButton.Image = global::Aldero.Properties.Resources.Calendar_scheduleHS;
            this.AutoCalctoolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AutoCalctoolStripButton.Name = "AutoCalctoolStripButton";
            this.AutoCalctoolStripButton.Size = new System.Drawing.Size(76, 21);
            this.AutoCalctoolStripButton.Text = "自动计算";
            this.AutoCalctoolStripButton.Click += new System.EventHandler(this.AutoCalctoolStripButton_Click);
            // 
            // FindToolStripButton
            // 
            this.FindToolStripButton.Image = global::Aldero.Properties.Resources.FindHS;
            this.FindToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FindToolStripButton.Name = "FindToolStripButton";
            this.FindToolStripButton.Size = new System.Drawing.Size(52, 21);
            this.FindToolStripButton.Text = "查找";
            this.FindToolStripButton.Click += new System.EventHandler(this.FindToolStripButton_Click);
            // 
            // DelToolStripButton
            // 
            this.DelToolStripButton.Image = global::Aldero.Properties.Resources.Delete1;
            this.DelToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.DelToolStripButton.Name = "DelToolStripButton";
            this.DelToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.DelToolStripButton.Text = "删除人员";
            this.DelToolStripButton.Click += new System.EventHandler(this.DelToolStripButton_Click);
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.Image = global::Aldero.Properties.Resources.save;
            this.SaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.SaveToolStripButton.Text = "保存数据";
            this.SaveToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStripButton_FilterAdv
            // 
            this.toolStripButton_FilterAdv.Image = global::Aldero.Properties.Resources.ArrangeSideBySideHS;
            this.toolStripButton_FilterAdv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_FilterAdv.Name = "toolStripButton_FilterAdv";
            this.toolStripButton_FilterAdv.Size = new System.Drawing.Size(100, 21);
            this.toolStripButton_FilterAdv.Text = "高级条件筛选";
            this.toolStripButton_FilterAdv.Click += new System.EventHandler(this.toolStripButton_FilterAdv_Click);
            // 
            // ExitToolStripButton
            // 
            this.ExitToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("ExitToolStripButton.Image")));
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
            this.exGrid1.BatchChangeValueYn = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.exGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.exGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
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
            this.exGrid1.exAutoSumYn = true;
            this.exGrid1.exCheckDataYn = false;
            this.exGrid1.ExDataView = null;
            this.exGrid1.ExFindColValues = null;
            this.exGrid1.ExFindDefColName = "";
            this.exGrid1.ExSortYn = true;
            this.exGrid1.Location = new System.Drawing.Point(2, 28);
            this.exGrid1.Name = "exGrid1";
            this.exGrid1.PasteCheckYn = true;
            this.exGrid1.PasteYn = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(178)))), ((int)(((byte)(202)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.exGrid1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.exGrid1.RowTemplate.Height = 23;
            this.exGrid1.Size = new System.Drawing.Size(915, 598);
            this.exGrid1.TabIndex = 6;
            this.exGrid1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrid1_CellValueChanged);
            this.exGrid1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.exGrid1_DataError);
            // 
            // jnBzForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 665);
            this.Controls.Add(this.DwTreeView);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.exGrid1);
            this.Name = "jnBzForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "缴纳标准";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.jnBzForm_FormClosing);
            this.Load += new System.EventHandler(this.jnBzForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView DwTreeView;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripComboBox YearToolStripComboBox;
        private System.Windows.Forms.ToolStripDropDownButton DwToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton AppenToolStripButton;
        internal System.Windows.Forms.ToolStripButton DelToolStripButton;
        internal System.Windows.Forms.ToolStripButton SaveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        internal System.Windows.Forms.ToolStripButton ExitToolStripButton;
        private ObvoTra.exGrid exGrid1;
        private System.Windows.Forms.ToolStripButton AutoCalctoolStripButton;
        private System.Windows.Forms.ToolStripButton FindToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton AppendGzToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem AppendPreYearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem OverWriteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        internal System.Windows.Forms.ToolStripButton toolStripButton_FilterAdv;
        private System.Windows.Forms.ToolStripMenuItem AppendLastTwoToolStripMenuItem1;
    }
}
