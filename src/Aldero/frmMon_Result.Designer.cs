namespace Aldero
{
    partial class frmMon_Result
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.Ny_ToolStripLabel = new System.Windows.Forms.ToolStripLabel();
            this.Ny_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.Dw_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.SaveKq_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveTimes_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Export_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Exit_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exGrid1 = new ObvoTra.exGrid();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip1
            //
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Ny_ToolStripLabel,
            this.Ny_ToolStripComboBox,
            this.Dw_ToolStripComboBox,
            this.toolStripSeparator1,
            this.SaveKq_ToolStripButton,
            this.SaveTimes_ToolStripButton,
            this.Export_ToolStripButton,
            this.toolStripSeparator2,
            this.Exit_ToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(957, 25);
            this.toolStrip1.TabIndex = 1;
            //
            // Ny_ToolStripLabel
            //
            this.Ny_ToolStripLabel.Name = "Ny_ToolStripLabel";
            this.Ny_ToolStripLabel.Text = "年月";
            //
            // Ny_ToolStripComboBox
            //
            this.Ny_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Ny_ToolStripComboBox.Name = "Ny_ToolStripComboBox";
            this.Ny_ToolStripComboBox.Size = new System.Drawing.Size(80, 25);
            //
            // Dw_ToolStripComboBox
            //
            this.Dw_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Dw_ToolStripComboBox.Name = "Dw_ToolStripComboBox";
            this.Dw_ToolStripComboBox.Size = new System.Drawing.Size(120, 25);
            this.Dw_ToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.Dw_ToolStripComboBox_SelectedIndexChanged);
            //
            // toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            //
            // SaveKq_ToolStripButton
            //
            this.SaveKq_ToolStripButton.Image = global::Aldero.Properties.Resources.save;
            this.SaveKq_ToolStripButton.Name = "SaveKq_ToolStripButton";
            this.SaveKq_ToolStripButton.Text = "保存月考勤(&S)";
            this.SaveKq_ToolStripButton.Click += new System.EventHandler(this.SaveKq_ToolStripButton_Click);
            //
            // SaveTimes_ToolStripButton
            //
            this.SaveTimes_ToolStripButton.Image = global::Aldero.Properties.Resources.save;
            this.SaveTimes_ToolStripButton.Name = "SaveTimes_ToolStripButton";
            this.SaveTimes_ToolStripButton.Text = "保存月工时(&T)";
            this.SaveTimes_ToolStripButton.Click += new System.EventHandler(this.SaveTimes_ToolStripButton_Click);
            //
            // Export_ToolStripButton
            //
            this.Export_ToolStripButton.Image = global::Aldero.Properties.Resources.tfpdataexporter_200;
            this.Export_ToolStripButton.Name = "Export_ToolStripButton";
            this.Export_ToolStripButton.Text = "导出数据(&E)";
            this.Export_ToolStripButton.Click += new System.EventHandler(this.Export_ToolStripButton_Click);
            //
            // toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            //
            // Exit_ToolStripButton
            //
            this.Exit_ToolStripButton.Image = global::Aldero.Properties.Resources.exitPng;
            this.Exit_ToolStripButton.Name = "Exit_ToolStripButton";
            this.Exit_ToolStripButton.Text = "退出(&X)";
            this.Exit_ToolStripButton.Click += new System.EventHandler(this.Exit_ToolStripButton_Click);
            //
            // exGrid1
            //
            this.exGrid1.AllowUserToAddRows = false;
            this.exGrid1.AllowUserToDeleteRows = false;
            this.exGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.exGrid1.Location = new System.Drawing.Point(5, 28);
            this.exGrid1.Name = "exGrid1";
            this.exGrid1.ReadOnly = true;
            this.exGrid1.RowTemplate.Height = 23;
            this.exGrid1.Size = new System.Drawing.Size(949, 558);
            this.exGrid1.TabIndex = 0;
            //
            // frmMon_Result
            //
            this.ClientSize = new System.Drawing.Size(957, 587);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.exGrid1);
            this.Name = "frmMon_Result";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "月度考勤";
            this.Load += new System.EventHandler(this.frmMon_Result_Load);
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel Ny_ToolStripLabel;
        private System.Windows.Forms.ToolStripComboBox Ny_ToolStripComboBox;
        private System.Windows.Forms.ToolStripComboBox Dw_ToolStripComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton SaveKq_ToolStripButton;
        private System.Windows.Forms.ToolStripButton SaveTimes_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Export_ToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton Exit_ToolStripButton;
        private ObvoTra.exGrid exGrid1;
    }
}
