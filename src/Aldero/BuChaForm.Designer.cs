using System.Windows.Forms;
namespace Aldero
{
    public class BuChaForm : Form
    {
        BaseData.BuChaDataClass buCha = new BaseData.BuChaDataClass();
        bool InitYn = true;
        const string GridViewFile_Gr = "补差明细_个人.xml";
        const string GridViewFile_Qy = "补差明细_企业.xml";
        System.ComponentModel.IContainer components;
        internal ToolStrip ToolStrip1;
        ToolStripLabel toolStripLabel1;
        ToolStripComboBox YearToolStripComboBox;
        ToolStripComboBox zzMonthToolStripComboBox;
        ToolStripDropDownButton DwToolStripButton;
        ToolStripSeparator toolStripSeparator1;
        internal ToolStripButton MakeDataToolStripButton;
        ToolStripButton FindToolStripButton;
        ToolStripSeparator toolStripSeparator2;
        internal ToolStripButton ExitToolStripButton;
        TreeView DwTreeView;
        ObvoTra.exGrid exGrid1;
        ToolStripComboBox qsMonthToolStripComboBox;
        ToolStripLabel toolStripLabel3;
        ToolStripLabel toolStripLabel4;
        ToolStripComboBox JfLbtoolStripComboBox;
        public BuChaForm()
        {
            this.InitializeComponent();
        }
        void BuChaForm_Load(object sender, System.EventArgs e)
        {
            this.init();
        }

        #region 函数

        private void init()
        {
            bxInit.Dw.dw_after = ShowData;
            bxInit.Dw.DwTree = this.DwTreeView;
            this.SetCombo();
            this.InitYn = false;
            this.initGrid();
        }

        private void SetCombo()
        {
            commonClass.FillYearCombo(this.YearToolStripComboBox.ComboBox);
            commonClass.FillMonthCombo(this.zzMonthToolStripComboBox.ComboBox);
            commonClass.FillMonthCombo(this.qsMonthToolStripComboBox.ComboBox);
            this.qsMonthToolStripComboBox.SelectedIndex = 0;
            this.JfLbtoolStripComboBox.SelectedIndex = 0;
        }

        private void initGrid()
        {
            this.buCha.MyGrid = this.exGrid1;
            this.exGrid1.ExDataView = null;
            ShowGridClass showGrid = new ShowGridClass();
            if (this.JfLbtoolStripComboBox.SelectedIndex == 0)  // 个人
                showGrid.FillGridFromReport(GridViewFile_Gr, ref this.exGrid1, this.buCha.Tbl, null, true);
            else
                showGrid.FillGridFromReport(GridViewFile_Qy, ref this.exGrid1, this.buCha.Tbl, null, true);
            this.exGrid1.AutoGenerateColumns = false;

            this.exGrid1.ExDataView = this.buCha.dView;
            this.exGrid1.ReadOnly = true;
            this.exGrid1.ExFindDefColName = "xm";
            this.exGrid1.exAddSumGrid(this.buCha.GetSumFields());
            this.exGrid1.exSumGrid.ColumnCount = this.exGrid1.ColumnCount;
            for (int i = 0; i < this.exGrid1.ColumnCount; i++)
                this.exGrid1.exSumGrid.Columns[i].Width = this.exGrid1.Columns[i].Width;
            this.exGrid1.exAddStatusStrip();
            this.exGrid1.exAutoSumSelectCellsYn = true;

            dataClass.ViewSort(this.exGrid1.ExDataView);
        }
        private void ShowData()
        {
            this.buCha.Tbl.Clear();
        }

        private void MakeData()
        {
            if (bxInit.Dw.CurrentKey != null)
            {
                int year = dataClass.GetIntValue(this.YearToolStripComboBox.Text);
                int qsMonth = dataClass.GetIntValue(this.qsMonthToolStripComboBox.Text);
                int zzMonth = dataClass.GetIntValue(this.zzMonthToolStripComboBox.Text);
                int dwCode = bxInit.Dw.CurrentDwCode;
                this.exGrid1.Enabled = false;
                this.buCha.MakeBuChaData(year, qsMonth, zzMonth, dwCode);
                this.exGrid1.Enabled = true;
                this.exGrid1.ScrollBars = ScrollBars.None;
                this.exGrid1.ScrollBars = ScrollBars.Both;
                this.exGrid1.exCalcAllColSum();
                commonClass.ShowInfo(this.exGrid1);
            }
            else
                MessageBox.Show("请选择部门！");
        }
        #endregion

