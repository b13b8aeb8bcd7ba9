/*
 * Provides a batch entry window for person records, shown in a virtual-mode grid backed by the
 * shared jbxx data object. Load calls Init, which switches jbxx into batch mode, builds the grid
 * columns from the "PersonForm" field list and fills the Sfz dictionary. Cell display and edits
 * pass through CellValueNeeded and CellValuePushed into jbxx.dView. Adding rows, saving and Excel
 * import each change the view and then set exGrid1.RowCount to its Count. On closing, unsaved
 * changes prompt a save, and if SaveData ran at any point, bxInit.FillPersonDict is called.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using ObvoTra;

namespace Aldero
{
    /// <summary>
    /// 人员信息批量录入
    /// </summary>
    public class BatchAppendInfo : Form
    {
        public BatchAppendInfo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the table, view and change flag that every handler here works on; the grid only
        /// shows them.
        /// </summary>
        Aldero.BaseData.JbxxDataClass jbxx = new BaseData.JbxxDataClass();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Filled in InitGrid from jbxx and handed to ShowGridClass before the columns are built.
        /// </summary>
        Dictionary<String, Dictionary<short, String>> SpecialCols=new Dictionary<string, Dictionary<short, string>>();  // 特殊组合列的字典数据源
        /// <summary>
        /// Keys are header texts and values are lower-cased DataPropertyName values;
        /// ImportFromExcel receives it to match spreadsheet headers to fields. Two columns with the
        /// same header text make Add throw ArgumentException.
        /// </summary>
        Dictionary<String, String> ColTitleNameDict = new Dictionary<string, string>(); // 电子表格列与表头对应的字典
        /// <summary>
        /// Built once the columns exist; both cell handlers pass it to GridFunctions along with
        /// jbxx.dView.
        /// </summary>
        List<String> GridFields;  // 表格对应的列
        /// <summary>
        /// Set by SaveData and read in FormClosing to decide whether the person dictionary is
        /// refreshed.
        /// </summary>
        bool SaveDataYn = false;

        internal ToolStrip ToolStrip1;
        private ToolStripSeparator toolStripSeparator1;
        internal ToolStripButton AddNewToolStripButton;
        internal ToolStripButton DelToolStripButton;
        internal ToolStripButton SaveToolStripButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton FindToolStripButton;
        internal ToolStripButton ExitToolStripButton;
        private ObvoTra.exGrid exGrid1;
        private ToolStripComboBox toolStripComboBox_AddRows;
        private ToolStripDropDownButton Import_ToolStripDropDownButton;
        private ToolStripMenuItem ImportFromExcelToolStripMenuItem;
        private ToolStripMenuItem ImportToFormatExcelToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripButton toolStripButton_XmSfzFilter;

        private void BatchAppendInfo_Load(object sender, EventArgs e)
        {
            Init();
        }

        private void Init()
        {
            this.Icon = Aldero.Properties.Resources._205;
            jbxx.BatchYn = true;
            // Index 0 is the "1" item, so AddNew adds one row until the user picks another count.
            toolStripComboBox_AddRows.SelectedIndex = 0;
            InitGrid();
            jbxx.FillAllSfzDict();
        }

        private void InitGrid()
        {
            exGrid1.AutoGenerateColumns = false;
            ShowGridClass sgc = new ShowGridClass();
            SpecialCols = jbxx.SpecialComboxCols();
            sgc.SpecialComboxCols = SpecialCols;
            sgc.FillGridFromFieldList("PersonForm", ref exGrid1, jbxx.Tbl, null);
            exGrid1.ExDataView = jbxx.dView;  //不允许对组合框写值，无匹配值，此属性不能省略。
            // The dwCode column is present only if the field list produced it.
            if (exGrid1.Columns.Contains("dwCode"))
            {
                jbxx.BindDwCodeColAgain();
                exGrid1.Columns["dwCode"].ReadOnly=false;  //默认单位代码可写时， 此处需要再写值
            }
            exGrid1.ExFindDefColName = "xm";
            exGrid1.exCheckDataYn = true;
            exGrid1.PasteCheckYn = true;
            jbxx.MyGrid = exGrid1;  // 供csv上传时更新用。因为在特殊表格时，有些返回值无法进行数据更新.

            // Runs after FillGridFromFieldList so that the loop sees the finished column set.
            foreach (DataGridViewColumn c in exGrid1.Columns)
            {
                ColTitleNameDict.Add(c.HeaderText, c.DataPropertyName.ToLower());
            }
            //构建表格对应的列集
            GridFields = GridFunctions.FillGridFieldLst(exGrid1, jbxx.Tbl);
        }


        /// <summary>
        /// 新增记录
        /// </summary>
        private void AddNew()
        {
            // The combo holds strings; choosing "50", for example, yields 50 calls to jbxx.AddNew.
            int AddCount = DataClass.GetIntValue(this.toolStripComboBox_AddRows.SelectedItem);
            for (int i = 0; i < AddCount; i++)
            {
                jbxx.AddNew();
            }
            // In virtual mode the grid shows exactly RowCount rows, so new view rows stay hidden
            // until this is set.
            exGrid1.RowCount = jbxx.dView.Count;
        }

        /// <summary>
        /// 存储数据
        /// </summary>
        private void SaveData()
        {
            // Leaving the current cell ends any edit in progress, so the pending value reaches the
            // view before jbxx.SaveData runs.
            exGrid1.CurrentCell = null;
            int count = 0;
           
            count = jbxx.SaveData();
            exGrid1.RowCount = jbxx.dView.Count;
            // Set whatever count is returned, including zero.
            SaveDataYn = true;  // 写入数据成功，窗体退出时调用 bxInit.FillPersonDict();
            // A count of 3 shows "共保存了3人!"; a count of zero shows no message.
            if (count > 0)
            {
                commonClass.ShowOkBox("共保存了" + count.ToString() + "人!");
            }
        }

        /// <summary>
        /// 从Excel文件导入数据
        /// </summary>
        private void ImportFromExcel()
        {
            openFileDialog1.Filter = "Excel文件|*.xls";
            openFileDialog1.FileName = "";
            // Cancelling the dialog or picking a path that no longer exists skips the import.
            if(openFileDialog1.ShowDialog() ==DialogResult.OK && File.Exists(openFileDialog1.FileName) )
            {
                int count = jbxx.ImportFromExcel(this.openFileDialog1.FileName,ColTitleNameDict,false);
                exGrid1.RowCount = jbxx.dView.Count;
                exGrid1.Refresh();
                MessageBox.Show("共导入" + count.ToString() + "条记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }            
        }

        private void exGrid1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridFunctions.GridCellValueNeeded(exGrid1, e, jbxx.dView, GridFields);
        }

        private void exGrid1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridFunctions.GridCellValuePushed(exGrid1, e, jbxx.dView, GridFields);
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            AddNew();
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            jbxx.DeleteRows(exGrid1);
        }

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }


        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }

        private void ImportFromExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ImportFromExcel();
        }

        private void exGrid1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Every data error is cancelled and no message is shown.
            e.Cancel = true;
        }

        private void ImportToFormatExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string FileName = null;
            if (saveFileDialog1.ShowDialog() ==DialogResult.OK)
            {
                FileName = saveFileDialog1.FileName;
                // The template is copied only to a new path; picking an existing file copies
                // nothing and shows no message.
                if (!File.Exists(FileName))
                {
                    try
                    {
                        // File.Copy without the overwrite flag, so an existing target throws into
                        // the catch below.
                        File.Copy(bxInit.TempalteJbxxExcelFileName, FileName);
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show("出现错误，导出失败，错误原因：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    MessageBox.Show("导出成功!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }  
        }

        private void BatchAppendInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No still lets the form close, so those changes are not written.
            if (jbxx.DataChangeYn)
            {
                if (MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==DialogResult.Yes)
                {
                    SaveData();
                }
            }
            // True whenever SaveData ran earlier, including from the Save button, even if the user
            // answered No just now.
            if (SaveDataYn)
            {
                bxInit.FillPersonDict();
            }
        }

        private void toolStripButton_XmSfzFilter_Click(object sender, EventArgs e)
        {
            // Filters the grid rows by a list of names or ID numbers; "mainiId" is passed as it
            // stands.
            DataClass.FilterWithXmSfzLst(jbxx.Tbl, "mainiId", exGrid1);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the toolbar and the grid and sets VirtualMode on the grid. It also attaches
        /// every event handler this form relies on, including Load and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.ToolStrip1 = new ToolStrip();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripComboBox_AddRows = new ToolStripComboBox();
            this.AddNewToolStripButton = new ToolStripButton();
            this.DelToolStripButton = new ToolStripButton();
            this.SaveToolStripButton = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.FindToolStripButton = new ToolStripButton();
            this.Import_ToolStripDropDownButton = new ToolStripDropDownButton();
            this.ImportFromExcelToolStripMenuItem = new ToolStripMenuItem();
            this.ImportToFormatExcelToolStripMenuItem = new ToolStripMenuItem();
            this.ExitToolStripButton = new ToolStripButton();
            this.openFileDialog1 = new OpenFileDialog();
            this.exGrid1 = new ObvoTra.exGrid();
            this.saveFileDialog1 = new SaveFileDialog();
            this.toolStripButton_XmSfzFilter = new ToolStripButton();
            this.ToolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolStrip1
            // 
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripSeparator1,
                this.toolStripComboBox_AddRows,
                this.AddNewToolStripButton,
                this.DelToolStripButton,
                this.SaveToolStripButton,
                this.toolStripSeparator2,
                this.FindToolStripButton,
                this.toolStripButton_XmSfzFilter,
                this.Import_ToolStripDropDownButton,
                this.ExitToolStripButton});
            this.ToolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new Size(844, 25);
            this.ToolStrip1.TabIndex = 9;
            this.ToolStrip1.Text = "ToolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 23);
            // 
            // toolStripComboBox_AddRows
            // 
            this.toolStripComboBox_AddRows.AutoSize = false;
            this.toolStripComboBox_AddRows.DropDownStyle = ComboBoxStyle.DropDownList;
            this.toolStripComboBox_AddRows.Items.AddRange(new object[] {
                "1",
                "5",
                "10",
                "50",
                "100",
                "200",
                "500",
                "1000"});
            this.toolStripComboBox_AddRows.Name = "toolStripComboBox_AddRows";
            this.toolStripComboBox_AddRows.Size = new Size(60, 25);
            // 
            // AddNewToolStripButton
            // 
            this.AddNewToolStripButton.Image = Aldero.Properties.Resources.add;
            this.AddNewToolStripButton.ImageTransparentColor = Color.Magenta;
            this.AddNewToolStripButton.Name = "AddNewToolStripButton";
            this.AddNewToolStripButton.Size = new Size(76, 21);
            this.AddNewToolStripButton.Text = "新增人员";
            this.AddNewToolStripButton.Click += new EventHandler(this.AddNewToolStripButton_Click);
            // 
            // DelToolStripButton
            // 
            this.DelToolStripButton.Image = Aldero.Properties.Resources.Delete1;
            this.DelToolStripButton.ImageTransparentColor = Color.Magenta;
            this.DelToolStripButton.Name = "DelToolStripButton";
            this.DelToolStripButton.Size = new Size(76, 21);
            this.DelToolStripButton.Text = "删除人员";
            this.DelToolStripButton.Click += new EventHandler(this.DelToolStripButton_Click);
            // 
            // SaveToolStripButton
            // 
            this.SaveToolStripButton.Image = Aldero.Properties.Resources.save;
            this.SaveToolStripButton.ImageTransparentColor = Color.Magenta;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Size = new Size(76, 21);
            this.SaveToolStripButton.Text = "保存数据";
            this.SaveToolStripButton.Click += new EventHandler(this.SaveToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 23);
            // 
            // FindToolStripButton
            // 
            this.FindToolStripButton.Image = Aldero.Properties.Resources.FindHS;
            this.FindToolStripButton.ImageTransparentColor = Color.Magenta;
            this.FindToolStripButton.Name = "FindToolStripButton";
            this.FindToolStripButton.Size = new Size(52, 21);
            this.FindToolStripButton.Text = "查找";
            this.FindToolStripButton.Click += new EventHandler(this.FindToolStripButton_Click);
            // 
            // Import_ToolStripDropDownButton
            // 
            this.Import_ToolStripDropDownButton.AutoToolTip = false;
            this.Import_ToolStripDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
                this.ImportFromExcelToolStripMenuItem,
                this.ImportToFormatExcelToolStripMenuItem});
            this.Import_ToolStripDropDownButton.Image = Aldero.Properties.Resources.tfpdataexporter_200;
            this.Import_ToolStripDropDownButton.ImageTransparentColor = Color.Magenta;
            this.Import_ToolStripDropDownButton.Name = "Import_ToolStripDropDownButton";
            this.Import_ToolStripDropDownButton.Size = new Size(85, 21);
            this.Import_ToolStripDropDownButton.Text = "导入数据";
            // 
            // ImportFromExcelToolStripMenuItem
            // 
            this.ImportFromExcelToolStripMenuItem.Name = "ImportFromExcelToolStripMenuItem";
            this.ImportFromExcelToolStripMenuItem.Size = new Size(172, 22);
            this.ImportFromExcelToolStripMenuItem.Text = "从电子表格导入";
            this.ImportFromExcelToolStripMenuItem.Click += new EventHandler(this.ImportFromExcelToolStripMenuItem_Click);
            // 
            // ImportToFormatExcelToolStripMenuItem
            // 
            this.ImportToFormatExcelToolStripMenuItem.Name = "ImportToFormatExcelToolStripMenuItem";
            this.ImportToFormatExcelToolStripMenuItem.Size = new Size(172, 22);
            this.ImportToFormatExcelToolStripMenuItem.Text = "导出电子表格模板";
            this.ImportToFormatExcelToolStripMenuItem.Click += new EventHandler(this.ImportToFormatExcelToolStripMenuItem_Click);
            // 
            // ExitToolStripButton
            // 
            this.ExitToolStripButton.Image = Aldero.Properties.Resources.exitPng;
            this.ExitToolStripButton.ImageTransparentColor = Color.Magenta;
            this.ExitToolStripButton.Name = "ExitToolStripButton";
            this.ExitToolStripButton.Size = new Size(52, 21);
            this.ExitToolStripButton.Text = "退出";
            this.ExitToolStripButton.Click += new EventHandler(this.ExitToolStripButton_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // exGrid1
            // 
            this.exGrid1.AllowUserToAddRows = false;
            this.exGrid1.AllowUserToDeleteRows = false;
            this.exGrid1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right)));
            this.exGrid1.BatchChangeValueYn = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.exGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.exGrid1.ColumnHeadersHeight = 35;
            this.exGrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(169, 178, 202);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.exGrid1.DefaultCellStyle = dataGridViewCellStyle2;
            this.exGrid1.EnableHeadersVisualStyles = false;
            this.exGrid1.exAutoSumSelectCellsYn = false;
            this.exGrid1.exAutoSumYn = false;
            this.exGrid1.exCanFilterYn = true;
            this.exGrid1.ExCanSelectColumnYn = true;
            this.exGrid1.exCheckDataYn = false;
            this.exGrid1.ExDataView = null;
            this.exGrid1.ExFindColValues = null;
            this.exGrid1.ExFindDefColName = "";
            this.exGrid1.ExSelectRowCount = 0;
            this.exGrid1.ExSortYn = true;
            this.exGrid1.exVirtualAutoYn = false;
            this.exGrid1.HaveDataViewYn = false;
            this.exGrid1.Location = new Point(0, 28);
            this.exGrid1.Name = "exGrid1";
            this.exGrid1.PasteCheckYn = true;
            this.exGrid1.PasteYn = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(169, 178, 202);
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.exGrid1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.exGrid1.RowTemplate.Height = 23;
            this.exGrid1.Size = new Size(844, 579);
            this.exGrid1.TabIndex = 19;
            this.exGrid1.VirtualMode = true;
            this.exGrid1.CellValueNeeded += new DataGridViewCellValueEventHandler(this.exGrid1_CellValueNeeded);
            this.exGrid1.CellValuePushed += new DataGridViewCellValueEventHandler(this.exGrid1_CellValuePushed);
            this.exGrid1.DataError += new DataGridViewDataErrorEventHandler(this.exGrid1_DataError);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xls";
            this.saveFileDialog1.Filter = "Excel文件|*.xls";
            // 
            // toolStripButton_XmSfzFilter
            // 
            this.toolStripButton_XmSfzFilter.Image = Aldero.Properties.Resources.xmFilter;
            this.toolStripButton_XmSfzFilter.ImageTransparentColor = Color.Magenta;
            this.toolStripButton_XmSfzFilter.Name = "toolStripButton_XmSfzFilter";
            this.toolStripButton_XmSfzFilter.Size = new Size(76, 21);
            this.toolStripButton_XmSfzFilter.Text = "姓名筛选";
            this.toolStripButton_XmSfzFilter.ToolTipText = "根据姓名、身份证列表筛选人员";
            this.toolStripButton_XmSfzFilter.Click += new EventHandler(this.toolStripButton_XmSfzFilter_Click);
            // 
            // BatchAppendInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(844, 608);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.ToolStrip1);
            this.Name = "BatchAppendInfo";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "成批导入";
            this.FormClosing += new FormClosingEventHandler(this.BatchAppendInfo_FormClosing);
            this.Load += new EventHandler(this.BatchAppendInfo_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
