/*
 * Shows a caller-supplied attendance table in a virtual-mode grid and lets the user edit some of
 * its columns. On load it sorts the table's default view by dw then xm. It then builds two holiday
 * lookups keyed by rq integers and prefixes the memo of every row that falls on a holiday. Only
 * after that does it create the grid columns and set the row count. The grid asks for each cell
 * value from the view and writes edits back to it. The toolbar deletes selected rows, searches by
 * xm, exports, or hands the table and bhDateBanciDict to frmMon_Result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObvoTra;

namespace Aldero
{
    public class frmkqResult : Form
    {
        /// <summary>
        /// Must be assigned before the form loads, because init reads its DefaultView; closing the
        /// form sets it to null.
        /// </summary>
        public DataTable tbl;

        /// <summary>
        /// Not read here; it is passed unchanged to frmMon_Result when monthly results are built.
        /// </summary>
        public Dictionary<string, int> bhDateBanciDict;

        /// <summary>
        /// Grid row index equals row index in this sorted view, so changing the sort changes which
        /// data row each grid row shows.
        /// </summary>
        private DataView dv;
        /// <summary>
        /// Both dictionaries map an rq integer to a holiday name; they are rebuilt on every
        /// GetHolidayData call.
        /// </summary>
        private Dictionary<int, string> HldDict;
        private Dictionary<int, string> LegalHldDict;
        private IContainer components;
        private exGrid exGrid1;
        private ToolStrip toolStrip1;
        private ToolStripButton MakeMonKq_toolStripButton;
        private ToolStripButton Delete_toolStripButton;
        private ToolStripButton Exit_toolStripButton;
        private ToolStripButton Find_toolStripButton;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton ExportData_ToolStripButton;
        private ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// fields, colHeaders and colWidths are parallel arrays of 17 entries indexed by grid
        /// column. The cell events map a column index back into fields, so the three arrays must
        /// stay in the same order and length.
        /// </summary>
        private string[] fields = new string[] { "dw", "bh", "xm", "rq",
                                                "week","InDateA","OutDateA","InDateB","OutDateB",
                                                "TotalMinute","kqlb","JiaBanMinute","chiDaoMinute","zaoTuiMinute","KqCiShu",
                                                "KqLou","memo" };

        private string[] colHeaders = new string[] { "部门", "考勤编号", "姓名", "考勤日期",
                                                    "星期","签到时间1","签退时间1", "签到时间2","签退时间2",
                                                    "出勤总分钟","考勤类别","加班时间","迟到时间", "早退时间","考勤次数",
                                                    "漏打卡情况","备注"};

        private int[] colWidths = new int[] { 100,  80, 100, 80, 30,50,50,50,50, 50, 60, 50, 50, 50, 50,100,100 };

        public frmkqResult()
        {
            this.InitializeComponent();
        }

        private void kqResultFrm_Load(object sender, EventArgs e)
        {
            this.init();
        }

        /// <summary>
        /// Order matters: dv must be set before the holiday lookups, the lookups must exist before
        /// memos are tagged, and columns must exist before RowCount makes the virtual grid request
        /// values.
        /// </summary>
        private void init()
        {
            this.Icon = Aldero.Properties.Resources._205;

            this.dv = this.tbl.DefaultView;
            this.dv.Sort = "dw Asc,xm Asc";
            this.GetHolidayData();
            this.SetKqDataMemo();

            this.initGrid();
            this.exGrid1.RowCount = this.dv.Count;
        }

        /// <summary>
        /// Creates one column per entry in fields, adding an ExColPros entry in the same order so
        /// column index and property index stay aligned. Only kqlb, memo and TotalMinute are left
        /// editable.
        /// </summary>
        private void initGrid()
        {
            this.exGrid1.SuspendLayout();
            for (var i = 0; i < this.fields.Length; i++)
            {
                DataGridViewColumn dgvCol = new DataGridViewTextBoxColumn();
                exGrid.exColPropertyClass colClass = new exGrid.exColPropertyClass();
                colClass.ColumnInputType = GridColumnInputType.TextColumm;
                dgvCol.ReadOnly = true;

                if (fields[i] == "kqlb")
                {
                    // The text column created above is discarded here. The combo column gets its
                    // items from KqData.GetKqXiangMuDict, and ReadOnly is set again on the new
                    // object.
                    dgvCol = new DataGridViewComboBoxColumn();
                    colClass.ColumnInputType = GridColumnInputType.comboCol;
                    var xiangmuDict = KqData.GetKqXiangMuDict();
                    GridFunctions.SetComboCol((DataGridViewComboBoxColumn)dgvCol, colClass, xiangmuDict);
                    dgvCol.ReadOnly = false;
                }
                else if (fields[i] == "memo")
                {
                    colClass.ColMaxLength = 100;
                    dgvCol.ReadOnly = false;
                }
                else if (fields[i] == "TotalMinute")
                {
                    colClass.ColMaxLength = 4;
                    colClass.ColumnInputType = GridColumnInputType.intCol;
                    dgvCol.ReadOnly = false;
                }

                dgvCol.Name = this.fields[i];
                dgvCol.DataPropertyName = this.fields[i];
                dgvCol.HeaderText = colHeaders[i];
                dgvCol.Width = colWidths[i];

                dgvCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.exGrid1.Columns.Add(dgvCol);
                this.exGrid1.ExColPros.Add(colClass);
            }
            this.exGrid1.ResumeLayout();

            this.exGrid1.exCanFilterYn = false;
        }

        /// <summary>
        /// Supplies display values on demand; header cells (negative indexes) are ignored.
        /// </summary>
        private void exGrid1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (this.fields[e.ColumnIndex] == "rq")
                {
                    int iRq = DataClass.GetIntValue(this.dv[e.RowIndex][this.fields[e.ColumnIndex]]);
                    DateTime dt = KqClass.GetDateTimeFromRq(iRq);
                    e.Value = dt.ToString("yyyy-MM-dd");

                    var week = dt.DayOfWeek;
                    // Colour precedence is legal holiday (red), then other holiday (dark red),
                    // then weekend (blue). For example, a Saturday found in LegalHldDict shows
                    // red.
                    if (this.LegalHldDict.ContainsKey(iRq))
                    {
                        exGrid1[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Red;
                    }
                    else if (this.HldDict.ContainsKey(iRq))
                    {
                        exGrid1[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.DarkRed;
                    }
                    else if (week == DayOfWeek.Saturday || week == DayOfWeek.Sunday)
                    {
                        exGrid1[e.ColumnIndex, e.RowIndex].Style.ForeColor = Color.Blue;
                    }
                }
                else if (this.fields[e.ColumnIndex] == "InDateA" || this.fields[e.ColumnIndex] == "InDateB" ||
                        this.fields[e.ColumnIndex] == "OutDateA" || this.fields[e.ColumnIndex] == "OutDateB")
                {
                    // A null time leaves e.Value unset, so the cell stays blank.
                    if (this.dv[e.RowIndex][this.fields[e.ColumnIndex]] != DBNull.Value)
                    {
                        // The direct cast requires the stored value to be a boxed Int32.
                        Int32 iD = (Int32)this.dv[e.RowIndex][this.fields[e.ColumnIndex]];
                        HourMinuteStruct ts = new HourMinuteStruct(iD - 1);
                        e.Value = ts.HHmm;
                    }
                }
                else
                {
                    e.Value = this.dv[e.RowIndex][this.fields[e.ColumnIndex]];
                }
            }
        }

        /// <summary>
        /// kqlb and TotalMinute are stored as integers through DataClass.GetIntValue; any other
        /// edited column, which here means memo, is stored as given.
        /// </summary>
        private void exGrid1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            if (this.fields[e.ColumnIndex] == "kqlb" || this.fields[e.ColumnIndex] == "TotalMinute")
            {
                dv[e.RowIndex][fields[e.ColumnIndex]] = DataClass.GetIntValue(e.Value);
            }
            else
            {
                dv[e.RowIndex][fields[e.ColumnIndex]] = e.Value;
            }
        }

        /// <summary>
        /// The year comes only from the first row of the view, which is sorted by dw and xm rather
        /// than rq. Rows dated in another year therefore get no holiday lookup. An empty view
        /// leaves both dictionaries empty.
        /// </summary>
        private void GetHolidayData()
        {
            this.HldDict = new Dictionary<int, string>();
            this.LegalHldDict = new Dictionary<int, string>();

            if (this.dv.Count == 0)
            {
                return;
            }

            DateTime dt = KqClass.GetDateTimeFromRq(DataClass.GetIntValue(this.dv[0]["rq"]));
            var lst = KqClass.GetHdlst(dt.Year);
            // For each holiday, its holiday range fills HldDict and its legal range fills
            // LegalHldDict.
            foreach (var hd in lst)
            {
                var minRq = KqClass.GetRq(hd.HolidayStartDate);
                var maxRq = KqClass.GetRq(hd.HolidayEndDate);
                SetHldDict(ref HldDict, hd, minRq, maxRq);

                minRq = KqClass.GetRq(hd.LegalStartDate);
                maxRq = KqClass.GetRq(hd.LegalEndDate);
                SetHldDict(ref LegalHldDict, hd, minRq, maxRq);
            }
        }

        /// <summary>
        /// Adds each integer from minRq to maxRq inclusive, so a range of 5 to 7 adds 5, 6 and 7,
        /// and nothing is added when maxRq &lt; minRq. When ranges overlap, the first holiday to
        /// claim an rq keeps its name.
        /// </summary>
        private void SetHldDict(ref Dictionary<int, string> dict, xmlData.HolidayData hd, int minRq, int maxRq)
        {
            for (var i = minRq; i <= maxRq; i++)
            {
                if (!dict.ContainsKey(i))
                {
                    dict.Add(i, hd.Name);
                }
            }
        }

        /// <summary>
        /// Writes into the table itself, prepending the holiday name and a label: statutory-holiday
        /// overtime for legal dates, holiday work otherwise. Legal dates take precedence, and each
        /// call prepends again.
        /// </summary>
        private void SetKqDataMemo()
        {
            foreach (DataRowView drv in dv)
            {
                var rq = DataClass.GetIntValue(drv["rq"]);
                if (this.LegalHldDict.ContainsKey(rq))
                {
                    drv["memo"] = this.LegalHldDict[rq] + "-法定节假日加班 " + drv["memo"].ToString();
                }
                else if (this.HldDict.ContainsKey(rq))
                {
                    drv["memo"] = this.HldDict[rq] + "-假日上班 " + drv["memo"].ToString();
                }
            }
        }

        /// <summary>
        /// Drops the form's references to the shared table and dictionary once the form is closed.
        /// </summary>
        private void kqResultFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.tbl = null;
            this.bhDateBanciDict = null;
        }

        private void Exit_toolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MakeMonKq_toolStripButton_Click(object sender, EventArgs e)
        {
            // An empty table opens nothing.
            if (this.tbl.Rows.Count == 0)
            {
                return;
            }

            // The monthly form receives the whole table, not this view's order, is shown modally
            // and is disposed after it closes.
            var monResultFrm = new frmMon_Result();
            monResultFrm.bhDateBanciDict = this.bhDateBanciDict;
            monResultFrm.MakeMonKq(this.tbl);
            monResultFrm.ShowDialog();
            monResultFrm.Dispose();
        }

        private void Delete_toolStripButton_Click(object sender, EventArgs e)
        {
            KqData.DeleteRows(this.tbl, this.exGrid1, null);
        }

        private void Find_toolStripButton_Click(object sender, EventArgs e)
        {
            // A fresh dictionary on each click limits the search to the xm column, labelled with
            // its header text.
            this.exGrid1.ExFindColValues = new Dictionary<string, string>();
            this.exGrid1.ExFindColValues.Add("xm", "姓名");
            this.exGrid1.exFind();
        }

        private void ExportData_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.exGrid1.ExportToExcel();
        }

        /// <summary>
        /// Disposes designer-created components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Puts the grid in VirtualMode and wires CellValueNeeded and CellValuePushed, which are
        /// the grid's only data path. Also wires Load, which triggers init.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmkqResult));
            exGrid1 = new exGrid();
            toolStrip1 = new ToolStrip();
            MakeMonKq_toolStripButton = new ToolStripButton();
            Delete_toolStripButton = new ToolStripButton();
            Find_toolStripButton = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            ExportData_ToolStripButton = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            Exit_toolStripButton = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)exGrid1).BeginInit();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // exGrid1
            // 
            exGrid1.AllowUserToAddRows = false;
            exGrid1.AllowUserToDeleteRows = false;
            exGrid1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            exGrid1.BatchChangeValueYn = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            exGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            exGrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(169, 178, 202);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            exGrid1.DefaultCellStyle = dataGridViewCellStyle2;
            exGrid1.EnableHeadersVisualStyles = false;
            exGrid1.exAutoSumSelectCellsYn = false;
            exGrid1.exAutoSumYn = false;
            exGrid1.ExCanSelectColumnYn = true;
            exGrid1.exCheckDataYn = false;
            exGrid1.ExDataView = null;
            exGrid1.ExFindColValues = null;
            exGrid1.ExFindDefColName = "";
            exGrid1.ExSelectRowCount = 0;
            exGrid1.ExSortYn = false;
            exGrid1.exVirtualAutoYn = false;
            exGrid1.HaveDataViewYn = false;
            exGrid1.Location = new Point(5, 28);
            exGrid1.Name = "exGrid1";
            exGrid1.PasteCheckYn = true;
            exGrid1.PasteYn = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, 134);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(169, 178, 202);
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            exGrid1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            exGrid1.RowTemplate.Height = 23;
            exGrid1.Size = new Size(949, 558);
            exGrid1.TabIndex = 0;
            exGrid1.VirtualMode = true;
            exGrid1.CellValueNeeded += new DataGridViewCellValueEventHandler(exGrid1_CellValueNeeded);
            exGrid1.CellValuePushed += new DataGridViewCellValueEventHandler(exGrid1_CellValuePushed);
            // 
            // toolStrip1
            // 
            toolStrip1.Items.AddRange(new ToolStripItem[] {
            MakeMonKq_toolStripButton,
            Delete_toolStripButton,
            Find_toolStripButton,
            toolStripSeparator1,
            ExportData_ToolStripButton,
            toolStripSeparator2,
            Exit_toolStripButton});
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(957, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            // 
            // MakeMonKq_toolStripButton
            // 
            MakeMonKq_toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            MakeMonKq_toolStripButton.Image = (Image)resources.GetObject("MakeMonKq_toolStripButton.Image");
            MakeMonKq_toolStripButton.ImageTransparentColor = Color.Magenta;
            MakeMonKq_toolStripButton.Name = "MakeMonKq_toolStripButton";
            MakeMonKq_toolStripButton.Size = new Size(104, 22);
            MakeMonKq_toolStripButton.Text = "生成月度考勤(&M)";
            MakeMonKq_toolStripButton.Click += new EventHandler(MakeMonKq_toolStripButton_Click);
            // 
            // Delete_toolStripButton
            // 
            Delete_toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Delete_toolStripButton.Image = (Image)resources.GetObject("Delete_toolStripButton.Image");
            Delete_toolStripButton.ImageTransparentColor = Color.Magenta;
            Delete_toolStripButton.Name = "Delete_toolStripButton";
            Delete_toolStripButton.Size = new Size(89, 22);
            Delete_toolStripButton.Text = "删除选中行(&D)";
            Delete_toolStripButton.Click += new EventHandler(Delete_toolStripButton_Click);
            // 
            // Find_toolStripButton
            // 
            Find_toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Find_toolStripButton.Image = (Image)resources.GetObject("Find_toolStripButton.Image");
            Find_toolStripButton.ImageTransparentColor = Color.Magenta;
            Find_toolStripButton.Name = "Find_toolStripButton";
            Find_toolStripButton.Size = new Size(50, 22);
            Find_toolStripButton.Text = "查找(&F)";
            Find_toolStripButton.ToolTipText = "查找";
            Find_toolStripButton.Click += new EventHandler(Find_toolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 25);
            // 
            // ExportData_ToolStripButton
            // 
            ExportData_ToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ExportData_ToolStripButton.Image = (Image)resources.GetObject("ExportData_ToolStripButton.Image");
            ExportData_ToolStripButton.ImageTransparentColor = Color.Magenta;
            ExportData_ToolStripButton.Name = "ExportData_ToolStripButton";
            ExportData_ToolStripButton.Size = new Size(75, 22);
            ExportData_ToolStripButton.Text = "导出数据(&E)";
            ExportData_ToolStripButton.Click += new EventHandler(ExportData_ToolStripButton_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(6, 25);
            // 
            // Exit_toolStripButton
            // 
            Exit_toolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Text;
            Exit_toolStripButton.Image = (Image)resources.GetObject("Exit_toolStripButton.Image");
            Exit_toolStripButton.ImageTransparentColor = Color.Magenta;
            Exit_toolStripButton.Name = "Exit_toolStripButton";
            Exit_toolStripButton.Size = new Size(52, 22);
            Exit_toolStripButton.Text = "退出(&X)";
            Exit_toolStripButton.Click += new EventHandler(Exit_toolStripButton_Click);
            // 
            // kqResultFrm
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(957, 587);
            Controls.Add(toolStrip1);
            Controls.Add(exGrid1);
            Name = "kqResultFrm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "考勤初始数据";
            FormClosed += new FormClosedEventHandler(kqResultFrm_FormClosed);
            Load += new EventHandler(kqResultFrm_Load);
            ((System.ComponentModel.ISupportInitialize)exGrid1).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
