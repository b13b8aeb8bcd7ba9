/*
 * Runs the program's OleDb data layer against the test database: saving rows through
 * PrintReportSet, DbHelp's scalar and non-query helpers and its temp_id table, a rolled-back
 * transaction, and Jet SQL forms such as #date# literals, IIf, UPDATE with a JOIN and
 * TRANSFORM/PIVOT. The last test writes an .xls file through its own OleDb connection and reads it
 * back through DbExcelClass. The OleDb types come through the aldero extern alias, so the tests
 * use the same OleDb classes the program is built against. Tests share tables, and several empty
 * the tables they count before using them.
 */
extern alias aldero;
using System;
using System.Collections.Generic;
using System.Data;
using OleDbCommand = aldero::System.Data.OleDb.OleDbCommand;
using OleDbConnection = aldero::System.Data.OleDb.OleDbConnection;
using OleDbDataAdapter = aldero::System.Data.OleDb.OleDbDataAdapter;
using OleDbTransaction = aldero::System.Data.OleDb.OleDbTransaction;
using OleDbType = aldero::System.Data.OleDb.OleDbType;
using System.IO;
using Aldero;
using Aldero.BaseData;
using Xunit;

namespace Aldero.Tests
{
    /// <summary>
    /// The program's OleDb code (dataClass, DbHelp, BxBaseClass) on the SQLite database, and Excel.
    /// </summary>
    public class OleDbTests
    {
        public OleDbTests()
        {
            // xUnit creates a new instance for each test, so the database is started before every
            // test.
            TestDb.Start();
        }

        [Fact]
        public void SaveDataAddsChangesAndDeletesRows()
        {
            // The form name "OleDbTestForm" keys the rows; the check query further down selects on
            // FormName with the same value.
            PrintReportSet set = new PrintReportSet("OleDbTestForm");
            set.AddNew();
            set.Tbl.Rows[0]["ReportName"] = "a";
            set.Tbl.Rows[0]["ReportFileName"] = "a.xml";
            set.AddNew();
            set.Tbl.Rows[1]["ReportName"] = "b";
            set.Tbl.Rows[1]["ReportFileName"] = "b.xml";
            // SaveData returns the number of rows it wrote: two added rows give 2.
            Assert.Equal(2, set.SaveData());

            // A fresh set reloads from the database, so the count and an id of type int show that
            // both rows were stored and given ids.
            set = new PrintReportSet("OleDbTestForm");
            Assert.Equal(2, set.Tbl.Rows.Count);
            Assert.IsType<int>(set.Tbl.Rows[0]["id"]);
            set.Tbl.Rows[0]["ReportName"] = "a2";
            // One row is changed and the other deleted before a single SaveData, so update and
            // delete run together; afterwards only "a2" may be left.
            set.Tbl.Rows[1].Delete();
            set.SaveData();

            DataTable tbl = dataClass.FillTable("Select ReportName From PrintReportFiles Where FormName='OleDbTestForm'");
            Assert.Equal(1, tbl.Rows.Count);
            Assert.Equal("a2", tbl.Rows[0]["ReportName"]);
        }

