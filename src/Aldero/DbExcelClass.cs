/*
 * Holds an OLE DB connection to an Excel workbook and rebuilds it whenever ExcelFileName is
 * assigned. The connection is created here but not opened.
 */
using System.Data.OleDb;
using System.IO;


namespace Aldero
{
    class DbExcelClass
    {
        private OleDbConnection _conn;
        private string _connStr;
        private string _excelFileName;
        public OleDbConnection Conn
        {
            get
            {
                return _conn;
            }
        }
        public string ConnStr
        {
            get
            {
                return _connStr;
            }
        }

        public string ExcelFileName
        {
            get
            {
                return _excelFileName;
            }
            set
            {
                _excelFileName = value;
                if (File.Exists(_excelFileName))
                {
                    // Jet 4.0 with Excel 8.0 reads .xls workbooks. HDR=YES takes the first row as
                    // column names, and IMEX=1 reads mixed-type columns as text.
                    _connStr = "provider=Microsoft.jet.oledb.4.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
                    _connStr = string.Format(_connStr, _excelFileName);
                    _conn = new OleDbConnection(_connStr);
                }
                else
                {
                    // A path that does not exist clears both the string and the connection, so
                    // Conn stays null until an existing file is set.
                    _connStr = "";
                    _conn = null;
                }
            }
        }
    }
}