        #region 事件

        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.DwTreeView.Visible = false;
        }

        private void DwToolStripButton_Click(object sender, System.EventArgs e)
        {
            commonClass.ShowDwTreeView(this.DwToolStripButton, this.DwTreeView);
        }

        private void MakeDataToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.MakeData();
        }

        private void ExitToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion
        private void JfLbtoolStripComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!this.InitYn)
                this.initGrid();
        }

        private void FindToolStripButton_Click(object sender, System.EventArgs e)
        {
            this.exGrid1.exFind();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.YearToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.qsMonthToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.zzMonthToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.DwToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
            this.JfLbtoolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MakeDataToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.FindToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DwTreeView = new System.Windows.Forms.TreeView();
            this.exGrid1 = new ObvoTra.exGrid();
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
            this.qsMonthToolStripComboBox,
            this.toolStripLabel3,
            this.zzMonthToolStripComboBox,
            this.DwToolStripButton,
            this.toolStripLabel4,
            this.JfLbtoolStripComboBox,
            this.toolStripSeparator1,
            this.MakeDataToolStripButton,
            this.FindToolStripButton,
            this.toolStripSeparator2,
            this.ExitToolStripButton});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(971, 25);
            this.ToolStrip1.TabIndex = 16;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(30, 20);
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
            this.YearToolStripComboBox.ToolTipText = "选择年度";
            // 
            // qsMonthToolStripComboBox
            // 
            this.qsMonthToolStripComboBox.AutoSize = false;
            this.qsMonthToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.qsMonthToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.qsMonthToolStripComboBox.Name = "qsMonthToolStripComboBox";
            this.qsMonthToolStripComboBox.Size = new System.Drawing.Size(38, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.AutoSize = false;
            this.toolStripLabel3.Font = new System.Drawing.Font("宋体", 12F);
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(15, 20);
            this.toolStripLabel3.Text = "-";
            // 
            // zzMonthToolStripComboBox
            // 
            this.zzMonthToolStripComboBox.AutoSize = false;
            this.zzMonthToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.zzMonthToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.zzMonthToolStripComboBox.Name = "zzMonthToolStripComboBox";
            this.zzMonthToolStripComboBox.Size = new System.Drawing.Size(38, 25);
            this.zzMonthToolStripComboBox.ToolTipText = "选择月份";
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
            // toolStripLabel4
            // 
            this.toolStripLabel4.AutoSize = false;
            this.toolStripLabel4.Name = "toolStripLabel4";
            this.toolStripLabel4.Size = new System.Drawing.Size(53, 24);
            this.toolStripLabel4.Text = "缴纳类别";
            // 
            // JfLbtoolStripComboBox
            // 
            this.JfLbtoolStripComboBox.AutoSize = false;
            this.JfLbtoolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.JfLbtoolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.JfLbtoolStripComboBox.Items.AddRange(new object[] {
            "个人",
            "企业"});
            this.JfLbtoolStripComboBox.Name = "JfLbtoolStripComboBox";
            this.JfLbtoolStripComboBox.Size = new System.Drawing.Size(60, 25);
            this.JfLbtoolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.JfLbtoolStripComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // MakeDataToolStripButton
            // 
            this.MakeDataToolStripButton.Image = global::Aldero.Properties.Resources.newBuild;
            this.MakeDataToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MakeDataToolStripButton.Name = "MakeDataToolStripButton";
            this.MakeDataToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.MakeDataToolStripButton.Text = "生成数据";
            this.MakeDataToolStripButton.Click += new System.EventHandler(this.MakeDataToolStripButton_Click);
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
            this.DwTreeView.Location = new System.Drawing.Point(710, 234);
            this.DwTreeView.Name = "DwTreeView";
            this.DwTreeView.Size = new System.Drawing.Size(200, 280);
            this.DwTreeView.TabIndex = 19;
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
            this.exGrid1.Size = new System.Drawing.Size(971, 580);
            this.exGrid1.TabIndex = 18;
            // 
            // BuChaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(971, 656);
            this.Controls.Add(this.DwTreeView);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.ToolStrip1);
            this.Name = "BuChaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "补差明细";
            this.Load += new System.EventHandler(this.BuChaForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
