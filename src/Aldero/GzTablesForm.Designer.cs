namespace Aldero
{
    partial class GzTablesForm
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Year_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.Gzzt_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.Refresh_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.AddNew_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.OPen_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Finish_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Del_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Set_ToolStripMenuItem = new System.Windows.Forms.ToolStripDropDownButton();
            this.GridSet_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveGridStyle_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Exit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exGrid1 = new ObvoTra.exGrid();
            this.ToolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.Year_ToolStripComboBox,
            this.toolStripLabel3,
            this.Gzzt_ToolStripComboBox,
            this.toolStripSeparator1});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(841, 25);
            this.ToolStrip1.TabIndex = 8;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(30, 24);
            this.toolStripLabel1.Text = "年度";
            // 
            // Year_ToolStripComboBox
            // 
            this.Year_ToolStripComboBox.AutoSize = false;
            this.Year_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Year_ToolStripComboBox.DropDownWidth = 30;
            this.Year_ToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Year_ToolStripComboBox.Name = "Year_ToolStripComboBox";
            this.Year_ToolStripComboBox.Size = new System.Drawing.Size(60, 25);
            this.Year_ToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.Year_ToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.AutoSize = false;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(53, 24);
            this.toolStripLabel3.Text = "工资账套";
            // 
            // Gzzt_ToolStripComboBox
            // 
            this.Gzzt_ToolStripComboBox.AutoSize = false;
            this.Gzzt_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Gzzt_ToolStripComboBox.DropDownWidth = 140;
            this.Gzzt_ToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Gzzt_ToolStripComboBox.Name = "Gzzt_ToolStripComboBox";
            this.Gzzt_ToolStripComboBox.Size = new System.Drawing.Size(120, 25);
            this.Gzzt_ToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.Gzzt_ToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Refresh_ToolStripButton,
            this.AddNew_ToolStripButton,
            this.OPen_ToolStripButton,
            this.Finish_ToolStripButton,
            this.Del_ToolStripButton,
            this.SaveToolStripButton,
            this.Set_ToolStripMenuItem,
            this.Exit_ToolStripMenuItem});
            this.toolStrip2.Location = new System.Drawing.Point(0, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(841, 25);
            this.toolStrip2.TabIndex = 13;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // Refresh_ToolStripButton
            // 
            this.Refresh_ToolStripButton.Image = global::Aldero.Properties.Resources.ArrangeSideBySideHS;
            this.Refresh_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Refresh_ToolStripButton.Name = "Refresh_ToolStripButton";
            this.Refresh_ToolStripButton.Size = new System.Drawing.Size(52, 22);
            this.Refresh_ToolStripButton.Text = "刷新";
            this.Refresh_ToolStripButton.Click += new System.EventHandler(this.Refresh_ToolStripButton_Click);
            // 
            // AddNew_ToolStripButton
            // 
            this.AddNew_ToolStripButton.Image = global::Aldero.Properties.Resources.add;
            this.AddNew_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddNew_ToolStripButton.Name = "AddNew_ToolStripButton";
            this.AddNew_ToolStripButton.Size = new System.Drawing.Size(52, 22);
            this.AddNew_ToolStripButton.Text = "新建";
            this.AddNew_ToolStripButton.Click += new System.EventHandler(this.AddNew_ToolStripButton_Click);
            // 
            // OPen_ToolStripButton
            // 
            this.OPen_ToolStripButton.Image = global::Aldero.Properties.Resources.Book_openHS;
            this.OPen_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OPen_ToolStripButton.Name = "OPen_ToolStripButton";
            this.OPen_ToolStripButton.Size = new System.Drawing.Size(52, 22);
            this.OPen_ToolStripButton.Text = "打开";
            this.OPen_ToolStripButton.Click += new System.EventHandler(this.OPen_ToolStripButton_Click);
            // 
            // Finish_ToolStripButton
            // 
            this.Finish_ToolStripButton.Image = global::Aldero.Properties.Resources.EditTableHS;
            this.Finish_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Finish_ToolStripButton.Name = "Finish_ToolStripButton";
            this.Finish_ToolStripButton.Size = new System.Drawing.Size(76, 22);
            this.Finish_ToolStripButton.Text = "结账处理";
            this.Finish_ToolStripButton.Click += new System.EventHandler(this.Finish_ToolStripButton_Click);
            // 
            // Del_ToolStripButton
            // 
            this.Del_ToolStripButton.Image = global::Aldero.Properties.Resources.Delete;
            this.Del_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Del_ToolStripButton.Name = "Del_ToolStripButton";
            this.Del_ToolStripButton.Size = new System.Drawing.Size(52, 22);
            this.Del_ToolStripButton.Text = "删除";
            this.Del_ToolStripButton.Click += new System.EventHandler(this.Del_ToolStripButton_Click);
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.Image = global::Aldero.Properties.Resources.save;
            this.SaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Size = new System.Drawing.Size(76, 22);
            this.SaveToolStripButton.Text = "保存数据";
            this.SaveToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
            // 
            // Set_ToolStripMenuItem
            // 
            this.Set_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GridSet_ToolStripMenuItem,
            this.SaveGridStyle_ToolStripMenuItem});
            this.Set_ToolStripMenuItem.Image = global::Aldero.Properties.Resources.Calendar_scheduleHS;
            this.Set_ToolStripMenuItem.Name = "Set_ToolStripMenuItem";
            this.Set_ToolStripMenuItem.Size = new System.Drawing.Size(85, 22);
            this.Set_ToolStripMenuItem.Text = "表格设置";
            // 
            // GridSet_ToolStripMenuItem
            // 
            this.GridSet_ToolStripMenuItem.Name = "GridSet_ToolStripMenuItem";
            this.GridSet_ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.GridSet_ToolStripMenuItem.Text = "表格设置";
            this.GridSet_ToolStripMenuItem.Click += new System.EventHandler(this.GridSet_ToolStripMenuItem_Click);
            // 
            // SaveGridStyle_ToolStripMenuItem
            // 
            this.SaveGridStyle_ToolStripMenuItem.Name = "SaveGridStyle_ToolStripMenuItem";
            this.SaveGridStyle_ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SaveGridStyle_ToolStripMenuItem.Text = "保存表格样式";
            this.SaveGridStyle_ToolStripMenuItem.Click += new System.EventHandler(this.SaveGridStyle_ToolStripMenuItem_Click_1);
            // 
            // Exit_ToolStripMenuItem
            // 
            this.Exit_ToolStripMenuItem.Image = global::Aldero.Properties.Resources.exitPng;
            this.Exit_ToolStripMenuItem.Name = "Exit_ToolStripMenuItem";
            this.Exit_ToolStripMenuItem.Size = new System.Drawing.Size(60, 25);
            this.Exit_ToolStripMenuItem.Text = "退出";
            this.Exit_ToolStripMenuItem.Click += new System.EventHandler(this.Exit_ToolStripMenuItem_Click);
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
            this.exGrid1.Location = new System.Drawing.Point(0, 52);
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
            this.exGrid1.Size = new System.Drawing.Size(841, 488);
            this.exGrid1.TabIndex = 11;
            this.exGrid1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrid1_CellDoubleClick);
            // 
            // GzTablesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(841, 577);
            this.Controls.Add(this.toolStrip2);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.ToolStrip1);
            this.Name = "GzTablesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "工资表管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GzTablesForm_FormClosing);
            this.Load += new System.EventHandler(this.GzTablesForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Year_ToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox Gzzt_ToolStripComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private ObvoTra.exGrid exGrid1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        internal System.Windows.Forms.ToolStripButton AddNew_ToolStripButton;
        internal System.Windows.Forms.ToolStripButton OPen_ToolStripButton;
        internal System.Windows.Forms.ToolStripButton Finish_ToolStripButton;
        internal System.Windows.Forms.ToolStripButton Del_ToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem Exit_ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripButton Refresh_ToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton Set_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GridSet_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveGridStyle_ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripButton SaveToolStripButton;
    }
}
