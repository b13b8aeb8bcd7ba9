/*
 * Keeps the list of monthly data tables of one kind, or yearly ones when HaveMonYn is false, with
 * one row per period and a head count rs. Rows are loaded from the list table, and the years can
 * fill a combo box. A new row can be counted at once against the detail table named after the enum
 * value. Opening a row sets the current year and month, then shows the detail form registered by
 * name for that kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    /// <summary>
    /// 某类数据的月度数据表清单（id,theYear,theMon,rs），rs为明细表中该年月的人数
    /// </summary>
    class payDataListClass : BxBaseClass
    {
        public bool HaveMonYn = true;
        public string dtName = "";
        DataListLb lb;

        // 各类数据的明细窗体
        static readonly Dictionary<DataListLb, string> FormNames = new Dictionary<DataListLb, string>
        {
            { DataListLb.MonPay, "MonpayForm" }, { DataListLb.gz_count, "gz_countForm" }, { DataListLb.GrSdsCalcMon, "GrSdsCalcMonForm" },
            { DataListLb.kqMonData, "kqMonDataForm" }, { DataListLb.kqPaiBan, "kqPaiBanForm" }
        };

        public payDataListClass(string tableName, DataListLb lb)
        {
            _TableName = tableName;
            this.lb = lb;
            // The 1<>1 condition returns no rows, so only the schema is read before the key is
            // set.
            _tbl = DbHelp.FillSchemaTable_Sqlite("Select * From " + tableName + " Where 1<>1");
            _tbl.PrimaryKey = new DataColumn[] { _tbl.Columns[IdName] };
            TblFields = DataClass.GetTbFieldList(TableName).ToArray();
            GetTbFieldTypeDict();
            SetDataChangeEvent();
        }

        public void LoadData()
        {
            _tbl.Clear();
            // Sorted by year, and also by month when the list has months.
            DbHelp.FillTableData_Sqlite("Select * From " + TableName + " Order By theYear" + (HaveMonYn ? ",theMon" : ""), _tbl);
            MaxId = GetMaxId();
            DataChangeYn = false;
        }

        public void FillYearCombo(ComboBox combo1, bool allYn)
        {
            combo1.Items.Clear();
            List<string> lst = DbHelp.FillTable_Sqlite("Select Distinct theYear From " + TableName + " Order By theYear").AsEnumerable().Select(x => x["theYear"].ToString()).ToList();
            if (allYn) lst.Insert(0, "所有年度");
            combo1.Items.AddRange(lst.ToArray());
            // With allYn, the "所有年度" entry is inserted first and so becomes the selected item.
            if (lst.Count > 0) combo1.SelectedIndex = 0;
        }

        /// <summary>
        /// 打开该行年月的明细窗体
        /// </summary>
        public void OpenData(int rowIndex)
        {
            DataRowView drv = dView[rowIndex];
            // The current year and month are set before the detail form is created.
            bxInit.CurrentYear = DataClass.GetIntValue(drv["theYear"]);
            if (HaveMonYn) bxInit.CurrentMonth = DataClass.GetIntValue(drv["theMon"]);
            string formName;
            // Type.GetType returns null when no type has that namespace-qualified name, which
            // leads to the message below. Kinds with no entry in FormNames end there too.
            Type t = FormNames.TryGetValue(lb, out formName) ? Type.GetType("Aldero." + formName) : null;
            if (t == null)
            {
                commonClass.ShowOkBox("没有" + dtName + "的明细窗体！");
                return;
            }
            ((Form)Activator.CreateInstance(t)).Show();
        }

        /// <summary>
        /// 新增一个年月的数据表，已有时返回0
        /// </summary>
        public int AddDataTable(int theYear, int theMon, bool autoAppendYn)
        {
            // Year 2 and month 5 give "theYear=2 And theMon=5". Without months, only the year is
            // tested.
            string filter = "theYear=" + theYear.ToString() + (HaveMonYn ? " And theMon=" + theMon.ToString() : "");
            if (_tbl.Select(filter).Length > 0)
            {
                commonClass.ShowOkBox("已存在" + theYear.ToString() + "年" + (HaveMonYn ? theMon.ToString() + "月" : "") + "的" + dtName + "！");
                return 0;
            }
            DataRow row = AddNew();
            row["theYear"] = theYear;
            if (HaveMonYn) row["theMon"] = theMon;
            row["rs"] = 0;
            // A one-row view filtered by the new id supplies the DataRowView that CountData needs.
            if (autoAppendYn) CountData(new DataView(_tbl, "id=" + row["id"].ToString(), "", DataViewRowState.CurrentRows)[0]);
            return DataClass.GetIntValue(row["id"]);
        }

        /// <summary>
        /// 统计明细表中该年月的人数
        /// </summary>
        public void CountData(DataRowView drv)
        {
            // The detail table is named after the enum value, so DataListLb.MonPay counts rows in
            // MonPay.
            string sql = "Select Count(*) From " + lb.ToString() + " Where theYear=@y" + (HaveMonYn ? " And theMon=@m" : "");
            using (SQLiteCommand cmd = new SQLiteCommand(sql, bxInit.HrConn))
            {
                cmd.Parameters.AddWithValue("@y", DataClass.GetIntValue(drv["theYear"]));
                if (HaveMonYn) cmd.Parameters.AddWithValue("@m", DataClass.GetIntValue(drv["theMon"]));
                // The Count(*) result comes back as the scalar and is converted to int before
                // being stored in rs.
                drv["rs"] = DataClass.GetIntValue(cmd.ExecuteScalar());
            }
        }

        public override string[] GetSumFields()
        {
            return new string[] { "rs" };
        }
    }
}
