/*
 * Manages the gzTables payroll headers, keyed by ztbh, yfYear and yfMonth and named through
 * gzztMc, together with the gzData rows under them. LoadData fills the grid for an optional ztbh
 * and year, and CanDel guards deletion, removing a header's gzData rows once the user confirms.
 * Finish and OpenGzTable act on the grid's current row through dialogs, and CountGz recomputes
 * header totals from gzData. AddGzTable inserts a new header and can seed one gzData row per
 * matching person. Several steps write straight to the database through DbHelp instead of through
 * _tbl, so the grid reflects them only after LoadData runs again.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using ObvoTra;

namespace Aldero.BaseData
{
    /// <summary>
    /// 工资表管理
    /// </summary>
    public class GzTablesClass:BxBaseClass
    {
        public GzTablesClass()
            : base()
        {
            _TableName = "gzTables";
            string sCmdText = "select g.id,g.ztbh,g.yfYear,g.yfMonth,g.jzyn,g.sfDate,z.ztmc,g.PepoleCount,g.yfGzHj,g.sfGzHj";
            // Where 1<>1 loads only the column layout. ztmc, PepoleCount and the two totals are
            // selected but are not in either column list.
            sCmdText += " From gzTables As g Inner Join gzztMc As z On g.ztbh=z.id Where 1<>1 Order by g.yfYear,g.yfMonth";
            string[] sFromField = new string[] { "ztbh", "yfYear", "yfMonth", "jzyn", "sfDate" };
            string[] sToField = new string[] { "id", "ztbh", "yfYear", "yfMonth", "jzyn", "sfDate" };
            InitTbl(sCmdText, "id", sFromField, sToField, new string[] { "id" });
        } 
        /// <summary>
        /// 载入数据
        /// </summary>
        /// <param name="theYear"></param>
        /// <param name="gzztBh"></param>
        public void LoadData(int theYear,int gzztBh)
        {
            string sCmdText = "";
            sCmdText = "Select g.id,g.ztbh,g.yfYear,g.yfMonth,g.jzyn,g.sfDate,z.ztmc,g.PepoleCount,g.yfGzHj,g.sfGzHj";
            sCmdText += " From gzTables As g Inner Join gzztMc As z On g.ztbh=z.id Where {0} Order By g.yfYear,g.yfMonth,g.ztbh";
            // -1 turns a filter off: LoadData(-1, 3) gives "g.ztbh=3 And 1=1", and LoadData(-1,
            // -1) loads every header.
            string sBhWhere = (gzztBh != -1) ? "g.ztbh=" + gzztBh.ToString() : "1=1";
            string sYearWhere = (theYear != -1) ? "g.yfYear=" + theYear.ToString() : "1=1";
            string sWhere = sBhWhere + " And " + sYearWhere;
            sCmdText = string.Format(sCmdText,sWhere);

            dap.SelectCommand.CommandText = sCmdText;
            _tbl.Rows.Clear();
            dap.Fill(_tbl);
            MaxId = GetMaxId();
            DataChangeYn = false;
        }
        /// <summary>
        /// 重载删除检查
        /// </summary>
        /// <param name="drv"></param>
        /// <param name="errTxt"></param>
        /// <returns></returns>
        protected override bool CanDel(DataRowView drv, ref string errTxt)
        {
            int yfYear = dataClass.GetIntValue(drv["yfYear"]);
            int yfMonth = dataClass.GetIntValue(drv["yfMonth"]);
            int ztbh = dataClass.GetIntValue(drv["ztbh"]);
            string ztmc = drv["ztmc"].ToString();

            bool trueYn = true;

            // A header with jzyn set is refused outright, and the message asks for it to be
            // reopened first.
            if(Convert.ToBoolean(drv["jzyn"]))
            {
                errTxt = "账套:{2},{0}年{1}月的工资表已结账无法删除,请撤消结账后再删除!"; 
                errTxt = string.Format(errTxt, yfYear, yfMonth,ztmc);
                trueYn = false;
            }
            else
            {
                string sCmdText = "Select Count(*) as cc From gzData Where ztbh={0} And yfYear={1} And yfMonth={2}";
                sCmdText = string.Format(sCmdText, ztbh, yfYear, yfMonth);
                // Counts this header's gzData rows by the full key; with none, deletion is allowed
                // without a prompt.
                int ccValue = dataClass.GetIntValue(DbHelp.ExecuteScalar(sCmdText));
                if (ccValue > 0)
                {
                    string sMsg = "账套:{2},{0}年{1}月的工资表将要删除 " + ccValue.ToString() + " 条工资记录,您确定要继续吗?";
                    sMsg = string.Format(sMsg, yfYear,yfMonth,ztmc);
                    DialogResult dlgR = MessageBox.Show(sMsg, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    if (dlgR == DialogResult.Yes)
                    {
                        // On Yes, the gzData rows are removed at once through DbHelp, before the
                        // caller acts on the header row. On No, the method returns false with
                        // errTxt set.
                        sCmdText = "Delete From gzData  Where ztbh={0} And yfYear={1} And yfMonth={2}";
                        sCmdText = string.Format(sCmdText, ztbh, yfYear, yfMonth);
                        DbHelp.ExecuteNonQuery(sCmdText);
                    }
                    else
                    {
                        errTxt = "未删除账套:{2},{0}年{1}月的工资表";
                        errTxt = string.Format(errTxt, yfYear, yfMonth,ztmc);
                        trueYn = false;
                    }

                }
            }
            return trueYn;
        }
        /// <summary>
        /// 工资月份结账处理
        /// </summary>
        /// <param name="exGrid1"></param>
        public void Finish(exGrid exGrid1)
        {
            // Does nothing without a current cell; otherwise it edits the row bound to that cell's
            // grid row.
            if (exGrid1.CurrentCell != null)
            {
                DataRowView drv = exGrid1.Rows[ exGrid1.CurrentCell.RowIndex].DataBoundItem as DataRowView;

                GzTableFinishForm f = new GzTableFinishForm();

                f.yfNy = drv["yfYear"].ToString() + " 年 " + drv["yfMonth"].ToString() + " 月";
                f.ztmc = drv["ztmc"].ToString();
                f.FinishYn = (bool)drv["jzyn"];
                // An empty sfDate reaches the form as null and is written back as DBNull.
                if (drv["sfDate"] != DBNull.Value)
                    f.sfDate = (DateTime)drv["sfDate"];
                else
                    f.sfDate = null;
                f.ShowDialog();
                if (f.okYn)
                {
                    if (f.sfDate == null)
                        drv["sfDate"] = DBNull.Value;
                    else
                        drv["sfDate"] = f.sfDate.Value;
                    drv["jzyn"] = f.FinishYn;
                    drv.EndEdit();
                    // SaveData runs right away, so the new jzyn and sfDate are stored as soon as
                    // the dialog is confirmed.
                    this.SaveData();
                }
                f.Dispose();
                f = null;
            }
        }
        /// <summary>
        /// 打开工资表
        /// </summary>
        /// <param name="exGrid1"></param>
        public void OpenGzTable(ObvoTra.exGrid exGrid1)
        {
            if (exGrid1.CurrentCell != null)
            {
                DataRowView drv = exGrid1.Rows[exGrid1.CurrentCell.RowIndex].DataBoundItem as DataRowView;

                GzDataForm f = new GzDataForm();
                f.ztbh = dataClass.GetIntValue(drv["ztbh"]);
                f.yfYear = dataClass.GetIntValue(drv["yfYear"]);
                f.yfMonth = dataClass.GetIntValue(drv["yfMonth"]);

                // sf_Year and sf_Month get sfDate's year and month, or 0 for both when sfDate is
                // empty.
                if (drv["sfDate"] != DBNull.Value)
                {
                    DateTime sfDate = Convert.ToDateTime(drv["sfDate"]);
                    f.sf_Year = sfDate.Year;
                    f.sf_Month = sfDate.Month;
                }
                else
                {
                    f.sf_Year = 0;
                    f.sf_Month =0;
                }

                f.JzYn = (bool)drv["jzyn"];
                f.ShowDialog();
                f.Dispose();
                f = null;
            }
        }
        /// <summary>
        /// 重新计数工资表
        /// </summary>
        /// <param name="gzztBh"></param>
        public void CountGz(int gzztBh,int theYear,int theMonth)
        {
            // Groups gzData by header key to get a row count and the sums of gz_yfgz and gz_sfgz;
            // -1 turns off any of the three filters.
            string sCmdText = "Select ztbh,yfYear,yfMonth,Count(*) As cc,Sum(gz_yfgz) As yfgz,Sum(gz_sfgz) As sfgz From gzData Where {0} ";
            sCmdText += "Group By ztbh,yfYear,yfMonth";
            
            string sBhWhere = (gzztBh != -1) ? "ztbh=" + gzztBh.ToString() : "1=1";
            string sYearWhere = (theYear != -1) ? "yfYear=" + theYear.ToString() : "1=1";
            string sMonWhere = (theMonth != -1) ? "yfMonth=" + theMonth.ToString() : "1=1";

            string sWhere = sBhWhere + " And " + sYearWhere + " And " + sMonWhere;
            sCmdText = string.Format(sCmdText, sWhere);

            DataTable tb = dataClass.FillTable(sCmdText);
            int iYear;
            int iMon;
            int ibh;
            foreach(DataRow dr in tb.Rows)
            {
                iYear= dataClass.GetIntValue (dr["yfYear"]);
                iMon = dataClass.GetIntValue(dr["yfMonth"]);
                ibh = dataClass.GetIntValue(dr["ztbh"]);
                
                // Each group updates its matching header. A header with no gzData rows yields no
                // group, so its stored count and totals stay as they were.
                sCmdText = "Update gzTables Set PepoleCount={0},yfGzHj={1},sfGzHj={2} Where ztbh={3} And yfYear={4} And yfMonth={5}";
                sCmdText = string.Format(sCmdText, dataClass.GetIntValue(dr["cc"]), dataClass.GetDecimalValue(dr["yfgz"])
                    , dataClass.GetDecimalValue(dr["sfgz"]), ibh, iYear, iMon);
                DbHelp.ExecuteNonQuery(sCmdText);
            }
            tb.Dispose();
            // Reloads by year and ztbh only, so the grid is not narrowed to theMonth.
            LoadData(theYear, gzztBh);
        }
        /// <summary>
        /// 增加工资表
        /// </summary>
        /// <param name="ztbh"></param>
        /// <param name="yfYear"></param>
        /// <param name="yfMonth"></param>
        public void AddGzTable(int ztbh,int yfYear,int yfMonth,bool AutoAppendYn)
        {
            //判断是否存在
            string sCmdText = "Select 1 as v From gzTables  Where yfYear={0} And yfMonth={1} And ztbh={2}";
            sCmdText = string.Format(sCmdText, yfYear, yfMonth, ztbh);
            // ExecuteScalar returns null when no row matches, so any other result means the header
            // already exists and nothing is inserted.
            if (DbHelp.ExecuteScalar(sCmdText) != null)
            {
                string sMsg="工资表中存在此账套{0}年{1}月份工资表!";
                sMsg = string.Format(sMsg, yfYear, yfMonth);
                MessageBox.Show(sMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            //插入工资表
            this.AddGzData(ztbh, yfYear, yfMonth, AutoAppendYn);
        }
        /// <summary>
        /// 插入工资表数据
        /// </summary>
        /// <param name="ztbh"></param>
        /// <param name="yfYear"></param>
        /// <param name="yfMonth"></param>
        private void AddGzData(int ztbh,int yfYear,int yfMonth,bool AutoAppendYn)
        {
            // The new id is MaxId + 1, where MaxId is the value last set by LoadData or by earlier
            // calls here. The insert bypasses _tbl, so the grid shows the header only after a
            // reload.
            MaxId += 1;
            string sCmdText = "Insert Into gzTables (id,ztbh,yfYear,yfMonth) Values ({0},{1},{2},{3})";
            sCmdText = string.Format(sCmdText, MaxId, ztbh, yfYear, yfMonth);
            DbHelp.ExecuteNonQuery(sCmdText);

            if (AutoAppendYn)
            {
                // The Jbxx text's {0} slot is filled with ztbh so that column can be tested. This
                // selects one MainId per person whose ztbh matches the new header.
                sCmdText = "Select id As MainId,{0} As ztbh,{1} As yfYear,{2} As yfMonth From {3} Where ztbh={0}";
                string sJbxxSql = Aldero.BaseData.JbxxDataClass.GetJbxxDataSql(yfYear, yfMonth, yfYear, yfMonth,0);
                sJbxxSql = string.Format(sJbxxSql, "ztbh");
                sCmdText = string.Format(sCmdText, ztbh, yfYear, yfMonth, sJbxxSql);
                DataTable tb = dataClass.FillTable(sCmdText);

                // One command on bxInit.conn is reused for every insert.
                OleDbCommand cmd = new OleDbCommand();
                cmd.Connection = bxInit.conn;

                sCmdText = "Select Max(id) as maxId From gzData";
                // gzData ids continue from the current maximum, one per person; for example, a
                // maximum of 120 and three people give ids 121 to 123.
                int GzDataMaxId = dataClass.GetIntValue(DbHelp.ExecuteScalar(sCmdText));

                foreach (DataRow dr in tb.Rows)
                {
                    GzDataMaxId++;
                    sCmdText = "Insert Into gzData (id,MainId,ztbh,yfYear,yfMonth) Values ({0},{1},{2},{3},{4})";
                    sCmdText = string.Format(sCmdText, GzDataMaxId, dataClass.GetIntValue(dr["MainId"]), ztbh, yfYear, yfMonth);
                    cmd.CommandText = sCmdText;
                    cmd.ExecuteNonQuery();
                }

                cmd.Dispose();
            }
        }

        /// <summary>
        /// 获取合计字段
        /// </summary>
        /// <returns></returns>
        public override string[] GetSumFields()
        {
            // The two header totals that CountGz writes.
            string[] sFieldList = new string[]
                {
                    "yfGzHj","sfGzHj"
                };
            return sFieldList;

        }
    }
}
