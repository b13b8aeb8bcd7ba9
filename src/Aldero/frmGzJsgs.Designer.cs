namespace Aldero
{
    partial class frmGzJsgs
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
            this.components = new System.ComponentModel.Container();
            this.treeView_Gzx = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dataGridView_Func = new System.Windows.Forms.DataGridView();
            this.label_Help = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_Gs = new System.Windows.Forms.TextBox();
            this.checkBox_NotLessZero = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_Sxh = new System.Windows.Forms.NumericUpDown();
            this.button_Verify = new System.Windows.Forms.Button();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Func)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Sxh)).BeginInit();
            this.SuspendLayout();
            // 
            // treeView_Gzx
            // 
            this.treeView_Gzx.ImageIndex = 0;
            this.treeView_Gzx.ImageList = this.imageList1;
            this.treeView_Gzx.Location = new System.Drawing.Point(12, 12);
            this.treeView_Gzx.Name = "treeView_Gzx";
            this.treeView_Gzx.SelectedImageIndex = 0;
            this.treeView_Gzx.Size = new System.Drawing.Size(200, 230);
            this.treeView_Gzx.TabIndex = 0;
            this.treeView_Gzx.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_Gzx_NodeMouseDoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.Add(global::Aldero.Properties.Resources.CLSDFOLD);
            this.imageList1.Images.Add(global::Aldero.Properties.Resources.OPENFOLD);
            this.imageList1.Images.Add(global::Aldero.Properties.Resources.document);
            // 
            // dataGridView_Func
            // 
            this.dataGridView_Func.AllowUserToAddRows = false;
            this.dataGridView_Func.AllowUserToDeleteRows = false;
            this.dataGridView_Func.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Func.Location = new System.Drawing.Point(218, 12);
            this.dataGridView_Func.MultiSelect = false;
            this.dataGridView_Func.Name = "dataGridView_Func";
            this.dataGridView_Func.ReadOnly = true;
            this.dataGridView_Func.RowHeadersVisible = false;
            this.dataGridView_Func.RowTemplate.Height = 23;
            this.dataGridView_Func.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Func.Size = new System.Drawing.Size(300, 190);
            this.dataGridView_Func.TabIndex = 1;
            this.dataGridView_Func.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Func_CellDoubleClick);
            this.dataGridView_Func.SelectionChanged += new System.EventHandler(this.dataGridView_Func_SelectionChanged);
            // 
            // label_Help
            // 
            this.label_Help.Location = new System.Drawing.Point(218, 207);
            this.label_Help.Name = "label_Help";
            this.label_Help.Size = new System.Drawing.Size(300, 35);
            this.label_Help.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 250);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "计算公式";
            // 
            // textBox_Gs
            // 
            this.textBox_Gs.Location = new System.Drawing.Point(12, 266);
            this.textBox_Gs.Multiline = true;
            this.textBox_Gs.Name = "textBox_Gs";
            this.textBox_Gs.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox_Gs.Size = new System.Drawing.Size(506, 80);
            this.textBox_Gs.TabIndex = 4;
            // 
            // checkBox_NotLessZero
            // 
            this.checkBox_NotLessZero.AutoSize = true;
            this.checkBox_NotLessZero.Location = new System.Drawing.Point(12, 356);
            this.checkBox_NotLessZero.Name = "checkBox_NotLessZero";
            this.checkBox_NotLessZero.Size = new System.Drawing.Size(72, 16);
            this.checkBox_NotLessZero.TabIndex = 5;
            this.checkBox_NotLessZero.Text = "不小于零";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(110, 358);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "计算顺序";
            // 
            // numericUpDown_Sxh
            // 
            this.numericUpDown_Sxh.Location = new System.Drawing.Point(169, 354);
            this.numericUpDown_Sxh.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDown_Sxh.Name = "numericUpDown_Sxh";
            this.numericUpDown_Sxh.Size = new System.Drawing.Size(60, 21);
            this.numericUpDown_Sxh.TabIndex = 7;
            // 
            // button_Verify
            // 
            this.button_Verify.Location = new System.Drawing.Point(281, 352);
            this.button_Verify.Name = "button_Verify";
            this.button_Verify.Size = new System.Drawing.Size(75, 23);
            this.button_Verify.TabIndex = 8;
            this.button_Verify.Text = "校验";
            this.button_Verify.Click += new System.EventHandler(this.button_Verify_Click);
            // 
            // button_Ok
            // 
            this.button_Ok.Location = new System.Drawing.Point(362, 352);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(75, 23);
            this.button_Ok.TabIndex = 9;
            this.button_Ok.Text = "确定";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(443, 352);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 10;
            this.button_Cancel.Text = "取消";
            // 
            // frmGzJsgs
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(530, 387);
            this.Controls.Add(this.treeView_Gzx);
            this.Controls.Add(this.dataGridView_Func);
            this.Controls.Add(this.label_Help);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_Gs);
            this.Controls.Add(this.checkBox_NotLessZero);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.numericUpDown_Sxh);
            this.Controls.Add(this.button_Verify);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGzJsgs";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "计算公式";
            this.Load += new System.EventHandler(this.frmGzJsgs_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Func)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Sxh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TreeView treeView_Gzx;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridView dataGridView_Func;
        private System.Windows.Forms.Label label_Help;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_Gs;
        private System.Windows.Forms.CheckBox checkBox_NotLessZero;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown numericUpDown_Sxh;
        private System.Windows.Forms.Button button_Verify;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Cancel;
    }
}
