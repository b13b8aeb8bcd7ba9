/*
 * Loads, checks, imports and saves the staff rows of the jbxx table, which all go through one
 * DataTable (Tbl/_tbl) and its adapter dap. LoadData fills the table for a department code and
 * builds AllSfzDict from the people not loaded, and CheckData reads that dictionary, so LoadData
 * has to run before SaveData. Excel import matches sheet headers to fields and rows by sfzhm, and
 * turns lookup texts into codes, so that imported people end up as added or modified rows.
 * SaveData first removes deleted people together with their linked records, then inserts
 * department links and new rows in one transaction, then writes the edited rows. Grid helpers fill
 * pinyin, sex and birth date on the selected rows, and the static GetJbxxDataSql overloads build a
 * filtered person subquery.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Data;
using System.Data.OleDb;

namespace Aldero.BaseData
{
    class JbxxDataClass : BxBaseClass
    {
        /// <summary>
        /// Department code given to the last LoadData call; in non-batch mode SaveNewDwCode links
        /// each new person to it.
        /// </summary>
        private int old_dwCode;

        /// <summary>
        /// When true, import keeps each row's own dwCode, CheckData requires a department,
        /// SaveNewDwCode uses the row's dwCode, deletion skips the related-data tables, and
        /// SpecialComboxCols offers only departments without children.
        /// </summary>
        public bool BatchYn = false;               //批量增加人员用
        /// <summary>
        /// Appended verbatim after " And " in LoadData's WHERE clause; the empty string adds no
        /// condition.
        /// </summary>
        public string OtherSql { get { return _OtherSql; } set { _OtherSql = value;  } }

        private Dictionary<string, string> AllSfzDict;        //所有人员身份证信息，用来判断那些身份证是已经存在的
        /// <summary>
        /// When true, LoadData keeps only rows with statue=1; the constructor reads the value from
        /// the system settings, and SetOnlyZaiZhi writes it back.
        /// </summary>
        public bool OnlyZaiZhi { get; set; }
        private string _OtherSql = "";

        public JbxxDataClass()
        {
            _TableName = "jbxx";

            string sCmdString = "";
            // The condition 1<>1 matches no row, so this query only supplies the columns, plus an
            // extra dwCode column that LoadData later fills from the department join.
            sCmdString = "Select *,0 As dwCode From jbxx Where 1<>1 Order by shx";
            string[] SelectFields = { "grbh","xm","xb","sfzhm","statue","ygxs","rylb","zylb","shx","cssj","gzsj","zjsj","jssj","scjfsj","danganhao","pinyin",
"gsyn","gsjdjb","lxdh","bz","zc","gwgz","mz","yhzh","shenFen","zhuanye","whcd","jtzz","hyzk","hkxz","zzmm","byyx","email","sbgrbh","pic","ztbh","kqbh"
                                   };

            string[] ChiNames = { "id","grbh","xm","xb","sfzhm","statue","ygxs","rylb","zylb","shx","cssj","gzsj","zjsj","jssj","scjfsj","danganhao","pinyin",
"gsyn","gsjdjb","lxdh","bz","zc","gwgz","mz","yhzh","shenFen","zhuanye","whcd","jtzz","hyzk","hkxz","zzmm","byyx","email","sbgrbh","pic","ztbh","kqbh"
                               };
            InitTbl(sCmdString, "id", SelectFields, ChiNames, new string[] { "id" });

            //为加速导入数据
            NullFields = new string[] { "xm", "sfzhm" };
            RepeatFields = new Dictionary<string, string>();
            RepeatFields.Add("sfzhm", "身份证号码");

            // The extra column is retyped to short, the same key type SpecialComboxCols uses for
            // department codes.
            Tbl.Columns["dwCode"].DataType = typeof(short);

            //只显示在职
            OnlyZaiZhi = dataClass.GetSysSetBool("OnlyZaiZhi");
        }

        /// <summary>
        /// Builds a query that joins jbxx to the department subquery on id=MainId, adds the
        /// optional status and OtherSql filters, and refills the table. It then rebuilds the
        /// duplicate-ID dictionary, resets MaxId and records dwCode for later saves.
        /// </summary>
        public void LoadData(int dwCode)
        {
            string sCmdString = "";
            string sSql = dataClass.GetDwFatherCodeFilter(dwCode);
            sCmdString = "Select j.*,d.dwCode From jbxx As j Inner Join ({0}) As d On j.id=d.MainId Where 1=1";
            // The subquery from GetDwSql replaces {0}, so the join only keeps people that the
            // subquery links to this department code.
            string subSql = dataClass.GetDwSql(dwCode, 3000, 12);
            sCmdString = string.Format(sCmdString, subSql);

            if (OnlyZaiZhi)
                sCmdString += " And statue=1";

            if (OtherSql != "")
                sCmdString = sCmdString + " And " + OtherSql;

            dap.SelectCommand.CommandText = sCmdString;
            // Clearing first makes a reload replace the earlier rows instead of adding to them.
            _tbl.Rows.Clear();
            dap.Fill(_tbl);
            // dwCode comes from the joined subquery; it is made writable so that import and
            // editing can assign a department.
            _tbl.Columns["dwCode"].ReadOnly = false;

            // This has to follow Fill, because FillAllSfzDict leaves out exactly the ids that are
            // now in the table.
            FillAllSfzDict();

            MaxId = GetMaxId();

            old_dwCode = dwCode;
            // The table has just been loaded, so it counts as unchanged.
            DataChangeYn = false;
        }

        /// <summary>
        /// Persists the setting and updates the property; the current rows stay as they are until
        /// the next LoadData.
        /// </summary>
        public void SetOnlyZaiZhi(bool yn)
        {
            dataClass.SetSysSetBool("OnlyZaiZhi", yn);
            OnlyZaiZhi = yn;
        }

        /// <summary>
        /// Collects the ID numbers of staff who are not in the loaded table. CheckData uses it to
        /// reject numbers that already exist elsewhere in the database. People without an sfzhm
        /// share the empty-string key, and a number held twice keeps the last name.
        /// </summary>
        public void FillAllSfzDict()
        {
            HashSet<int> OldId = new HashSet<int>();
            if(Tbl.Rows.Count>0)
            {
                foreach(DataRow dr in Tbl.Rows)
                {
                    OldId.Add(dataClass.GetIntValue(dr["id"]));
                }
            }

            string sCmdString = "Select id,sfzhm,xm From jbxx";
            DataTable tmpTbl = dataClass.FillTable(sCmdString);
            AllSfzDict = new Dictionary<string, string>();
            if(tmpTbl.Rows.Count>0)
            {
                int j;
                foreach(DataRow dr in tmpTbl.Rows)
                {
                    j = dataClass.GetIntValue(dr["id"]);
                    if(!OldId.Contains(j))
                        AllSfzDict[dr["sfzhm"].ToString()] = dr["xm"].ToString();
                }
            }
        }

        //--------------------------以下为批量导入代码----------------------------        

        public int ImportFromExcel(string excelFileName,Dictionary<string,string> ColTitleNameDict,bool OverWriteYn)
        {
            // Opens the workbook through DbExcelClass, reads the whole Sheet1 into a table and
            // passes it to AddDataFromTable. Returns the number of new people added, or 0 when
            // there is no connection or an exception is caught before that count comes back.
            int i = 0;
            DbExcelClass dbClass = new DbExcelClass();
            dbClass.ExcelFileName = excelFileName;
            if (dbClass.Conn != null)
            {
                // Only the worksheet named Sheet1 is read; the first sheet row acts as the column
                // headers.
                string sCmdString = "Select * From [Sheet1$]";
                OleDbDataAdapter dap = null;
                try
                {
                    dap = new OleDbDataAdapter(sCmdString, dbClass.Conn);

                    if (dap != null)
                    {
                        DataTable excelTb = new DataTable();
                        // FillSchema runs before Fill so that the sheet columns get their mapped
                        // types before the data is read.
                        dap.FillSchema(excelTb, SchemaType.Mapped);
                        dap.Fill(excelTb);
                        dap.Dispose();
                        dap = null;

                        i = AddDataFromTable(excelTb, ColTitleNameDict,OverWriteYn);
                    }
                }
                catch (Exception ec)
                {
                    // Any failure while reading or importing is reported in a message box and not
                    // rethrown, so the caller only sees a return value of 0.
                    MessageBox.Show("发生错误,未能导入数据,错误描述:" + ec.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return i;
        }

        /// <summary>
        /// Links one sheet header to its jbxx field and that field's column type, which
        /// AppendExcelRow uses to pick a conversion.
        /// </summary>
        struct TitleNameStruct
        {
            public string TitleName;
            public string FieldName;
            public Type ColType;
            public TitleNameStruct(string _titleName,string _fieldName,Type _colType)
            {
                TitleName = _titleName;
                FieldName = _fieldName;
                ColType = _colType;
            }
        }

        /// <summary>
        /// Merges sheet rows into Tbl, keyed by ID number. Rows whose sfzhm is already in the table
        /// are overwritten when OverWriteYn is set and otherwise reported. New numbers get a fresh
        /// id from MaxId. The returned count covers only newly added rows, not overwritten ones.
        /// </summary>
        private int AddDataFromTable(DataTable excelTb,Dictionary<string,string> ColTitleNameDict,bool OverWriteYn)
        {
            string idTitleName = null;//身份证表格列名
            string xmTitleName = null;//姓名表格列名

            List<TitleNameStruct> TitleNames = new List<TitleNameStruct>();
            string tmpColName;
            // Only headers that appear as keys in ColTitleNameDict are imported; other sheet
            // columns are ignored.
            foreach (DataColumn dc in excelTb.Columns)
            {
                tmpColName = dc.ColumnName;
                if (ColTitleNameDict.ContainsKey(tmpColName))
                {
                    TitleNames.Add(new TitleNameStruct(tmpColName,ColTitleNameDict[tmpColName],Tbl.Columns[ColTitleNameDict[tmpColName]].DataType));
                    if(ColTitleNameDict[tmpColName]=="sfzhm") idTitleName = tmpColName;
                    if (ColTitleNameDict[tmpColName] == "xm") xmTitleName = tmpColName;
                }
            }

            List<string> ErrColl = new List<string>();

            int j=0;

            // Without both the ID-number column and the name column no row can be matched, so
            // nothing is imported.
            if (xmTitleName != null && idTitleName != null)//至少需要提供2个能匹配的列名
            {
                //首先，建立一个指针辞典。方便快速查询是否已经添加了此条记录
                Dictionary<string, int> IndexDict = new Dictionary<string, int>();
                for (int i = 0; i < Tbl.Rows.Count; i++)
                {
                    DataRow tmpRow = Tbl.Rows[i];
                    // Rows without an sfzhm stay out of the index; when a number occurs twice, the
                    // first row index is kept.
                    if (tmpRow["sfzhm"] != DBNull.Value)
                    {
                        string sfzhm = tmpRow["sfzhm"].ToString();
                        if (!IndexDict.ContainsKey(sfzhm))
                        {
                            IndexDict.Add(sfzhm, i);
                        }
                    }
                }

                //必须要改进效率，否则数据库只要有几千条或上万条记录，需要花很久时间导入，所以必须建的直接查找的辞典
                Dictionary<string, Dictionary<string, int>> AllSysDatas = GetJbxxSysDatas();

                //记录从那一行开始是新记录
                int allOldRowIndex = Tbl.Rows.Count;

                //导入数据
                for (int i = 0; i < excelTb.Rows.Count; i++)
                {
                    DataRow excelRow = excelTb.Rows[i];
                    DataRow importRow = null;

                    // Sheet row i is shown as row i+2 in messages, because sheet row 1 holds the
                    // headers and data starts on row 2.
                    if (excelRow[idTitleName] != DBNull.Value && excelRow[xmTitleName] != DBNull.Value)
                    {
                        string sfzhm = excelRow[idTitleName].ToString();
                        string xm = excelRow[xmTitleName].ToString();

                        // This also catches a number repeated within the sheet, since each new
                        // number is added to IndexDict: a second sheet row with the same sfzhm
                        // overwrites the first one or is reported.
                        if (IndexDict.ContainsKey(sfzhm))//当身份证存在时            
                        {
                            if (OverWriteYn)//覆盖原记录                                
                            {
                                // Overwriting edits the loaded row in place, so it becomes a
                                // modified row for SaveData rather than an added one.
                                importRow = Tbl.Rows[IndexDict[sfzhm]];
                            }
                            else//为导入记录
                            {
                                ErrColl.Add("身份证号码:" + sfzhm + ",姓名:"+xm+",身份证号码在库中已经存在,未能导入!");
                            }
                        }
                        else//当身份证号码不存在，加入新记录
                        {
                            // The new row's id is taken from MaxId, which LoadData set and which
                            // grows by one for each added row.
                            importRow = Tbl.NewRow();
                            MaxId += 1;
                            importRow["id"] = MaxId;
                            Tbl.Rows.Add(importRow);
                            // New rows are appended after the loaded ones, so the index is the old
                            // row count plus the number of rows added so far. For example, with 5
                            // loaded rows the third new person sits at index 5+2=7.
                            IndexDict.Add(sfzhm,allOldRowIndex+j);
                            j++;
                        }

                        //--添加表格行到人员表
                        AppendExcelRow(importRow, excelRow, TitleNames, AllSysDatas, ErrColl, i + 2);
                    }
                    else
                        ErrColl.Add("第" + (i + 2).ToString() + "行,姓名或身份证号码为空,未导入!");
                }
            }
            else
            {
                // The error form below still runs, with an empty list, and the method returns 0.
                MessageBox.Show("表格不包含 身份证号码 或 姓名 列,无法导入!","提示",MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            // Collects skipped rows, duplicate numbers and invalid values from all rows into one
            // error list.
            commonClass.ShowErrForm(ErrColl);
            return j;
        }

        //添加一行excel数据到最终表
        private void AppendExcelRow(DataRow theRow, DataRow excelRow, List<TitleNameStruct> FieldNames, Dictionary<string,Dictionary<string,int>> SysDatas, List<string> ErrColl,int rowIndex)
        {
            // The row is null when an existing number was found and overwriting is off; that case
            // was already reported, so nothing is copied.
            if (theRow != null)
            {
                // ErrInfo starts equal to tmpStr, and each bad field lengthens it, so comparing
                // the two at the end tells whether this row had any error.
                string ErrInfo = "第" + rowIndex.ToString() + "行存在错误:";
                string tmpStr = "第" + rowIndex.ToString() + "行存在错误:";

                if (!BatchYn)//按部门导入人员
                {
                    // Outside batch mode every imported person goes to the department currently
                    // selected in bxInit.Dw, whatever a dwcode column in the sheet contains.
                    theRow["dwCode"] = bxInit.Dw.CurrentDwCode;
                }

                foreach (TitleNameStruct tns in FieldNames)
                {
                    // Empty sheet cells are skipped, so an overwritten row keeps its old value for
                    // that field.
                    if (excelRow[tns.TitleName] != DBNull.Value)
                    {
                        try
                        {
                            // Fields that have a lookup list store the code of the matching text;
                            // text that is not in the list leaves the field unchanged and marks
                            // the row as having an error.
                            if (SysDatas.ContainsKey(tns.FieldName))//是GridCombox类型
                            {
                                string tmpSr = excelRow[tns.TitleName].ToString();
                                if (SysDatas[tns.FieldName].ContainsKey(tmpSr))
                                {
                                    theRow[tns.FieldName] = SysDatas[tns.FieldName][tmpSr];
                                }
                                else
                                {
                                    ErrInfo += "  " + tns.TitleName + " 值不合法.";
                                }
                            }
                            else
                            {
                                // The conversion follows the jbxx column type. Column types not
                                // listed here are not copied at all.
                                if (tns.ColType == typeof(string))
                                {
                                    theRow[tns.FieldName] = excelRow[tns.TitleName];
                                }
                                else if (tns.ColType == typeof(Int16) || tns.ColType == typeof(Int32))
                                {
                                    theRow[tns.FieldName] = dataClass.GetIntValue(excelRow[tns.TitleName].ToString());
                                }
                                else if (tns.ColType == typeof(float) || tns.ColType == typeof(double) || tns.ColType == typeof(decimal))
                                {
                                    theRow[tns.FieldName] = dataClass.GetDecimalValue(excelRow[tns.TitleName].ToString());
                                }
                                else if (tns.ColType == typeof(DateTime))
                                {
                                    theRow[tns.FieldName] = Convert.ToDateTime(excelRow[tns.TitleName].ToString());
                                }
                                else if (tns.ColType == typeof(bool))
                                {
                                    theRow[tns.FieldName] = Convert.ToBoolean(excelRow[tns.TitleName].ToString());
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // A value that cannot be converted, for example a date cell that does
                            // not parse, only adds an error for this field; the other fields of
                            // the row are still imported.
                            ErrInfo += "  " + tns.TitleName + " 值不合法.";
                        }
                    }
                }
                if (tmpStr != ErrInfo)
                {
                    ErrColl.Add(ErrInfo);
                }
            }
        }

        //获取人员信息的数据和对应关系
        private Dictionary<string, Dictionary<string, int>> GetJbxxSysDatas()
        {
            // Builds text-to-code lookups for import, keyed by field name: the sysData option
            // lists of the jbxx fields that have ShowListYn set, plus department names under
            // "dwcode" and work-status names under "ztbh".
            Dictionary<string, Dictionary<string, int>> SysDatas = new Dictionary<string, Dictionary<string, int>>();
            //FieldSet有关的系统参数表
            string sCmdString = "Select s.field,s.code,s.content From sysData as s Inner Join FieldSet As f On s.field=f.FieldName Where f.tableName='jbxx' And f.ShowListYn=true Order By s.field,s.code";
            DataTable tmpSysData = dataClass.FillTable(sCmdString);
            string field = "";
            Dictionary<string, int> tmpDict = new Dictionary<string, int>();
            // The rows are ordered by field, so a new inner dictionary starts each time the field
            // name changes and each field's options end up together.
            foreach (DataRow dr in tmpSysData.Rows)
            {
                string tmpField = dr["field"].ToString();
                if (tmpField != field)
                {
                    tmpDict = new Dictionary<string, int>();
                    field = tmpField;
                    SysDatas.Add(tmpField, tmpDict);
                }
                string tmpContent = dr["content"].ToString();
                // When a text appears twice in a field, the first code (the lowest, given the
                // ordering) is the one kept.
                if (!tmpDict.ContainsKey(tmpContent))
                {
                    tmpDict.Add(tmpContent, dataClass.GetIntValue(dr["code"]));
                }
            }


            //部门信息表
            sCmdString = "Select dwCode,dwName From dwInfo Where Not HaveChildYn";
            // Only departments without child departments can be named in a sheet; when two share a
            // name, the first code read is kept.
            DataTable tmpDw = dataClass.FillTable(sCmdString);
            Dictionary<string, int> dwcodeDict = new Dictionary<string, int>();
            foreach (DataRow dr in tmpDw.Rows)
            {
                string tmpName = dr["dwName"].ToString();
                if (!dwcodeDict.ContainsKey(tmpName))
                {
                    dwcodeDict.Add(tmpName, dataClass.GetIntValue(dr["dwCode"]));
                }
            }
            SysDatas.Add("dwcode", dwcodeDict);
            
            //工作异动名称
            sCmdString = "Select * From gzztMc";
            // A status name maps to the gzztMc id, which is the value stored in the ztbh field.
            DataTable tmpZt = dataClass.FillTable(sCmdString);
            Dictionary<string, int> ztDict = new Dictionary<string, int>();
            foreach (DataRow dr in tmpZt.Rows)
            {
                string tmpContent = dr["ztmc"].ToString();
                if (!ztDict.ContainsKey(tmpContent))
                {
                    ztDict.Add(tmpContent, dataClass.GetIntValue(dr["id"]));
                }
            }
            SysDatas.Add("ztbh", ztDict);

            return SysDatas;
        }

        private bool CheckExcelData()
        {
            return true;
        }
        //--------------------部门、状态等列的串串；配置，不能删去----------------        
        public Dictionary<string, Dictionary<short, string>> SpecialComboxCols()
        {
            // Returns code-to-name lists for the ztbh and dwcode columns, with short keys so they
            // match the short dwCode column. Unlike the import lookups, these are keyed by code,
            // and Add is used, so every id and dwCode must be unique.
            Dictionary<short, string> tmpDict = new Dictionary<short, string>();
            Dictionary<string, Dictionary<short, string>> DwDict = new Dictionary<string, Dictionary<short, string>>();

            string sCmdString = "Select * From gzztMc";
            DataTable gzztTbl = dataClass.FillTable(sCmdString);
            foreach (DataRow dr in gzztTbl.Rows)
            {
                tmpDict.Add(Convert.ToInt16(dr["id"]), dr["ztmc"].ToString());
            }
            DwDict.Add("ztbh", tmpDict);
            gzztTbl.Dispose();

            //部门名称
            if (!BatchYn)
            {
                // Outside batch mode every department can be displayed; in batch mode the list is
                // limited to departments without children, the same set that import accepts.
                sCmdString = "Select dwCode,dwName From dwInfo";
            }
            else
            {
                sCmdString = "Select dwCode,dwName From dwInfo Where Not HaveChildYn";
            }
            DataTable dwTbl = dataClass.FillTable(sCmdString);

            Dictionary<short, string> tmpDict2 = new Dictionary<short, string>();
            foreach (DataRow dr in dwTbl.Rows)
            {
                tmpDict2.Add(Convert.ToInt16(dr["dwCode"]), dr["dwName"].ToString());
            }
            DwDict.Add("dwcode", tmpDict2);

            return DwDict;
        }
        //-------------------------------------------------------------------

        public override int SaveData()
        {
            // Validates first and returns 0 when CheckData fails. Deletions are saved by
            // UpdateDeleteRow in their own transaction, then new people and their department links
            // are saved in a second one, and the edited rows are written last. The result counts
            // inserted plus updated rows.
            int i = 0;
            if (CheckData())
            {
                // Deletions go first; if the user declines to delete related data, the rows are
                // restored and no longer count as deleted.
                UpdateDeleteRow(dap, _tbl);
                SetAddRowId();

                OleDbTransaction myTran;
                // Department links and new jbxx rows share this transaction, so a failed insert
                // also drops the links.
                myTran = bxInit.conn.BeginTransaction();
                try
                {
                    //首先记录每个人的部门号
                    SaveNewDwCode(myTran);

                    // SaveNewDwCode has already read this same set of added rows; dap.Update below
                    // changes their state, so the links have to be written first.
                    DataRow[] drs = _tbl.Select(null, null, DataViewRowState.Added);

                    dap.InsertCommand.Transaction = myTran;
                    i = dap.Update(drs);

                    myTran.Commit();
                }
                catch
                {
                    // A failed insert is rolled back, so the shared connection is left without an
                    // open transaction.
                    myTran.Rollback();
                    throw;
                }

                //接着保存修改后的数据
                DataRow[] drs2 = _tbl.Select(null, null, DataViewRowState.ModifiedCurrent);
                // Edited rows are written after the commit and outside the transaction, using the
                // adapter's update command.
                i = dap.Update(drs2) + i;
                myTran.Dispose();
                // After a save without errors the data counts as unchanged again.
                DataChangeYn = false;
            }

            return i;
        }

        public override bool CheckData()
        {
            // Starts with the base check for required and repeated fields and stops there if it
            // fails. Then checks every added or modified row: an 18-character ID number, a number
            // not held by a person outside the loaded set, a department in batch mode and a
            // status. The error form decides the result.
            bool bYn = CheckRepeatNull();

            //如果有空值，则返回假
            if (bYn)
            {
                List<string> ErrColl = new List<string>();
                //判断身份证号码
                DataRow[] drs = Tbl.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent);
                foreach (DataRow dr in drs)
                {
                    string msg = "";
                    string sfzhm = dr["sfzhm"].ToString().Trim();
                    // The number is trimmed before it is measured, so surrounding spaces do not
                    // count toward the 18 characters.
                    if (sfzhm.Length != 18)
                    {
                        msg = "身份证号码不是18位！ ";
                    }

                    // AllSfzDict only holds people outside the loaded table, so a loaded row
                    // keeping its own number is not reported here.
                    if (AllSfzDict.ContainsKey(sfzhm))
                    {
                        msg = " 身份证号码:{0} 在系统中已经存在!(姓名:{1}) ";
                        msg = string.Format(msg, sfzhm,AllSfzDict[sfzhm]);
                    }

                    // A missing or zero department code counts as empty, but this is only checked
                    // in batch mode, where the department comes from each row.
                    if (BatchYn && ( dataClass.GetIntValue(dr["dwcode"]) == 0))
                    {
                        msg += " 部门名称为空! ";
                    }

                    if (dr["statue"] == DBNull.Value)
                    {
                        msg += " 人员状态为空! ";
                    }

                    if (msg != "")
                    {
                        msg = "姓名:" + dr["xm"].ToString() + "  " + msg;
                        ErrColl.Add(msg);
                    }
                }
                //将错误描述显示出来显示出来
                bYn = commonClass.ShowErrForm(ErrColl);

            }
            return bYn;
        }

        /// <summary>
        /// Inserts one DwCodeId row for each added person, inside the caller's transaction,
        /// covering year 1900 month 1 through year 3000 month 12. The department is old_dwCode in
        /// normal mode and the row's own dwCode in batch mode.
        /// </summary>
        private void SaveNewDwCode(OleDbTransaction tran)
        {
            DataRow[] drs = _tbl.Select(null, null, DataViewRowState.Added);

            OleDbCommand myCom = new OleDbCommand();
            myCom.Connection = bxInit.conn;
            myCom.Transaction = tran;

            foreach (DataRow dr in drs)
            {
                string sCmdString = "Insert Into DwCodeId (MainId,DwCode,StartYear,StartMon,EndYear,EndMon) Values ({0},{1},{2},1,{3},12)";

                if (!BatchYn)
                {//保存人员信息页面中的每个人的部门信息，有效期为1900年1月至3000年12月
                    // The id used here is the one already stored on the new row, so the link
                    // points to the id that dap.Update then inserts.
                    sCmdString = string.Format(sCmdString, dataClass.GetIntValue(dr["id"]), old_dwCode, 1900, 3000);
                }
                else
                {
                    int dwCode = dataClass.GetIntValue(dr["dwCode"]);
                    sCmdString = string.Format(sCmdString, dataClass.GetIntValue(dr["id"]), dwCode.ToString(), 1900, 3000);
                }

                myCom.CommandText = sCmdString;
                myCom.ExecuteNonQuery();
            }
        }

        //由于删除人员，需要把相关联的记录删除掉
        protected override void UpdateDeleteRow(OleDbDataAdapter dap, DataTable _tbl)
        {
            // Handles deleted rows before the adapter deletes them. Outside batch mode it warns
            // about people with linked records and lets the user cancel. It then deletes the
            // linked rows and the people in one transaction.
            DataRow[] drs = null;
            drs = _tbl.Select(null, null, DataViewRowState.Deleted);
            if (drs.Length > 0)
            {
                List<string> ErrColl = new List<string>();
                OleDbCommand myCom = new OleDbCommand();
                myCom.Connection = bxInit.conn;
                //首先检查相关记录
                foreach (DataRow dr in drs)
                {
                    if (!BatchYn)//如果是批量导入人员则不考虑相关资料表
                    {
                        // A deleted row only gives access to its Original version, so the id and
                        // name are read from there.
                        int srcId = dataClass.GetIntValue(dr["id", DataRowVersion.Original]);
                        if (HaveOtherData(srcId,myCom))
                        {
                            //有相关历史数据
                            string errInfo = "姓名:" + dr["xm", DataRowVersion.Original].ToString() + " 存在关联数据,将会删除所有此人关联数据!";
                            ErrColl.Add(errInfo);
                        }
                    }
                }
                //如果检测到有相关记录，则提示用户，让用户选择继续与否。如果没有相关
                bool bYn = true;
                // The dialog only appears when some person has linked data; otherwise the deletion
                // goes ahead without asking.
                if (ErrColl.Count > 0)
                {
                    errListForm tmpForm = new errListForm();
                    tmpForm.ShowErrTxt(ErrColl);                    
                    tmpForm.ShowDialog();
                    bYn = tmpForm.OkYn;
                    tmpForm.Dispose();
                }

                if (bYn)
                {
                    OleDbTransaction myTran;
                    // Linked rows and the jbxx rows are deleted in this one transaction, committed
                    // together.
                    myTran = bxInit.conn.BeginTransaction();
                    myCom.Transaction = myTran;
                    foreach (DataRow dr in drs)
                    {
                        int srcId = dataClass.GetIntValue(dr["id", DataRowVersion.Original]);
                        if (!BatchYn)//根据不同的需要，删去相应的资料
                        {
                            DeleteOtherData(srcId,myCom);
                        }
                        else
                        {
                            //批量删去人员，只需要把该人对应的部门全部删除掉
                            string cmdStr = "Delete From DwCodeId Where MainId=" + srcId.ToString();
                            myCom.CommandText = cmdStr;
                            myCom.ExecuteNonQuery();
                        }
                    }
                    // The adapter's delete command has to join the transaction, because the
                    // connection has a transaction open.
                    dap.DeleteCommand.Transaction = myTran;
                    dap.Update(drs);
                    
                    myTran.Commit();
                    myTran.Dispose();
                }
                else
                {
                    //取消删去此行为
                    foreach (DataRow dr in drs)
                    {
                        // RejectChanges puts each declined row back in its unchanged state, so
                        // SaveData no longer sees it as deleted.
                        dr.RejectChanges();
                    }
                }
                myCom.Dispose();
            }
        }

        //判断删去的记录是否有关联记录
        private bool HaveOtherData(int id,OleDbCommand cmd)
        {
            // Checks the related tables in order and stops at the first one that has a row for
            // this MainId; ExecuteScalar returns null when the query finds no row.
            string cmdStr = "Select Top 1 8888 From {0} Where MainId=" + id.ToString();
            string[] DelTbl = { "gzData", "MonPay", "GrSdsCalcMon", "GrSdsZxkc", "gz_count", "jl", "Jnbz", "kqMonData", "kqPaiBan"};
            bool bYn = false;
            foreach (string tbl in DelTbl)
            {
                string sCmd = string.Format(cmdStr, tbl);
                cmd.CommandText = sCmd;
                object tmpObj = cmd.ExecuteScalar();
                if (tmpObj != null)
                {
                    bYn = true;
                    break;
                }
            }

            return bYn;
        }

        //删去人员的相关资料，如：工资等
        private void DeleteOtherData(int id,OleDbCommand cmd)
        {
            // Deletes the person's rows from the same list of tables that HaveOtherData checks,
            // then the department links, all through the caller's command and its transaction.
            string[] DelTbl = { "gzData", "MonPay", "GrSdsCalcMon", "GrSdsZxkc", "gz_count", "jl", "Jnbz", "kqMonData", "kqPaiBan"};
            string cmdStr = "Delete From {0} Where MainId={1}";

            foreach (string tbl in DelTbl)
            {
                string sCmd = string.Format(cmdStr, tbl, id);
                cmd.CommandText = sCmd;
                cmd.ExecuteNonQuery();
            }
            
            cmdStr = "Delete From DwCodeId Where MainId=" + id.ToString();
            cmd.CommandText = cmdStr;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Replaces the dwcode column with a new, empty Int16 column, so every row loses its
        /// department value. DataTable column lookup ignores case here, so "dwcode" finds the
        /// dwCode column.
        /// </summary>
        public void BindDwCodeColAgain()
        {
            Tbl.Columns.Remove("dwcode");
            DataColumn dc = new DataColumn();
            dc.DataType = typeof(Int16);
            dc.ColumnName = "dwcode";

            Tbl.Columns.Add(dc);
        }

        //根据试用期和在职情况(在职或试用期内)，定义搜索部分。试用期内的不发工资,但是算考勤数据
        public static string GetJbxxDataSql(int qsYear, int qsMon, int zzYear, int zzMon, int dwCode)
        {
            //提取部门号的子集
            string sSql = dataClass.GetDwSql(dwCode, zzYear, zzMon);

            //因为离职月份当月还是要发工资，因为工资是月底发的，所以这者必须加=去号                                        
            string sCmdString = "(Select j.id,{4} From jbxx As j Inner Join ( " + sSql + " ) As d On j.id=d.MainId  Where ((j.statue=1 And (year(j.zjsj)*12+month(j.zjsj)<={2}*12+{3} or Isnull(j.zjsj))) or (j.statue<>1 and (year(j.jssj)*12+month(j.jssj)>={0}*12+{1})))) As j ";

            // Formatting with "{0}" as the fifth argument puts the literal {0} back, so the caller
            // can format the returned text again to insert its own select columns. Months are
            // compared as year*12+month: a zjsj in month 5 of zzYear gives zzYear*12+5, which is
            // within zzYear*12+6 when zzMon is 6.
            sCmdString = string.Format(sCmdString, qsYear, qsMon, zzYear, zzMon,"{0}");

            return sCmdString;
        }
        
        /// <summary>
        /// SQLite：同上；zjsjYn为false时不按转正时间排除试用期人员（考勤要算试用期）
        /// </summary>
        public static string GetJbxxDataSql(int qsYear, int qsMon, int zzYear, int zzMon, int dwCode, bool zjsjYn)
        {
            // Same filter in SQLite syntax: Strftime takes out the year and month, and Cast turns
            // them into integers for the year*12+month comparison.
            string sSql = DataClass.GetDwSql_Sqlite(dwCode, zzYear, zzMon);
            // With zjsjYn false, every person with statue=1 is included, whatever the zjsj date.
            string zjSql = zjsjYn ? " And (Cast(Strftime('%Y',j.zjsj) As Integer)*12+Cast(Strftime('%m',j.zjsj) As Integer)<={2}*12+{3} Or j.zjsj Is Null)" : "";
            string sCmdString = "(Select j.id,{4} From jbxx As j Inner Join ( " + sSql + " ) As d On j.id=d.MainId  Where ((j.statue=1" + zjSql + ") Or (j.statue<>1 And Cast(Strftime('%Y',j.jssj) As Integer)*12+Cast(Strftime('%m',j.jssj) As Integer)>={0}*12+{1}))) As j ";
            return string.Format(sCmdString, qsYear, qsMon, zzYear, zzMon, "{0}");
        }

        //为所有人员选中行生成姓名拼音
        public void MakeXmPinYin(ObvoTra.exGrid exGrid1)
        {
            List<string> ErrColl = new List<string>();
            Dictionary<string, string> pyDict = GetPinYin();
            // Builds each selected person's pinyin one character at a time from the winPy table,
            // joining syllables with single spaces. Characters without an entry are skipped and
            // reported, and the partial result is still stored: if the middle character of a
            // three-character name is missing, the pinyin of the first and third joined by a space
            // is written.
            foreach (DataGridViewRow DvRow in exGrid1.SelectedRows)
            {
                DataRowView drv=DvRow.DataBoundItem as DataRowView;
                if (drv["xm"] != DBNull.Value)
                {
                    string Info = "";
                    string xm = drv["xm"].ToString();
                    string pyStr = "";
                    for (int j = 0; j < xm.Length; j++)
                    {
                        string tmpStr = xm.Substring(j, 1);
                        if (pyDict.ContainsKey(tmpStr))
                        {
                            if (pyStr != "")
                            {
                                pyStr = pyStr +" " + pyDict[tmpStr];
                            }
                            else
                            {
                                pyStr = pyDict[tmpStr];
                            }
                        }
                        else
                        {
                            Info = Info + tmpStr + " 找不到对应拼音 ";
                        }
                    }
                    if (Info != "")
                    {
                        Info = xm + " 在转换拼音时存在如下错误:" + Info;
                        ErrColl.Add(Info);
                    }
                    drv["pinyin"] = pyStr;
                    // EndEdit commits the change to the underlying row, so it shows up as a
                    // modification for SaveData.
                    drv.EndEdit();
                }
            }

            commonClass.ShowErrForm(ErrColl);
        }

        /// <summary>
        /// Maps each character in hz to its py text; when a character appears twice, the first
        /// entry read is kept.
        /// </summary>
        private Dictionary<string, string> GetPinYin()
        {
            string sCmdString = "Select hz,py From winPy";
            Dictionary<string, string> pyDict = new Dictionary<string, string>();
            DataTable tmpTbl = dataClass.FillTable(sCmdString);
            foreach (DataRow dr in tmpTbl.Rows)
            {
                string hz = dr["hz"].ToString();
                if (!pyDict.ContainsKey(hz))
                {
                    pyDict.Add(hz, dr["py"].ToString());
                }
            }
            return pyDict;
        }

        //为所有人员选中行根据身份证生成性别和出生日期
        public void SfzToCsny(ObvoTra.exGrid exGrid1)
        {
            List<string> ErrColl = new List<string>();
            int j=0;
            foreach (DataGridViewRow DvRow in exGrid1.SelectedRows)
            {
                DataRowView drv = DvRow.DataBoundItem as DataRowView;
                string sfzhm = drv["sfzhm"].ToString();

                // Only 18-character numbers are used; shorter or longer ones are passed over
                // without a message and are not counted.
                if (sfzhm.Length == 18)
                {
                    // The 17th character decides sex: an odd digit gives xb=1 and an even digit
                    // gives xb=2. For example, 3%2=1 gives 1. A non-digit that GetIntValue turns
                    // into 0 would count as even.
                    int tmpSex = dataClass.GetIntValue(sfzhm.Substring(16, 1));
                    tmpSex = tmpSex % 2;
                    drv["xb"] = tmpSex == 0 ? 2 : 1;

                    // Characters 7 to 14 are read as year, month and day and joined with dashes,
                    // so the substrings "1990", "02" and "15" become "1990-02-15" before parsing.
                    string tmpCssj = sfzhm.Substring(6, 4) + "-" + sfzhm.Substring(10, 2) + "-" + sfzhm.Substring(12, 2);

                    DateTime tmpDt;
                    // A date that does not parse leaves cssj unchanged, but xb has already been
                    // set above.
                    if (DateTime.TryParse(tmpCssj, out tmpDt))
                    {
                        drv["cssj"] = tmpDt;

                        j++;
                    }
                    else
                    {
                        string errInfo = "姓名:{0},身份证号码:{1}存在错误，无法转换出生日期！";
                        errInfo = string.Format(errInfo,drv["xm"].ToString(),sfzhm);
                        ErrColl.Add(errInfo);
                    }
                    drv.EndEdit();
                }
            }

            //将无法出身的日期错误提示出来
            commonClass.ShowErrForm(ErrColl);

            //提示用户共计有多少人生成了生日
            commonClass.ShowOkBox("共生成 " + j.ToString() + " 人出生日期");
        }

        //查找同音人员
        public void GetSameName()
        {
            // Lists people whose pinyin is longer than one character and is shared with at least
            // one other person. The query sorts by pinyin, so each group arrives together and
            // becomes one message naming every member with their ID number.
            string sCmdString = "Select sfzhm,xm,pinyin From jbxx Where pinyin In (Select pinyin From jbxx Where Len(pinyin)>1  Group By pinyin Having Count(*)>1) Order By pinyin,xm";
            DataTable tmpTbl = dataClass.FillTable(sCmdString);

            if (tmpTbl.Rows.Count > 0)
            {
                List<string> ErrColl = new List<string>();
                string OldPinYin = "";
                string errInfo = "";
                foreach (DataRow dr in tmpTbl.Rows)
                {
                    string pinYin = dr["pinyin"].ToString();
                    // A new pinyin starts a new message, and the message for the previous group is
                    // added to the list first.
                    if (OldPinYin != pinYin)
                    {
                        if (errInfo != "")
                        {
                            ErrColl.Add(errInfo);
                        }
                        OldPinYin = pinYin;
                        errInfo = "拼音:{0},同音人员有：{1}({2})";
                        errInfo = string.Format(errInfo, OldPinYin,dr["xm"].ToString(),dr["sfzhm"].ToString());
                    }
                    else
                    {
                        errInfo = errInfo + " " + dr["xm"].ToString() + "(" + dr["sfzhm"].ToString() + ")";
                    }
                }
                // The last group has no following pinyin to trigger its message, so it is added
                // here.
                if (errInfo != "")
                {
                    ErrColl.Add(errInfo);
                }

                commonClass.ShowErrForm(ErrColl);
            }
            else
            {
                commonClass.ShowOkBox("没找同音重名人员!");
            }
        }
    }
}
