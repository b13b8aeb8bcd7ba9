/*
 * Holds raw attendance punches and the static helpers that feed grid-backed DataTables and their
 * saving. KqOriginalDataClass is one punch, and its MyCompare orders punches by person and then by
 * time. KqData adds blank rows with rising ids and deletes the rows selected in an exGrid. It
 * builds Insert and Update SQL text from a DataRow. SetSaveFieldType fills three parallel lists
 * (field names, type codes, count), which GetInsertSql and GetUpdateSql then read by the same
 * index. The remaining methods build lookup dictionaries of attendance item codes from bxInit or
 * from the SQLite table kqXiangMu.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using ObvoTra;


namespace Aldero
{
    /// <summary>
    /// One raw punch: person bh, time kqDate, and rq, an integer day key that
    /// KqClass.GetDateTimeFromRq converts back to a date; bcId is filled in later by KqRecordClass.
    /// </summary>
    class KqOriginalDataClass
    {
        public string bh;
        public string xm;
        public string dw;
        public DateTime kqDate;
        public int bcId;
        public int rq;

        /// <summary>
        /// Compares bh first and breaks ties by kqDate, so a sort with it groups each person's
        /// punches together in time order; KqRecordClass.init relies on that order.
        /// </summary>
        public static int MyCompare(KqOriginalDataClass data1, KqOriginalDataClass data2)
        {
            int cw = data1.bh.CompareTo(data2.bh);
            if (cw == 0) cw = data1.kqDate.CompareTo(data2.kqDate);
            return cw;
        }
    }
    class KqData
    {
        /// <summary>
        /// MaxId is passed by ref, so the caller's counter moves with each row: with MaxId 5 and
        /// AddNum 2 the new ids are 6 and 7, and MaxId ends at 7.
        /// </summary>
        public static void AddNew(DataTable tbl, ref int MaxId, exGrid exGrid1, int AddNum = 1)//添加空行
        {
            for (int i = 0; i < AddNum; i++)
            {
                DataRowView dr = tbl.DefaultView.AddNew();
                MaxId += 1;
                dr["id"] = MaxId;
                // EndEdit commits the pending DataRowView into the table; the grid's RowCount is
                // then raised by AddNum to match the view.
                dr.EndEdit();
            }
            exGrid1.RowCount += AddNum;
        }
        /// <summary>
        /// Grid row i is taken to be DefaultView row i. When idDict is given, the id of each
        /// deleted row is also removed from that set.
        /// </summary>
        public static void DeleteRows(DataTable tbl, exGrid exGrid1,HashSet<int> idDict=null)//删除行
        {
            bool saveYn = idDict != null;
            exGrid1.Enabled = false;
            // Walks from the last row down, so deleting a row does not shift the indexes of rows
            // still to be visited.
            for (int i = exGrid1.RowCount - 1; i >= 0; i--)
            {
                if (exGrid1.Rows[i].Selected)
                {
                    if (saveYn)//记录删除的相关id
                    {
                        int rowId = (int)tbl.DefaultView[i]["id"];
                        idDict.Remove(rowId);
                    }
                    exGrid1.RowCount--;
                    tbl.DefaultView[i].Delete();
                }
            }
            exGrid1.Enabled = true;
        }


        /// <summary>
        /// 设置保存字段的类型(0=string,1=数值,2=日期,3=bool)
        /// </summary>
        /// <param name="tbl">要解析的表</param>
        /// <param name="FieldDict">字段集合(null时为所有字段)</param>
        /// <param name="colCount">字段数量(out)</param>
        /// <param name="colTypeLst">类型集合(out)</param>
        /// <param name="FieldNames">字段名集合(out)</param>
        public static void SetSaveFieldType(DataTable tbl, HashSet<String> FieldDict, ref int colCount
            , List<int> colTypeLst, List<string> FieldNames)
        {
            // colCount is incremented and the lists are appended to, never reset, so the caller
            // should pass 0 and empty lists. Any column type other than string, DateTime or bool,
            // such as int or decimal, gets code 1.
            int cnt = tbl.Columns.Count;
            for (int i = 0; i < cnt; i++)
            {
                DataColumn Fd = tbl.Columns[i];
                if (FieldDict == null || FieldDict.Contains(Fd.ColumnName))
                {
                    colCount += 1;
                    FieldNames.Add(Fd.ColumnName);
                    if (Fd.DataType == typeof(string))
                    {
                        colTypeLst.Add(0);
                    }
                    else if (Fd.DataType == typeof(DateTime))
                    {
                        colTypeLst.Add(2);
                    }
                    else if (Fd.DataType == typeof(System.Boolean))
                    {
                        colTypeLst.Add(3);
                    }
                    else
                    {
                        colTypeLst.Add(1);
                    }
                }
            }
        }

        /// <summary>
        /// 获取保存的插入(InsertSql)的语句
        /// </summary>
        public static string GetInsertSql(int colCount, DataRow row, List<int> colTypeLst, List<string> FieldNames, string tblName)
        {
            // Null columns are left out of both the column list and the value list. Strings are
            // quoted with embedded quotes doubled, dates are wrapped in # using their ToString
            // text, and other values are written as plain text. For example, id 3 and name O'Neil
            // give Insert Into t ([id],[name]) Values (3,'O''Neil').
            string SqlStr = "Insert Into " + tblName + " (";
            string ValueStr = " (";
            for (int i = 0; i < colCount; i++)
            {
                if (row[FieldNames[i]] != DBNull.Value)
                {
                    string valueStr = row[FieldNames[i]].ToString();
                    if (colTypeLst[i] == 0) valueStr = "'" + valueStr.Replace("'", "''") + "'";
                    else if (colTypeLst[i] == 2) valueStr = "#" + valueStr + "#";
                    SqlStr += "[" + FieldNames[i] + "],";
                    ValueStr += valueStr + ",";
                }
            }
            // Drops the trailing comma left by the loop.
            SqlStr = SqlStr.Substring(0, SqlStr.Length - 1);
            ValueStr = ValueStr.Substring(0, ValueStr.Length - 1);

            SqlStr = SqlStr + ") Values " + ValueStr + ")";
            return SqlStr;
        }

        /// <summary>
        /// 获取保存的修改(UpdateSql)的语句
        /// </summary>
        public static string GetUpdateSql(int colCount, DataRow row, List<int> colTypeLst, List<string> FieldNames, string idName, string tblName)
        {
            // Returns only the Set part, with no Where clause. The idName column is skipped. A
            // null value is always written as =null, but a non-null value is written only when its
            // text differs from the row's Original version.
            string SqlStr = "Update " + tblName + " Set  ";
            for (int i = 0; i < colCount; i++)
            {
                if (FieldNames[i] != idName)
                {
                    if (row[FieldNames[i]] == DBNull.Value)
                    {
                        SqlStr += "[" + FieldNames[i] + "]=null,";
                    }
                    else
                    {
                        string valueStr = row[FieldNames[i]].ToString();
                        // Reading DataRowVersion.Original needs the row to carry an original
                        // version, as rows loaded from the database and then edited do.
                        if (row[FieldNames[i], System.Data.DataRowVersion.Original].ToString() != valueStr)
                        {
                            if (colTypeLst[i] == 0) valueStr = "'" + valueStr.Replace("'", "''") + "'";
                            else if (colTypeLst[i] == 2) valueStr = row[FieldNames[i]] == DBNull.Value ? "null" : "#" + valueStr + "#";
                            else if (colTypeLst[i] == 1) valueStr = row[FieldNames[i]] == DBNull.Value ? "0" : valueStr;
                            else if (colTypeLst[i] == 3) valueStr = row[FieldNames[i]] == DBNull.Value ? "false" : valueStr;
                            SqlStr += "[" + FieldNames[i] + "]=" + valueStr + ",";
                        }
                    }
                }
            }
            // Drops the trailing comma after the last assignment.
            SqlStr = SqlStr.Substring(0, SqlStr.Length - 1);
            return SqlStr;
        }

        /// <summary>
        /// Key 0 maps to an empty text ahead of the real items, so callers get a blank choice. If
        /// bxInit.KqXiangMuDict also holds key 0, Add throws.
        /// </summary>
        public static Dictionary<short, string> GetKqXiangMuDict()
        {
            Dictionary<short, string> dict = new Dictionary<short, string>();
            dict.Add(0, "");
            foreach (short kqCode in bxInit.KqXiangMuDict.Keys)
            {
                dict.Add(kqCode, bxInit.KqXiangMuDict[kqCode].ShowTxt);
            }
            return dict;
        }
        public static Dictionary<short, KqXiangMuStruct> GetKqXiangMuAllDict()
        {
            Dictionary<short, KqXiangMuStruct> dict = new Dictionary<short, KqXiangMuStruct>();
            // Only rows with VisibleYn true are read. The Color column is read as an integer ARGB
            // value, and a repeated kqCode would make dict.Add throw.
            DataTable tbl = DbHelp.FillTable_Sqlite("Select kqName,kqCode,cqLb,ShowTxt,Color From kqXiangMu  Where VisibleYn=true Order By kqCode");
            foreach (DataRowView row in tbl.DefaultView)
            {
                short kqCode = Convert.ToInt16(row["kqCode"]);
                KqXiangMuStruct xiangMu = new KqXiangMuStruct();
                xiangMu.kqCode = Convert.ToInt16(row["kqCode"]);
                xiangMu.kqName = row["kqName"].ToString();
                xiangMu.ShowTxt = row["ShowTxt"].ToString();
                xiangMu.cqLb = Convert.ToInt16(row["cqLb"]);
                xiangMu.kqColor = Color.FromArgb(DataClass.GetIntValue(row["Color"]));
                dict.Add(xiangMu.kqCode, xiangMu);
            }
            return dict;
        }
        public static Dictionary<short, string> GetQingJiaDict()
        {
            Dictionary<short, string> dict = new Dictionary<short, string>();
            // Keeps only the items whose qingjiayn flag is true, after a 0 to empty entry.
            DataTable tbl = DbHelp.FillTable_Sqlite("Select kqName,kqCode From kqXiangMu  Where qingjiayn Order By kqCode");
            dict.Add(0, "");
            foreach (DataRowView row in tbl.DefaultView)
            {
                short kqCode = Convert.ToInt16(row["kqCode"]);
                dict.Add(kqCode, row["kqName"].ToString());
            }
            return dict;
        }
    }
}
