namespace Aldero
{
    partial class PersonForm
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
            this.DwTreeView = new System.Windows.Forms.TreeView();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.DwToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AddNewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FindToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.OnlyZaiZhiToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ToolsToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButton_FilterAdv = new System.Windows.Forms.ToolStripButton();
            this.SetToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.PinYinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SfzToCsnyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SameNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GridSetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveGridStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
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
            this.DwToolStripButton,
            this.toolStripSeparator1,
            this.AddNewToolStripButton,
            this.DelToolStripButton,
            this.SaveToolStripButton,
            this.FindToolStripButton,
            this.toolStripSeparator2,
            this.OnlyZaiZhiToolStripButton,
            this.ToolsToolStripDropDownButton,
            this.toolStripButton_FilterAdv,
            this.SetToolStripDropDownButton,
            this.ExitToolStripButton});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(920, 25);
            this.ToolStrip1.TabIndex = 7;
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // AddNewToolStripButton
            // 
            this.AddNewToolStripButton.Image = global::Aldero.Properties.Resources.add;
            this.AddNewToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddNewToolStripButton.Name = "AddNewToolStripButton";
            this.AddNewToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.AddNewToolStripButton.Text = "新增人员";
            this.AddNewToolStripButton.Click += new System.EventHandler(this.AddNewToolStripButton_Click);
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
            // FindToolStripButton
            // 
            this.FindToolStripButton.Image = global::Aldero.Properties.Resources.FindHS;
            this.FindToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.FindToolStripButton.Name = "FindToolStripButton";
            this.FindToolStripButton.Size = new System.Drawing.Size(52, 21);
            this.FindToolStripButton.Text = "查找";
            this.FindToolStripButton.Click += new System.EventHandler(this.FindToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
            // 
            // OnlyZaiZhiToolStripButton
            // 
            this.OnlyZaiZhiToolStripButton.Image = global::Aldero.Properties.Resources.document;
            this.OnlyZaiZhiToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.OnlyZaiZhiToolStripButton.CheckOnClick = true;
            this.OnlyZaiZhiToolStripButton.Name = "OnlyZaiZhiToolStripButton";
            this.OnlyZaiZhiToolStripButton.Size = new System.Drawing.Size(88, 21);
            this.OnlyZaiZhiToolStripButton.Text = "只显示在职";
            this.OnlyZaiZhiToolStripButton.Click += new System.EventHandler(this.OnlyZaiZhiToolStripButton_Click);
            // 
            // ToolsToolStripDropDownButton
            // 
            this.ToolsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PinYinToolStripMenuItem,
            this.SfzToCsnyToolStripMenuItem,
            this.SameNameToolStripMenuItem});
            this.ToolsToolStripDropDownButton.Image = global::Aldero.Properties.Resources.EditTableHS;
            this.ToolsToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PinYinToolStripMenuItem,
            this.SfzToCsnyToolStripMenuItem,
            this.SameNameToolStripMenuItem});
            this.ToolsToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolsToolStripDropDownButton.Name = "ToolsToolStripDropDownButton";
            this.ToolsToolStripDropDownButton.Size = new System.Drawing.Size(61, 21);
            this.ToolsToolStripDropDownButton.Text = "工具";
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
            // SetToolStripDropDownButton
            // 
            this.SetToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GridSetToolStripMenuItem,
            this.SaveGridStyleToolStripMenuItem});
            this.SetToolStripDropDownButton.Image = global::Aldero.Properties.Resources.Calendar_scheduleHS;
            this.SetToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.GridSetToolStripMenuItem,
            this.SaveGridStyleToolStripMenuItem});
            this.SetToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SetToolStripDropDownButton.Name = "SetToolStripDropDownButton";
            this.SetToolStripDropDownButton.Size = new System.Drawing.Size(61, 21);
            this.SetToolStripDropDownButton.Text = "设置";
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
            // PinYinToolStripMenuItem
            // 
            this.PinYinToolStripMenuItem.Name = "PinYinToolStripMenuItem";
            this.PinYinToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.PinYinToolStripMenuItem.Text = "生成拼音";
            this.PinYinToolStripMenuItem.Click += new System.EventHandler(this.PinYinToolStripMenuItem_Click);
            // 
            // SfzToCsnyToolStripMenuItem
            // 
            this.SfzToCsnyToolStripMenuItem.Name = "SfzToCsnyToolStripMenuItem";
            this.SfzToCsnyToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.SfzToCsnyToolStripMenuItem.Text = "根据身份证生成性别和出生日期";
            this.SfzToCsnyToolStripMenuItem.Click += new System.EventHandler(this.SfzToCsnyToolStripMenuItem_Click);
            // 
            // SameNameToolStripMenuItem
            // 
            this.SameNameToolStripMenuItem.Name = "SameNameToolStripMenuItem";
            this.SameNameToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.SameNameToolStripMenuItem.Text = "查找同音重名人员";
            this.SameNameToolStripMenuItem.Click += new System.EventHandler(this.SameNameToolStripMenuItem_Click);
            // 
            // GridSetToolStripMenuItem
            // 
            this.GridSetToolStripMenuItem.Name = "GridSetToolStripMenuItem";
            this.GridSetToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.GridSetToolStripMenuItem.Text = "表格设置";
            this.GridSetToolStripMenuItem.Click += new System.EventHandler(this.GridSetToolStripMenuItem_Click);
            // 
            // SaveGridStyleToolStripMenuItem
            // 
            this.SaveGridStyleToolStripMenuItem.Name = "SaveGridStyleToolStripMenuItem";
            this.SaveGridStyleToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
            this.SaveGridStyleToolStripMenuItem.Text = "保存表格样式";
            this.SaveGridStyleToolStripMenuItem.Click += new System.EventHandler(this.SaveGridStyleToolStripMenuItem_Click);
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
            this.exGrid1.exAutoSumYn = false;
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
            this.exGrid1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.exGrid1_DataError);
            // 
            // PersonForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 628);
            this.Controls.Add(this.DwTreeView);
            this.Controls.Add(this.ToolStrip1);
            this.Controls.Add(this.exGrid1);
            this.Name = "PersonForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "人员基本信息";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PersonForm_FormClosing);
            this.Load += new System.EventHandler(this.PersonForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TreeView DwTreeView;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton DwToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton AddNewToolStripButton;
        private System.Windows.Forms.ToolStripButton DelToolStripButton;
        private System.Windows.Forms.ToolStripButton SaveToolStripButton;
        private System.Windows.Forms.ToolStripButton FindToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton OnlyZaiZhiToolStripButton;
        private System.Windows.Forms.ToolStripDropDownButton ToolsToolStripDropDownButton;
        private System.Windows.Forms.ToolStripButton toolStripButton_FilterAdv;
        private System.Windows.Forms.ToolStripDropDownButton SetToolStripDropDownButton;
        private System.Windows.Forms.ToolStripButton ExitToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem PinYinToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SfzToCsnyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SameNameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem GridSetToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SaveGridStyleToolStripMenuItem;
        private ObvoTra.exGrid exGrid1;
    }
}
