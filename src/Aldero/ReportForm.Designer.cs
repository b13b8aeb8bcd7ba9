namespace Aldero
{
    partial class ReportForm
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
            this.Report_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.StartYear_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.StartMonth_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.EndYear_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.EndMonth_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.Gzzt_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
            this.Field_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
            this.DwClass_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Count_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Expand_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Fold_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Excel_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exGrid1 = new ObvoTra.exGrid();
            this.ToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.Report_ToolStripComboBox,
            this.toolStripLabel2,
            this.StartYear_ToolStripComboBox,
            this.StartMonth_ToolStripComboBox,
            this.toolStripLabel3,
            this.EndYear_ToolStripComboBox,
            this.EndMonth_ToolStripComboBox,
            this.toolStripLabel4,
            this.Gzzt_ToolStripComboBox,
            this.toolStripLabel5,
            this.Field_ToolStripComboBox,
            this.toolStripLabel6,
            this.DwClass_ToolStripComboBox,
            this.toolStripSeparator1,
            this.Count_ToolStripButton,
            this.Expand_ToolStripButton,
            this.Fold_ToolStripButton,
            this.Excel_ToolStripButton,
            this.ExitToolStripButton});
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(1000, 50);
            this.ToolStrip1.TabIndex = 0;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Text = "报表";
            // 
            // Report_ToolStripComboBox
            // 
            this.Report_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Report_ToolStripComboBox.Name = "Report_ToolStripComboBox";
            this.Report_ToolStripComboBox.Size = new System.Drawing.Size(110, 25);
            this.Report_ToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.Report_ToolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Text = "从";
            // 
            // StartYear_ToolStripComboBox
            // 
            this.StartYear_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StartYear_ToolStripComboBox.Name = "StartYear_ToolStripComboBox";
            this.StartYear_ToolStripComboBox.Size = new System.Drawing.Size(60, 25);
            // 
            // StartMonth_ToolStripComboBox
            // 
            this.StartMonth_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StartMonth_ToolStripComboBox.Name = "StartMonth_ToolStripComboBox";
            this.StartMonth_ToolStripComboBox.Size = new System.Drawing.Size(40, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Text = "至";
            // 
            // EndYear_ToolStripComboBox
            // 
            this.EndYear_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EndYear_ToolStripComboBox.Name = "EndYear_ToolStripComboBox";
            this.EndYear_ToolStripComboBox.Size = new System.Drawing.Size(60, 25);
            // 
            // EndMonth_ToolStripComboBox
            // 
            this.EndMonth_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.EndMonth_ToolStripComboBox.Name = "EndMonth_ToolStripComboBox";
            this.EndMonth_ToolStripComboBox.Size = new System.Drawing.Size(40, 25);
            // 
            // toolStripLabel4
            // 
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Text = "账套";
            // 
            // Gzzt_ToolStripComboBox
            // 
            this.Gzzt_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Gzzt_ToolStripComboBox.Name = "Gzzt_ToolStripComboBox";
            this.Gzzt_ToolStripComboBox.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripLabel5
            // 
            this.toolStripLabel5.Name = "toolStripLabel5";
            this.toolStripLabel5.Text = "分类字段";
            // 
            // Field_ToolStripComboBox
            // 
            this.Field_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Field_ToolStripComboBox.Name = "Field_ToolStripComboBox";
            this.Field_ToolStripComboBox.Size = new System.Drawing.Size(90, 25);
            // 
            // toolStripLabel6
            // 
            this.toolStripLabel6.Name = "toolStripLabel6";
            this.toolStripLabel6.Text = "部门级次";
            // 
            // DwClass_ToolStripComboBox
            // 
            this.DwClass_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DwClass_ToolStripComboBox.Name = "DwClass_ToolStripComboBox";
            this.DwClass_ToolStripComboBox.Size = new System.Drawing.Size(40, 25);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // Count_ToolStripButton
            // 
            this.Count_ToolStripButton.Image = global::Aldero.Properties.Resources.ArrangeSideBySideHS;
            this.Count_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Count_ToolStripButton.Name = "Count_ToolStripButton";
            this.Count_ToolStripButton.Text = "统计";
            this.Count_ToolStripButton.Click += new System.EventHandler(this.Count_ToolStripButton_Click);
            // 
            // Expand_ToolStripButton
            // 
            this.Expand_ToolStripButton.Image = global::Aldero.Properties.Resources.OPENFOLD;
            this.Expand_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Expand_ToolStripButton.Name = "Expand_ToolStripButton";
            this.Expand_ToolStripButton.Text = "展开";
            this.Expand_ToolStripButton.Click += new System.EventHandler(this.Expand_ToolStripButton_Click);
            // 
            // Fold_ToolStripButton
            // 
            this.Fold_ToolStripButton.Image = global::Aldero.Properties.Resources.CLSDFOLD;
            this.Fold_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Fold_ToolStripButton.Name = "Fold_ToolStripButton";
            this.Fold_ToolStripButton.Text = "折叠";
            this.Fold_ToolStripButton.Click += new System.EventHandler(this.Fold_ToolStripButton_Click);
            // 
            // Excel_ToolStripButton
            // 
            this.Excel_ToolStripButton.Image = global::Aldero.Properties.Resources.DOC;
            this.Excel_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Excel_ToolStripButton.Name = "Excel_ToolStripButton";
            this.Excel_ToolStripButton.Text = "导出Excel";
            this.Excel_ToolStripButton.Click += new System.EventHandler(this.Excel_ToolStripButton_Click);
            // 
            // ExitToolStripButton
            // 
            this.ExitToolStripButton.Image = global::Aldero.Properties.Resources.exitPng;
            this.ExitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExitToolStripButton.Name = "ExitToolStripButton";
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
            this.exGrid1.exAutoSumYn = false;
            this.exGrid1.exCheckDataYn = false;
            this.exGrid1.ExDataView = null;
            this.exGrid1.ExFindColValues = null;
            this.exGrid1.ExFindDefColName = "";
            this.exGrid1.ExSortYn = false;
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
            this.exGrid1.Size = new System.Drawing.Size(1000, 508);
            this.exGrid1.TabIndex = 1;
            this.exGrid1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.exGrid1_CellClick);
            // 
            // ReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 560);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.ToolStrip1);
            this.Name = "ReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "报表汇总";
            this.Load += new System.EventHandler(this.ReportForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox Report_ToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox StartYear_ToolStripComboBox;
        private System.Windows.Forms.ToolStripComboBox StartMonth_ToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox EndYear_ToolStripComboBox;
        private System.Windows.Forms.ToolStripComboBox EndMonth_ToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripComboBox Gzzt_ToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private System.Windows.Forms.ToolStripComboBox Field_ToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel6;
        private System.Windows.Forms.ToolStripComboBox DwClass_ToolStripComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton Count_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Expand_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Fold_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Excel_ToolStripButton;
        private System.Windows.Forms.ToolStripButton ExitToolStripButton;
        private ObvoTra.exGrid exGrid1;
    }
}
