/*
 * Keeps a table of labor contracts (ldhtList) joined to basic employee records and bound to a
 * grid. It derives contract category, term and state from the start and end dates, validates those
 * dates, and filters contracts that are close to expiry. The constructor must run first, because
 * it builds FieldSql and jbxxSql and fetches an empty schema table that the later queries fill.
 * LoadData caches its last unit code and filter, so it reloads only when one of them changes.
 * AppendFromJbxx reuses that cached unit code.
 */
using Aldero.BxConst;
using ObvoTra;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
namespace Aldero.BaseData
{
    class LdhtClass : BxBaseClass
    {
        string FieldSql;
        // 是否隐藏作废的合同
        public bool NoShowZzhtYn { get; set; } = false;
        public string FormName = "LdhtFrm";
        string jbxxSql = "";
        /// <summary>
        /// These are sentinel starting values, so the first LoadData call always sees a change and
        /// loads. SetNoShowZzht sets old_dwCode back to -1 to force the next reload.
        /// </summary>
        int old_dwCode = -1;
        string old_AdvFilterSql = "***";
        public readonly string MainId = "MainId";
        public readonly string qsrq = "qsrq";
        public readonly string zzrq = "zzrq";
        public readonly string htbh = "htbh";
        public readonly string htCiShu = "htcishu";
        public readonly string htqx = "htqx";
        public readonly string htlb = "htlb";
        public readonly string htzt = "htzt";

        public LdhtClass()
        { 
            _TableName = "ldhtList";
            string[] ldhtFormFieds = null;
            // Also fills jbxxSql through ref. FieldSql carries the "h." prefix for the contract
            // columns.
            FieldSql=GzCommonClass.GetFieldsSql(FormName, "h.", ref ldhtFormFieds, ref jbxxSql);
            // Adds shx and m_xh to the employee column list so the Order By in LoadData can use
            // them.
            jbxxSql +=",j.shx,m_xh ";
            // Both "1<>1" conditions make this query return no rows, so only the column schema
            // reaches _tbl.
            string sql = "Select h.id,h.MainId,{0},j.shx,100000 As m_xh From ldhtList As h Inner Join (Select j.*,d.dwCode From Jbxx As j Inner Join DwCodeId As d On (j.id=d.MainId And 1<>1)) As j  On h.MainId=j.id Where 1<>1"; 
            sql = string.Format(sql, FieldSql);
            Console.WriteLine(sql);
            _tbl = DbHelp.FillSchemaTable_Sqlite(sql);
            TblFields = DataClass.GetTbFieldList(TableName).ToArray();
            GetTbFieldTypeDict();
            this.NullFields = new string[] { "htzt" };
            NoShowZzhtYn = DataClass.GetSysSetBool("NoShowZzht");
            SetDataChangeEvent();
        }

        public int LoadData(int dwCode,string AdvFilterSql="")
        {
            // If neither the unit code nor the filter has changed, the table is left as it is and
            // 0 is returned.
            if(dwCode != old_dwCode|| old_AdvFilterSql!= AdvFilterSql)
            {
                string sql="Select h.id,h.MainId,{0} From ldhtList As h Inner Join {1} On h.MainId=j.id ";
                int year = DateTime.Now.Year,mon=DateTime.Now.Month;
                string dwJbxxSql = DataClass.GetDwJbxxSql(dwCode, year, mon,AdvFilterSql);
                // The unit query is a template whose {0} receives the employee column list.
                dwJbxxSql = string.Format(dwJbxxSql, jbxxSql);
                sql = string.Format(sql, FieldSql, dwJbxxSql);
                if (NoShowZzhtYn)
                {
                    // The query still ends at the join's On clause, so this "And" extends the join
                    // condition and drops rows whose htzt is at or above zzht.
                    sql += " And h.htzt<" + ((int)ldhtState.zzht).ToString();
                }
                sql += " Order By m_xh,shx";
                // Clearing first keeps the schema but prevents duplicate rows on a reload.
                _tbl.Clear();
                DbHelp.FillTableData_Sqlite(sql, _tbl); 
                old_dwCode = dwCode;
                old_AdvFilterSql = AdvFilterSql;
                MaxId = GetMaxId();
                MyGrid.exCancelAllFilter(true);
                // A fresh load counts as unchanged data.
                DataChangeYn = false;
                return _tbl.Rows.Count;
            }
            return 0;
        }
        // 从基本信息当中更新
        public int AppendFromJbxx()
        {
            HashSet<int> appendTempIds = new HashSet<int>();
            DbHelp.BEGINTRANSACTION();
            DbHelp.FillMainIdToTemp(Tbl);
            DbHelp.COMMIT();
            // The left join with "t.id IS NULL" keeps only employees whose id is not in temp_id.
            string sql = "Select j.id As MainId,{0} From {1} Left Join {2} As t On j.id=t.id Where t.id IS NULL";
            int year = DateTime.Now.Year,mon=DateTime.Now.Month;
            // Uses the unit code cached by the last LoadData, with the current year and month as
            // both ends of the range.
            string dwJbxxSql = JbxxDataClass.GetJbxxDataSql(year, mon, year, mon, old_dwCode,false);
            dwJbxxSql = string.Format(dwJbxxSql, jbxxSql);
            sql = string.Format(sql, jbxxSql, dwJbxxSql, "temp_id");
            Console.WriteLine(sql);
            System.Data.DataTable tbl = DbHelp.FillTable_Sqlite(sql);
            string[] searchFileds = DataClass.GetTbFieldList(tbl).ToArray();
            // Rows are matched on MainId, and _maxId is updated through ref.
            return DataClass.AppendTable(tbl, _tbl, searchFileds, "MainId", appendTempIds, ref _maxId);

        }

