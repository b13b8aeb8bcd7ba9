/*
 * A dialog edits a filter list of names or identity numbers along with its mode, exclude and sort
 * flags, all kept in static settings on bxInit. On Load, init copies those settings into the
 * controls; Ok trims the list, writes everything back to bxInit and returns OK, while the Cancel
 * button leaves bxInit untouched. The hint label follows the chosen radio button, and checking
 * exclude clears and locks the sort option.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Aldero
{
    public class frmFilterWithSfzXm : Form
    {
        private IContainer components;
        private TextBox LstTextBox;
        private Button Esc_Button;
        private Button OK_button;
        private Label InfoLabel;
        private RadioButton radioButton_xm;
        private RadioButton radioButton_sfz;
        private CheckBox excludeCheckBox;
        private ToolTip toolTip1;
        private CheckBox SortYn_checkBox;

        public frmFilterWithSfzXm()
        {
            InitializeComponent();
        }

        private void frmFilterWithSfzhm_Load(object sender, EventArgs e)
        {
            init();
        }

        void init()
        {
            this.Icon = Properties.Resources._205;
           
            // Both radio buttons come from one flag, so exactly one of them is checked.
            this.radioButton_xm.Checked= bxInit.XmFilterYn;
            this.radioButton_sfz.Checked = !bxInit.XmFilterYn;
            this.SortYn_checkBox.Checked = bxInit.XmFilterSortYn;
            // Set after the sort box: a stored exclude of true fires
            // excludeCheckBox_CheckedChanged, which clears and disables sort whatever
            // XmFilterSortYn held.
            this.excludeCheckBox.Checked = bxInit.XmFilterExcludeYn;
            this.LstTextBox.Text = bxInit.XmSfzFilter;
        }

        private void radioButton_xm_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both check and uncheck, so this one handler also covers
            // switching to the other radio button.
            if (this.radioButton_xm.Checked)
            {
                this.InfoLabel.Text = "提示:每一个姓名占1行";
               
            }
            else
            {
                this.InfoLabel.Text = "提示:每一个身份证号码占1行";
            }

        }


        void Ok()
        {
            bxInit.XmFilterYn = radioButton_xm.Checked;
            // Trim drops leading and trailing blank lines, but the lines in between are kept as
            // typed.
            bxInit.XmSfzFilter = this.LstTextBox.Text.Trim();
            bxInit.XmFilterExcludeYn = this.excludeCheckBox.Checked;
            bxInit.XmFilterSortYn= this.SortYn_checkBox.Checked;
            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
        private void OK_button_Click(object sender, EventArgs e)
        {
            Ok();
        }

        private void excludeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Exclude and sort cannot both be on; unchecking exclude re-enables sort but leaves it
            // unchecked.
            if (this.excludeCheckBox.Checked)
            {
                this.SortYn_checkBox.Checked = false;
                this.SortYn_checkBox.Enabled = false;
            }
            else
            {
                this.SortYn_checkBox.Enabled = true;
            }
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
            this.components = new Container();
            this.LstTextBox = new TextBox();
            this.Esc_Button = new Button();
            this.OK_button = new Button();
            this.InfoLabel = new Label();
            this.radioButton_xm = new RadioButton();
            this.radioButton_sfz = new RadioButton();
            this.excludeCheckBox = new CheckBox();
            this.toolTip1 = new ToolTip(this.components);
            this.SortYn_checkBox = new CheckBox();
            this.SuspendLayout();
            // 
            // LstTextBox
            // 
            this.LstTextBox.Location = new Point(12, 12);
            this.LstTextBox.Multiline = true;
            this.LstTextBox.Name = "LstTextBox";
            this.LstTextBox.ScrollBars = ScrollBars.Both;
            this.LstTextBox.Size = new Size(266, 253);
            this.LstTextBox.TabIndex = 1;
            this.LstTextBox.WordWrap = false;
            // 
            // Esc_Button
            // 
            this.Esc_Button.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.Esc_Button.DialogResult = DialogResult.Cancel;
            this.Esc_Button.Location = new Point(212, 338);
            this.Esc_Button.Name = "Esc_Button";
            this.Esc_Button.Size = new Size(66, 23);
            this.Esc_Button.TabIndex = 12;
            this.Esc_Button.Text = "取消(&C)";
            this.Esc_Button.UseVisualStyleBackColor = true;
            // 
            // OK_button
            // 
            this.OK_button.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.OK_button.Location = new Point(140, 338);
            this.OK_button.Name = "OK_button";
            this.OK_button.Size = new Size(66, 23);
            this.OK_button.TabIndex = 11;
            this.OK_button.Text = "确定(&O)";
            this.OK_button.UseVisualStyleBackColor = true;
            this.OK_button.Click += new EventHandler(this.OK_button_Click);
            // 
            // InfoLabel
            // 
            this.InfoLabel.Location = new Point(12, 272);
            this.InfoLabel.Name = "InfoLabel";
            this.InfoLabel.Size = new Size(144, 40);
            this.InfoLabel.TabIndex = 13;
            this.InfoLabel.Text = "提示:每一个姓名占1行";
            // 
            // radioButton_xm
            // 
            this.radioButton_xm.AutoSize = true;
            this.radioButton_xm.Checked = true;
            this.radioButton_xm.Location = new Point(14, 315);
            this.radioButton_xm.Name = "radioButton_xm";
            this.radioButton_xm.Size = new Size(47, 16);
            this.radioButton_xm.TabIndex = 14;
            this.radioButton_xm.TabStop = true;
            this.radioButton_xm.Text = "姓名";
            this.radioButton_xm.UseVisualStyleBackColor = true;
            this.radioButton_xm.CheckedChanged += new EventHandler(this.radioButton_xm_CheckedChanged);
            // 
            // radioButton_sfz
            // 
            this.radioButton_sfz.AutoSize = true;
            this.radioButton_sfz.Location = new Point(67, 315);
            this.radioButton_sfz.Name = "radioButton_sfz";
            this.radioButton_sfz.Size = new Size(59, 16);
            this.radioButton_sfz.TabIndex = 15;
            this.radioButton_sfz.Text = "身份证";
            this.radioButton_sfz.UseVisualStyleBackColor = true;
            // 
            // excludeCheckBox
            // 
            this.excludeCheckBox.AutoSize = true;
            this.excludeCheckBox.Location = new Point(178, 272);
            this.excludeCheckBox.Name = "excludeCheckBox";
            this.excludeCheckBox.Size = new Size(96, 16);
            this.excludeCheckBox.TabIndex = 16;
            this.excludeCheckBox.Text = "排除以上人员";
            this.toolTip1.SetToolTip(this.excludeCheckBox, "打钩后，筛选时排除以上人员");
            this.excludeCheckBox.UseVisualStyleBackColor = true;
            this.excludeCheckBox.CheckedChanged += new EventHandler(this.excludeCheckBox_CheckedChanged);
            // 
            // SortYn_checkBox
            // 
            this.SortYn_checkBox.AutoSize = true;
            this.SortYn_checkBox.Location = new Point(178, 315);
            this.SortYn_checkBox.Name = "SortYn_checkBox";
            this.SortYn_checkBox.Size = new Size(108, 16);
            this.SortYn_checkBox.TabIndex = 17;
            this.SortYn_checkBox.Text = "以当前顺序排序";
            this.toolTip1.SetToolTip(this.SortYn_checkBox, "打钩后，筛选时排除以上人员");
            this.SortYn_checkBox.UseVisualStyleBackColor = true;
            // 
            // frmFilterWithSfzXm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(290, 364);
            this.Controls.Add(this.SortYn_checkBox);
            this.Controls.Add(this.excludeCheckBox);
            this.Controls.Add(this.radioButton_sfz);
            this.Controls.Add(this.radioButton_xm);
            this.Controls.Add(this.InfoLabel);
            this.Controls.Add(this.Esc_Button);
            this.Controls.Add(this.OK_button);
            this.Controls.Add(this.LstTextBox);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilterWithSfzXm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "根据姓名或身份证列表筛选人员";
            this.Load += new EventHandler(this.frmFilterWithSfzhm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
