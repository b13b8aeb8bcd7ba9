// Replaces the Jet OLE DB provider for this program on Mono: a reader over the buffered rows of one
// query, typed as Jet typed them (INTEGER is Int32, SMALLINT Int16, BOOLEAN Boolean, ...).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal sealed class JetColumn
    {
        public string Name, BaseTable = "", BaseColumn = "";
        public Type Type = typeof(string);
        public int Size = -1;
        public bool IsKey, AutoIncrement;
    }

    public sealed class OleDbDataReader : DbDataReader
    {
        readonly JetColumn[] columns;
        readonly List<object[]> rows;
        int current = -1;
        bool closed;

        internal OleDbDataReader(JetColumn[] columns, List<object[]> rows)
        {
            this.columns = columns;
            this.rows = rows;
        }

        /// <summary>Reads all rows of r. With keyDb set (FillSchema), finds the key of a single-table select.</summary>
        internal static OleDbDataReader Load(SQLiteDataReader r, string sql, SQLiteConnection keyDb)
        {
            var cols = new JetColumn[r.FieldCount];
            for (int i = 0; i < cols.Length; i++)
            {
                string decl = r.GetDataTypeName(i) ?? "";
                cols[i] = new JetColumn { Name = r.GetName(i), BaseTable = r.GetTableName(i) ?? "", BaseColumn = r.GetOriginalName(i) ?? "", Type = TypeOf(decl) };
                Match size = Regex.Match(decl, @"\(\s*(\d+)");
                if (cols[i].Type == typeof(string) && size.Success) cols[i].Size = int.Parse(size.Groups[1].Value);
            }
            var rows = new List<object[]>();
            while (r.Read())
            {
                var row = new object[cols.Length];
                for (int i = 0; i < row.Length; i++) row[i] = r.IsDBNull(i) ? DBNull.Value : r.GetValue(i);
                rows.Add(row);
            }
            for (int i = 0; i < cols.Length; i++)
            {
                if (cols[i].Type == null) cols[i].Type = TypeOfValues(rows.Select(row => row[i]));
                foreach (object[] row in rows) row[i] = To(row[i], cols[i].Type);
            }
            if (keyDb != null) FindKey(cols, sql, keyDb);
            return new OleDbDataReader(cols, rows);
        }

        /// <summary>The CLR type for a declared column type; null for an expression (no declared type).</summary>
        static Type TypeOf(string decl)
        {
            string d = decl.ToUpperInvariant();
            if (d == "") return null;
            if (d.Contains("BOOL") || d.StartsWith("BIT")) return typeof(bool);
            if (d.Contains("SMALLINT") || d.Contains("TINYINT")) return typeof(short);
            if (d.Contains("BIGINT")) return typeof(long);
            if (d.Contains("INT")) return typeof(int);
            if (d.Contains("DATE") || d.Contains("TIME")) return typeof(DateTime);
            if (d.Contains("DEC") || d.Contains("NUMERIC") || d.Contains("MONEY") || d.Contains("CURRENCY")) return typeof(decimal);
            if (d.Contains("DOUBLE") || d.Contains("FLOAT") || d.Contains("REAL")) return typeof(double);
            if (d.Contains("BLOB")) return typeof(byte[]);
            return typeof(string);
        }

        /// <summary>An expression's type from its values: whole numbers are Int32 when they fit, mixed numbers Double.</summary>
        static Type TypeOfValues(IEnumerable<object> values)
        {
            var types = values.Where(v => !(v is DBNull)).Select(v => v.GetType()).Distinct().ToList();
            if (types.Count == 0) return typeof(object);
            if (types.All(t => t == typeof(long) || t == typeof(double)))
            {
                if (types.Contains(typeof(double))) return typeof(double);
                return values.All(v => v is DBNull || (long)v >= int.MinValue && (long)v <= int.MaxValue) ? typeof(int) : typeof(long);
            }
            return types.Count == 1 ? types[0] : typeof(object);
        }

        static object To(object v, Type t)
        {
            if (v is DBNull) return t == typeof(bool) ? (object)false : v;   // Jet Yes/No is never NULL
            if (t == typeof(object) || v.GetType() == t) return v;
            if (t == typeof(DateTime) && v is string s) return (object)JetSql.ToDate(s) ?? DBNull.Value;
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Marks the primary key (and AUTOINCREMENT) when the select reads one table and includes its
        /// whole key; joins, unions, groups and DISTINCT get no key.
        /// </summary>
        static void FindKey(JetColumn[] cols, string sql, SQLiteConnection db)
        {
            var tables = cols.Select(c => c.BaseTable).Where(t => t != "").Distinct(StringComparer.OrdinalIgnoreCase).ToList();
            if (tables.Count != 1 || Regex.IsMatch(sql, @"\b(join|union|group\s+by|distinct)\b|\bfrom\s+[^\s,()]+(\s+(as\s+)?\w+)?\s*,", RegexOptions.IgnoreCase))
                return;
            var pk = new List<string>();
            using (var cmd = new SQLiteCommand("PRAGMA table_info(\"" + tables[0].Replace("\"", "\"\"") + "\")", db))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) if (Convert.ToInt32(r["pk"]) > 0) pk.Add((string)r["name"]);
            var keys = cols.Where(c => c.BaseTable.Equals(tables[0], StringComparison.OrdinalIgnoreCase)
                                    && pk.Contains(c.BaseColumn, StringComparer.OrdinalIgnoreCase)).ToList();
            if (pk.Count == 0 || keys.Select(c => c.BaseColumn.ToLowerInvariant()).Distinct().Count() != pk.Count) return;
            string create;
            using (var cmd = new SQLiteCommand("SELECT sql FROM sqlite_master WHERE type='table' AND name=@t COLLATE NOCASE", db))
            {
                cmd.Parameters.AddWithValue("@t", tables[0]);
                create = Convert.ToString(cmd.ExecuteScalar()) ?? "";
            }
            foreach (JetColumn c in keys)
            {
                c.IsKey = true;
                c.AutoIncrement = pk.Count == 1 && Regex.IsMatch(create, @"\bAUTOINCREMENT\b", RegexOptions.IgnoreCase);
            }
        }

        public override DataTable GetSchemaTable()
        {
            var t = new DataTable("SchemaTable");
            t.Columns.Add("ColumnName", typeof(string));
            t.Columns.Add("ColumnOrdinal", typeof(int));
            t.Columns.Add("ColumnSize", typeof(int));
            t.Columns.Add("DataType", typeof(Type));
            t.Columns.Add("AllowDBNull", typeof(bool));
            t.Columns.Add("IsReadOnly", typeof(bool));
            t.Columns.Add("IsUnique", typeof(bool));
            t.Columns.Add("IsKey", typeof(bool));
            t.Columns.Add("IsAutoIncrement", typeof(bool));
            t.Columns.Add("BaseTableName", typeof(string));
            t.Columns.Add("BaseColumnName", typeof(string));
            for (int i = 0; i < columns.Length; i++)
            {
                JetColumn c = columns[i];
                // Here AllowDBNull follows only the key flag, and IsReadOnly and IsUnique are
                // always false, whereas the public reader reports each column's own schema.
                t.Rows.Add(c.Name, i, c.Size, c.Type, !c.IsKey, false, false, c.IsKey, c.AutoIncrement, c.BaseTable, c.BaseColumn);
            }
            return t;
        }

        object[] Row
        {
            get
            {
                if (closed || current < 0 || current >= rows.Count) throw new InvalidOperationException("No current row.");
                return rows[current];
            }
        }

        /// <summary>
        /// A closed reader just returns false here, where the public reader throws
        /// InvalidOperationException.
        /// </summary>
        public override bool Read() { return !closed && ++current < rows.Count; }
        public override void Close() { closed = true; }
        public override bool NextResult() { return false; }
        public override bool IsClosed { get { return closed; } }
        public override bool HasRows { get { return rows.Count > 0; } }
        public override int FieldCount { get { return columns.Length; } }
        public override int Depth { get { return 0; } }
        public override int RecordsAffected { get { return -1; } }
        public override string GetName(int ordinal) { return columns[ordinal].Name; }
        public override int GetOrdinal(string name)
        {
            int i = Array.FindIndex(columns, c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }
        public override Type GetFieldType(int ordinal) { return columns[ordinal].Type; }
        /// <summary>
        /// Gives the CLR type name, such as Int32 or String, where the public OleDbDataReader gives
        /// the provider's type name, such as DBTYPE_I4.
        /// </summary>
        public override string GetDataTypeName(int ordinal) { return columns[ordinal].Type.Name; }
        public override object GetValue(int ordinal) { return Row[ordinal]; }
        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, columns.Length);
            Array.Copy(Row, values, n);
            return n;
        }
        public override bool IsDBNull(int ordinal) { return Row[ordinal] is DBNull; }
        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(Row[ordinal]); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(Row[ordinal]); }
        public override char GetChar(int ordinal) { return Convert.ToChar(Row[ordinal]); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(Row[ordinal]); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(Row[ordinal]); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(Row[ordinal]); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(Row[ordinal]); }
        public override Guid GetGuid(int ordinal) { return (Guid)Row[ordinal]; }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(Row[ordinal]); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(Row[ordinal]); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(Row[ordinal]); }
        public override string GetString(int ordinal) { return (string)Row[ordinal]; }
        /// <summary>
        /// Both chunked reads throw NotSupportedException in this stub, unlike the public reader,
        /// which copies bytes or characters from the field into the buffer.
        /// </summary>
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { throw new NotSupportedException(); }
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { throw new NotSupportedException(); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
    }
}
