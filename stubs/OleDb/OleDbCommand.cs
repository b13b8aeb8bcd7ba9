// Replaces the Jet OLE DB provider for this program on Mono: runs Jet SQL on SQLite (translated
// at execution, so the program's SQL stays as written) or on an Excel workbook.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public override string CommandText { get; set; }
        public new OleDbConnection Connection { get; set; }
        /// <summary>Kept for the program's sake only: SQLite runs every command in the connection's transaction.</summary>
        public new OleDbTransaction Transaction { get; set; }
        public new OleDbParameterCollection Parameters { get { return parameters; } }

        public override int ExecuteNonQuery()
        {
            if (Connection != null && Connection.Excel != null) return Connection.Excel.Execute(CommandText, parameters);
            using (SQLiteCommand cmd = Translate()) return cmd.ExecuteNonQuery();
        }

        /// <summary>The first column of the first row, typed as the reader types it; null when there is no row.</summary>
        public override object ExecuteScalar()
        {
            using (OleDbDataReader r = ExecuteReader()) return r.Read() ? r.GetValue(0) : null;
        }

        public new OleDbDataReader ExecuteReader() { return (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default); }

        /// <summary>Runs the whole query even for SchemaOnly: expression columns are typed from their values.</summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if (Connection != null && Connection.Excel != null) return Connection.Excel.Select(CommandText);
            using (SQLiteCommand cmd = Translate())
            using (SQLiteDataReader r = cmd.ExecuteReader())
                return OleDbDataReader.Load(r, cmd.CommandText, (behavior & CommandBehavior.KeyInfo) != 0 ? cmd.Connection : null);
        }

        /// <summary>The SQLite command for CommandText, with the parameters bound as @p0, @p1, ...</summary>
        SQLiteCommand Translate()
        {
            SQLiteConnection db = OleDbConnection.Require(Connection);
            string sql = JetSql.Translate(CommandText, query =>
            {
                var values = new List<object>();
                using (SQLiteCommand cmd = Bind(new SQLiteCommand(query, db)))
                using (SQLiteDataReader r = cmd.ExecuteReader())
                    while (r.Read()) values.Add(r.GetValue(0));
                return values;
            });
            return Bind(new SQLiteCommand(sql, db));
        }

        SQLiteCommand Bind(SQLiteCommand cmd)
        {
            for (int i = 0; i < parameters.Count; i++) cmd.Parameters.AddWithValue("@p" + i, parameters[i].SqliteValue);
            return cmd;
        }

        protected override DbConnection DbConnection { get { return Connection; } set { Connection = (OleDbConnection)value; } }
        protected override DbTransaction DbTransaction { get { return Transaction; } set { Transaction = (OleDbTransaction)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter("", (object)null); }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get { return CommandType.Text; } set { } }
        public override bool DesignTimeVisible { get; set; }
        /// <summary>None: DataAdapter.Update then uses ExecuteNonQuery and its affected-row count.</summary>
        public override UpdateRowSource UpdatedRowSource { get { return UpdateRowSource.None; } set { } }
        public override void Cancel() { }
        public override void Prepare() { }
    }
}
