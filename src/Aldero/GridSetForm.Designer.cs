namespace Aldero
{
    partial class GridSetForm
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
            this.AddNew_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Del_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.Exit_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.exGrid1 = new ObvoTra.exGrid();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AddNew_ToolStripButton,
            this.Del_ToolStripButton,
            this.SaveToolStripButton,
            this.Exit_ToolStripButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(384, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // AddNew_ToolStripButton
            // 
            this.AddNew_ToolStripButton.Image = global::Aldero.Properties.Resources.add;
            this.AddNew_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AddNew_ToolStripButton.Name = "AddNew_ToolStripButton";
            this.AddNew_ToolStripButton.Size = new System.Drawing.Size(76, 22);
            this.AddNew_ToolStripButton.Text = "增加栏目";
            this.AddNew_ToolStripButton.Click += new System.EventHandler(this.AddNew_ToolStripButton_Click);
            // 
            // Del_ToolStripButton
            // 
            this.Del_ToolStripButton.Image = global::Aldero.Properties.Resources.Delete;
            this.Del_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Del_ToolStripButton.Name = "Del_ToolStripButton";
            this.Del_ToolStripButton.Size = new System.Drawing.Size(76, 22);
            this.Del_ToolStripButton.Text = "删除栏目";
            this.Del_ToolStripButton.Click += new System.EventHandler(this.Del_ToolStripButton_Click);
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.Image = global::Aldero.Properties.Resources.save;
            this.SaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Size = new System.Drawing.Size(52, 22);
            this.SaveToolStripButton.Text = "保存";
            this.SaveToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
            // 
            // Exit_ToolStripButton
            // 
            this.Exit_ToolStripButton.Image = global::Aldero.Properties.Resources.exitPng;
            this.Exit_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Exit_ToolStripButton.Name = "Exit_ToolStripButton";
            this.Exit_ToolStripButton.Size = new System.Drawing.Size(52, 22);
            this.Exit_ToolStripButton.Text = "退出";
            this.Exit_ToolStripButton.Click += new System.EventHandler(this.Exit_ToolStripButton_Click);
            // 
            // exGrid1
            // 
            this.exGrid1.AllowUserToAddRows = false;
            this.exGrid1.AllowUserToDeleteRows = false;
            this.exGrid1.BatchChangeValueYn = false;
            this.exGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exGrid1.exAutoSumSelectCellsYn = false;
            this.exGrid1.exAutoSumYn = false;
            this.exGrid1.ExCanSelectColumnYn = true;
            this.exGrid1.exCheckDataYn = false;
            this.exGrid1.ExDataView = null;
            this.exGrid1.ExFindColValues = null;
            this.exGrid1.ExFindDefColName = "";
            this.exGrid1.ExSelectRowCount = 0;
            this.exGrid1.ExSortYn = false;
            this.exGrid1.exVirtualAutoYn = true;
            this.exGrid1.HaveDataViewYn = false;
            this.exGrid1.Location = new System.Drawing.Point(0, 25);
            this.exGrid1.Name = "exGrid1";
            this.exGrid1.PasteCheckYn = true;
            this.exGrid1.PasteYn = false;
            this.exGrid1.RowTemplate.Height = 23;
            this.exGrid1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.exGrid1.Size = new System.Drawing.Size(384, 437);
            this.exGrid1.TabIndex = 1;
            // 
            // GridSetForm
            // 
            this.ClientSize = new System.Drawing.Size(384, 462);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "GridSetForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "表格设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GridSetForm_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton AddNew_ToolStripButton;
        private System.Windows.Forms.ToolStripButton Del_ToolStripButton;
        private System.Windows.Forms.ToolStripButton SaveToolStripButton;
        private System.Windows.Forms.ToolStripButton Exit_ToolStripButton;
        private ObvoTra.exGrid exGrid1;
    }
}
