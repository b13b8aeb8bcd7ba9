/*
 * Manages three sets of insurance data: jfbl rate periods for one jnlb, jfgz wage rows linked to a
 * jfbl row, and unit transfers for each person. JfblInfoClass loads the jfbl rows for a jnlb and
 * checks that their year-month periods are valid and do not overlap. It refuses to delete a saved
 * row while jfgz rows still point to it through jfblId. JfgzClass reads its jfblId and period
 * fields on each call, so callers set those public fields before calling LoadData,
 * AppendDataFromJbxx or AppendGz. MoveRecordClass turns DwCodeId history into one record per unit
 * change and filters those records by year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aldero.BxStruct;
using System.Data;

namespace Aldero.BaseData
{
    class JfblInfoClass:BxBaseClass
    {
        /// <summary>
        /// Holds the jnlb last passed to LoadData. AddNew stamps this value onto new rows, so
        /// LoadData must run first or new rows get 0.
        /// </summary>
        private int jnlb;
        public JfblInfoClass()
        {
            _TableName = "jfbl";
            // The always-false condition returns no rows, so only the table's columns are loaded
            // here.
            string tableSql = "Select * From jfbl Where 1<>1";
            _tbl = DbHelp.FillTable_Sqlite(tableSql);
            TblFields = DataClass.GetTbFieldList(Tbl).ToArray();
            GetTbFieldTypeDict();
            MaxId = GetMaxId();
            NullFields = new string[] { "qsyear", "qsmon", "zzyear", "zzmon" };
            SetDataChangeEvent();
        }

        /// <summary>
        /// Replaces the table contents with the jfbl rows for one jnlb and returns how many were
        /// loaded. It clears DataChangeYn so the freshly loaded rows do not count as unsaved edits.
        /// </summary>
        public int LoadData(int jnlb)
        {
            this.jnlb = jnlb;
            string sql =  "Select * From jfbl Where jnlb="+jnlb.ToString();
            _tbl.Clear();
            DbHelp.FillTableData_Sqlite(sql, _tbl);
            DataChangeYn = false;
            return _tbl.Rows.Count;
        }

        public override System.Data.DataRow AddNew()
        {
            DataRow row = base.AddNew();
            row["jnlb"] = jnlb;
            return row;
        }

        /// <summary>
        /// A row that was added and not yet saved can always be deleted. A stored row is blocked
        /// while any jfgz row references its id.
        /// </summary>
        protected override bool CanDel(System.Data.DataRowView drv, ref string errTxt)
        {
            bool returnValue = true;
            if (drv.Row.RowState != DataRowState.Added)
            {
                // The year and month are joined without padding, so 2020 and 3 give "20203". This
                // text is used only in the message.
                string theYms = drv["qsYear"].ToString() + drv["qsMon"].ToString();
                int id = DataClass.GetIntValue(drv["id"]);
                if (HaveJnbzData(id))
                {
                    errTxt = "在缴费工资表里存在起始年月为" + theYms + "的记录,请在缴费工资表中删除所有此起始年月的记录才能删除本条信息！";
                    returnValue = false;
                }
            }
            return returnValue;
        }

        public bool HaveJnbzData(int id)
        {
            bool returnValue = false;
            // The query yields a row only when a jfgz row has this jfblId, so any non-null scalar
            // counts as a match.
            object obj = DbHelp.ExecuteScalar_Sqlite("Select 1 Where Exists (Select 1 From jfgz Where jfblId=" + id.ToString() + ")");
            if (obj != null)
            {
                returnValue = true;
            }
            return returnValue;
        }

        public override bool CheckData()
        {
            // When CheckRepeatNull fails, the range checks below are skipped.
            bool returnValue = CheckRepeatNull();
            if (!returnValue)
            {
                return returnValue;
            }
            List<string> errTxt = new List<string>();
            // Maps each id to its 1-based position in dView, so messages name the row as the user
            // sees it. A duplicate id in the view would make Add throw.
            Dictionary<int, int> m_xh = new Dictionary<int, int>();  //id,行号
            for (int i = 0; i < dView.Count; i++)
            {
                m_xh.Add(DataClass.GetIntValue(dView[i]["id"]), i + 1);
            }
            
            // Rows are sorted by start year and month, so each row can be compared with the end of
            // the row sorted before it.
            DataRow[] rows = _tbl.Select(null, "qsYear,qsMon asc");
            // The start value 1900 is below any real yyyymm value, so the first sorted row always
            // passes the ordering check.
            int oldZzYmValue = 1900;

            for (int i = 0; i < rows.Length; i++)
            {
                DataRow row = rows[i];
                int daBing = 0;
                int qsYmValue = -10000;
                int zzYmValue = -10000;
                // Encodes a year and month as yyyymm. For example, 2021 and 7 give 202107.
                qsYmValue = DataClass.GetIntValue(row["qsYear"]) * 100 + DataClass.GetIntValue(row["qsMon"]);
                zzYmValue = DataClass.GetIntValue(row["zzYear"]) * 100 + DataClass.GetIntValue(row["zzMon"]);

                DateTime oDate;
                // Builds text such as "2021-7-1". A month of 13 or an empty year fails to parse.
                // These two messages use the position in sorted order, not the displayed row.
                if (!DateTime.TryParse(row["qsYear"] + "-" + row["qsMon"] + "-" + 1, out oDate))
                {
                    errTxt.Add("第" + (i + 1) + "行起始年月不正确!");
                }
                if (!DateTime.TryParse(row["zzYear"] + "-" + row["zzMon"] + "-" + 1, out oDate))
                {
                    errTxt.Add("第" + (i + 1) + "行终止年月不正确!");
                }

                int id = DataClass.GetIntValue(row["id"]);
                // daBing is set to 0 and never changed, so this block runs for every row.
                if (daBing == 0)
                {
                    int tableRow = m_xh[id];
                    if (qsYmValue > zzYmValue)
                    {
                        errTxt.Add("第" + tableRow + "行起始时间:" + qsYmValue + "晚于终止时间:" + zzYmValue);
                    }
                    if (qsYmValue < DataClass.GetRq(new DateTime(1950, 1, 1)) || zzYmValue < DataClass.GetRq(new DateTime(1950, 1, 1)))
                    {
                        errTxt.Add("第" + tableRow + "行起始时间:" + qsYmValue + "或终止时间:" + zzYmValue + " 错误");
                    }
                    // The check is strict, so a period that starts in the same month the previous
                    // one ended is reported. Periods may not touch or overlap.
                    if (qsYmValue <= oldZzYmValue)
                    {
                        errTxt.Add("第" + tableRow + "行起始时间:" + qsYmValue + "不大于上一行终止时间:" + oldZzYmValue);
                    }
                    // The limits are compared only when both are present. A null on either side
                    // skips the check.
                    if (row["js_max"] != DBNull.Value&& row["js_min"] != DBNull.Value)
                    {
                        decimal js_max = Convert.ToDecimal(row["js_max"]);
                        decimal js_min = Convert.ToDecimal(row["js_min"]);
                        if (js_max < js_min)
                        {
                            errTxt.Add("第" + tableRow + "行缴费基数上限:" + js_max + " 小于下限:" + js_min);
                        }
                    }
                }
                // The end value is carried forward even when this row produced errors.
                oldZzYmValue = zzYmValue;
            }
            return commonClass.ShowErrForm(errTxt, true);
        }

        /// <summary>
        /// Copies a jfbl row into a jfblInfoStruct. When xsnum is null it defaults to 2. dabing is
        /// read only when jnlb is 3; otherwise the struct keeps that field's default.
        /// </summary>
        public static jfblInfoStruct GetJfblInfo(DataRow row)
        {
            jfblInfoStruct jfblInfo = new jfblInfoStruct();
            jfblInfo.id = DataClass.GetIntValue(row["id"]);
            jfblInfo.jnlb = DataClass.GetIntValue(row["jnlb"]);
            jfblInfo.qsYear = DataClass.GetIntValue(row["qsYear"]);
            jfblInfo.qsMon = DataClass.GetIntValue(row["qsMon"]);
            jfblInfo.zzYear = DataClass.GetIntValue(row["zzYear"]);
            jfblInfo.zzMon = DataClass.GetIntValue(row["zzMon"]);
            jfblInfo.grbl = DataClass.GetDecimalValue(row["grbl"]);
            jfblInfo.qybl = DataClass.GetDecimalValue(row["qybl"]);
            jfblInfo.js_max = DataClass.GetDecimalValue(row["js_max"]);
            jfblInfo.js_min = DataClass.GetDecimalValue(row["js_min"]);
            jfblInfo.jn_min = DataClass.GetDecimalValue(row["jn_min"]);
            jfblInfo.jn_max = DataClass.GetDecimalValue(row["jn_max"]);
            if (row["xsnum"] != DBNull.Value)
            {
                jfblInfo.xsnum = DataClass.GetIntValue(row["xsnum"]);
            }else
            {
                jfblInfo.xsnum = 2;
            }
            if (jfblInfo.jnlb == 3)
            {
                jfblInfo.daBing = DataClass.GetDecimalValue(row["dabing"]);
            }

            return jfblInfo;
        }
    }

    class JfgzClass : BxBaseClass
    {
        /// <summary>
        /// jfblId and zzYear/zzMon drive LoadData. All four period fields, plus jfblId, drive
        /// AppendDataFromJbxx.
        /// </summary>
        public int jfblId;
        public int qsYear, qsMon;
        public int zzYear, zzMon;
        private string jbxxSql;

        public JfgzClass(string GridViewFile)
        {
            _TableName = "jfgz";
            // {0} receives the grid's jbxx column list and a constant m_xh column. This gives the
            // schema the m_xh column that LoadData sorts on.
            string tableSql = "Select {0}, g.* From jbxx As j Inner Join jfgz As g On (j.id=g.id) Where 1<>1";
            ShowGridClass shgd = new ShowGridClass();
            jbxxSql = shgd.GetJbxxFieldSql(GridViewFile);
            // shx is added when the grid does not list it, because LoadData orders by it.
            if(!jbxxSql.Contains("j.shx"))
            {
                jbxxSql += ",j.shx";
            }

            tableSql = string.Format(tableSql, jbxxSql + ",50000 As m_xh ");
            shgd = null;
            _tbl = DbHelp.FillTable_Sqlite(tableSql);
            _tbl.PrimaryKey = new DataColumn[] { _tbl.Columns[IdName] };
            TblFields = DataClass.GetTbFieldList(TableName).ToArray();
            GetTbFieldTypeDict();
            SetDataChangeEvent();
        }


        public int LoadData(int dwCode,string AdvFilterSql="")
        {
            // {1} is the unit's jbxx subquery aliased j. jfgz rows join on MainId and are limited
            // to the current jfblId.
            string baseSql = "Select {2}, g.* From {1} Inner Join jfgz As g On (j.id=g.MainId And g.jfblId={0})";
            string jbxxSql = DataClass.GetDwJbxxSql(dwCode, zzYear, zzMon,AdvFilterSql);
            string fieldsSql = this.jbxxSql + ",m_xh ";
            // The unit subquery has a placeholder for its select list, filled with the same
            // fields, including m_xh.
            jbxxSql = string.Format(jbxxSql, fieldsSql);
            
            string sql = string.Format(baseSql, jfblId, jbxxSql, fieldsSql) + " Order By m_xh,shx";
            _tbl.Clear();
            DbHelp.FillTableData_Sqlite(sql, _tbl);
            // MaxId is recalculated after each reload, so new ids continue from the loaded data.
            MaxId = GetMaxId();
            MyGrid.exCancelAllFilter(true);
            DataChangeYn = false;
            return _tbl.Rows.Count;
        }

        

        /// <summary>
        /// Adds a jfgz row for each person in the unit and period who has no row yet. The current
        /// MainIds are written to the temp_id table inside a transaction, then joined so that
        /// people already present are excluded.
        /// </summary>
        public int AppendDataFromJbxx(int dwCode)
        {
            HashSet<int> m_ids = new HashSet<int>();
            DbHelp.BEGINTRANSACTION();
            DbHelp.FillMainIdToTemp(Tbl);
            DbHelp.COMMIT();
            string sql1 = "Select {0} As jfblId,j.id As MainId,{2} From {1} Left Join {3} As t On j.id=t.id Where t.id Is Null";
            string jbxxSql = JbxxDataClass.GetJbxxDataSql(qsYear, qsMon, zzYear, zzMon, dwCode,false);
            jbxxSql = string.Format(jbxxSql, this.jbxxSql);
            DataTable appTbl = DbHelp.FillTable_Sqlite(string.Format(sql1, jfblId, jbxxSql, this.jbxxSql, "temp_id"));
            // Strips the "j." prefix so the names match _tbl columns. For example, "j.xm,j.shx"
            // becomes xm and shx.
            string[] tFields = this.jbxxSql.Replace("j.", "").Split(',');
            string[] fields = new string[] { "jfblId", "MainId" }.Concat(tFields).ToArray();
            // m_ids is passed empty, and _maxId is passed by reference so appended rows get ids
            // above it.
            return DataClass.AppendTable(appTbl, _tbl, fields, "MainId",m_ids,ref _maxId);
        }
        
        /// <summary>
        /// Fills jfgz from gz_count.count_pjgz for theYear, matching on MainId for people in the
        /// current unit. When overWriteYn is false, only values below 0.01 are replaced.
        /// </summary>
        public void AppendGz(int theYear,bool overWriteYn)
        {
            // The lookup runs only when the view shows rows, but the loop below updates every row
            // in Tbl, including filtered-out rows.
            if (dView.Count > 0)
            {
                string sql = "Select g.MainId,g.count_pjgz From gz_count As g Inner Join ({1}) As d On (g.MainId=d.MainId And g.theYear={0})";
                
                string jbxxSql = DataClass.GetDwSql_Sqlite(bxInit.Dw.DwCode, zzYear, zzMon);
                DataTable js = DbHelp.FillTable_Sqlite(string.Format(sql, theYear, jbxxSql));
                if (js.Rows.Count > 0)
                {
                    // Add throws if the query returns the same MainId twice.
                    Dictionary<int, decimal> dict = new Dictionary<int, decimal>(js.Rows.Count);
                    foreach (DataRow row in js.Rows)
                    {
                        dict.Add(DataClass.GetIntValue(row["MainId"]), DataClass.GetDecimalValue(row["count_pjgz"]));
                    }
                    foreach (DataRow row in Tbl.Rows)
                    {
                        int m_mainId = DataClass.GetIntValue(row["MainId"]);
                        if (dict.ContainsKey(m_mainId))
                        {
                            if (overWriteYn)
                            {
                                row["jfgz"] = dict[m_mainId];
                            }else
                            {
                                if (DataClass.GetDecimalValue(row["jfgz"]) <0.01M)
                                {
                                    row["jfgz"] = dict[m_mainId];
                                }
                            }
                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each jfbl id of the jnlb to its period text. For example, 2020/1 to 2020/12 gives
        /// "202001-202012": months are padded to two digits, years are not.
        /// </summary>
        public Dictionary<int,string> GetQsZzList(int jnlb)
        {
            DataTable tbl = DbHelp.FillTable_Sqlite("Select id,qsyear,qsmon,zzyear,zzmon From jfbl Where jnlb=" + jnlb.ToString()+" Order By qsyear,qsmon");
            Dictionary<int, string> qsZzDict = new Dictionary<int, string>();
            foreach (DataRow row in tbl.Rows)
            {
                string qsYms = row["qsyear"].ToString() + DataClass.GetIntValue( row["qsmon"]).ToString("00");
                string zzYms = row["zzyear"].ToString() + DataClass.GetIntValue(row["zzmon"]).ToString("00");
                string qsZzValue = qsYms + "-" + zzYms;
                qsZzDict.Add(DataClass.GetIntValue(row["id"]), qsZzValue);
            }
            return qsZzDict;

        }

        #region ShowGrid line
        public override string[] GetSumFields()
        {
            // Only jfgz is reported as a summed column.
            return new string[] { "jfgz" };
        }
        #endregion
    }

    class MoveRecordClass
    {
        private DataTable RecordTbl;//中间表
        public DataTable MainTbl;//主表
        public DataView dv;//主表的视图
        /// <summary>
        /// The order matters. The record table must exist and be filled before MainTbl copies its
        /// schema, and LoadData(0) then shows all records.
        /// </summary>
        public MoveRecordClass()
        {
            InitTbl();
            GetRecordData();
            // Clone copies only the columns. Rows come from LoadData.
            MainTbl = RecordTbl.Clone();
            LoadData(0);
            dv = MainTbl.DefaultView;
        }

        public void InitTbl()
        {
            RecordTbl = new DataTable();
            DataClass.AddDataColumn(RecordTbl, "MainId", typeof(int), 0);
            DataClass.AddDataColumn(RecordTbl, "sfzhm", typeof(string), 18);
            DataClass.AddDataColumn(RecordTbl, "xm", typeof(string), 30);
            DataClass.AddDataColumn(RecordTbl, "ny", typeof(string), 6);
            DataClass.AddDataColumn(RecordTbl, "oldDw", typeof(Int16), 0);
            DataClass.AddDataColumn(RecordTbl, "newDw", typeof(Int16), 0);
        }


        /// <summary>
        /// 所有调动过单位的人员
        /// </summary>
        public void GetRecordData()
        {
            RecordTbl.Rows.Clear();
            // Only people with more than one DwCodeId row are read. They are ordered by start date
            // so consecutive rows form transfers.
            DataTable theTbl = DbHelp.FillTable_Sqlite("Select id,MainId,DwCode,StartYear,StartMon,EndYear,EndMon From DwCodeId Where MainId In (Select MainId From dwCodeId Group By MainId Having Count(*)>1) Order By MainId,StartYear,StartMon");
            int oldMainId = -1;
            Int16 oldDw = -1;
            foreach (DataRowView drv in theTbl.DefaultView)
            {
                int mainId = DataClass.GetIntValue(drv["MainId"]);
                // A person's first row only records their unit. Each later row adds one record
                // from the previous unit to this one, and ny is the month the new unit started.
                if (mainId != oldMainId)
                {
                    oldMainId = mainId;
                }else
                {
                    PersonInfoStruct psi;
                    // People missing from MainPersonDict produce no record.
                    if (bxInit.MainPersonDict.TryGetValue(mainId, out psi))
                    {
                        DataRow row = RecordTbl.NewRow();
                        row["MainId"] = mainId;
                        row["sfzhm"] = psi.sfzhm;
                        row["xm"] = psi.xm;
                        string ny = DataClass.GetIntValue(drv["StartYear"]).ToString() + DataClass.GetIntValue(drv["StartMon"]).ToString("00");
                        row["ny"] = ny;
                        row["newDw"] = drv["DwCode"];
                        row["oldDw"] = oldDw;
                        RecordTbl.Rows.Add(row);
                    }
                }
                // The unit is updated on every row, so a person's first row never pairs with the
                // previous person's unit.
                oldDw = DataClass.GetShortValue(drv["DwCode"]);
            }
        }

        /// <summary>
        /// When theYear is 0 or negative, every record is shown. Otherwise only records whose ny
        /// starts with that year are shown; for example, 2021 matches "202103".
        /// </summary>
        public void LoadData(int theYear)
        {
            MainTbl.Clear();
            DataRow[] rows;
            if (theYear > 0)
            {
                string filter = "ny Like '"+theYear.ToString() +"*'";
                rows = RecordTbl.Select(filter);
            }else
            {
                rows = RecordTbl.Select();
            }
            foreach (DataRow srow in rows)
            {
                MainTbl.ImportRow(srow);
            }

        }
    }
}