        [Fact]
        public void DbHelpScalarNonQueryAndTempIds()
        {
            DataTable ids = new DataTable();
            ids.Columns.Add("id", typeof(int));
            // The null id is skipped, so of 5, null and 7 only two rows reach temp_id and the
            // count is 2.
            ids.Rows.Add(5); ids.Rows.Add(DBNull.Value); ids.Rows.Add(7);
            DbHelp.FillTempIdTable(ids, "id");
            Assert.Equal(2, DbHelp.ExecuteScalar("Select Count(*) From temp_id"));
            // A query that returns no row gives null from ExecuteScalar.
            Assert.Null(DbHelp.ExecuteScalar("Select id From temp_id Where id=99"));
            // ExecuteNonQuery returns null on success and a non-null value when the statement
            // fails, as the missing table on the next line shows.
            Assert.Null(DbHelp.ExecuteNonQuery("Delete * From temp_id Where id=5"));
            Assert.NotNull(DbHelp.ExecuteNonQuery("Delete * From NoSuchTable"));
            // After 5 is deleted, 7 is the only id left, so Top 1 in descending order gives 7.
            Assert.Equal(7, DbHelp.ExecuteScalar("Select Top 1 id From temp_id Order By id Desc"));
            // the same rows through HrConn, the SQLite path
            Assert.Equal(1L, DbHelp.ExecuteScalar_Sqlite("Select Count(*) From temp_id"));
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            DbHelp.ClearTempIdTable();
            // The insert runs inside a transaction on the program's shared connection. A count of
            // 0 after Rollback also relies on ClearTempIdTable having emptied the table first.
            OleDbTransaction tran = bxInit.conn.BeginTransaction();
            OleDbCommand cmd = new OleDbCommand("Insert Into temp_id (id) Values (1)", bxInit.conn);
            cmd.Transaction = tran;
            cmd.ExecuteNonQuery();
            tran.Rollback();
            Assert.Equal(0, DbHelp.ExecuteScalar("Select Count(*) From temp_id"));
        }

        [Fact]
        public void JetConstructsGiveJetResults()
        {
            // Both literal forms must parse to March 2024: 2024*100+3 = 202403.
            Assert.Equal(202403, Convert.ToInt32(DbHelp.ExecuteScalar("Select Year(#2024-03-05#)*100+Month(#2024/3/5 0:00:00#)")));
            // In Jet, + joins two strings, so CStr(12)+'a' gives "12a" rather than a sum.
            Assert.Equal("12a", DbHelp.ExecuteScalar("Select CStr(12)+'a'"));
            Assert.Equal(3, Convert.ToInt32(DbHelp.ExecuteScalar("Select Len(LCase('ABC'))")));
            Assert.Equal(1, Convert.ToInt32(DbHelp.ExecuteScalar("Select IIf(IsNull(Null),1,0)")));
            // / divides without truncating: 10/4 is 2.5, not 2.
            Assert.Equal(2.5, Convert.ToDouble(DbHelp.ExecuteScalar("Select 10/4")));
            // The -- here is not a comment: 10 minus -5 gives 15.
            Assert.Equal(15, Convert.ToInt32(DbHelp.ExecuteScalar("Select 10--5")));
            // = on text ignores case, and True/False are Jet's
            dataClass.SetSysSetBool("OnlyZaiZhi", true);
            Assert.True((bool)DbHelp.ExecuteScalar("Select boolValue From SysSet Where field='ONLYZAIZHI' And boolValue=True"));
            // The setting is turned back off and read back through GetSysSetBool, which checks the
            // round trip and leaves it off for the other tests.
            dataClass.SetSysSetBool("OnlyZaiZhi", false);
            Assert.False(dataClass.GetSysSetBool("OnlyZaiZhi"));
            // a date written by a parameter compares with a #date# literal
            DbHelp.ExecuteNonQuery("Delete * From kqHolidayData");
            // OleDb parameters are bound by position, so the values are added in the order of the
            // ? marks: id, then date.
            OleDbCommand cmd = new OleDbCommand("Insert Into kqHolidayData (id,HolidayStartDate) Values (?,?)", bxInit.conn);
            cmd.Parameters.AddWithValue("?", 1);
            cmd.Parameters.AddWithValue("?", new DateTime(2024, 5, 1));
            cmd.ExecuteNonQuery();
            // A DateTime written through a parameter must match the #2024-05-01# literal. The next
            // assertion checks that the column is read back as DateTime and not as text.
            Assert.Equal(1, DbHelp.ExecuteScalar("Select Count(*) From kqHolidayData Where HolidayStartDate=#2024-05-01#"));
            Assert.IsType<DateTime>(dataClass.FillTable("Select HolidayStartDate From kqHolidayData").Rows[0]["HolidayStartDate"]);
        }

