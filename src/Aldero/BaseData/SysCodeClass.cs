/*
 * Loads code, content and field values from sysData into three parallel lists. Entry i of each
 * list belongs to the same row. One constructor reads every row in the order the provider returns
 * them. The other reads only one field's rows, optionally narrowed by a raw SQL condition, and
 * orders them by code. RowCount is the row count that Lists and Cvs iterate over when they pair
 * codes with contents. ExistField is a static count query that needs no instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using ListCombo = ObvoTra.exGrid.ListCombo;

namespace Aldero.BaseData
{
    internal class SysCodeClass
    {
        public SysCodeClass()
        {
            string sql = "select code,content,field from sysData ";
            OleDbDataReader myReader = dataClass.GetDataReader(sql);

            while (myReader.Read())
            {

                // GetInt32 and GetString throw when code is not an integer or when content or
                // field is null.
                _codes.Add(myReader.GetInt32(0));
                _values.Add(myReader.GetString(1));
                _fields.Add(myReader.GetString(2));
                _RowCount += 1;
            }
            myReader.Close();
            myReader.Dispose();
        }
        public SysCodeClass(string FieldName,string whereCode)
        {
            // The name is lower-cased before matching. A non-empty whereCode is appended verbatim
            // after And. For example, "Sex" with "code<3" yields where field='sex'  And code<3
            // Order By code.
            FieldName = FieldName.ToLower();
            string sql = "select code,content,field from sysData where field='" + EscapeSql(FieldName)+"' "+ (whereCode==""?"":" And "+whereCode) + " Order By code";
            OleDbDataReader myReader = dataClass.GetDataReader(sql);

            while (myReader.Read())
            {

                _codes.Add(myReader.GetInt32(0));
                _values.Add(myReader.GetString(1));
                _fields.Add(myReader.GetString(2));
                _RowCount += 1;
            }
            myReader.Close();
            myReader.Dispose();
        }
        ~SysCodeClass()
        {
            _codes = null;
            _values = null;
        }
        List<int> _codes = new List<int>();
        /// <summary>
        /// Each getter copies the list into a new array on every call.
        /// </summary>
        public int[] codes { get { return _codes.ToArray(); } }
        List<string> _values = new List<string>();
        public string[] values { get { return _values.ToArray(); } }
        List<string> _fields = new List<string>();
        public string[] fields { get { return _fields.ToArray(); } }
        public ListCombo[] Lists
        {
            get
            {
                // Item i pairs the code and content read from the same row, with the code passed
                // as text.
                ListCombo[] items = new ListCombo[RowCount];
                for (int i = 0; i < RowCount; i++)
                {
                    items[i] = new ListCombo(codes[i].ToString(), values[i]);
                }
                return items;
            }
        }
        public List<ObvoTra.exGrid.CodesValues> Cvs
        {
            get
            {
                List<ObvoTra.exGrid.CodesValues> cvs = new List<ObvoTra.exGrid.CodesValues>();

                for (int i = 0; i < RowCount; i++)
                {
                    // CodesValues receives the code as an int, unlike Lists.
                    cvs.Add(new ObvoTra.exGrid.CodesValues(codes[i], values[i]));
                }
                return cvs;
            }
        }
        private int _RowCount = 0;
        public int RowCount { get { return _RowCount; } }
        /// <summary>
        /// Matches FieldName as given, without the lower-casing that the filtered constructor
        /// applies.
        /// </summary>
        public static bool ExistField(string FieldName)
        {
            string sql = "select Count(*) as cc from sysData where field='" + EscapeSql(FieldName) + "'";
            int c = dataClass.GetIntValue(DbHelp.ExecuteScalar(sql));
            return c > 0;
        }
        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted SQL literal, so O'Neil becomes
        /// O''Neil. Null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
