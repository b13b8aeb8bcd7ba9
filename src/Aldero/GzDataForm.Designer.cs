namespace Aldero
{
    partial class GzDataForm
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
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.DwToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.AppenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Del_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.AppendGzToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.AppendLastMonGz_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AppendJnbz_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AppendGrSds_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.OverWrite_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.UpdateJbxx_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoCalcToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.PrintViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Print_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ReportToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.SetReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButton_Set = new System.Windows.Forms.ToolStripDropDownButton();
            this.SaveGridStyle_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_FilterAdv = new System.Windows.Forms.ToolStripMenuItem();
            this.AutoCalcYnToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DwTreeView = new System.Windows.Forms.TreeView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.exGrid1 = new ObvoTra.exGrid();
            this.PrintSet_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DwToolStripButton,
            this.AppenToolStripButton,
            this.Del_ToolStripButton,
            this.AppendGzToolStripDropDownButton,
            this.AutoCalcToolStripButton,
            this.SaveToolStripButton,
            this.toolStripDropDownButton1,
            this.toolStripDropDownButton_Set,
            this.ExitToolStripButton});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(913, 31);
            this.ToolStrip1.TabIndex = 9;
            this.ToolStrip1.Text = "ToolStrip1";
            this.ToolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip1_ItemClicked);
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
            // AppenToolStripButton
            // 
            this.AppenToolStripButton.Image = global::Aldero.Properties.Resources.DOC;
            this.AppenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AppenToolStripButton.Name = "AppenToolStripButton";
            this.AppenToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.AppenToolStripButton.Text = "追加人员";
            this.AppenToolStripButton.Click += new System.EventHandler(this.AppenToolStripButton_Click);
            // 
            // Del_ToolStripButton
            // 
            this.Del_ToolStripButton.Image = global::Aldero.Properties.Resources.Delete;
            this.Del_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Del_ToolStripButton.Name = "Del_ToolStripButton";
            this.Del_ToolStripButton.Size = new System.Drawing.Size(52, 21);
            this.Del_ToolStripButton.Text = "删除";
            this.Del_ToolStripButton.Click += new System.EventHandler(this.Del_ToolStripButton_Click);
            // 
            // AppendGzToolStripDropDownButton
            // 
            this.AppendGzToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AppendLastMonGz_ToolStripMenuItem,
            this.AppendJnbz_ToolStripMenuItem,
            this.AppendGrSds_toolStripMenuItem,
            this.toolStripSeparator3,
            this.OverWrite_ToolStripMenuItem,
            this.toolStripSeparator1,
            this.UpdateJbxx_ToolStripMenuItem});
            this.AppendGzToolStripDropDownButton.Image = global::Aldero.Properties.Resources.document;
            this.AppendGzToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AppendGzToolStripDropDownButton.Name = "AppendGzToolStripDropDownButton";
            this.AppendGzToolStripDropDownButton.Size = new System.Drawing.Size(85, 21);
            this.AppendGzToolStripDropDownButton.Text = "读入数据";
            // 
            // AppendLastMonGz_ToolStripMenuItem
            // 
            this.AppendLastMonGz_ToolStripMenuItem.Image = global::Aldero.Properties.Resources.EditTableHS;
            this.AppendLastMonGz_ToolStripMenuItem.Name = "AppendLastMonGz_ToolStripMenuItem";
            this.AppendLastMonGz_ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.AppendLastMonGz_ToolStripMenuItem.Text = "从上月读入数据";
            this.AppendLastMonGz_ToolStripMenuItem.Click += new System.EventHandler(this.AppendLastMonGz_ToolStripMenuItem_Click);
            // 
            // AppendJnbz_ToolStripMenuItem
            // 
            this.AppendJnbz_ToolStripMenuItem.Name = "AppendJnbz_ToolStripMenuItem";
            this.AppendJnbz_ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.AppendJnbz_ToolStripMenuItem.Text = "读入个人社保缴纳标准";
            this.AppendJnbz_ToolStripMenuItem.Click += new System.EventHandler(this.AppendJnbz_ToolStripMenuItem_Click);
            // 
            // AppendGrSds_toolStripMenuItem
            // 
            this.AppendGrSds_toolStripMenuItem.Name = "AppendGrSds_toolStripMenuItem";
            this.AppendGrSds_toolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.AppendGrSds_toolStripMenuItem.Text = "读入本月预扣个人所得税";
            this.AppendGrSds_toolStripMenuItem.Click += new System.EventHandler(this.AppendGrSds_toolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(205, 6);
            // 
            // OverWrite_ToolStripMenuItem
            // 
            this.OverWrite_ToolStripMenuItem.Checked = true;
            this.OverWrite_ToolStripMenuItem.CheckOnClick = true;
            this.OverWrite_ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.OverWrite_ToolStripMenuItem.Name = "OverWrite_ToolStripMenuItem";
            this.OverWrite_ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.OverWrite_ToolStripMenuItem.Text = "覆盖非零工资";
            this.OverWrite_ToolStripMenuItem.ToolTipText = "选择后将更新所有人员工资,否则只更新工资为零的人员";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(205, 6);
            // 
            // UpdateJbxx_ToolStripMenuItem
            // 
            this.UpdateJbxx_ToolStripMenuItem.Name = "UpdateJbxx_ToolStripMenuItem";
            this.UpdateJbxx_ToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.UpdateJbxx_ToolStripMenuItem.Text = "更新基本信息";
            this.UpdateJbxx_ToolStripMenuItem.Click += new System.EventHandler(this.UpdateJbxx_ToolStripMenuItem_Click);
            // 
            // AutoCalcToolStripButton
            // 
            this.AutoCalcToolStripButton.Image = global::Aldero.Properties.Resources.Calendar_scheduleHS;
            this.AutoCalcToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AutoCalcToolStripButton.Name = "AutoCalcToolStripButton";
            this.AutoCalcToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.AutoCalcToolStripButton.Text = "计算公式";
            this.AutoCalcToolStripButton.Click += new System.EventHandler(this.AutoCalcToolStripButton_Click);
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
            // toolStripDropDownButton_Set
            // 
            this.toolStripDropDownButton_Set.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveGridStyle_ToolStripMenuItem,
            this.ToolStripMenuItem_FilterAdv,
            this.AutoCalcYnToolStripMenuItem});
            this.toolStripDropDownButton_Set.Image = global::Aldero.Properties.Resources.ArrangeSideBySideHS;
            this.toolStripDropDownButton_Set.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton_Set.Name = "toolStripDropDownButton_Set";
            this.toolStripDropDownButton_Set.Size = new System.Drawing.Size(61, 21);
            this.toolStripDropDownButton_Set.Text = "设置";
            // 
            // SaveGridStyle_ToolStripMenuItem
            // 
            this.SaveGridStyle_ToolStripMenuItem.Name = "SaveGridStyle_ToolStripMenuItem";
            this.SaveGridStyle_ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.SaveGridStyle_ToolStripMenuItem.Text = "保存表格样式";
            this.SaveGridStyle_ToolStripMenuItem.Click += new System.EventHandler(this.SaveGridStyle_ToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_FilterAdv
            // 
            this.ToolStripMenuItem_FilterAdv.Name = "ToolStripMenuItem_FilterAdv";
            this.ToolStripMenuItem_FilterAdv.Size = new System.Drawing.Size(148, 22);
            this.ToolStripMenuItem_FilterAdv.Text = "高级条件筛选";
            this.ToolStripMenuItem_FilterAdv.Click += new System.EventHandler(this.ToolStripMenuItem_FilterAdv_Click);
            // 
            // AutoCalcYnToolStripMenuItem
            // 
            this.AutoCalcYnToolStripMenuItem.Checked = true;
            this.AutoCalcYnToolStripMenuItem.CheckOnClick = true;
            this.AutoCalcYnToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AutoCalcYnToolStripMenuItem.Name = "AutoCalcYnToolStripMenuItem";
            this.AutoCalcYnToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.AutoCalcYnToolStripMenuItem.Text = "自动计算公式";
            this.AutoCalcYnToolStripMenuItem.CheckedChanged += new System.EventHandler(this.AutoCalcYnToolStripMenuItem_CheckedChanged);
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
            this.DwTreeView.Location = new System.Drawing.Point(356, 172);
            this.DwTreeView.Name = "DwTreeView";
            this.DwTreeView.Size = new System.Drawing.Size(200, 280);
            this.DwTreeView.TabIndex = 15;
            this.DwTreeView.Visible = false;
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // exGrid1
            // 
            this.exGrid1.AllowUserToAddRows = false;
            this.exGrid1.AllowUserToDeleteRows = false;
            this.exGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exGrid1.BatchChangeValueYn = false;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.exGrid1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.exGrid1.ColumnHeadersHeight = 30;
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(178)))), ((int)(((byte)(202)))));
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.exGrid1.DefaultCellStyle = cellStyle;
            this.exGrid1.EnableHeadersVisualStyles = false;
            this.exGrid1.exAutoSumSelectCellsYn = false;
            this.exGrid1.exAutoSumYn = true;
            this.exGrid1.exCheckDataYn = false;
            this.exGrid1.ExDataView = null;
            this.exGrid1.ExFindColValues = null;
            this.exGrid1.ExFindDefColName = "";
            this.exGrid1.ExSortYn = true;
            this.exGrid1.Location = new System.Drawing.Point(0, 27);
            this.exGrid1.Name = "exGrid1";
            this.exGrid1.PasteCheckYn = true;
            this.exGrid1.PasteYn = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(169)))), ((int)(((byte)(178)))), ((int)(((byte)(202)))));
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.exGrid1.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.exGrid1.RowTemplate.Height = 23;
            this.exGrid1.Size = new System.Drawing.Size(913, 553);
            this.exGrid1.TabIndex = 12;
            this.exGrid1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrid1_CellValueChanged);
            this.exGrid1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.exGrid1_DataError);
            // 
            // PrintSet_ToolStripMenuItem
            // 
            this.PrintSet_ToolStripMenuItem.Name = "PrintSet_ToolStripMenuItem";
            this.PrintSet_ToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.PrintSet_ToolStripMenuItem.Text = "打印设置";
            this.PrintSet_ToolStripMenuItem.Click += new System.EventHandler(this.PrintSet_ToolStripMenuItem_Click);
            // 
            // GzDataForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(913, 625);
            this.Controls.Add(this.DwTreeView);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.ToolStrip1);
            this.Name = "GzDataForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "工资表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GzDataForm_FormClosing);
            this.Load += new System.EventHandler(this.GzDataForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.ToolStrip ToolStrip1;
        internal System.Windows.Forms.ToolStripButton Del_ToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_Set;
        private System.Windows.Forms.ToolStripMenuItem SaveGridStyle_ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripButton ExitToolStripButton;
        private ObvoTra.exGrid exGrid1;
        private System.Windows.Forms.ToolStripDropDownButton DwToolStripButton;
        private System.Windows.Forms.TreeView DwTreeView;
        internal System.Windows.Forms.ToolStripButton AppenToolStripButton;
        protected System.Windows.Forms.ToolStripButton SaveToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton AppendGzToolStripDropDownButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem OverWrite_ToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        protected System.Windows.Forms.ToolStripButton AutoCalcToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem AppendLastMonGz_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AppendJnbz_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_FilterAdv;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem UpdateJbxx_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AutoCalcYnToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AppendGrSds_toolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem PrintViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Print_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SetReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox ReportToolStripComboBox;
        private System.Windows.Forms.ToolStripMenuItem PrintSet_ToolStripMenuItem;
    }
}
