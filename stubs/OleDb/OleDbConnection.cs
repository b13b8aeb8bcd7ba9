// Replaces the Jet OLE DB provider for this program on Mono: a database file opens as SQLite
// (one shared SQLiteConnection per file), an "Excel 8.0" workbook opens through NPOI.
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        static readonly Dictionary<string, SQLiteConnection> shared = new Dictionary<string, SQLiteConnection>();
        string connectionString = "", path = "";
        bool excelFile;
        internal JetExcel Excel;   // the open workbook, for an Excel connection

        static OleDbConnection()
        {
            JetSql.RegisterFunctions();
        }

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        /// <summary>The shared, open SQLite connection for a database file; every OleDbConnection on it uses it.</summary>
        public static SQLiteConnection GetSqlite(string fileName)
        {
            string file = FullPath(fileName);
            lock (shared)
            {
                SQLiteConnection c;
                if (!shared.TryGetValue(file, out c))
                {
                    c = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = file, Pooling = false }.ConnectionString);
                    shared.Add(file, c);
                }
                if (c.State != ConnectionState.Open) c.Open();
                return c;
            }
        }

        static string FullPath(string fileName)
        {
            if (Path.DirectorySeparatorChar == '/') fileName = fileName.Replace('\\', '/');
            return Path.GetFullPath(fileName);
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                var b = new DbConnectionStringBuilder { ConnectionString = value ?? "" };
                object v;
                path = b.TryGetValue("Data Source", out v) && v.ToString().Trim() != "" ? FullPath(v.ToString().Trim()) : "";
                excelFile = b.TryGetValue("Extended Properties", out v) && v.ToString().IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0;
                connectionString = value ?? "";
            }
        }

        /// <summary>The shared SQLite connection of this file, or null for Excel or before the first Open.</summary>
        internal SQLiteConnection Sqlite
        {
            get
            {
                SQLiteConnection c = null;
                lock (shared) if (!excelFile) shared.TryGetValue(path, out c);
                return c;
            }
        }

        public override ConnectionState State
        {
            get
            {
                bool open = excelFile ? Excel != null : Sqlite != null && Sqlite.State == ConnectionState.Open;
                return open ? ConnectionState.Open : ConnectionState.Closed;
            }
        }

        public override void Open()
        {
            // Opening a connection that is already open does nothing here, whereas the public
            // OleDbConnection throws InvalidOperationException.
            if (excelFile) { if (Excel == null) Excel = new JetExcel(path); }
            else GetSqlite(path);
        }

        /// <summary>Really closes the shared SQLite connection (so the file can be copied); Open reopens it.</summary>
        public override void Close()
        {
            // Closing one connection closes the SQLite connection shared by every OleDbConnection
            // on the same file, so all of them then report Closed. In the public class, each
            // connection closes only itself.
            if (excelFile)
            {
                if (Excel != null) Excel.Save();
                Excel = null;
            }
            else if (Sqlite != null) Sqlite.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public new OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(this, Require(this).BeginTransaction());
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return BeginTransaction(); }
        protected override DbCommand CreateDbCommand() { return new OleDbCommand(null, this); }

        /// <summary>The SQLite connection, which must be open as Jet requires.</summary>
        internal static SQLiteConnection Require(OleDbConnection c)
        {
            if (c == null || c.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            return c.Sqlite;
        }

        public override string Database { get { return ""; } }
        public override string DataSource { get { return path; } }
        /// <summary>
        /// Gives the SQLite library version here, not the version that the Jet provider reports.
        /// </summary>
        public override string ServerVersion { get { return SQLiteConnection.SQLiteVersion; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        readonly OleDbConnection connection;
        readonly SQLiteTransaction tran;

        internal OleDbTransaction(OleDbConnection connection, SQLiteTransaction tran)
        {
            this.connection = connection;
            this.tran = tran;
        }

        public override void Commit() { tran.Commit(); }
        public override void Rollback() { tran.Rollback(); }
        public override IsolationLevel IsolationLevel { get { return tran.IsolationLevel; } }
        protected override DbConnection DbConnection { get { return connection; } }

        protected override void Dispose(bool disposing)
        {
            if (disposing) tran.Dispose();
            base.Dispose(disposing);
        }
    }
}