        [Fact]
        public void UpdateJoinAndPivot()
        {
            DbHelp.ExecuteNonQuery("Delete * From temp_Jnbz_Mon");
            // The rows hold (id, month) pairs (1,1), (1,2) and (2,2). temp_id holds only 2, so the
            // join below updates one row and exactly one row ends with theMon=12.
            DbHelp.ExecuteNonQuery("Insert Into temp_Jnbz_Mon (id,theYear,theMon) Values (1,2024,1)");
            DbHelp.ExecuteNonQuery("Insert Into temp_Jnbz_Mon (id,theYear,theMon) Values (1,2024,2)");
            DbHelp.ExecuteNonQuery("Insert Into temp_Jnbz_Mon (id,theYear,theMon) Values (2,2024,2)");
            DbHelp.ClearTempIdTable();
            DbHelp.ExecuteNonQuery("Insert Into temp_id (id) Values (2)");
            Assert.Null(DbHelp.ExecuteNonQuery("Update temp_Jnbz_Mon As m Inner Join temp_id As t On m.id=t.id Set m.theMon=12"));
            Assert.Equal(1, DbHelp.ExecuteScalar("Select Count(*) From temp_Jnbz_Mon Where theMon=12"));
            // The crosstab makes one row per id and one column per distinct month named 'm'+month.
            // Here that gives two rows and the columns m1, m2 and m12.
            DataTable p = dataClass.FillTable("TRANSFORM Count(theYear) As n Select id From temp_Jnbz_Mon Group By id Pivot 'm'+Cstr(theMon)");
            Assert.Equal(2, p.Rows.Count);
            Assert.True(p.Columns.Contains("m1") && p.Columns.Contains("m2") && p.Columns.Contains("m12"));
        }

        [Fact]
        public void ExcelExportStatementsReadBackByImportQuery()
        {
            string file = Path.Combine(TestDb.Folder, "round.xls");
            // The Jet 4.0 provider with Excel 8.0 writes an .xls workbook, and HDR=YES treats the
            // first row as column names.
            OleDbConnection excel = new OleDbConnection("Provider=Microsoft.jet.oledb.4.0;Extended Properties='Excel 8.0;HDR=YES;IMEX=2';Data Source=" + file + ";");
            excel.Open();
            // Create Table makes a sheet named Sheet1 with a header row; the import reads it back
            // as [Sheet1$].
            new OleDbCommand("Create Table Sheet1 (xm text(10),sfzhm text(18),gz double,rq datetime)", excel).ExecuteNonQuery();
            OleDbCommand cmd = new OleDbCommand("Insert Into Sheet1(xm,sfzhm,gz,rq) Values (?,?,?,?)", excel);
            cmd.Parameters.AddWithValue("?", "张三");
            cmd.Parameters.AddWithValue("?", "110101199001011234");
            cmd.Parameters.AddWithValue("?", 1234.5);
            // The date parameter is typed explicitly as OleDbType.Date.
            cmd.Parameters.AddWithValue("?", new DateTime(2024, 1, 2)).OleDbType = OleDbType.Date;
            cmd.ExecuteNonQuery();
            excel.Close();

            // DbExcelClass supplies, through Conn, the connection the program's import uses for
            // the file named in ExcelFileName.
            DbExcelClass db = new DbExcelClass();
            db.ExcelFileName = file;
            OleDbDataAdapter dap = new OleDbDataAdapter("Select * From [Sheet1$]", db.Conn);
            DataTable t = new DataTable();
            // FillSchema runs before Fill, so the table gets the sheet's column types before the
            // row is loaded.
            dap.FillSchema(t, SchemaType.Mapped);
            dap.Fill(t);
            Assert.Equal(1, t.Rows.Count);
            Assert.Equal("张三", t.Rows[0]["xm"].ToString());
            // The 18-character ID number must come back as exactly the same text.
            Assert.Equal("110101199001011234", t.Rows[0]["sfzhm"].ToString());
            Assert.Equal("1234.5", t.Rows[0]["gz"].ToString());
        }
    }
}
