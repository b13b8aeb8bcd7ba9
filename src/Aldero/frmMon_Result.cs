/*
 * Shows monthly attendance built from raw attendance rows. The caller sets bhDateBanciDict and
 * then calls MakeMonKq. KqDataToMon does the merging, holiday handling and saving, and exposes dv,
 * nyLst and MaxDays. MakeMonKq must finish before the grid is built, because InitGrid uses MaxDays
 * to size the day columns. The department combo filters dv, and the two save buttons call SaveData
 * with mode 0 or mode 1.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ObvoTra;

namespace Aldero
{
    /// <summary>
    /// 月度考勤：由考勤初始数据按人、按月归并，加上节假日、请假，保存到月考勤表或工时表
    /// </summary>
    public partial class frmMon_Result : Form
    {
        public Dictionary<string, int> bhDateBanciDict;
        KqDataToMon data = new KqDataToMon();

        public frmMon_Result()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 由考勤初始数据生成月度考勤
        /// </summary>
        public void MakeMonKq(DataTable kqTbl)
        {
            // The flag is true only when the dictionary exists and has at least one entry.
            data.bhDateBanciYn = bhDateBanciDict != null && bhDateBanciDict.Count > 0;
            data.MakeMonKq(kqTbl);
            Ny_ToolStripComboBox.Items.AddRange(data.nyLst.ToArray());
            Ny_ToolStripComboBox.SelectedIndex = 0;
            // Year and month come from the first list entry: its first four characters and the
            // next two.
            int theYear = DataClass.GetIntValue(data.nyLst[0].Substring(0, 4));
            int theMon = DataClass.GetIntValue(data.nyLst[0].Substring(4, 2));
            // DaysInMonth gives 28 to 31; for example, February of a non-leap year gives 28 day
            // columns.
            data.MaxDays = DateTime.DaysInMonth(theYear, theMon);
            // The third argument is true only when exactly one year-month is present.
            data.SetHoliDayKq(theYear, theMon, data.nyLst.Count == 1, bhDateBanciDict);
            data.FillDwCombox(Dw_ToolStripComboBox.ComboBox);
            InitGrid();
        }

        void InitGrid()
        {
            exGrid1.AutoGenerateColumns = false;
            // Fields and headers are parallel arrays. The first three columns are 80 pixels wide
            // and the rest are 60.
            string[] fields = { "dw", "bh", "xm", "theYear", "theMon", "cqDays", "cqTimeSum", "ChiDaoCiShu", "chiDaoMinute", "ZaoTuiCiShu", "zaoTuiMinute", "JiaBanCiShu", "JiaBanMinute" };
            string[] headers = { "部门", "考勤编号", "姓名", "年", "月", "出勤天数", "出勤分钟", "迟到次数", "迟到分钟", "早退次数", "早退分钟", "加班次数", "加班分钟" };
            for (int i = 0; i < fields.Length; i++)
            {
                AddCol(new DataGridViewTextBoxColumn(), fields[i], headers[i], i < 3 ? 80 : 60);
            }
            Dictionary<short, string> xiangmuDict = KqData.GetKqXiangMuDict();
            // Adds one combo column per day, named dayLb1 to dayLbN. Each stores a short key and
            // shows its name; DisplayStyle Nothing shows the text without a drop-down button.
            for (int i = 1; i <= data.MaxDays; i++)
            {
                DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
                col.DataSource = new BindingSource(xiangmuDict, null);
                col.DisplayMember = "Value";
                col.ValueMember = "Key";
                col.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                AddCol(col, "dayLb" + i.ToString(), i.ToString(), 30);
            }
            // The view is bound only after all columns exist, since AutoGenerateColumns is off.
            exGrid1.ExDataView = data.dv;
        }

        void AddCol(DataGridViewColumn col, string field, string header, int width)
        {
            col.Name = field;
            col.DataPropertyName = field;
            col.HeaderText = header;
            col.Width = width;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            exGrid1.Columns.Add(col);
            // Adds one ExColPros entry per column, so that list stays parallel with Columns.
            exGrid1.ExColPros.Add(new exGrid.exColPropertyClass());
        }

        private void frmMon_Result_Load(object sender, EventArgs e)
        {
            this.Icon = Properties.Resources._205;
        }

        private void Dw_ToolStripComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 第一项为所有部门
            data.dv.RowFilter = Dw_ToolStripComboBox.SelectedIndex > 0 ? "dw='" + Dw_ToolStripComboBox.Text.Replace("'", "''") + "'" : "";
        }

        private void SaveKq_ToolStripButton_Click(object sender, EventArgs e)
        {
            // Mode 0 saves monthly attendance; the returned count is reported.
            int k = data.SaveData(Ny_ToolStripComboBox.ComboBox, 0);
            commonClass.ShowOkBox("保存了" + k.ToString() + "条月考勤记录");
        }

        private void SaveTimes_ToolStripButton_Click(object sender, EventArgs e)
        {
            // Mode 1 saves monthly hours to the hours table.
            int k = data.SaveData(Ny_ToolStripComboBox.ComboBox, 1);
            commonClass.ShowOkBox("保存了" + k.ToString() + "条月工时记录");
        }

        private void Export_ToolStripButton_Click(object sender, EventArgs e)
        {
            exGrid1.ExportToExcel();
        }

        private void Exit_ToolStripButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
