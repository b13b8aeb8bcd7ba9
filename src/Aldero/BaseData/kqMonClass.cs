/*
 * Loads one month of attendance for the current unit from one of three tables chosen by ShowIndex,
 * joined to worker data, into BxBaseClass's _tbl. View 2 adds int columns "kq" plus each
 * KqXiangMuDict key, plus kq0, filled from kq_cqDays_Data and accepted as the baseline. SaveCqDays
 * then writes only the edited counts to the master and detail tables in one transaction, while
 * views 0 and 1 save through the base class. Calculation methods derive cqTimeSum from dayTimes1
 * to 31, cqDays from dayLb1 to 31 or from the kq counts, and the kq counts from kq_Mon_Data. Set
 * currentYear, currentMonth and ShowIndex before LoadData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;

namespace Aldero.BaseData
{
    class kqMonClass: BxBaseClass
    {
        public bool KqlbChangeYn = false; //考勤类别是否被修改
        public int ShowIndex = 0; //0:考勤,1:考勤时间,2:出勤天数
        /// <summary>
        /// ReportOneCq reads dayLb1 up to this value, so it must be set to the month's length
        /// first; 0 counts nothing.
        /// </summary>
        public int MaxDays = 0;
        
        /// <summary>
        /// Both go into every query and into inserted master rows, and stay 0 until set.
        /// </summary>
        public int currentYear = 0;
        public int currentMonth = 0;

        public String AdvFilterSql = ""; //高级筛选条件
        
        public kqMonClass()
        {
            
        }

        /// <summary>
        /// Replaces the table on each call: schema first, then data, then primary key, id counter
        /// and field list, and in view 2 the kq columns and their counts.
        /// </summary>
        public void LoadData()
        {
            _tbl = new DataTable();
            string strSql = "";
            //获取单位编码,借用jbxxclass的静态方法
            string dwSql = DataClass.GetDwJbxxSql(bxInit.Dw.CurrentDwCode, currentYear, currentMonth,AdvFilterSql);
            dwSql = string.Format(dwSql, "j.kqbh,j.xm,dwCode,m_xh");

            if (ShowIndex == 0)
            {
                _TableName = "kq_Mon_Data";
            }
            else if (ShowIndex == 1)
            {
                _TableName = "kq_Mon_Times";
            }
            else if (ShowIndex == 2)
            {
                _TableName = "kq_Mon_CqDays";
            }

            // The month filter is applied inside the subquery before the join with the worker
            // subquery j.
            strSql = "Select j.kqbh as bh,j.xm,j.dwCode,m.* From (Select * From " + TableName + " Where theYear={0} And theMon={1})";
            strSql += " As m Inner Join {2} On m.MainId=j.id Order By m_xh";
            strSql = string.Format(strSql, currentYear, currentMonth, dwSql);

            _tbl = DbHelp.FillSchemaTable_Sqlite(strSql);

            // A column's type can only change while it holds no data, so this must stay between
            // the schema load and the data fill.
            _tbl.Columns["dwCode"].DataType = typeof(short);

            DbHelp.FillTableData_Sqlite(strSql, _tbl);
            
            SetDataChangeEvent();
            // Needed by Rows.Find in LoadCqDaysData.
            _tbl.PrimaryKey = new DataColumn[] { _tbl.Columns["id"] };

            // AppendFromJbxx takes new ids from this value through _maxId.
            MaxId = DataClass.GetMaxId("id", TableName);
            
            TblFields = DataClass.GetTbFieldList(TableName).ToArray();
            GetTbFieldTypeDict();

            // The kq columns are added after the fill, so they stay empty until LoadCqDaysData
            // sets them.
            if (ShowIndex == 2)
            {
                DataColumn dcCol = null;
                string fdName = "";
                foreach (KeyValuePair<short, KqXiangMuStruct> kqPair in bxInit.KqXiangMuDict)
                {
                    fdName = "kq" + kqPair.Key.ToString();
                    if (Tbl.Columns.Contains(fdName) == false)
                    {
                        dcCol = new DataColumn(fdName, typeof(int));
                        Tbl.Columns.Add(dcCol);
                    }
                }

                fdName = "kq0";
                if (Tbl.Columns.Contains(fdName) == false)
                {
                    DataColumn dcCol1 = new DataColumn(fdName, typeof(int));
                    Tbl.Columns.Add(dcCol1);
                }

                

                LoadCqDaysData(dwSql);
            }

            if (MyGrid != null)
            {
                MyGrid.exCancelAllFilter(false);
            }

            DataChangeYn = false;
        }

        //加载出勤天数明细数据
        void LoadCqDaysData(string dwSql)
        {
            // Selects only the detail rows whose master is in this month and in the same worker
            // subquery, then copies each days value into the kq column of its code on the master
            // row found by id.
            string dataSql = "Select d.* From kq_cqDays_Data As d Inner Join ";
            dataSql += "(Select m.id From (Select id,MainId From kq_mon_cqdays Where theYear={0} And theMon={1})";
            dataSql += " As m Inner Join {2} On m.MainId=j.id) As m On d.kqId=m.id ";
            dataSql = string.Format(dataSql, currentYear, currentMonth, dwSql);

            DataTable lsTb = DbHelp.FillTable_Sqlite(dataSql);

            int kqId = 0;
            DataRow FindRow = null;

            HashSet<string> fdsSet = new HashSet<string>();
            string fdName = "";
            foreach (KeyValuePair<short, KqXiangMuStruct> kqPair in bxInit.KqXiangMuDict)
            {
                fdName = "kq" + kqPair.Key.ToString();
                fdsSet.Add(fdName);
            }

            //开始加载数据到内存
            foreach (DataRow row in lsTb.Rows)
            {
                kqId = DataClass.GetIntValue(row["kqId"]);
                FindRow = Tbl.Rows.Find(kqId);
                if(FindRow!=null)
                {
                    fdName = "kq" + row["kqCode"].ToString();
                    if (fdsSet.Contains(fdName))
                    {
                        FindRow[fdName] = row["days"];
                    }
                }
            }

            // Accepting here makes the loaded counts the Original values, so ModiCqDaysData sees
            // only user edits as changes and unedited rows stay Unchanged.
            Tbl.AcceptChanges();
        }
      
        /// <summary>
        /// Writes the MainIds already in the table to temp_id, selects the unit's workers for the
        /// month that have no match there and appends them with DataClass.AppendTable, which takes
        /// new ids from _maxId by reference. Returns the number appended and marks the data changed
        /// when it is above 0.
        /// </summary>
        public int AppendFromJbxx()
        {
            HashSet<int> MainIdSet = new HashSet<int>();
            DbHelp.BEGINTRANSACTION();
            DbHelp.FillMainIdToTemp(Tbl);
            DbHelp.COMMIT();

            // {0} and {1} fill theYear and theMon, {2} the worker subquery, {3} its fields and {4}
            // the temp table; the Left Join with t.id Is Null keeps only workers not yet in the
            // table.
            string fmtStr = "Select {0} As theYear,{1} As theMon,j.id As MainId ,{3} From {2} Left Join {4} As t On j.id=t.id  Where t.id Is Null";
            string dwSql = JbxxDataClass.GetJbxxDataSql(currentYear,currentMonth,currentYear,currentMonth,bxInit.Dw.CurrentDwCode,false);
            dwSql = string.Format(dwSql, "j.kqbh,j.xm,dwCode");
            string insSql = string.Format(fmtStr, currentYear, currentMonth, dwSql, "j.kqbh As bh,j.xm,dwCode", "temp_id");
            Console.WriteLine(insSql);
            DataTable chkTb = DbHelp.FillTable_Sqlite(insSql);


            string[] jbxxFields = DataClass.GetTbFieldList(chkTb).ToArray();
            int k = DataClass.AppendTable(chkTb, Tbl, jbxxFields, "MainId", MainIdSet, ref _maxId);
            if (k > 0) DataChangeYn = true;

            return k;
        }

        public override int SaveData_Sqlite()
        {
            int k = 0;

            // Views 0 and 1 use the base save; view 2 writes the master and detail tables itself
            // and returns 0.
            if (ShowIndex < 2)
            {
                k = base.SaveData_Sqlite();
            }
            else
            {
                DbHelp.BEGINTRANSACTION();
                SaveCqDays();
                DbHelp.COMMIT();
            }

            DataChangeYn = false;

            return k;
        }

        //保存出勤天数
        public void SaveCqDays()
        {
            // Runs deletions first, walking backward because AcceptChanges on a deleted row
            // removes it from Rows and would shift later indexes. It then inserts added rows with
            // their detail counts and updates modified rows code by code. AcceptChanges after each
            // row makes its current values the new Original, so a repeated save writes nothing
            // more.
            List<string> fdList = new List<string>();
            foreach (KeyValuePair<short, KqXiangMuStruct> kqPair in bxInit.KqXiangMuDict)
            {
                string fdName = "kq" + kqPair.Key.ToString();
                fdList.Add(fdName);
            }

            SQLiteCommand insertCmd = new SQLiteCommand();
            insertCmd.Connection = bxInit.HrConn;
            //先做删除操作
            for (int i = Tbl.Rows.Count - 1; i >= 0; i--)
            {
                DataRow OneRow = Tbl.Rows[i];
                string insSql = "";
                if (OneRow.RowState == DataRowState.Deleted)
                {
                    // A deleted row has only its Original version.
                    string id = OneRow[IdName, DataRowVersion.Original].ToString();
                    insSql = "Delete From kq_Mon_CqDays Where id=" + id;
                    insertCmd.CommandText = insSql;
                    insertCmd.ExecuteNonQuery();

                    insertCmd.CommandText = "Delete From kq_cqDays_Data Where kqId=@kqId";
                    insertCmd.Parameters.AddWithValue("@kqId", id);
                    insertCmd.ExecuteNonQuery();
                    // Clearing the parameter keeps it off the later text commands that reuse this
                    // command object.
                    insertCmd.Parameters.Clear();

                    OneRow.AcceptChanges();
                }
            }

            for (int i = 0; i < Tbl.Rows.Count; i++)
            {
                DataRow OneRow = Tbl.Rows[i];
                string insSql = "";
                if (OneRow.RowState == DataRowState.Added)
                {
                    insSql = "Insert Into kq_Mon_CqDays (id,MainId,theYear,theMon,cqDays) Values (";
                    // The master row takes currentYear and currentMonth, not values from the row.
                    insSql = insSql + OneRow["id"].ToString() + "," + OneRow["MainId"].ToString() + "," + currentYear.ToString() + "," + currentMonth.ToString();
                    insSql = insSql + "," + DataClass.GetIntValue(OneRow["cqDays"]).ToString() + ")";
                    insertCmd.CommandText = insSql;
                    insertCmd.ExecuteNonQuery();

                    //插入从表数据
                    AddCqDaysData(OneRow,insertCmd);

                    OneRow.AcceptChanges();
                }
                else if (OneRow.RowState == DataRowState.Modified)
                {
                    string id = OneRow["id"].ToString();
                    insSql = "Update kq_Mon_CqDays Set cqDays=" + DataClass.GetIntValue(OneRow["cqDays"]).ToString();
                    insSql = insSql + " Where id=" + id.ToString();
                    insertCmd.CommandText = insSql;
                    insertCmd.ExecuteNonQuery();

                    //更新从表数据
                    foreach (string fdName in fdList)
                    {
                        ModiCqDaysData(insertCmd, OneRow, fdName);
                    }

                    OneRow.AcceptChanges();
                }
            }

            insertCmd.Dispose();
        }


        //增加出勤从表数据
        void AddCqDaysData(DataRow row, SQLiteCommand cmd)
        {
            // Inserts one detail row per dictionary code whose value is above 0; null and 0 leave
            // no row, which matches ModiCqDaysData treating 0 as no row.
            string kqId = row["id"].ToString();
            
            foreach (short kqCode in bxInit.KqXiangMuDict.Keys)
            {
                string fdName = "kq" + kqCode.ToString();
                if (row[fdName]!=DBNull.Value)
                {
                    int cell = DataClass.GetIntValue(row[fdName]);
                    if (cell > 0)
                    {
                        string insSql = "Insert Into kq_cqDays_Data (kqId,kqCode,days) Values (" + kqId + "," + kqCode.ToString() + "," + cell.ToString() + ")";
                        cmd.CommandText = insSql;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }


        //修改从表数据
        void ModiCqDaysData(SQLiteCommand cmd, DataRow row,string fd)
        {
            // Compares the Original and Current value of one kq column: 2 to 3 updates, 2 to 0
            // deletes and 0 to 4 inserts, while equal values run no SQL. The row must have an
            // Original version, which modified rows do.
            string sql = "";
            string rowId = row["id"].ToString();
            // "kq12" gives the code "12".
            string kqCode = fd.Replace("kq", "");
            int oldValue = DataClass.GetIntValue(row[fd, DataRowVersion.Original]);
            int value = DataClass.GetIntValue(row[fd, DataRowVersion.Current]);

            if (oldValue > 0 && value > 0 && oldValue != value)
            {
                //有数据，并且有变化修改
                sql = "Update kq_cqDays_Data Set days={0} Where kqId={1} And kqCode={2}";
                sql = string.Format(sql, value, rowId, kqCode);
                
            }
            else if (oldValue > 0 && value == 0)
            {
                //期初有记录，现时为0删除
                sql = "Delete From kq_cqDays_Data Where  kqId={0} And kqCode={1}";
                sql = string.Format(sql, rowId, kqCode);
            }
            else if (oldValue == 0 && value > 0)
            {
                //期初没有记录，现时大于0新增
                sql = "Insert Into kq_cqDays_Data (kqId,kqCode,days) Values (" + rowId + "," + kqCode.ToString() + "," + value.ToString() + ")";
            }

            if (sql != "")
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// 计算考勤工时,一个人和所有人
        /// </summary>
        public void MakeCqTimeSum()
        {
            foreach (DataRowView drv in dView)
            {
                MakeOneCqTime(drv);
            }
        }

        /// <summary>
        /// Each dayTimes value is divided by 60, rounded to one decimal, then multiplied by 60 and
        /// rounded, so each day snaps to a multiple of 6. For example 50 becomes 0.8 and then 48,
        /// and 95 becomes 1.6 and then 96; the snapped values are summed into cqTimeSum.
        /// </summary>
        public void MakeOneCqTime(DataRowView drv)
        {
            int qiu = 0;
            string dayFd = "";
            for (int i = 1; i <= 31; i++)
            {
                dayFd = "dayTimes" + i.ToString();
                decimal tmp = System.Math.Round(DataClass.GetDecimalValue(drv[dayFd]) / 60, 1, MidpointRounding.AwayFromZero);
                tmp = System.Math.Round(tmp * 60, 0, MidpointRounding.AwayFromZero);
                qiu = qiu + DataClass.GetIntValue(tmp);
            }
            drv["cqTimeSum"] = qiu;
        }


        /// <summary>
        /// 计算所有人
        /// </summary>
        public void MakeAllCqDays()
        {
            foreach (DataRowView drv in dView)
            {
                MakeOneCqDays(drv);
            }
        }
        
        /// <summary>
        /// Counts the days 1 to 31 whose dayLb code is in KqXiangMuDict with cqLb 1; unknown codes
        /// count nothing.
        /// </summary>
        public void MakeOneCqDays(DataRowView drv)
        {
            int qiu = 0;
          
            string dayFd = "";
            short lb = 0;
            for (int i = 1; i <= 31; i++)
            {
                dayFd = "dayLb" + i.ToString();
                lb = DataClass.GetShortValue(drv[dayFd]);
                KqXiangMuStruct xiangmu = new KqXiangMuStruct();
                if (bxInit.KqXiangMuDict.TryGetValue(lb, out xiangmu))
                {
                    if (xiangmu.cqLb == 1)
                    {
                        qiu++;
                    }
                }
            }
            drv["cqDays"] = qiu;
        }
        

        /// <summary>
        /// 生成考勤天数
        /// </summary>
        public void ReportAllCq()
        {
            // After the message the method goes on, and the loop below does nothing on an empty
            // view.
            if (dView.Count == 0)
            {
                commonClass.ShowOkBox("当前没有人员，无法生成出勤天数!");
            }

            //读取所有所在年月的考勤数据
            string sql = DataClass.GetDwJbxxSql(bxInit.Dw.CurrentDwCode, currentYear, currentMonth,"");
            sql = string.Format(sql, "j.kqbh,j.xm,dwCode");

            string dataSQL = "Select m.* From kq_Mon_Data As m Inner Join {2} On (m.MainId=j.id And m.theYear={0} And m.theMon={1})";
            dataSQL = string.Format(dataSQL, currentYear, currentMonth, sql);

            DataTable monTb = DbHelp.FillTable_Sqlite(dataSQL);
            // Setting this key throws if a MainId appears twice for the month; it lets each
            // person's row be found with Rows.Find.
            monTb.PrimaryKey = new DataColumn[] { monTb.Columns["MainId"] };

            DataRow FindRow = null;
            int mainId = 0;
            foreach (DataRowView drv in dView)
            {
                mainId = DataClass.GetIntValue(drv["MainId"]);
                // People without a kq_Mon_Data row keep their kq counts, but cqDays is still
                // recomputed from them.
                FindRow = monTb.Rows.Find(mainId);
                if(FindRow!=null)
                {
                    ReportOneCq(drv, FindRow);
                }
                //计算出勤天数
                MakeOneReportCq(drv);
            }

            KqlbChangeYn = false;
        }


        /// <summary>
        /// Clears every kq column and kq0, then counts each day's dayLb code into its kq column.
        /// Example with MaxDays 3 and codes 3, 3, 5: kq3 becomes 2 and kq5 becomes 1. Every code
        /// met needs a column, and code 0 lands in kq0.
        /// </summary>
        public void ReportOneCq(DataRowView drv, DataRow FindRow)
        {
            foreach (KeyValuePair<short, KqXiangMuStruct> kqPair in bxInit.KqXiangMuDict)
            {
                string fdName = "kq" + kqPair.Key.ToString();
                // Only non-null cells are written, so rows already empty are not marked modified.
                if(drv[fdName]!=DBNull.Value)
                {
                    drv[fdName] = DBNull.Value;
                }
            }

            if (drv["kq0"] != DBNull.Value)
            {
                drv["kq0"] = DBNull.Value;
            }

            for (int i = 1; i <= MaxDays; i++)
            {
                string fdName1 = "dayLb" + i.ToString();
                short lb = DataClass.GetShortValue(FindRow[fdName1]);
                string fdName2 = "kq" + lb.ToString();
                int k = DataClass.GetIntValue(drv[fdName2]);
                k++;
                drv[fdName2] = k;
            }

        }

        /// <summary>
        /// Sums the kq columns of codes whose cqLb is 1: kq3 of 20 with cqLb 1 and kq5 of 2 with
        /// another cqLb gives 20.
        /// </summary>
        public void MakeOneReportCq(DataRowView drv)
        {
            int qiu = 0;
            foreach(KeyValuePair<short, KqXiangMuStruct> kqPair in bxInit.KqXiangMuDict)
            {
                string fdName = "kq" + kqPair.Key.ToString();
                if(kqPair.Value.cqLb==1)
                {
                    qiu = qiu + DataClass.GetIntValue(drv[fdName]);
                }
            }
            drv["cqDays"] = qiu;
        }


        /// <summary>
        /// 填充考勤类别Combobox
        /// </summary>
        public void FillKqLbCombox(ComboBox combo1)
        {
            // The combo binds to the dictionary's pairs, showing Value and returning Key as the
            // selected value.
            Dictionary<short, string> dict = KqData.GetKqXiangMuDict(); //结果已经做了排除
            BindingSource bind = new BindingSource();
            bind.DataSource = dict;
            combo1.DataSource = bind;

            combo1.ValueMember = "Key";
            combo1.DisplayMember = "Value";
        }

    }
}
