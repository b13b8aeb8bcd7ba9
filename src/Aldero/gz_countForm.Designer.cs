namespace Aldero
{
    partial class gz_countForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.YearToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.DwToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AppenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.AppendFromGz_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownButton_Tool = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItem_SetCqAuto = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_SetCq12 = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_FilterAdv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.PrintViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Print_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PrintSet_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.SetReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DwTreeView = new System.Windows.Forms.TreeView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.exGrid1 = new ObvoTra.exGrid();
            this.toolStripMenuItem_AutoCalc = new System.Windows.Forms.ToolStripMenuItem();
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
            this.DwToolStripButton,
            this.toolStripSeparator1,
            this.AppenToolStripButton,
            this.AppendFromGz_ToolStripButton,
            this.DelToolStripButton,
            this.SaveToolStripButton,
            this.toolStripSeparator2,
            this.toolStripDropDownButton_Tool,
            this.toolStripDropDownButton1,
            this.ExitToolStripButton});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(929, 25);
            this.ToolStrip1.TabIndex = 4;
            this.ToolStrip1.Text = "ToolStrip1";
            this.ToolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip1_ItemClicked);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(29, 20);
            this.toolStripLabel1.Text = "年度";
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
            this.YearToolStripComboBox.Size = new System.Drawing.Size(60, 25);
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
            this.AppenToolStripButton.Image = global::Aldero.Properties.Resources.add;
            this.AppenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AppenToolStripButton.Name = "AppenToolStripButton";
            this.AppenToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.AppenToolStripButton.Text = "读入人员";
            this.AppenToolStripButton.Click += new System.EventHandler(this.AppenToolStripButton_Click);
            // 
            // AppendFromGz_ToolStripButton
            // 
            this.AppendFromGz_ToolStripButton.Image = global::Aldero.Properties.Resources.document;
            this.AppendFromGz_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AppendFromGz_ToolStripButton.Name = "AppendFromGz_ToolStripButton";
            this.AppendFromGz_ToolStripButton.Size = new System.Drawing.Size(100, 21);
            this.AppendFromGz_ToolStripButton.Text = "读入工资数据";
            this.AppendFromGz_ToolStripButton.ToolTipText = "从工资表读入工资数据";
            this.AppendFromGz_ToolStripButton.Click += new System.EventHandler(this.AppendFromGz_ToolStripButton_Click);
            // 
            // DelToolStripButton
            // 
            this.DelToolStripButton.Image = global::Aldero.Properties.Resources.Delete;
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
            // toolStripDropDownButton_Tool
            // 
            this.toolStripDropDownButton_Tool.AutoToolTip = false;
            this.toolStripDropDownButton_Tool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_AutoCalc,
            this.ToolStripMenuItem_SetCqAuto,
            this.ToolStripMenuItem_SetCq12,
            this.ToolStripMenuItem_FilterAdv});
            this.toolStripDropDownButton_Tool.Image = global::Aldero.Properties.Resources.Calendar_scheduleHS;
            this.toolStripDropDownButton_Tool.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton_Tool.Name = "toolStripDropDownButton_Tool";
            this.toolStripDropDownButton_Tool.Size = new System.Drawing.Size(85, 21);
            this.toolStripDropDownButton_Tool.Text = "常用功能";
            // 
            // ToolStripMenuItem_SetCqAuto
            // 
            this.ToolStripMenuItem_SetCqAuto.Name = "ToolStripMenuItem_SetCqAuto";
            this.ToolStripMenuItem_SetCqAuto.Size = new System.Drawing.Size(174, 22);
            this.ToolStripMenuItem_SetCqAuto.Text = "自动设置出勤月数";
            this.ToolStripMenuItem_SetCqAuto.ToolTipText = "根据每月的工资额来设置出勤月数";
            this.ToolStripMenuItem_SetCqAuto.Click += new System.EventHandler(this.ToolStripMenuItem_SetCqAuto_Click);
            // 
            // ToolStripMenuItem_SetCq12
            // 
            this.ToolStripMenuItem_SetCq12.Name = "ToolStripMenuItem_SetCq12";
            this.ToolStripMenuItem_SetCq12.Size = new System.Drawing.Size(174, 22);
            this.ToolStripMenuItem_SetCq12.Text = "出勤月数全设为12";
            this.ToolStripMenuItem_SetCq12.Click += new System.EventHandler(this.ToolStripMenuItem_Cq_Click);
            // 
            // ToolStripMenuItem_FilterAdv
            // 
            this.ToolStripMenuItem_FilterAdv.Name = "ToolStripMenuItem_FilterAdv";
            this.ToolStripMenuItem_FilterAdv.Size = new System.Drawing.Size(174, 22);
            this.ToolStripMenuItem_FilterAdv.Text = "高级条件设置";
            this.ToolStripMenuItem_FilterAdv.Click += new System.EventHandler(this.ToolStripMenuItem_FilterAdv_Click);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.AutoToolTip = false;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PrintViewToolStripMenuItem,
            this.Print_ToolStripMenuItem,
            this.PrintSet_ToolStripMenuItem,
            this.ReportToolStripComboBox,
            this.SetReportToolStripMenuItem});
            this.toolStripDropDownButton1.Image = global::Aldero.Properties.Resources.print;
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(61, 21);
            this.toolStripDropDownButton1.Text = "打印";
            // 
            // PrintViewToolStripMenuItem
            // 
            this.PrintViewToolStripMenuItem.Name = "PrintViewToolStripMenuItem";
            this.PrintViewToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.PrintViewToolStripMenuItem.Text = "打印预览";
            this.PrintViewToolStripMenuItem.Click += new System.EventHandler(this.PrintViewToolStripMenuItem_Click);
            // 
            // Print_ToolStripMenuItem
            // 
            this.Print_ToolStripMenuItem.Name = "Print_ToolStripMenuItem";
            this.Print_ToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.Print_ToolStripMenuItem.Text = "打印";
            this.Print_ToolStripMenuItem.Click += new System.EventHandler(this.Print_ToolStripMenuItem_Click);
            // 
            // PrintSet_ToolStripMenuItem
            // 
            this.PrintSet_ToolStripMenuItem.Name = "PrintSet_ToolStripMenuItem";
            this.PrintSet_ToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.PrintSet_ToolStripMenuItem.Text = "打印设置";
            this.PrintSet_ToolStripMenuItem.Click += new System.EventHandler(this.PrintSet_ToolStripMenuItem_Click);
            // 
            // ReportToolStripComboBox
            // 
            this.ReportToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ReportToolStripComboBox.IntegralHeight = false;
            this.ReportToolStripComboBox.Name = "ReportToolStripComboBox";
            this.ReportToolStripComboBox.Size = new System.Drawing.Size(121, 25);
            // 
            // SetReportToolStripMenuItem
            // 
            this.SetReportToolStripMenuItem.Name = "SetReportToolStripMenuItem";
            this.SetReportToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.SetReportToolStripMenuItem.Text = "报表设置";
            this.SetReportToolStripMenuItem.Click += new System.EventHandler(this.SetReportToolStripMenuItem_Click);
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
            // DwTreeView
            // 
            this.DwTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.DwTreeView.Location = new System.Drawing.Point(437, 192);
            this.DwTreeView.Name = "DwTreeView";
            this.DwTreeView.Size = new System.Drawing.Size(200, 280);
            this.DwTreeView.TabIndex = 9;
            this.DwTreeView.Visible = false;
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
            this.exGrid1.Location = new System.Drawing.Point(0, 28);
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
            this.exGrid1.Size = new System.Drawing.Size(929, 574);
            this.exGrid1.TabIndex = 0;
            this.exGrid1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrid1_CellValueChanged);
            // 
            // toolStripMenuItem_AutoCalc
            // 
            this.toolStripMenuItem_AutoCalc.Name = "toolStripMenuItem_AutoCalc";
            this.toolStripMenuItem_AutoCalc.Size = new System.Drawing.Size(174, 22);
            this.toolStripMenuItem_AutoCalc.Text = "自动计算";
            this.toolStripMenuItem_AutoCalc.ToolTipText = "根据每月的工资额来设置出勤月数";
            this.toolStripMenuItem_AutoCalc.Click += new System.EventHandler(this.toolStripMenuItem_AutoCalc_Click);
            // 
            // gz_countForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 647);
            this.Controls.Add(this.DwTreeView);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.exGrid1);
            this.Name = "gz_countForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "工资收入统计";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.gz_countForm_FormClosing);
            this.Load += new System.EventHandler(this.gz_countForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ObvoTra.exGrid exGrid1;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.ToolStripButton AppenToolStripButton;
        internal System.Windows.Forms.ToolStripButton DelToolStripButton;
        internal System.Windows.Forms.ToolStripButton SaveToolStripButton;
        internal System.Windows.Forms.ToolStripButton ExitToolStripButton;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox YearToolStripComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton DwToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_Tool;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SetCq12;
        private System.Windows.Forms.TreeView DwTreeView;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_FilterAdv;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_SetCqAuto;
        internal System.Windows.Forms.ToolStripButton AppendFromGz_ToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem PrintViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Print_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PrintSet_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox ReportToolStripComboBox;
        private System.Windows.Forms.ToolStripMenuItem SetReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AutoCalc;
    }
}
