namespace Aldero
{
    partial class MainForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.人员信息表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.信息浏览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.人员内部调动ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.部门设置ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.Set_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_SortSet = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripComboBox_Sort = new System.Windows.Forms.ToolStripComboBox();
            this.User_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Exit_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Sys_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Backup_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Compact_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.InitDb_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Help_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewHelp_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Register_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.About_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.MainPanel = new ObvoTra.myPanel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.ExportDataButton = new System.Windows.Forms.Button();
            this.Jbxx_button = new System.Windows.Forms.Button();
            this.XiangMubutton = new System.Windows.Forms.Button();
            this.DwButton = new System.Windows.Forms.Button();
            this.jyButton = new System.Windows.Forms.Button();
            this.MoveButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.KqXiangMuButton = new System.Windows.Forms.Button();
            this.CalendarButton = new System.Windows.Forms.Button();
            this.KqMonButton = new System.Windows.Forms.Button();
            this.KqBanciButton = new System.Windows.Forms.Button();
            this.KqPaibanButton = new System.Windows.Forms.Button();
            this.KqHolidayButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.Jfbl_button = new System.Windows.Forms.Button();
            this.Gz_CountButton = new System.Windows.Forms.Button();
            this.JnbzButton = new System.Windows.Forms.Button();
            this.MonthPaybutton = new System.Windows.Forms.Button();
            this.BuChaButton = new System.Windows.Forms.Button();
            this.payYear_button = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.Button_GzKm = new System.Windows.Forms.Button();
            this.button_gzztMc = new System.Windows.Forms.Button();
            this.Report_Button = new System.Windows.Forms.Button();
            this.Button_GrSdsSet = new System.Windows.Forms.Button();
            this.Button_Relevance = new System.Windows.Forms.Button();
            this.Button_GrSdsCalcMon = new System.Windows.Forms.Button();
            this.Button_GzTables = new System.Windows.Forms.Button();
            this.Button_GrSdsZxKc = new System.Windows.Forms.Button();
            this.ResortDb_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStrip1.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // 人员信息表ToolStripMenuItem
            // 
            this.人员信息表ToolStripMenuItem.Name = "人员信息表ToolStripMenuItem";
            this.人员信息表ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.人员信息表ToolStripMenuItem.Text = "人员信息表";
            // 
            // 信息浏览ToolStripMenuItem
            // 
            this.信息浏览ToolStripMenuItem.Name = "信息浏览ToolStripMenuItem";
            this.信息浏览ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.信息浏览ToolStripMenuItem.Text = "信息浏览";
            // 
            // 人员内部调动ToolStripMenuItem
            // 
            this.人员内部调动ToolStripMenuItem.Name = "人员内部调动ToolStripMenuItem";
            this.人员内部调动ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.人员内部调动ToolStripMenuItem.Text = "人员内部调动";
            // 
            // 部门设置ToolStripMenuItem
            // 
            this.部门设置ToolStripMenuItem.Name = "部门设置ToolStripMenuItem";
            this.部门设置ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.部门设置ToolStripMenuItem.Text = "部门设置";
            // 
            // MenuStrip1
            // 
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Set_ToolStripMenuItem,
            this.Sys_ToolStripMenuItem,
            this.Help_ToolStripMenuItem});
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(540, 25);
            this.MenuStrip1.TabIndex = 6;
            this.MenuStrip1.Text = "MenuStrip1";
            // 
            // Set_ToolStripMenuItem
            // 
            this.Set_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_SortSet,
            this.User_ToolStripMenuItem,
            this.Exit_ToolStripMenuItem});
            this.Set_ToolStripMenuItem.Name = "Set_ToolStripMenuItem";
            this.Set_ToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.Set_ToolStripMenuItem.Text = "设置";
            // 
            // toolStripMenuItem_SortSet
            // 
            this.toolStripMenuItem_SortSet.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripComboBox_Sort});
            this.toolStripMenuItem_SortSet.Name = "toolStripMenuItem_SortSet";
            this.toolStripMenuItem_SortSet.Size = new System.Drawing.Size(141, 22);
            this.toolStripMenuItem_SortSet.Text = "排序设置(&S)";
            this.toolStripMenuItem_SortSet.ToolTipText = "不按姓名排序，默认以顺序号排序";
            // 
            // ToolStripComboBox_Sort
            // 
            this.ToolStripComboBox_Sort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ToolStripComboBox_Sort.Name = "ToolStripComboBox_Sort";
            this.ToolStripComboBox_Sort.Size = new System.Drawing.Size(121, 25);
            this.ToolStripComboBox_Sort.SelectedIndexChanged += new System.EventHandler(this.ToolStripComboBox_Sort_SelectedIndexChanged);
            // 
            // User_ToolStripMenuItem
            // 
            this.User_ToolStripMenuItem.Name = "User_ToolStripMenuItem";
            this.User_ToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.User_ToolStripMenuItem.Text = "用户管理(&U)";
            this.User_ToolStripMenuItem.Click += new System.EventHandler(this.User_ToolStripMenuItem_Click_1);
            // 
            // Exit_ToolStripMenuItem
            // 
            this.Exit_ToolStripMenuItem.Name = "Exit_ToolStripMenuItem";
            this.Exit_ToolStripMenuItem.Size = new System.Drawing.Size(141, 22);
            this.Exit_ToolStripMenuItem.Text = "退出(&X)";
            this.Exit_ToolStripMenuItem.Click += new System.EventHandler(this.Exit_ToolStripMenuItem_Click_1);
            // 
            // Sys_ToolStripMenuItem
            // 
            this.Sys_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Backup_ToolStripMenuItem,
            this.ResortDb_ToolStripMenuItem,
            this.Compact_ToolStripMenuItem,
            this.InitDb_ToolStripMenuItem});
            this.Sys_ToolStripMenuItem.Name = "Sys_ToolStripMenuItem";
            this.Sys_ToolStripMenuItem.Size = new System.Drawing.Size(59, 21);
            this.Sys_ToolStripMenuItem.Text = "系统(&S)";
            // 
            // Backup_ToolStripMenuItem
            // 
            this.Backup_ToolStripMenuItem.Name = "Backup_ToolStripMenuItem";
            this.Backup_ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.Backup_ToolStripMenuItem.Text = "数据备份(&B)";
            this.Backup_ToolStripMenuItem.Click += new System.EventHandler(this.Backup_ToolStripMenuItem_Click);
            // 
            // Compact_ToolStripMenuItem
            // 
            this.Compact_ToolStripMenuItem.Name = "Compact_ToolStripMenuItem";
            this.Compact_ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.Compact_ToolStripMenuItem.Text = "数据库压缩(&P)";
            this.Compact_ToolStripMenuItem.ToolTipText = "软件长期运行,数据量增大,压缩数据可提高运行效率!";
            this.Compact_ToolStripMenuItem.Click += new System.EventHandler(this.Compact_ToolStripMenuItem_Click);
            // 
            // InitDb_ToolStripMenuItem
            // 
            this.InitDb_ToolStripMenuItem.Name = "InitDb_ToolStripMenuItem";
            this.InitDb_ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.InitDb_ToolStripMenuItem.Text = "数据库初始化(&I)";
            this.InitDb_ToolStripMenuItem.ToolTipText = "将数据库初始为空数据库，原库备份到Bak目录";
            this.InitDb_ToolStripMenuItem.Click += new System.EventHandler(this.InitDb_ToolStripMenuItem_Click);
            // 
            // Help_ToolStripMenuItem
            // 
            this.Help_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ViewHelp_ToolStripMenuItem,
            this.Register_ToolStripMenuItem,
            this.About_ToolStripMenuItem});
            this.Help_ToolStripMenuItem.Name = "Help_ToolStripMenuItem";
            this.Help_ToolStripMenuItem.Size = new System.Drawing.Size(61, 21);
            this.Help_ToolStripMenuItem.Text = "帮助(&H)";
            // 
            // ViewHelp_ToolStripMenuItem
            // 
            this.ViewHelp_ToolStripMenuItem.Name = "ViewHelp_ToolStripMenuItem";
            this.ViewHelp_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.ViewHelp_ToolStripMenuItem.Text = "查看帮助(&V)";
            this.ViewHelp_ToolStripMenuItem.Click += new System.EventHandler(this.ViewHelp_ToolStripMenuItem_Click);
            // 
            // Register_ToolStripMenuItem
            // 
            this.Register_ToolStripMenuItem.Name = "Register_ToolStripMenuItem";
            this.Register_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.Register_ToolStripMenuItem.Text = "软件注册(&R)";
            this.Register_ToolStripMenuItem.Click += new System.EventHandler(this.Register_ToolStripMenuItem_Click);
            // 
            // About_ToolStripMenuItem
            // 
            this.About_ToolStripMenuItem.Name = "About_ToolStripMenuItem";
            this.About_ToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.About_ToolStripMenuItem.Text = "关于(&A)";
            this.About_ToolStripMenuItem.Click += new System.EventHandler(this.About_ToolStripMenuItem_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip1.ToolTipTitle = "提示";
            // 
            // MainPanel
            // 
            this.MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainPanel.AutoScroll = true;
            this.MainPanel.Controls.Add(this.groupBox4);
            this.MainPanel.Controls.Add(this.groupBox3);
            this.MainPanel.Controls.Add(this.groupBox2);
            this.MainPanel.Controls.Add(this.groupBox1);
            this.MainPanel.Location = new System.Drawing.Point(1, 28);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(531, 433);
            this.MainPanel.TabIndex = 8;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ExportDataButton);
            this.groupBox4.Controls.Add(this.Jbxx_button);
            this.groupBox4.Controls.Add(this.XiangMubutton);
            this.groupBox4.Controls.Add(this.DwButton);
            this.groupBox4.Controls.Add(this.jyButton);
            this.groupBox4.Controls.Add(this.MoveButton);
            this.groupBox4.Location = new System.Drawing.Point(17, 17);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(237, 182);
            this.groupBox4.TabIndex = 33;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "人事基本信息";
            // 
            // ExportDataButton
            // 
            this.ExportDataButton.Location = new System.Drawing.Point(132, 20);
            this.ExportDataButton.Name = "ExportDataButton";
            this.ExportDataButton.Size = new System.Drawing.Size(99, 34);
            this.ExportDataButton.TabIndex = 1;
            this.ExportDataButton.Text = "数据成批输入";
            this.ExportDataButton.UseVisualStyleBackColor = true;
            this.ExportDataButton.Click += new System.EventHandler(this.ExportDataButton_Click);
            // 
            // Jbxx_button
            // 
            this.Jbxx_button.BackColor = System.Drawing.SystemColors.Control;
            this.Jbxx_button.Location = new System.Drawing.Point(6, 20);
            this.Jbxx_button.Name = "Jbxx_button";
            this.Jbxx_button.Size = new System.Drawing.Size(99, 34);
            this.Jbxx_button.TabIndex = 0;
            this.Jbxx_button.Text = "人员基本信息";
            this.Jbxx_button.UseVisualStyleBackColor = true;
            this.Jbxx_button.Click += new System.EventHandler(this.Jbxx_button_Click);
            // 
            // XiangMubutton
            // 
            this.XiangMubutton.Location = new System.Drawing.Point(132, 132);
            this.XiangMubutton.Name = "XiangMubutton";
            this.XiangMubutton.Size = new System.Drawing.Size(99, 34);
            this.XiangMubutton.TabIndex = 5;
            this.XiangMubutton.Text = "系统项目管理";
            this.XiangMubutton.UseVisualStyleBackColor = true;
            this.XiangMubutton.Click += new System.EventHandler(this.XiangMubutton_Click);
            // 
            // DwButton
            // 
            this.DwButton.Location = new System.Drawing.Point(6, 132);
            this.DwButton.Name = "DwButton";
            this.DwButton.Size = new System.Drawing.Size(99, 34);
            this.DwButton.TabIndex = 4;
            this.DwButton.Text = "部门管理";
            this.DwButton.UseVisualStyleBackColor = true;
            this.DwButton.Click += new System.EventHandler(this.DwButton_Click);
            // 
            // jyButton
            // 
            this.jyButton.Location = new System.Drawing.Point(132, 76);
            this.jyButton.Name = "jyButton";
            this.jyButton.Size = new System.Drawing.Size(99, 34);
            this.jyButton.TabIndex = 3;
            this.jyButton.Text = "人员减少";
            this.jyButton.UseVisualStyleBackColor = true;
            this.jyButton.Click += new System.EventHandler(this.jyButton_Click);
            // 
            // MoveButton
            // 
            this.MoveButton.Location = new System.Drawing.Point(6, 76);
            this.MoveButton.Name = "MoveButton";
            this.MoveButton.Size = new System.Drawing.Size(99, 34);
            this.MoveButton.TabIndex = 2;
            this.MoveButton.Text = "内部调动";
            this.MoveButton.UseVisualStyleBackColor = true;
            this.MoveButton.Click += new System.EventHandler(this.MoveButton_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.KqXiangMuButton);
            this.groupBox3.Controls.Add(this.CalendarButton);
            this.groupBox3.Controls.Add(this.KqMonButton);
            this.groupBox3.Controls.Add(this.KqBanciButton);
            this.groupBox3.Controls.Add(this.KqPaibanButton);
            this.groupBox3.Controls.Add(this.KqHolidayButton);
            this.groupBox3.Location = new System.Drawing.Point(280, 17);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(236, 182);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "考勤";
            // 
            // KqXiangMuButton
            // 
            this.KqXiangMuButton.Location = new System.Drawing.Point(6, 20);
            this.KqXiangMuButton.Name = "KqXiangMuButton";
            this.KqXiangMuButton.Size = new System.Drawing.Size(99, 34);
            this.KqXiangMuButton.TabIndex = 6;
            this.KqXiangMuButton.Text = "考勤项目";
            this.KqXiangMuButton.UseVisualStyleBackColor = true;
            this.KqXiangMuButton.Click += new System.EventHandler(this.KqXiangMuButton_Click);
            // 
            // CalendarButton
            // 
            this.CalendarButton.Location = new System.Drawing.Point(131, 132);
            this.CalendarButton.Name = "CalendarButton";
            this.CalendarButton.Size = new System.Drawing.Size(99, 34);
            this.CalendarButton.TabIndex = 11;
            this.CalendarButton.Text = "工作日历";
            this.CalendarButton.UseVisualStyleBackColor = true;
            this.CalendarButton.Click += new System.EventHandler(this.CalendarButton_Click);
            // 
            // KqMonButton
            // 
            this.KqMonButton.Location = new System.Drawing.Point(6, 132);
            this.KqMonButton.Name = "KqMonButton";
            this.KqMonButton.Size = new System.Drawing.Size(99, 34);
            this.KqMonButton.TabIndex = 10;
            this.KqMonButton.Text = "月度考勤表";
            this.KqMonButton.UseVisualStyleBackColor = true;
            this.KqMonButton.Click += new System.EventHandler(this.KqMonButton_Click);
            // 
            // KqBanciButton
            // 
            this.KqBanciButton.Location = new System.Drawing.Point(6, 76);
            this.KqBanciButton.Name = "KqBanciButton";
            this.KqBanciButton.Size = new System.Drawing.Size(99, 34);
            this.KqBanciButton.TabIndex = 8;
            this.KqBanciButton.Text = "考勤班次设置";
            this.KqBanciButton.UseVisualStyleBackColor = true;
            this.KqBanciButton.Click += new System.EventHandler(this.KqBanciButton_Click);
            // 
            // KqPaibanButton
            // 
            this.KqPaibanButton.Location = new System.Drawing.Point(131, 76);
            this.KqPaibanButton.Name = "KqPaibanButton";
            this.KqPaibanButton.Size = new System.Drawing.Size(99, 34);
            this.KqPaibanButton.TabIndex = 9;
            this.KqPaibanButton.Text = "人员排班";
            this.KqPaibanButton.UseVisualStyleBackColor = true;
            this.KqPaibanButton.Click += new System.EventHandler(this.KqPaibanButton_Click);
            // 
            // KqHolidayButton
            // 
            this.KqHolidayButton.Location = new System.Drawing.Point(131, 20);
            this.KqHolidayButton.Name = "KqHolidayButton";
            this.KqHolidayButton.Size = new System.Drawing.Size(99, 34);
            this.KqHolidayButton.TabIndex = 7;
            this.KqHolidayButton.Text = "节假日设置";
            this.KqHolidayButton.UseVisualStyleBackColor = true;
            this.KqHolidayButton.Click += new System.EventHandler(this.KqHolidayButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.Jfbl_button);
            this.groupBox2.Controls.Add(this.Gz_CountButton);
            this.groupBox2.Controls.Add(this.JnbzButton);
            this.groupBox2.Controls.Add(this.MonthPaybutton);
            this.groupBox2.Controls.Add(this.BuChaButton);
            this.groupBox2.Controls.Add(this.payYear_button);
            this.groupBox2.Location = new System.Drawing.Point(17, 222);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(237, 203);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "社保管理";
            // 
            // Jfbl_button
            // 
            this.Jfbl_button.Location = new System.Drawing.Point(6, 21);
            this.Jfbl_button.Name = "Jfbl_button";
            this.Jfbl_button.Size = new System.Drawing.Size(99, 34);
            this.Jfbl_button.TabIndex = 12;
            this.Jfbl_button.Text = "年度缴费比例";
            this.Jfbl_button.UseVisualStyleBackColor = true;
            this.Jfbl_button.Click += new System.EventHandler(this.Jfbl_button_Click);
            // 
            // Gz_CountButton
            // 
            this.Gz_CountButton.Location = new System.Drawing.Point(132, 21);
            this.Gz_CountButton.Name = "Gz_CountButton";
            this.Gz_CountButton.Size = new System.Drawing.Size(99, 34);
            this.Gz_CountButton.TabIndex = 13;
            this.Gz_CountButton.Text = "工资收入统计";
            this.Gz_CountButton.UseVisualStyleBackColor = true;
            this.Gz_CountButton.Click += new System.EventHandler(this.Gz_CountButton_Click);
            // 
            // JnbzButton
            // 
            this.JnbzButton.Location = new System.Drawing.Point(6, 92);
            this.JnbzButton.Name = "JnbzButton";
            this.JnbzButton.Size = new System.Drawing.Size(99, 34);
            this.JnbzButton.TabIndex = 14;
            this.JnbzButton.Text = "缴纳标准";
            this.JnbzButton.UseVisualStyleBackColor = true;
            this.JnbzButton.Click += new System.EventHandler(this.JnbzButton_Click);
            // 
            // MonthPaybutton
            // 
            this.MonthPaybutton.Location = new System.Drawing.Point(132, 92);
            this.MonthPaybutton.Name = "MonthPaybutton";
            this.MonthPaybutton.Size = new System.Drawing.Size(99, 34);
            this.MonthPaybutton.TabIndex = 15;
            this.MonthPaybutton.Text = "月缴纳明细";
            this.MonthPaybutton.UseVisualStyleBackColor = true;
            this.MonthPaybutton.Click += new System.EventHandler(this.MonthPaybutton_Click);
            // 
            // BuChaButton
            // 
            this.BuChaButton.Location = new System.Drawing.Point(6, 163);
            this.BuChaButton.Name = "BuChaButton";
            this.BuChaButton.Size = new System.Drawing.Size(99, 34);
            this.BuChaButton.TabIndex = 16;
            this.BuChaButton.Text = "补差明细";
            this.BuChaButton.UseVisualStyleBackColor = true;
            this.BuChaButton.Click += new System.EventHandler(this.BuChaButton_Click);
            // 
            // payYear_button
            // 
            this.payYear_button.Location = new System.Drawing.Point(132, 163);
            this.payYear_button.Name = "payYear_button";
            this.payYear_button.Size = new System.Drawing.Size(99, 34);
            this.payYear_button.TabIndex = 17;
            this.payYear_button.Text = "年缴纳明细";
            this.payYear_button.UseVisualStyleBackColor = true;
            this.payYear_button.Click += new System.EventHandler(this.payYear_button_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.Button_GzKm);
            this.groupBox1.Controls.Add(this.button_gzztMc);
            this.groupBox1.Controls.Add(this.Report_Button);
            this.groupBox1.Controls.Add(this.Button_GrSdsSet);
            this.groupBox1.Controls.Add(this.Button_Relevance);
            this.groupBox1.Controls.Add(this.Button_GrSdsCalcMon);
            this.groupBox1.Controls.Add(this.Button_GzTables);
            this.groupBox1.Controls.Add(this.Button_GrSdsZxKc);
            this.groupBox1.Location = new System.Drawing.Point(280, 222);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(236, 203);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "薪酬管理";
            // 
            // Button_GzKm
            // 
            this.Button_GzKm.FlatAppearance.BorderColor = System.Drawing.Color.Aqua;
            this.Button_GzKm.FlatAppearance.BorderSize = 2;
            this.Button_GzKm.Location = new System.Drawing.Point(6, 20);
            this.Button_GzKm.Name = "Button_GzKm";
            this.Button_GzKm.Size = new System.Drawing.Size(99, 34);
            this.Button_GzKm.TabIndex = 18;
            this.Button_GzKm.Text = "工资科目";
            this.Button_GzKm.UseVisualStyleBackColor = true;
            this.Button_GzKm.Click += new System.EventHandler(this.Button_GzKm_Click);
            // 
            // button_gzztMc
            // 
            this.button_gzztMc.Location = new System.Drawing.Point(131, 20);
            this.button_gzztMc.Name = "button_gzztMc";
            this.button_gzztMc.Size = new System.Drawing.Size(99, 34);
            this.button_gzztMc.TabIndex = 19;
            this.button_gzztMc.Text = "工资账套";
            this.button_gzztMc.UseVisualStyleBackColor = true;
            this.button_gzztMc.Click += new System.EventHandler(this.button_gzztMc_Click);
            // 
            // Report_Button
            // 
            this.Report_Button.Location = new System.Drawing.Point(131, 164);
            this.Report_Button.Name = "Report_Button";
            this.Report_Button.Size = new System.Drawing.Size(99, 34);
            this.Report_Button.TabIndex = 25;
            this.Report_Button.Text = "报表汇总";
            this.Report_Button.UseVisualStyleBackColor = true;
            this.Report_Button.Click += new System.EventHandler(this.Report_Button_Click);
            // 
            // Button_GrSdsSet
            // 
            this.Button_GrSdsSet.Location = new System.Drawing.Point(6, 164);
            this.Button_GrSdsSet.Name = "Button_GrSdsSet";
            this.Button_GrSdsSet.Size = new System.Drawing.Size(99, 34);
            this.Button_GrSdsSet.TabIndex = 24;
            this.Button_GrSdsSet.Text = "个人所得税税率";
            this.Button_GrSdsSet.UseVisualStyleBackColor = true;
            this.Button_GrSdsSet.Click += new System.EventHandler(this.Button_GrSdsSet_Click);
            // 
            // Button_Relevance
            // 
            this.Button_Relevance.Location = new System.Drawing.Point(6, 68);
            this.Button_Relevance.Name = "Button_Relevance";
            this.Button_Relevance.Size = new System.Drawing.Size(99, 34);
            this.Button_Relevance.TabIndex = 20;
            this.Button_Relevance.Text = "账套关联人员";
            this.Button_Relevance.UseVisualStyleBackColor = true;
            this.Button_Relevance.Click += new System.EventHandler(this.Button_Relevance_Click);
            // 
            // Button_GrSdsCalcMon
            // 
            this.Button_GrSdsCalcMon.Location = new System.Drawing.Point(131, 116);
            this.Button_GrSdsCalcMon.Name = "Button_GrSdsCalcMon";
            this.Button_GrSdsCalcMon.Size = new System.Drawing.Size(99, 34);
            this.Button_GrSdsCalcMon.TabIndex = 23;
            this.Button_GrSdsCalcMon.Text = "个人所得税计算明细";
            this.Button_GrSdsCalcMon.UseVisualStyleBackColor = true;
            this.Button_GrSdsCalcMon.Click += new System.EventHandler(this.Button_GrSdsCalcMon_Click);
            // 
            // Button_GzTables
            // 
            this.Button_GzTables.Location = new System.Drawing.Point(131, 68);
            this.Button_GzTables.Name = "Button_GzTables";
            this.Button_GzTables.Size = new System.Drawing.Size(99, 34);
            this.Button_GzTables.TabIndex = 21;
            this.Button_GzTables.Text = "工资表管理";
            this.Button_GzTables.UseVisualStyleBackColor = true;
            this.Button_GzTables.Click += new System.EventHandler(this.Button_GzTables_Click);
            // 
            // Button_GrSdsZxKc
            // 
            this.Button_GrSdsZxKc.Location = new System.Drawing.Point(6, 116);
            this.Button_GrSdsZxKc.Name = "Button_GrSdsZxKc";
            this.Button_GrSdsZxKc.Size = new System.Drawing.Size(99, 34);
            this.Button_GrSdsZxKc.TabIndex = 22;
            this.Button_GrSdsZxKc.Text = "个人所得税附加专项扣除";
            this.Button_GrSdsZxKc.UseVisualStyleBackColor = true;
            this.Button_GrSdsZxKc.Click += new System.EventHandler(this.Button_GrSdsZxKc_Click);
            // 
            // ResortDb_ToolStripMenuItem
            // 
            this.ResortDb_ToolStripMenuItem.Name = "ResortDb_ToolStripMenuItem";
            this.ResortDb_ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.ResortDb_ToolStripMenuItem.Text = "恢复数据库(&R)";
            this.ResortDb_ToolStripMenuItem.Click += new System.EventHandler(this.ResortDb_ToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(540, 468);
            this.Controls.Add(this.MenuStrip1);
            this.Controls.Add(this.MainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "恒远人事工资社保管理软件";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.ToolStripMenuItem 人员信息表ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 信息浏览ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 人员内部调动ToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem 部门设置ToolStripMenuItem;
        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem Sys_ToolStripMenuItem;
        internal System.Windows.Forms.Button DwButton;
        internal System.Windows.Forms.Button Jfbl_button;
        internal System.Windows.Forms.Button Gz_CountButton;
        internal System.Windows.Forms.Button JnbzButton;
        internal System.Windows.Forms.Button XiangMubutton;
        internal System.Windows.Forms.Button MonthPaybutton;
        internal System.Windows.Forms.Button BuChaButton;
        internal System.Windows.Forms.Button MoveButton;
        internal System.Windows.Forms.Button jyButton;
        internal System.Windows.Forms.Button payYear_button;
        private System.Windows.Forms.Button Jbxx_button;
        internal System.Windows.Forms.Button button_gzztMc;
        internal System.Windows.Forms.Button Button_Relevance;
        internal System.Windows.Forms.Button Button_GzTables;
        internal System.Windows.Forms.Button KqBanciButton;
        internal System.Windows.Forms.Button KqPaibanButton;
        internal System.Windows.Forms.Button KqHolidayButton;
        internal System.Windows.Forms.Button KqMonButton;
        internal System.Windows.Forms.Button Button_GrSdsZxKc;
        internal System.Windows.Forms.Button Button_GrSdsCalcMon;
        internal System.Windows.Forms.Button Button_GrSdsSet;
        internal System.Windows.Forms.Button CalendarButton;
        private ObvoTra.myPanel MainPanel;
        private System.Windows.Forms.GroupBox groupBox1;
        internal System.Windows.Forms.Button Button_GzKm;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        internal System.Windows.Forms.Button KqXiangMuButton;
        internal System.Windows.Forms.Button Report_Button;
        internal System.Windows.Forms.Button ExportDataButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem Backup_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Compact_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Help_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ViewHelp_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Register_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem About_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Set_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_SortSet;
        private System.Windows.Forms.ToolStripComboBox ToolStripComboBox_Sort;
        private System.Windows.Forms.ToolStripMenuItem User_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Exit_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem InitDb_ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ResortDb_ToolStripMenuItem;
    }
}
