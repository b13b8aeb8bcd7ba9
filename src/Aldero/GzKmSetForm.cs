/*
 * A Windows Forms editor that shows the rows of a GzKmSetClass table in an exGrid and routes its
 * toolbar buttons to that object's add, delete and save calls. On load, initGrid builds the
 * columns from the layout file named in GridViewFile, then binds the grid to the object's dView.
 * AddNew, Delete and SaveData are virtual, so a subclass can replace what each button does. On
 * closing, unsaved changes are saved only after a Yes answer, and the object is then released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Aldero.BaseData;
using Aldero.Properties;
using ObvoTra;

namespace Aldero
{
    public class GzKmSetForm : Form
    {
        private IContainer components;
        protected exGrid exGrid1;
        protected ToolStrip ToolStrip1;
        protected ToolStripButton AddNewToolStripButton;
        protected ToolStripButton DelToolStripButton;
        protected ToolStripButton SaveToolStripButton;
        protected ToolStripButton ExitToolStripButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.exGrid1 = new exGrid();
            this.ToolStrip1 = new ToolStrip();
            this.AddNewToolStripButton = new ToolStripButton();
            this.DelToolStripButton = new ToolStripButton();
            this.SaveToolStripButton = new ToolStripButton();
            this.ExitToolStripButton = new ToolStripButton();
            ((ISupportInitialize) this.exGrid1).BeginInit();
            this.ToolStrip1.SuspendLayout();
            this.SuspendLayout();
            this.exGrid1.AllowUserToAddRows = false;
            this.exGrid1.AllowUserToDeleteRows = false;
            this.exGrid1.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.exGrid1.BatchChangeValueYn = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.exGrid1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.exGrid1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(169, 178, 202);
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.exGrid1.DefaultCellStyle = dataGridViewCellStyle2;
            this.exGrid1.EnableHeadersVisualStyles = false;
            this.exGrid1.exAutoSumSelectCellsYn = false;
            this.exGrid1.exAutoSumYn = false;
            this.exGrid1.exCheckDataYn = false;
            this.exGrid1.ExDataView = null;
            this.exGrid1.ExFindColValues = null;
            this.exGrid1.ExFindDefColName = "";
            this.exGrid1.ExSortYn = false;
            this.exGrid1.Location = new Point(0, 28);
            this.exGrid1.Name = "exGrid1";
            this.exGrid1.PasteCheckYn = true;
            this.exGrid1.PasteYn = true;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 134);
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(169, 178, 202);
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.exGrid1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.exGrid1.RowTemplate.Height = 23;
            this.exGrid1.Size = new Size(706, 487);
            this.exGrid1.TabIndex = 14;
            this.ToolStrip1.AutoSize = false;
            this.ToolStrip1.Items.AddRange(new ToolStripItem[4]
            {
                (ToolStripItem) this.AddNewToolStripButton,
                (ToolStripItem) this.DelToolStripButton,
                (ToolStripItem) this.SaveToolStripButton,
                (ToolStripItem) this.ExitToolStripButton
            });
            this.ToolStrip1.LayoutStyle = ToolStripLayoutStyle.Flow;
            this.ToolStrip1.Location = new Point(0, 0);
            this.ToolStrip1.Name = "ToolStrip1";
            this.ToolStrip1.Size = new Size(706, 25);
            this.ToolStrip1.TabIndex = 15;
            this.ToolStrip1.Text = "ToolStrip1";
            this.AddNewToolStripButton.Image = (Image) Resources.add;
            this.AddNewToolStripButton.ImageTransparentColor = Color.Magenta;
            this.AddNewToolStripButton.Name = "AddNewToolStripButton";
            this.AddNewToolStripButton.Size = new Size(68, 21);
            this.AddNewToolStripButton.Text = "(&A)新增";
            this.AddNewToolStripButton.Click += new EventHandler(AddNewToolStripButton_Click);
            this.DelToolStripButton.Image = (Image) Resources.Delete1;
            this.DelToolStripButton.ImageTransparentColor = Color.Magenta;
            this.DelToolStripButton.Name = "DelToolStripButton";
            this.DelToolStripButton.Size = new Size(69, 21);
            this.DelToolStripButton.Text = "(&D)删除";
            this.DelToolStripButton.Click += new EventHandler(DelToolStripButton_Click);
            this.SaveToolStripButton.Image = (Image) Resources.save;
            this.SaveToolStripButton.ImageTransparentColor = Color.Magenta;
            this.SaveToolStripButton.Name = "SaveToolStripButton";
            this.SaveToolStripButton.Size = new Size(67, 21);
            this.SaveToolStripButton.Text = "(&S)保存";
            this.SaveToolStripButton.Click += new EventHandler(SaveToolStripButton_Click);
            this.ExitToolStripButton.Image = (Image) Resources.exitPng;
            this.ExitToolStripButton.ImageTransparentColor = Color.Magenta;
            this.ExitToolStripButton.Name = "ExitToolStripButton";
            this.ExitToolStripButton.Size = new Size(52, 21);
            this.ExitToolStripButton.Text = "退出";
            this.ExitToolStripButton.Click += new EventHandler(ExitToolStripButton_Click);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(706, 493);
            this.Controls.Add((Control) this.exGrid1);
            this.Controls.Add((Control) this.ToolStrip1);
            this.Name = nameof (GzKmSetForm);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "工资科目";
            this.FormClosing += new FormClosingEventHandler(GzKmSetForm_FormClosing);
            this.Load += new EventHandler(GzKmSetForm_Load);
            ((ISupportInitialize) this.exGrid1).EndInit();
            this.ToolStrip1.ResumeLayout(false);
            this.ToolStrip1.PerformLayout();
            this.ResumeLayout(false);
        }


        /// <summary>
        /// Layout file passed to FillGridFromReport; columns come from it, since
        /// AutoGenerateColumns is off.
        /// </summary>
        private string GridViewFile = "工资科目.xml";
        private GzKmSetClass km = new GzKmSetClass();

        public GzKmSetForm()
        {
            this.InitializeComponent();
        }


        private void GzKmSetForm_Load(object sender, EventArgs e)
        {
            this.initGrid();
        }

        private void initGrid()
        {
            this.exGrid1.AutoGenerateColumns = false;
            ShowGridClass showGridClass = new ShowGridClass();
            showGridClass.FillGridFromReport(this.GridViewFile, ref this.exGrid1, this.km.Tbl, null, true);
            // Contains guards each lock, because these columns exist only if the layout file
            // defines them.
            if (this.exGrid1.Columns.Contains("fixedYn"))
                this.exGrid1.Columns["fixedYn"].ReadOnly = true;
            if (this.exGrid1.Columns.Contains("ztyy"))
                this.exGrid1.Columns["ztyy"].ReadOnly = true;
            // Set after the columns are built, and checking is enabled only once the view is
            // bound.
            this.exGrid1.ExDataView = this.km.dView;
            this.exGrid1.exCheckDataYn = true;
        }

        protected virtual void AddNew()
        {
            this.km.AddNew();
        }

        protected virtual void SaveData()
        {
            // Clearing the current cell ends any edit in progress, so a value still being typed
            // reaches the data before saving.
            this.exGrid1.CurrentCell = (DataGridViewCell) null;
            this.km.SaveData();
        }

        protected virtual void Delete()
        {
            this.km.DeleteRows(this.exGrid1);
        }

        private void ExitToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void AddNewToolStripButton_Click(object sender, EventArgs e)
        {
            this.AddNew();
        }

        private void DelToolStripButton_Click(object sender, EventArgs e)
        {
            this.Delete();
        }

        private void SaveToolStripButton_Click(object sender, EventArgs e)
        {
            this.SaveData();
        }

        private void GzKmSetForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Short-circuit means the prompt appears only when changes are flagged.
            if (this.km.DataChangeYn && MessageBox.Show("数据发生改动,是否保存?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                this.SaveData();
            // Runs for both answers, and the close is never cancelled, so a No discards the
            // changes.
            this.km.DataChangeYn = false;
            this.km = (GzKmSetClass) null;
        }
    }
}
