/*
 * Shows and edits a monthly attendance grid for one department and one year and month. The year
 * and month combos and the shared department selector all lead into ShowData. ShowData asks
 * whether to save pending edits, reloads kq for the chosen period and department, and rebuilds the
 * grid columns through initGrid when the year or month has changed. The toolbar actions hand their
 * work to kq, and CellFormatting colours the day columns by attendance item. Printing opens a
 * report template, fills its placeholders and column sums, then previews or prints it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
//人员考勤

namespace Aldero
{
	public class kqMonDataForm : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TreeView DwTreeView;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		internal System.Windows.Forms.ToolStripButton SaveToolStripButton;
		internal System.Windows.Forms.ToolStripButton DelToolStripButton;
		private System.Windows.Forms.ToolStripButton FindToolStripButton;
		private System.Windows.Forms.ToolStripComboBox kqXiangMu_ToolStripComboBox;
		internal System.Windows.Forms.ToolStripButton ExitToolStripButton;
		internal System.Windows.Forms.ToolStripButton WriteSelectCells_ToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripDropDownButton DwToolStripButton;
		private System.Windows.Forms.ToolStripComboBox MonthToolStripComboBox;
		private System.Windows.Forms.ToolStripComboBox YearToolStripComboBox;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		internal System.Windows.Forms.ToolStrip ToolStrip1;
		internal System.Windows.Forms.ToolStripButton AppenToolStripButton;
		private ObvoTra.exGrid exGrid1;
		private System.Windows.Forms.ToolStripButton CountCq_ToolStripButton;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton_Set;
		private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_GridSet;
		private System.Windows.Forms.ToolStripMenuItem SaveGridStyle_ToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton AutoSetCq_ToolStripButton;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem PrintViewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem Print_ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem PrintSet_ToolStripMenuItem;
		private System.Windows.Forms.ToolStripComboBox ReportToolStripComboBox;
		private System.Windows.Forms.ToolStripMenuItem SetReportToolStripMenuItem;

		public kqMonDataForm()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.DwTreeView = new System.Windows.Forms.TreeView();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.SaveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.DelToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.FindToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.kqXiangMu_ToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.ExitToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.WriteSelectCells_ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.DwToolStripButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.MonthToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.YearToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.ToolStrip1 = new System.Windows.Forms.ToolStrip();
			this.AppenToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.AutoSetCq_ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.CountCq_ToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripDropDownButton_Set = new System.Windows.Forms.ToolStripDropDownButton();
			this.ToolStripMenuItem_GridSet = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveGridStyle_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exGrid1 = new ObvoTra.exGrid();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.PrintViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Print_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PrintSet_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ReportToolStripComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.SetReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exGrid1)).BeginInit();
			this.SuspendLayout();
			//
			//DwTreeView
			//
			this.DwTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.DwTreeView.Location = new System.Drawing.Point(183, 163);
			this.DwTreeView.Name = "DwTreeView";
			this.DwTreeView.Size = new System.Drawing.Size(200, 280);
			this.DwTreeView.TabIndex = 18;
			this.DwTreeView.Visible = false;
			//
			//toolStripSeparator2
			//
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 23);
			//
			//SaveToolStripButton
			//
			this.SaveToolStripButton.Image = global::Aldero.Properties.Resources.save;
			this.SaveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.SaveToolStripButton.Name = "SaveToolStripButton";
			this.SaveToolStripButton.Size = new System.Drawing.Size(76, 21);
			this.SaveToolStripButton.Text = "保存数据";
			this.SaveToolStripButton.Click += new System.EventHandler(this.SaveToolStripButton_Click);
			//
			//DelToolStripButton
			//
			this.DelToolStripButton.Image = global::Aldero.Properties.Resources.Delete1;
			this.DelToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.DelToolStripButton.Name = "DelToolStripButton";
			this.DelToolStripButton.Size = new System.Drawing.Size(76, 21);
			this.DelToolStripButton.Text = "删除人员";
			this.DelToolStripButton.Click += new System.EventHandler(this.DelToolStripButton_Click);
			//
			//FindToolStripButton
			//
			this.FindToolStripButton.Image = global::Aldero.Properties.Resources.FindHS;
			this.FindToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.FindToolStripButton.Name = "FindToolStripButton";
			this.FindToolStripButton.Size = new System.Drawing.Size(52, 21);
			this.FindToolStripButton.Text = "查找";
			this.FindToolStripButton.Click += new System.EventHandler(this.FindToolStripButton_Click);
			//
			//kqXiangMu_ToolStripComboBox
			//
			this.kqXiangMu_ToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.kqXiangMu_ToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			this.kqXiangMu_ToolStripComboBox.Name = "kqXiangMu_ToolStripComboBox";
			this.kqXiangMu_ToolStripComboBox.Size = new System.Drawing.Size(80, 25);
			//
			//ExitToolStripButton
			//
			this.ExitToolStripButton.Image = global::Aldero.Properties.Resources.exitPng;
			this.ExitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ExitToolStripButton.Name = "ExitToolStripButton";
			this.ExitToolStripButton.Size = new System.Drawing.Size(52, 21);
			this.ExitToolStripButton.Text = "退出";
			this.ExitToolStripButton.Click += new System.EventHandler(this.ExitToolStripButton_Click);
			//
			//WriteSelectCells_ToolStripButton
			//
			this.WriteSelectCells_ToolStripButton.Image = global::Aldero.Properties.Resources.EditTableHS;
			this.WriteSelectCells_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.WriteSelectCells_ToolStripButton.Name = "WriteSelectCells_ToolStripButton";
			this.WriteSelectCells_ToolStripButton.Size = new System.Drawing.Size(124, 21);
			this.WriteSelectCells_ToolStripButton.Text = "选中单元格设置为";
			this.WriteSelectCells_ToolStripButton.ToolTipText = "选中单元格设置班次";
			this.WriteSelectCells_ToolStripButton.Click += new System.EventHandler(this.WriteSelectCells_ToolStripButton_Click);
			//
			//toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
			//
			//DwToolStripButton
			//
			this.DwToolStripButton.Image = global::Aldero.Properties.Resources.OPENFOLD;
			this.DwToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.DwToolStripButton.Name = "DwToolStripButton";
			this.DwToolStripButton.Size = new System.Drawing.Size(85, 21);
			this.DwToolStripButton.Text = "选择部门";
			this.DwToolStripButton.Click += new System.EventHandler(this.DwToolStripButton_Click);
			//
			//MonthToolStripComboBox
			//
			this.MonthToolStripComboBox.AutoSize = false;
			this.MonthToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MonthToolStripComboBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.MonthToolStripComboBox.Name = "MonthToolStripComboBox";
			this.MonthToolStripComboBox.Size = new System.Drawing.Size(38, 25);
			this.MonthToolStripComboBox.ToolTipText = "选择月份";
			this.MonthToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.MonthToolStripComboBox_SelectedIndexChanged);
			//
			//YearToolStripComboBox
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
			this.YearToolStripComboBox.SelectedIndexChanged += new System.EventHandler(this.YearToolStripComboBox_SelectedIndexChanged);
			//
			//toolStripLabel1
			//
			this.toolStripLabel1.AutoSize = false;
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(30, 20);
			this.toolStripLabel1.Text = "年月";
			//
			//ToolStrip1
			//
			this.ToolStrip1.AutoSize = false;
			this.ToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripLabel1,
				this.YearToolStripComboBox,
				this.MonthToolStripComboBox,
				this.DwToolStripButton,
				this.toolStripSeparator1,
				this.AppenToolStripButton,
				this.WriteSelectCells_ToolStripButton,
				this.kqXiangMu_ToolStripComboBox,
				this.AutoSetCq_ToolStripButton,
				this.CountCq_ToolStripButton,
				this.FindToolStripButton,
				this.DelToolStripButton,
				this.SaveToolStripButton,
				this.toolStripDropDownButton_Set,
				this.toolStripDropDownButton1,
				this.toolStripSeparator2,
				this.ExitToolStripButton
			});
			this.ToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.ToolStrip1.Location = new System.Drawing.Point(0, 0);
			this.ToolStrip1.Name = "ToolStrip1";
			this.ToolStrip1.Size = new System.Drawing.Size(1090, 25);
			this.ToolStrip1.TabIndex = 16;
			this.ToolStrip1.Text = "ToolStrip1";
			//
			//AppenToolStripButton
			//
			this.AppenToolStripButton.Image = global::Aldero.Properties.Resources.document;
			this.AppenToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.AppenToolStripButton.Name = "AppenToolStripButton";
			this.AppenToolStripButton.Size = new System.Drawing.Size(76, 21);
			this.AppenToolStripButton.Text = "读入人员";
			this.AppenToolStripButton.Click += new System.EventHandler(this.AppenToolStripButton_Click);
			//
			//AutoSetCq_ToolStripButton
			//
			this.AutoSetCq_ToolStripButton.Image = global::Aldero.Properties.Resources.EditTableHS;
			this.AutoSetCq_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.AutoSetCq_ToolStripButton.Name = "AutoSetCq_ToolStripButton";
			this.AutoSetCq_ToolStripButton.Size = new System.Drawing.Size(100, 21);
			this.AutoSetCq_ToolStripButton.Text = "自动设置出勤";
			this.AutoSetCq_ToolStripButton.Click += new System.EventHandler(this.AutoSetCq_ToolStripButton_Click);
			//
			//CountCq_ToolStripButton
			//
			this.CountCq_ToolStripButton.Image = global::Aldero.Properties.Resources.DOC;
			this.CountCq_ToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.CountCq_ToolStripButton.Name = "CountCq_ToolStripButton";
			this.CountCq_ToolStripButton.Size = new System.Drawing.Size(76, 21);
			this.CountCq_ToolStripButton.Text = "统计出勤";
			this.CountCq_ToolStripButton.Click += new System.EventHandler(this.CountCq_ToolStripButton_Click);
			//
			//toolStripDropDownButton_Set
			//
			this.toolStripDropDownButton_Set.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ToolStripMenuItem_GridSet,
				this.SaveGridStyle_ToolStripMenuItem
			});
			this.toolStripDropDownButton_Set.Image = global::Aldero.Properties.Resources.ArrangeSideBySideHS;
			this.toolStripDropDownButton_Set.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton_Set.Name = "toolStripDropDownButton_Set";
			this.toolStripDropDownButton_Set.Size = new System.Drawing.Size(61, 21);
			this.toolStripDropDownButton_Set.Text = "设置";
			//
			//ToolStripMenuItem_GridSet
			//
			this.ToolStripMenuItem_GridSet.Name = "ToolStripMenuItem_GridSet";
			this.ToolStripMenuItem_GridSet.Size = new System.Drawing.Size(148, 22);
			this.ToolStripMenuItem_GridSet.Text = "表格设置";
			this.ToolStripMenuItem_GridSet.Click += new System.EventHandler(this.ToolStripMenuItem_GridSet_Click);
			//
			//SaveGridStyle_ToolStripMenuItem
			//
			this.SaveGridStyle_ToolStripMenuItem.Name = "SaveGridStyle_ToolStripMenuItem";
			this.SaveGridStyle_ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
			this.SaveGridStyle_ToolStripMenuItem.Text = "保存表格样式";
			this.SaveGridStyle_ToolStripMenuItem.Click += new System.EventHandler(this.SaveGridStyle_ToolStripMenuItem_Click);
			//
			//exGrid1
			//
			this.exGrid1.AllowUserToAddRows = false;
			this.exGrid1.AllowUserToDeleteRows = false;
			this.exGrid1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
			this.exGrid1.Location = new System.Drawing.Point(1, 28);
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
			this.exGrid1.Size = new System.Drawing.Size(1086, 579);
			this.exGrid1.TabIndex = 17;
			this.exGrid1.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.exGrid1_CellFormatting);
			//
			//toolStripDropDownButton1
			//
			this.toolStripDropDownButton1.AutoToolTip = false;
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.PrintViewToolStripMenuItem,
				this.Print_ToolStripMenuItem,
				this.PrintSet_ToolStripMenuItem,
				this.ReportToolStripComboBox,
				this.SetReportToolStripMenuItem
			});
			this.toolStripDropDownButton1.Image = global::Aldero.Properties.Resources.print;
			this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new System.Drawing.Size(61, 21);
			this.toolStripDropDownButton1.Text = "打印";
			//
			//PrintViewToolStripMenuItem
			//
			this.PrintViewToolStripMenuItem.Name = "PrintViewToolStripMenuItem";
			this.PrintViewToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.PrintViewToolStripMenuItem.Text = "打印预览";
			this.PrintViewToolStripMenuItem.Click += new System.EventHandler(this.PrintViewToolStripMenuItem_Click);
			//
			//Print_ToolStripMenuItem
			//
			this.Print_ToolStripMenuItem.Name = "Print_ToolStripMenuItem";
			this.Print_ToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.Print_ToolStripMenuItem.Text = "打印";
			this.Print_ToolStripMenuItem.Click += new System.EventHandler(this.Print_ToolStripMenuItem_Click);
			//
			//PrintSet_ToolStripMenuItem
			//
			this.PrintSet_ToolStripMenuItem.Name = "PrintSet_ToolStripMenuItem";
			this.PrintSet_ToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.PrintSet_ToolStripMenuItem.Text = "打印设置";
			this.PrintSet_ToolStripMenuItem.Click += new System.EventHandler(this.PrintSet_ToolStripMenuItem_Click);
			//
			//ReportToolStripComboBox
			//
			this.ReportToolStripComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ReportToolStripComboBox.IntegralHeight = false;
			this.ReportToolStripComboBox.Name = "ReportToolStripComboBox";
			this.ReportToolStripComboBox.Size = new System.Drawing.Size(121, 25);
			//
			//SetReportToolStripMenuItem
			//
			this.SetReportToolStripMenuItem.Name = "SetReportToolStripMenuItem";
			this.SetReportToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.SetReportToolStripMenuItem.Text = "报表设置";
			this.SetReportToolStripMenuItem.Click += new System.EventHandler(this.SetReportToolStripMenuItem_Click);
			//
			//kqMonDataForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1090, 607);
			this.Controls.Add(this.DwTreeView);
			this.Controls.Add(this.ToolStrip1);
			this.Controls.Add(this.exGrid1);
			this.Name = "kqMonDataForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "月度考勤明细表";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.kqMonDataForm_FormClosing);
			this.Load += new System.EventHandler(this.kqMonDataForm_Load);
			this.ToolStrip1.ResumeLayout(false);
			this.ToolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.exGrid1)).EndInit();
			this.ResumeLayout(false);
		}

		#region 自定义变量
		/// <summary>
		/// Holds the table, its view, the change flag and the last loaded year and month; every
		/// data action in this form goes through it, and it is set to null when the form closes.
		/// </summary>
		Aldero.BaseData.kqMonDataClass kq = new Aldero.BaseData.kqMonDataClass();
		/// <summary>
		/// Stays true until init has filled the combos and built the grid, so any ShowData call
		/// fired while the combos are being filled does nothing.
		/// </summary>
		bool InitYn = true;
		/// <summary>
		/// Key for the report list and report settings, kept apart from this.Name, which the grid
		/// layout calls use.
		/// </summary>
		const string FormName = "kqMonDataForm";
		#endregion

		private void kqMonDataForm_Load(object sender, System.EventArgs e)
		{
			init();
		}

		#region 自定义函数
		private void init()
		{
			// Gives the shared department selector ShowData as its dw_after callback and this
			// form's hidden tree; ShowData then reads bxInit.Dw.CurrentKey and CurrentDwCode.
			bxInit.Dw.dw_after = ShowData;
			bxInit.Dw.DwTree = DwTreeView;
			commonClass.FillYearCombo(YearToolStripComboBox.ComboBox);
			commonClass.FillMonthCombo(MonthToolStripComboBox.ComboBox);
			// Runs while InitYn is still true, reading the year and month from the combos that
			// were just filled.
			initGrid();
			kq.FillKqXiangMuCombox(kqXiangMu_ToolStripComboBox.ComboBox);
			InitYn = false;
			// First real load; it calls initGrid again if the period differs from kq.old_year or
			// kq.old_month.
			ShowData();
			// PrintView, Print and PrintSet look up the chosen report through this list together
			// with ReportToolStripComboBox.
			PrintFileNames = PrintCommon.FillReportCombox(FormName, ReportToolStripComboBox.ComboBox);
		}

		private void initGrid()
		{
			int year = dataClass.GetIntValue(YearToolStripComboBox.Text);
			int month = dataClass.GetIntValue(MonthToolStripComboBox.Text);
			// The view is detached and the columns cleared first so FillGridFromFieldList builds
			// on an empty grid; NoShowFields depends on year and month.
			exGrid1.ExDataView = null;
			exGrid1.Columns.Clear();
			ShowGridClass gSet = new ShowGridClass();
			gSet.SpecialComboxCols = kq.SpecialComboxCols();
			gSet.NoShowFields = Aldero.BaseData.KqCommonClass.GetNoShowFields(year, month);
			gSet.FillGridFromFieldList(this.Name, ref exGrid1, kq.Tbl, null);
			gSet = null;
			exGrid1.AutoGenerateColumns = false;
			exGrid1.ExDataView = kq.dView;
			exGrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
			exGrid1.ColumnHeadersHeight = 60;
			GridFunctions.SetColReadonly(exGrid1);
			// Writes the period's headers and fills kq.DaysWorkYnDict by reference; the colour
			// maps are rebuilt after this because column indexes may have changed.
			Aldero.BaseData.KqCommonClass.SetKqGridHeader(year, month, exGrid1, ref kq.DaysWorkYnDict);
			//
			FillColumnNameColorDict();
			//
			dataClass.ViewSort(exGrid1.ExDataView);
			exGrid1.Refresh();
		}

		private void FillColumnNameColorDict()
		{
			// Maps the index of each column whose name starts with "day" to its name and its
			// default fore colour; CellFormatting reads both maps.
			ColNameDict = new Dictionary<int, string>();
			ColColorDict = new Dictionary<int, Color>();
			foreach (DataGridViewColumn col in exGrid1.Columns) {
				if (col.Name.StartsWith("day")) {
					ColNameDict.Add(col.Index, col.Name);
					ColColorDict.Add(col.Index, col.DefaultCellStyle.ForeColor);
				}
			}
		}

		private void ShowData()
		{
			//读取数据
			if (!InitYn) {
				int year = dataClass.GetIntValue(YearToolStripComboBox.Text);
				int month = dataClass.GetIntValue(MonthToolStripComboBox.Text);
				bxInit.CurrentYear = year;
				bxInit.CurrentMonth = month;
				bool yearMonthChangeYn = false;
				// The comparison is made before LoadData runs, and the result decides whether
				// initGrid is called afterwards.
				if (month != kq.old_month || year != kq.old_year)
					yearMonthChangeYn = true;

				if (bxInit.Dw.CurrentKey != null) {
					int dwbm = bxInit.Dw.CurrentDwCode;
					// A month of 0 skips the load but still lets the grid be rebuilt below.
					if (month > 0) {
						if (kq.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
							SaveData();
						// The flag is cleared whatever the answer, so choosing No discards the
						// unsaved edits.
						kq.DataChangeYn = false;
						kq.LoadData(year, month, dwbm);
					}
				}
				if (yearMonthChangeYn)
					initGrid();
			}
		}

		private void SaveData()
		{
			// Clearing the current cell ends any cell edit, so a value still being typed reaches
			// the data before kq.SaveData.
			exGrid1.CurrentCell = null;
			kq.SaveData();
		}

		private void AppendFromJbxx()
		{
			// Runs only when a department is selected, and reports the number of rows
			// kq.AppendFromJbxx added.
			if (bxInit.Dw.CurrentKey != null) {
				int cnt = kq.AppendFromJbxx();
				MessageBox.Show("共追加了" + cnt + "条记录!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void DeleteRow()
		{
			kq.DeleteRows(exGrid1);
		}

		private void WriteSelectCells()
		{
			// Needs an item chosen and at least one selected cell; the cast unboxes SelectedValue
			// as a short, and selected cells outside the day columns are left unchanged.
			if (kqXiangMu_ToolStripComboBox.SelectedIndex > -1 && exGrid1.GetCellCount(DataGridViewElementStates.Selected) > 0) {
				short mask = (short)kqXiangMu_ToolStripComboBox.ComboBox.SelectedValue;
				foreach (DataGridViewCell cell in exGrid1.SelectedCells) {
					if (exGrid1.Columns[cell.ColumnIndex].Name.StartsWith("day"))
						cell.Value = mask;
				}
			}
		}

		private void AutoSetAllCq()
		{
			// Does nothing on an empty grid; the current cell is cleared after kq.AutoSetAllCq so
			// the grid stops showing a stale edit position.
			if (exGrid1.RowCount > 0) {
				kq.AutoSetAllCq(true);
				exGrid1.CurrentCell = null;
			}
		}

		private void CountCqDays()
		{
			// The current cell is cleared before counting so an open edit is committed, and again
			// after counting.
			exGrid1.CurrentCell = null;
			kq.CountCqDays();
			exGrid1.CurrentCell = null;
		}
		#endregion
		#region 工具条

		private void DwToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			commonClass.ShowDwTreeView(DwToolStripButton, DwTreeView);
		}

		private void ExitToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		private void YearToolStripComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			ShowData();
		}

		private void MonthToolStripComboBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			ShowData();
		}

		private void AppenToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			AppendFromJbxx();
		}
		private void WriteSelectCells_ToolStripButton_Click(object sender, System.EventArgs e)
		{
			WriteSelectCells();
		}

		private void SaveToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			SaveData();
		}

		private void FindToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			exGrid1.exFind();
		}

		private void CountCq_ToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			CountCqDays();
		}
		#endregion
		//高亮异常数据
		Dictionary<int, string> ColNameDict;
		/// <summary>
		/// Both maps are null until FillColumnNameColorDict runs from initGrid.
		/// </summary>
		Dictionary<int, Color> ColColorDict;

		/// <summary>
		/// For day columns only, the item code is read from kq.dView at the same row index, using
		/// the mapped field name rather than e.Value. A nonzero colour is read as ARGB, so -65536
		/// (0xFFFF0000) gives opaque red. A colour of 0 restores the column's default colour, and
		/// codes missing from KqXiangMuColorDict leave the style unchanged.
		/// </summary>
		private void exGrid1_CellFormatting(System.Object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex > -1 && e.ColumnIndex > -1 && ColNameDict.ContainsKey(e.ColumnIndex)) {
				if (e.Value != null) {
					int kqxmbm = dataClass.GetIntValue(kq.dView[e.RowIndex][ColNameDict[e.ColumnIndex]]);
					if (kq.KqXiangMuColorDict.ContainsKey(kqxmbm)) {
						int color = kq.KqXiangMuColorDict[kqxmbm];
						if (color != 0) {
							Color clr = Color.FromArgb(color);
							if (e.CellStyle.ForeColor != clr)
								e.CellStyle.ForeColor = clr;
						} else {
							e.CellStyle.ForeColor = ColColorDict[e.ColumnIndex];
						}
					}
				}
			}
		}

		private void DelToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			DeleteRow();
		}

		private void ToolStripMenuItem_GridSet_Click(System.Object sender, System.EventArgs e)
		{
			GridFunctions.GridSet(this.Name, exGrid1, true, true);
		}

		private void SaveGridStyle_ToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			ShowGridClass gSet = new ShowGridClass();
			// Stores the current layout under this.Name, the same name initGrid passes to
			// FillGridFromFieldList.
			gSet.SaveGridStyle(ref exGrid1, this.Name);
			gSet = null;
		}

		private void kqMonDataForm_FormClosing(System.Object sender, FormClosingEventArgs e)
		{
			//退出时,如果数据有改动,提示是否保存
			if (kq.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				SaveData();
			// As in ShowData, answering No drops the changes; kq is unusable once it has been set
			// to null.
			kq.DataChangeYn = false;
			//释放资源
			kq = null;
		}

		private void AutoSetCq_ToolStripButton_Click(System.Object sender, System.EventArgs e)
		{
			AutoSetAllCq();
		}
		#region 打印相关
		List<string> PrintFileNames;
		/// <summary>
		/// The template path is PrintViewPath plus the chosen report file; placeholders and sums
		/// are filled before PrintPreview(1), and a failed open only shows a message.
		/// </summary>
		private void PrintView()
		{
			xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
			if (xpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames))) {
				SetReplaceTextDict(xpt);
				SetSumRowData(xpt);
				xpt.PrintPreview(1);
			} else
				MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		/// <summary>
		/// Same steps as PrintView, but sends the report to Print(1).
		/// </summary>
		private void Print()
		{
			xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
			if (xpt.OpenXml(bxInit.PrintViewPath + PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames))) {
				SetReplaceTextDict(xpt);
				SetSumRowData(xpt);
				xpt.Print(1);
			} else
				MessageBox.Show("未能打开报表文件", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		private void SetReplaceTextDict(xlsPrint.xReport xpt)
		{
			// The placeholders are filled only when a department is selected; without one, the
			// template text stays as it is.
			if (bxInit.Dw.CurrentKey != null) {
				xpt.ReplaceTextDict.Add("{部门}", bxInit.Dw.DwNameDict[bxInit.Dw.CurrentDwCode]);
				xpt.ReplaceTextDict.Add("{年}", YearToolStripComboBox.Text);
				xpt.ReplaceTextDict.Add("{月}", MonthToolStripComboBox.Text);
			}
		}
		private void SetSumRowData(xlsPrint.xReport xpt)
		{
			// Each sum field is added with a lowercased key and the string form of kq.GetColSum
			// for that field.
			xpt.SumFieldValues.Clear();
			string[] sFields = kq.GetSumFields();
			if (sFields != null) {
				foreach (string s in sFields) {
					xpt.SumFieldValues.Add(s.ToLower(), kq.GetColSum(s).ToString());
				}
			}
		}

		private void PrintViewToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PrintView();
		}

		private void Print_ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Print();
		}

		private void SetReportToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// The report list is reloaded only when SetReport returns true.
			if (PrintCommon.SetReport(FormName))
				PrintFileNames = PrintCommon.FillReportCombox(FormName, ReportToolStripComboBox.ComboBox);
		}
		private void PrintSet()
		{
			xlsPrint.xReport xpt = new xlsPrint.xReport(exGrid1, true);
			string fName = PrintCommon.GetPrintReportFileName(ReportToolStripComboBox.ComboBox, PrintFileNames);
			// An empty file name skips the dialog; unlike Print, the result of OpenXml is not
			// checked before PrintSet.
			if (fName != "") {
				xpt.OpenXml(bxInit.PrintViewPath + fName);
				xpt.PrintSet();
			}
		}

		private void PrintSet_ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			PrintSet();
		}
		#endregion

	}
}
