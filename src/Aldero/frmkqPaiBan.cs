/*
 * Shows and edits a monthly shift roster with one row per person. Each row has fixed department,
 * ID-number and name columns, then one combo column per day of the chosen month holding a shift
 * code, and a required-attendance-days column. Picking a year-month rebuilds the columns and
 * reloads, and the department tree reloads through ShowData. The grid runs in virtual mode, so
 * every cell is read and written through the CellValueNeeded and CellValuePushed handlers against
 * data.dView. Unsaved changes, tracked in data.DataChangeYn, prompt the user before a reload and
 * before the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using ObvoTra;
using HRDAL;
using Aldero.BaseData;
using Aldero.Properties;

using System.Data.SQLite;

namespace Aldero
{
    public class frmkqPaiBan : Form
    {
        /// <summary>
        /// Year-month strings the caller fills before the form loads; init copies them into
        /// NyComboBox.
        /// </summary>
        public List<string> nyLst;
        //当前年月
        public int SelectIndex =-1;

        /// <summary>
        /// Extra filter text set by the advanced-filter dialog and passed to every LoadData call.
        /// </summary>
        private string AdvFilterSql = "";
        private kqPaiBanClass data=new kqPaiBanClass();
        private int theYear;
        private int theMon;

        /// <summary>
        /// Shift code to shift name; it feeds both the toolbar shift combo and every day column.
        /// </summary>
        private Dictionary<Int16, string> bcDict;

        //记录列表
        private List<string> GridFields;

        /// <summary>
        /// Stays true until init has finished, so ShowData does nothing during the SelectedIndex
        /// change that init itself causes.
        /// </summary>
        private bool InitYn = true;

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ToolStrip ToolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton DwToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton AppenToolStripButton;
        internal System.Windows.Forms.ToolStripButton DelToolStripButton;
        internal System.Windows.Forms.ToolStripButton SaveToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        internal System.Windows.Forms.ToolStripButton ExitToolStripButton;
        internal System.Windows.Forms.ToolStripButton AutoWriteToolStripButton;
        internal System.Windows.Forms.ToolStripButton WriteSelectCells_ToolStripButton;
        private System.Windows.Forms.ToolStripComboBox BanCi_ToolStripComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox NyComboBox;
        private ObvoTra.exGrid exGrid1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripSplitButton1;
        private System.Windows.Forms.ToolStripMenuItem Find_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FilterWithXm_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_FilterAdv;

        public frmkqPaiBan()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Load runs init only once the designer controls exist.
        /// </summary>
        private void kqPaiBanForm_Load(object sender, EventArgs e)
        {
            init();
        }

        //初始化
        private void init()
        {
            this.Icon = Resources._205;
            // Must run before SelectedIndex is set, because that change runs initGrid, which reads
            // bcDict.
            FillBanCiCombox();
            NyComboBox.Items.AddRange(nyLst.ToArray());
            // If this changes the index, NyComboBox_SelectedIndexChanged builds the columns, but
            // its ShowData call returns early while InitYn is still true.
            NyComboBox.SelectedIndex = SelectIndex;
            bxInit.Dw.SetDwTree(this, ShowData); //载入部门
            InitYn = false;
            // First real load, once the month, columns and department tree are all ready.
            ShowData();
        }

        //初始化表格列
        private void initGrid()
        {
            exGrid1.SuspendLayout();
            exGrid1.RowCount = 0;
            exGrid1.Columns.Clear();
            exGrid1.ExColPros.Clear();
            exGrid1.AutoGenerateColumns = false;

            //固定列
            //部门列
            GridFunctions.AddCol(exGrid1, "dwCode", "部门", 80, GridColumnInputType.comboCol, true);
            // Columns are added in order, so the department column is index 0; SetComboCol below
            // relies on that index.
            GridFunctions.AddCol(exGrid1, "sfzhm", "身份证号码", 160, GridColumnInputType.TextColumm, true);
            GridFunctions.AddCol(exGrid1, "xm", "姓名", 80, GridColumnInputType.TextColumm, true);

            Dictionary<short, string> dwDicts = DataClass.GetDwDicts();
            GridFunctions.SetComboCol((DataGridViewComboBoxColumn)exGrid1.Columns[0], exGrid1.ExColPros[0], dwDicts);

            //动态月日列
            for (int i = 1; i <= data.MaxDays; i++)
            {
                // Each day column gets its own property object with the same bcDict items, so a
                // cell shows the shift name while storing the short key.
                DataGridViewColumn col = new DataGridViewComboBoxColumn();
                string theColName = "day" + i.ToString();
                col.Name = theColName;

                exGrid.exColPropertyClass exColPros = new exGrid.exColPropertyClass();
                exColPros.ColumnInputType = ObvoTra.GridColumnInputType.comboCol;
                GridFunctions.SetComboCol((DataGridViewComboBoxColumn)col, exColPros, bcDict);

                col.DataPropertyName = theColName;
                col.ReadOnly = false;
                // Builds the date from the selected month; i never exceeds data.MaxDays, which
                // NyComboBox_SelectedIndexChanged sets to that month's day count.
                DateTime dt = new DateTime(this.theYear, this.theMon, i);
                DayOfWeek week = dt.DayOfWeek;
                string wTemp = bxInit.WeekDict[week];
                // The header wraps onto separate lines (header WrapMode True, auto-sized height),
                // giving the day number above the weekday text.
                col.HeaderText = i.ToString() +"\r\n\r\n"+ wTemp;
                //周六,周日颜色不同
                if ((week == DayOfWeek.Saturday) || (week == DayOfWeek.Sunday))
                {
                    col.HeaderCell.Style.ForeColor = Color.Blue;
                    col.DefaultCellStyle.ForeColor = Color.Blue;
                }
                col.Width = 35;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                exGrid1.Columns.Add(col);
                exGrid1.ExColPros.Add(exColPros);
            }
            // Added after the loop, so it is always the last column; day columns take indices 3
            // through MaxDays+2.
            GridFunctions.AddCol(exGrid1, "CqDays", "应出勤天数",30, GridColumnInputType.intCol, true);

            //法定节假日列着色；周六.周日着色
            KqClass.SetHolidayCol(this.theYear, this.theMon, exGrid1, ref data.DaysWorkYns);
            
            //数据集赋值
            exGrid1.ExDataView=data.dView;
            //记录栏目
            GridFields = GridFunctions.FillGridFieldLst(exGrid1, data.Tbl);

            //排序
            DataClass.ViewSort(exGrid1.ExDataView);

            // The view must be assigned before FillGridFieldLst so the field list is built against
            // the current table.
            data.MyGrid = exGrid1;
            exGrid1.ResumeLayout();
        }

        /// <summary>
        /// 填充ComboBox班次下拉框
        /// </summary>
        private void FillBanCiCombox()
        {
            bcDict = new Dictionary<short, string>();
            KqClass.FillBanciDict(bcDict,true);
            BindingSource bs =new BindingSource();
            bs.DataSource = bcDict;
            ComboBox cmb = this.BanCi_ToolStripComboBox.ComboBox;
            cmb.DataSource = bs;
            cmb.ValueMember = "Key";
            cmb.DisplayMember = "Value";

        }


        //显示数据
        private void ShowData()
        {
            if (!InitYn)
            {
                // NyComboBox text is read as four year digits followed by two month digits.
                theYear = DataClass.GetIntValue(NyComboBox.Text.Substring(0, 4));
                theMon = DataClass.GetIntValue(NyComboBox.Text.Substring(4, 2));
                bxInit.CurrentYear = theYear;
                bxInit.CurrentMonth = theMon;

                if (bxInit.Dw.CurrentKey!= null)
                {
                    int dwCode = bxInit.Dw.CurrentDwCode;
                    //如果数据有变化,则先提示保存,如果选择保存,则保存现有数据
                    if ((theMon > 0))
                    {
                        if (data.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            SaveData();
                        }
                        //执行数据清空数据集动作    
                        data.DataChangeYn = false;

                        // Clears the virtual rows before LoadData replaces the view, so the grid
                        // asks for no values from rows that are about to go.
                        exGrid1.RowCount = 0;

                        data.LoadData(theYear, theMon, dwCode, this.AdvFilterSql);
                    }
                }
                // Runs even when no department is selected, so the grid always matches the current
                // view size.
                exGrid1.RowCount = data.dView.Count;
            }
        }


        //保存数据
        private void SaveData()
        {            
            //必须取消表格的当前编辑单元格，否则当最后一个单元格在修改中时，无法保存
            exGrid1.CurrentCell=null; 

            data.SaveData_Sqlite();
        }

        //追加人员
        private void AppendJbxxData()
        {
            // Adding people needs a selected department; the message reports the count that
            // AppendFromJbxx returns.
            if (bxInit.Dw.CurrentKey!=null)
            {
                int cc =data.AppendFromJbxx();
                exGrid1.RowCount=data.dView.Count;

                MessageBox.Show("共追加了" + cc.ToString() + "条记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //自动填入“排班”信息
        private void AutoWrite()
        {
            data.AutoPaiBan();
            // Ends any edit and repaints so the virtual grid reads the filled values back from the
            // view.
            exGrid1.CurrentCell=null;
            exGrid1.Refresh();
        }



        //选中单元格填充班次
        private void WriteSelectCells()
        {   
            // Needs a chosen shift and at least one selected cell; SelectedValue is the bcDict key
            // because ValueMember is Key.
            if (this.BanCi_ToolStripComboBox.SelectedIndex > -1)
            {
                if (exGrid1.GetCellCount(DataGridViewElementStates.Selected)>0)
                {
                    int iValue = DataClass.GetIntValue(BanCi_ToolStripComboBox.ComboBox.SelectedValue);
                    foreach (DataGridViewCell c in exGrid1.SelectedCells)
                    {
                        // Only day columns change, so selected name, department or required-days
                        // cells are left alone.
                        if (exGrid1.Columns[c.ColumnIndex].Name.StartsWith("day"))
                        {
                            // In virtual mode, setting Value raises CellValuePushed, which stores
                            // the value in data.dView.
                            c.Value = iValue;
                        }
                    }    
                }
            }            
        }



        //为虚拟表格提供数据
        private void exGrid1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridFunctions.GridCellValueNeeded(exGrid1, e, data.dView, GridFields);
        }

        private void exGrid1_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            GridFunctions.GridCellValuePushed(exGrid1, e, data.dView, GridFields);
            // Column lookup by name ignores case, so this finds the CqDays column and repaints
            // that row's required-days cell after any edit.
            exGrid1.InvalidateCell(exGrid1["cqDays", e.RowIndex]);
        }

        #region "工具栏事件处理"
        //退出
        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        //选择部门
        private void DwToolStripButton_Click(object sender, EventArgs e)
        {
            commonClass.ShowDwTreeView(DwToolStripButton, bxInit.Dw.DwTree);
        }
        //追加记录
        private void AppenToolStripButton_Click(object sender, EventArgs e)
        {
            AppendJbxxData();
        }
        //保存
        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            SaveData();
        }
        //删除
        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            data.DeleteRows(exGrid1);
        }

        //自动填入班次
        private void AutoWriteToolStripButton_Click(object sender, EventArgs e)
        {
            AutoWrite();
        }

        //选中单元格写入班次
        private void WriteSelectCells_ToolStripButton_Click(object sender, EventArgs e)
        {
            WriteSelectCells();
        }

        private void FindToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.exFind();
        }
        //关闭事件
        private void kqPaiBanForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            //如果数据有变化,则先提示保存,如果选择保存,则保存现有数据
            if (data.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveData();
            }
            //关闭后，表示数据尚未改动
            data.DataChangeYn = false;
            // The form drops its data object after the save prompt, so nothing may touch data
            // after closing starts.
            data = null;
        }

        //用姓名和身份证号码批量筛选
        private void FilterWithXm_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes "mainiId" as given, along with the table and grid, to the batch filter by
            // name or ID number.
            DataClass.FilterWithXmSfzLst(data.Tbl, "mainiId", exGrid1);
        }

        #endregion

        private void ToolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Any toolbar click hides the department tree opened by DwToolStripButton.
            bxInit.Dw.DwTree.Visible = false;
        }

        private void NyComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            theYear = DataClass.GetIntValue(NyComboBox.Text.Substring(0, 4));
            theMon = DataClass.GetIntValue(NyComboBox.Text.Substring(4, 2));
            bxInit.CurrentYear = theYear;
            bxInit.CurrentMonth = theMon;

            // The day count sets how many day columns initGrid makes; a 30-day month gives day1
            // through day30.
            data.MaxDays = DateTime.DaysInMonth(theYear, theMon);
            //初始化矩阵
            initGrid();
            //显示数据
            ShowData();
        }

        #region 筛选
        private void ToolStripMenuItem_FilterAdv_Click(object sender, EventArgs e)
        {
            ShowFilterAdv();
        }
        private void ShowFilterAdv()
        {
            // The dialog can change AdvFilterSql through the ref, and the data reloads only when
            // it returns true.
            if (commonClass.ShowFilterAdv(ref AdvFilterSql))
            {
                this.ShowData();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; the grid has VirtualMode on and user add and delete of rows off, so
        /// rows appear only through RowCount changes in code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmkqPaiBan));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.NyComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.DwToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.AppenToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.WriteSelectCells_ToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.BanCi_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.AutoWriteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.DelToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.Find_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FilterWithXm_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem_FilterAdv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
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
            this.NyComboBox,
            this.DwToolStripButton,
            this.toolStripSeparator1,
            this.AppenToolStripButton,
            this.WriteSelectCells_ToolStripButton,
            this.BanCi_ToolStripComboBox,
            this.AutoWriteToolStripButton,
            this.DelToolStripButton,
            this.SaveToolStripButton,
            this.toolStripSplitButton1,
            this.toolStripSeparator2,
            this.ExitToolStripButton});
            this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new System.Drawing.Size(1025, 25);
            this.ToolStrip1.TabIndex = 13;
            this.ToolStrip1.Text = "ToolStrip1";
            this.ToolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip1_ItemClicked);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.AutoSize = false;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(30, 25);
            this.toolStripLabel1.Text = "年月";
            // 
            // NyComboBox
            // 
            this.NyComboBox.AutoSize = false;
            this.NyComboBox.DropDownHeight = 160;
            this.NyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.NyComboBox.DropDownWidth = 70;
            this.NyComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.NyComboBox.IntegralHeight = false;
            this.NyComboBox.Name = "NyComboBox";
            this.NyComboBox.Size = new System.Drawing.Size(80, 25);
            this.NyComboBox.ToolTipText = "选择考勤年月";
            this.NyComboBox.SelectedIndexChanged += new System.EventHandler(this.NyComboBox_SelectedIndexChanged);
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
            // AppenToolStripButton
            // 
            this.AppenToolStripButton.Image = global::Aldero.Properties.Resources.document;
            this.AppenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AppenToolStripButton.Name = "AppenToolStripButton";
            this.AppenToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.AppenToolStripButton.Text = "读入人员";
            this.AppenToolStripButton.Click += new System.EventHandler(this.AppenToolStripButton_Click);
            // 
            // WriteSelectCells_ToolStripButton
            // 
            this.WriteSelectCells_ToolStripButton.Image = global::Aldero.Properties.Resources.EditTableHS;
            this.WriteSelectCells_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.WriteSelectCells_ToolStripButton.Name = "WriteSelectCells_ToolStripButton";
            this.WriteSelectCells_ToolStripButton.Size = new System.Drawing.Size(124, 21);
            this.WriteSelectCells_ToolStripButton.Text = "选中单元格设置为";
            this.WriteSelectCells_ToolStripButton.ToolTipText = "选中单元格设置班次";
            this.WriteSelectCells_ToolStripButton.Click += new System.EventHandler(this.WriteSelectCells_ToolStripButton_Click);
            // 
            // BanCi_ToolStripComboBox
            // 
            this.BanCi_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BanCi_ToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.BanCi_ToolStripComboBox.Name = "BanCi_ToolStripComboBox";
            this.BanCi_ToolStripComboBox.Size = new System.Drawing.Size(80, 25);
            // 
            // AutoWriteToolStripButton
            // 
            this.AutoWriteToolStripButton.Image = global::Aldero.Properties.Resources.Calendar_scheduleHS;
            this.AutoWriteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AutoWriteToolStripButton.Name = "AutoWriteToolStripButton";
            this.AutoWriteToolStripButton.Size = new System.Drawing.Size(76, 21);
            this.AutoWriteToolStripButton.Text = "自动排班";
            this.AutoWriteToolStripButton.ToolTipText = "根据上一次排班数据,自动排班";
            this.AutoWriteToolStripButton.Click += new System.EventHandler(this.AutoWriteToolStripButton_Click);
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
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Find_ToolStripMenuItem,
            this.FilterWithXm_ToolStripMenuItem,
            this.ToolStripMenuItem_FilterAdv});
            this.toolStripSplitButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton1.Image")));
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(85, 21);
            this.toolStripSplitButton1.Text = "查找筛选";
            // 
            // Find_ToolStripMenuItem
            // 
            this.Find_ToolStripMenuItem.Image = global::Aldero.Properties.Resources.FindHS;
            this.Find_ToolStripMenuItem.Name = "Find_ToolStripMenuItem";
            this.Find_ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.Find_ToolStripMenuItem.Text = "查找";
            this.Find_ToolStripMenuItem.Click += new System.EventHandler(this.FindToolStripButton_Click);
            // 
            // FilterWithXm_ToolStripMenuItem
            // 
            this.FilterWithXm_ToolStripMenuItem.Image = global::Aldero.Properties.Resources.xmFilter;
            this.FilterWithXm_ToolStripMenuItem.Name = "FilterWithXm_ToolStripMenuItem";
            this.FilterWithXm_ToolStripMenuItem.Size = new System.Drawing.Size(172, 22);
            this.FilterWithXm_ToolStripMenuItem.Text = "姓名、身份证筛选";
            this.FilterWithXm_ToolStripMenuItem.ToolTipText = "根据姓名或身份证号码列表批量筛选人员";
            this.FilterWithXm_ToolStripMenuItem.Click += new System.EventHandler(this.FilterWithXm_ToolStripMenuItem_Click);
            // 
            // ToolStripMenuItem_FilterAdv
            // 
            this.ToolStripMenuItem_FilterAdv.Name = "ToolStripMenuItem_FilterAdv";
            this.ToolStripMenuItem_FilterAdv.Size = new System.Drawing.Size(172, 22);
            this.ToolStripMenuItem_FilterAdv.Text = "高级筛选";
            this.ToolStripMenuItem_FilterAdv.Click += new System.EventHandler(this.ToolStripMenuItem_FilterAdv_Click);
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
            this.exGrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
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
            this.exGrid1.Location = new System.Drawing.Point(0, 30);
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
            this.exGrid1.Size = new System.Drawing.Size(1025, 595);
            this.exGrid1.TabIndex = 16;
            this.exGrid1.VirtualMode = true;
            this.exGrid1.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.exGrid1_CellValueNeeded);
            this.exGrid1.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.exGrid1_CellValuePushed);
            // 
            // frmkqPaiBan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1025, 625);
            this.Controls.Add(this.exGrid1);
            this.Controls.Add(this.ToolStrip1);
            this.Name = "frmkqPaiBan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "考勤排班";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.kqPaiBanForm_FormClosing);
            this.Load += new System.EventHandler(this.kqPaiBanForm_Load);
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
