/*
 * A list window shows rows held by a payDataListClass instance in an exGrid and lets the user add,
 * open, count, delete and save them. On Load, init builds that object from TableName and lb,
 * copies HaveMonYn and dtName into it, shows the year filter when HaveMonYn is set, then lays out
 * and binds the grid before loading rows. Toolbar buttons and grid double-clicks go to private
 * helpers that delegate to the data object and then recalculate the grid's column sums. The public
 * properties are read once in init, so callers set them before the form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Aldero.BaseData;
using ObvoTra;

namespace Aldero
{

    public class frmDataList : Form
    {

        /// <summary>
        /// Created in init and used by every helper afterwards; FormClosing sets it back to null.
        /// </summary>
        payDataListClass data;

        private IContainer components;
        private exGrid exGrid1;
        private ToolStrip toolStrip1;
        private ToolStripLabel Year_toolStripLabel;
        private ToolStripComboBox Year_ToolStripComboBox;
        internal ToolStripButton Count_ToolStripButton;
        internal ToolStripButton AddNew_ToolStripButton;
        internal ToolStripButton OPen_ToolStripButton;
        internal ToolStripButton Del_ToolStripButton;
        internal ToolStripButton SaveToolStripButton;
        private ToolStripMenuItem Exit_ToolStripMenuItem;

        public DataListLb lb { get; set; }
        public bool HaveMonYn { get; set; }
        public string TableName { get; set; }

        public string dtName { get; set; }

        public string GridViewFile { get; set; }

        /// <summary>
        /// Passed to the add dialog on every AddData call; defaults to true.
        /// </summary>
        public bool EnabledAutoAppendCheckYn = true;

        public frmDataList()
        {
            InitializeComponent();
        }

        private void frmDataList_Load(object sender, EventArgs e)
        {
            init();
        }

        void init()
        {
            this.Icon = Properties.Resources._205;
            // TableName and lb are read only here, so changing them after the form has loaded has
            // no effect on the data object.
            this.data = new payDataListClass(TableName, lb);
            this.data.HaveMonYn = HaveMonYn;
            this.data.dtName = this.dtName;
            // The year label and combo start hidden in the designer and become visible only in
            // this branch.
            if (HaveMonYn)
            {
                Year_toolStripLabel.Visible = true;
                Year_ToolStripComboBox.Visible = true;
                this.data.FillYearCombo(this.Year_ToolStripComboBox.ComboBox, true);
            }
            this.InitGrid();
            this.LoadData();
        }


        //显示表格
        void InitGrid()
        {
            this.exGrid1.AutoGenerateColumns = false;

            var showGridFun = new ShowGridClass();
            // The data object gets the grid reference before the columns are built from
            // GridViewFile against data.Tbl.
            data.MyGrid = exGrid1;
            showGridFun.FillGridFromReport(GridViewFile, ref exGrid1, this.data.Tbl, null, true);

            // Binding the grid to data.dView makes later RowFilter changes in the year handler
            // show up in the grid directly.
            this.exGrid1.ExDataView = this.data.dView;

            exGrid1.exCheckDataYn = true;
            exGrid1.exAutoSumYn = true;
            // The sum row covers only the fields returned by data.GetSumFields.
            exGrid1.exAddSumGrid(this.data.GetSumFields());
            exGrid1.exAddStatusStrip();
            exGrid1.exAutoSumSelectCellsYn = true;
        }

        //加载数据
        void LoadData()
        {
            // Runs after InitGrid in init, so rows arrive in a grid whose columns and sum row are
            // already set up.
            this.data.LoadData();
        }

        void OpenData()
        {
            // With no current cell nothing opens; the grid row index is what gets passed to
            // data.OpenData.
            if (exGrid1.CurrentCell != null)
            {
                this.data.OpenData(exGrid1.CurrentCell.RowIndex);
            }
        }

        void AddData()
        {
            var form_addMonData = new frmAddMonData();
            form_addMonData.ShowMonthYn = HaveMonYn;
            form_addMonData.EnabledAutoAppendCheckYn = this.EnabledAutoAppendCheckYn;
            // On Cancel nothing is added, but the dialog is still disposed below.
            if (form_addMonData.ShowDialog() == DialogResult.OK)
            {
                var id= this.data.AddDataTable(form_addMonData.theYear, form_addMonData.theMon, form_addMonData.AutoAppendYn);
                // A positive id means a table was added. It is saved at once, and the chosen year
                // is added to the year list only if not already there.
                if (id > 0)
                {
                    this.SaveData();
                    exGrid1.exCalcAllColSum();
                    if (!this.Year_ToolStripComboBox.ComboBox.Items.Contains(form_addMonData.theYear.ToString()))
                    {
                        this.Year_ToolStripComboBox.ComboBox.Items.Add(form_addMonData.theYear.ToString());
                    }
                }
            }
            form_addMonData.Dispose();
        }

        void Delete()
        {
            // DeleteRows works out the rows from the grid itself; the result is saved at once and
            // sums recalculated, with no confirmation here.
            this.data.DeleteRows(this.exGrid1);
            this.SaveData();
            this.exGrid1.exCalcAllColSum();
        }


        void CountData()
        {
            var d1 = DateTime.Now;

            if (exGrid1.SelectedRows.Count > 0)
            {
                // Each selected row's bound DataRowView goes to CountData separately, so three
                // selected rows give three calls followed by one sum recalculation.
                foreach (DataGridViewRow row in exGrid1.SelectedRows)
                {
                    var drView = row.DataBoundItem as DataRowView;
                    this.data.CountData(drView);
                }
                exGrid1.CurrentCell = null;
                exGrid1.exCalcAllColSum();
            }
            else
            {
                commonClass.ShowOkBox("请至少选择1行才能统计汇总！");
            }

            // Writes the elapsed milliseconds of the count to the console.
            Console.WriteLine("tttttttttttt:{0}", (DateTime.Now - d1).TotalMilliseconds);
        }

        void SaveData()
        {
            // Clearing the current cell ends any cell edit so its value is in the table before
            // SaveData_Sqlite writes it.
            this.exGrid1.CurrentCell = null;
            this.data.SaveData_Sqlite();
        }

        private void Count_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.CountData();
        }

        private void OPen_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.OpenData();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }

        private void AddNew_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.AddData();
        }

        private void Year_ToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing while the combo is hidden.
            if (!this.Year_ToolStripComboBox.Visible)
                return;
            // Index 0 and no selection both clear the filter; any other entry with text T gives
            // the filter "theYear=T".
            if (this.Year_ToolStripComboBox.SelectedIndex > 0)
            {
                this.data.dView.RowFilter = "theYear=" + this.Year_ToolStripComboBox.Text;
            }
            else
            {
                this.data.dView.RowFilter = "";
            }
            // Sums are recalculated because the visible rows changed with the filter.
            this.exGrid1.exCalcAllColSum();
        }

        private void Del_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.Delete();
        }

        private void Exit_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void exGrid1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicks on headers have index -1 and are ignored.
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                this.OpenData();
            }
        }


        private void frmDataList_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The prompt appears only when data.DataChangeYn is set; answering No closes without
            // saving, and the close is never cancelled.
            if (this.data.DataChangeYn)
            {
                if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo,
               MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.SaveData();
                }
            }
            this.data = null;
        }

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
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.Year_toolStripLabel = new ToolStripLabel();
            this.Year_ToolStripComboBox = new ToolStripComboBox();
            this.Count_ToolStripButton = new ToolStripButton();
            this.AddNew_ToolStripButton = new ToolStripButton();
            this.OPen_ToolStripButton = new ToolStripButton();
            this.Del_ToolStripButton = new ToolStripButton();
            this.SaveToolStripButton = new ToolStripButton();
            this.Exit_ToolStripMenuItem = new ToolStripMenuItem();
            this.exGrid1 = new exGrid();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)(this.exGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.Year_toolStripLabel,
            this.Year_ToolStripComboBox,
            this.Count_ToolStripButton,
            this.AddNew_ToolStripButton,
            this.OPen_ToolStripButton,
            this.Del_ToolStripButton,
            this.SaveToolStripButton,
            this.Exit_ToolStripMenuItem});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(771, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // Year_toolStripLabel
            // 
            this.Year_toolStripLabel.AutoSize = false;
            this.Year_toolStripLabel.Name = "Year_toolStripLabel";
            this.Year_toolStripLabel.Size = new Size(30, 24);
            this.Year_toolStripLabel.Text = "年度";
            this.Year_toolStripLabel.Visible = false;
            // 
            // Year_ToolStripComboBox
            // 
            this.Year_ToolStripComboBox.AutoSize = false;
            this.Year_ToolStripComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Year_ToolStripComboBox.DropDownWidth = 30;
            this.Year_ToolStripComboBox.FlatStyle = FlatStyle.System;
            this.Year_ToolStripComboBox.Name = "Year_ToolStripComboBox";
            this.Year_ToolStripComboBox.Size = new Size(60, 25);
            this.Year_ToolStripComboBox.Visible = false;
            this.Year_ToolStripComboBox.SelectedIndexChanged += new EventHandler(this.Year_ToolStripComboBox_SelectedIndexChanged);
            // 
            // Count_ToolStripButton
            // 
            this.Count_ToolStripButton.Image = Properties.Resources.tfpreport;
            this.Count_ToolStripButton.ImageTransparentColor = Color.Magenta;
            this.Count_ToolStripButton.Name = "Count_ToolStripButton";
            this.Count_ToolStripButton.Size = new Size(52, 22);
            this.Count_ToolStripButton.Text = "统计";
            this.Count_ToolStripButton.Click += new EventHandler(this.Count_ToolStripButton_Click);
            // 
            // AddNew_ToolStripButton
            // 
            this.AddNew_ToolStripButton.Image = Properties.Resources.add;
            this.AddNew_ToolStripButton.ImageTransparentColor = Color.Magenta;
            this.AddNew_ToolStripButton.Name = "AddNew_ToolStripButton";
            this.AddNew_ToolStripButton.Size = new Size(52, 22);
            this.AddNew_ToolStripButton.Text = "新建";
            this.AddNew_ToolStripButton.Click += new EventHandler(this.AddNew_ToolStripButton_Click);
            // 
            // OPen_ToolStripButton
            // 
            this.OPen_ToolStripButton.Image = Properties.Resources.Book_openHS;
            this.OPen_ToolStripButton.ImageTransparentColor = Color.Magenta;
            this.OPen_ToolStripButton.Name = "OPen_ToolStripButton";
            this.OPen_ToolStripButton.Size = new Size(52, 22);
            this.OPen_ToolStripButton.Text = "打开";
            this.OPen_ToolStripButton.Click += new EventHandler(this.OPen_ToolStripButton_Click);
            // 
            // Del_ToolStripButton
            // 
            this.Del_ToolStripButton.Image = Properties.Resources.Delete;
            this.Del_ToolStripButton.ImageTransparentColor = Color.Magenta;
            this.Del_ToolStripButton.Name = "Del_ToolStripButton";
            this.Del_ToolStripButton.Size = new Size(52, 22);
            this.Del_ToolStripButton.Text = "删除";
            this.Del_ToolStripButton.Click += new EventHandler(this.Del_ToolStripButton_Click);
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.Image = Properties.Resources.save;
            this.SaveToolStripButton.ImageTransparentColor = Color.Magenta;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Size = new Size(76, 22);
            this.SaveToolStripButton.Text = "保存数据";
            this.SaveToolStripButton.Click += new EventHandler(this.SaveToolStripButton_Click);
            // 
            // Exit_ToolStripMenuItem
            // 
            this.Exit_ToolStripMenuItem.Image = Properties.Resources.exitPng;
            this.Exit_ToolStripMenuItem.Name = "Exit_ToolStripMenuItem";
            this.Exit_ToolStripMenuItem.Size = new Size(60, 25);
            this.Exit_ToolStripMenuItem.Text = "退出";
            this.Exit_ToolStripMenuItem.Click += new EventHandler(this.Exit_ToolStripMenuItem_Click);
            // 
            // exGrid1
            // 
            this.exGrid1.AllowUserToAddRows = false;
            this.exGrid1.AllowUserToDeleteRows = false;
            this.exGrid1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.exGrid1.BatchChangeValueYn = false;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.exGrid1.ColumnHeadersDefaultCellStyle = headerStyle;
            this.exGrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = Color.FromArgb(169, 178, 202);
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.exGrid1.DefaultCellStyle = cellStyle;
            this.exGrid1.EnableHeadersVisualStyles = false;
            this.exGrid1.exAutoSumSelectCellsYn = true;
            this.exGrid1.exAutoSumYn = true;
            this.exGrid1.exCanFilterYn = false;
            this.exGrid1.ExCanSelectColumnYn = true;
            this.exGrid1.exCheckDataYn = true;
            this.exGrid1.ExDataView = null;
            this.exGrid1.ExFindColValues = null;
            this.exGrid1.ExFindDefColName = "";
            this.exGrid1.ExSelectRowCount = 0;
            this.exGrid1.ExSortYn = false;
            this.exGrid1.exVirtualAutoYn = true;
            this.exGrid1.HaveDataViewYn = false;
            this.exGrid1.Location = new Point(0, 30);
            this.exGrid1.Name = "exGrid1";
            this.exGrid1.PasteCheckYn = true;
            this.exGrid1.PasteYn = true;
            this.exGrid1.ReadOnly = true;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = Color.FromArgb(169, 178, 202);
            rowHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.exGrid1.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.exGrid1.RowTemplate.Height = 23;
            this.exGrid1.Size = new Size(768, 453);
            this.exGrid1.TabIndex = 3;
            this.exGrid1.CellDoubleClick += new DataGridViewCellEventHandler(this.exGrid1_CellDoubleClick);
            // 
            // frmDataList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(771, 541);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmDataList";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmDataList";
            this.FormClosing += new FormClosingEventHandler(this.frmDataList_FormClosing);
            this.Load += new EventHandler(this.frmDataList_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