        // 计算合同期限和合同状态
        public void Calc(DataRowView drv)
        {
            // 已终止的合同，无需计算
            if (DataClass.GetIntValue(drv[htzt]) >= (int)ldhtState.zzht)
            {
                return;
            }
            // 起始日期为空时， 设置为“管理”合同。
            if (drv[qsrq] == System.DBNull.Value)
            {
                drv[htzt] = (int)ldhtState.gl;
                drv[htlb] = System.DBNull.Value;
                drv[htCiShu] = System.DBNull.Value;
                return;
            }
            DateTime startDate = DataClass.GetDateTimeFromRq(drv[qsrq]);
            // 终止日期为空，合同期限为无限期
            if (drv[zzrq] == System.DBNull.Value)
            {
                // 为无限期
                drv[htlb] = (int)ldhtLb.wxq;
                drv[htqx] = System.DBNull.Value;
                drv[htzt] = (int)ldhtState.zc;
                return;
            }
            drv[htlb] = (int)ldhtLb.dqht;
            DateTime endDate = DataClass.GetDateTimeFromRq(drv[zzrq]);
            // Example: a span of 1096 days gives 1096/365 = 3.0027, which rounds to one decimal as
            // 3.0 years.
            TimeSpan timeSpan = endDate - startDate;
            // If the span is one day or less, htqx and htzt are left unchanged, although htlb has
            // already been set to dqht.
            if (timeSpan.TotalDays > 1)
            {
                decimal year = (decimal)Math.Round(timeSpan.TotalDays / 365, 1, MidpointRounding.AwayFromZero);
                drv[htqx] = year;
                // State zc if the end date is more than one day away; otherwise dytzs, which also
                // covers contracts already past their end date.
                if ((endDate - DateTime.Now).TotalDays > 1)
                {
                    drv[htzt] = (int)ldhtState.zc;
                }
                else
                {
                    drv[htzt] = (int)ldhtState.dytzs;
                }
            }
        }
        public void AuotCalc(exGrid exGrid1)
        {
            // With nothing selected, a message is shown and no row is calculated.
            if (exGrid1.SelectedRows.Count == 0)
            {
                commonClass.ShowOkBox("请选择需要计算的行！");
                return;
            }
            foreach (DataGridViewRow dr in exGrid1.SelectedRows)
            {
                // 获取数据行视图
                DataRowView drv = dView[dr.Index];
                Calc(drv);
            }
        }
        public override bool CheckData()
        {
            // If duplicate or null checks fail, the date checks are skipped.
            bool yn = CheckRepeatNull();
            if (!yn)
            {
                return yn;
            }
            List<string> textList = new List<string>();
            for (int i = 0; i < dView.Count; i++)
            {
                System.Data.DataRowView drv = dView[i];
                string erStr = "";
                // Both dates empty is allowed (Calc treats it as gl). Only an end date without a
                // start date is an error.
                if (drv[qsrq] == System.DBNull.Value)
                {
                    if (drv[zzrq] != System.DBNull.Value)
                    {
                        erStr = "合同起始日期为空！";
                    }
                }
                else
                {
                    DateTime startDate = DataClass.GetDateTimeFromRq(drv[qsrq]);
                    if (drv[zzrq] != System.DBNull.Value)
                    {
                        // 终止日期应该大于1天
                        TimeSpan ts = DataClass.GetDateTimeFromRq(drv[zzrq]) - startDate;
                        // Same one-day threshold that Calc uses before it computes a term.
                        if (ts.TotalDays <= 1)
                        {
                            erStr = erStr + "终止日期应该至少比起始日期大1天！";
                        }
                    }

                }
                if (erStr != "")
                {
                    // Row numbers are shown 1-based, so i=0 becomes "第1行错误".
                    erStr = "第" + (i + 1).ToString() + "行错误:" + erStr;
                    textList.Add(erStr);
                }
            }
            yn = commonClass.ShowErrForm(textList, true);
            return yn;
        }

        /// <summary>
        /// 过滤合同到期的合同
        /// </summary>
        /// <param name="mon">到期的月份数，比如2个月之内到期，就是设置为2</param>
        public void ExpireFilter(int mon)
        {
            DateTime dt = DateTime.Now;
            dt = dt.AddMonths(mon);
            // 此时是“正常”和“打印合同通知书”状态。
            string whereStr = string.Format("{0}<{1} And {2}<={3}",
              htzt,(int)ldhtState.zzht,
              zzrq, DataClass.GetRq(dt.AddDays(1)));
            GridFunctions.GridFilter(MyGrid, whereStr);
        }

        /// <summary>
        /// 设置不显示“作废”的合同
        /// </summary>
        public void SetNoShowZzht(bool yn)
        {
            DataClass.SetSysSetBool("NoShowZzht", yn);
            NoShowZzhtYn = yn;
            // Forces the next LoadData to rebuild the query with the new setting.
            old_dwCode = -1;
        }

    }

    /// <summary>
    /// Plain value holder; the constructor sets all four fields together.
    /// </summary>
    struct workerDataStruct
    {
        public int id;
        public string xm;
        public string kqbh;
        public int dwCode;

        public workerDataStruct(int _id, string _xm, string _kqbh, int _dwCode)
        {
            id = _id;
            xm = _xm;
            kqbh = _kqbh;
            dwCode = _dwCode;
        }
    }
}
