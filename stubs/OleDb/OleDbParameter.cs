// Replaces the Jet OLE DB provider for this program on Mono: positional '?' parameters.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;

namespace System.Data.OleDb
{
    /// <summary>The OleDb types the program names, plus those bxInit.GetDbType needs for its column types (values as in the real enum).</summary>
    public enum OleDbType
    {
        SmallInt = 2, Integer = 3, Single = 4, Double = 5, Date = 7, Boolean = 11, Decimal = 14, VarChar = 200, VarWChar = 202
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter(string name, OleDbType dbType) { ParameterName = name; OleDbType = dbType; }
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }

        /// <summary>
        /// OleDbType and DbType are two separate stored values here, and neither is inferred from
        /// Value. In the public OleDbParameter, setting one updates the other, and a value given
        /// without a type sets both.
        /// </summary>
        public OleDbType OleDbType { get; set; } = OleDbType.VarWChar;
        public override DbType DbType { get; set; } = DbType.String;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; } = true;
        public override string ParameterName { get; set; } = "";
        public override int Size { get; set; }
        public override string SourceColumn { get; set; } = "";
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        /// <summary>
        /// Does nothing in this stub, while the public class lets the type be inferred from Value
        /// again.
        /// </summary>
        public override void ResetDbType() { }

        /// <summary>The value as SQLite stores it: dates as canonical text, Yes/No as 0/1 and never NULL.</summary>
        internal object SqliteValue
        {
            get
            {
                object v = Value;
                if (v == null || v is DBNull) return OleDbType == OleDbType.Boolean ? (object)0L : DBNull.Value;
                if (v is bool b) return b ? 1L : 0L;
                if (v is DateTime d) return d.ToString(JetSql.DateFormat, CultureInfo.InvariantCulture);
                return v;
            }
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public OleDbParameter Add(OleDbParameter value) { items.Add(value); return value; }
        public OleDbParameter AddWithValue(string parameterName, object value) { return Add(new OleDbParameter(parameterName, value)); }
        public new OleDbParameter this[int index] { get { return items[index]; } set { items[index] = value; } }

        public override int Add(object value) { Add((OleDbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override int Count { get { return items.Count; } }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }
        public override void Insert(int index, object value) { items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { items.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }
        public override object SyncRoot { get { return items; } }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = (OleDbParameter)value; }
    }
}
