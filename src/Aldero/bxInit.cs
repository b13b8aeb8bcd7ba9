using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using System.IO;
using Aldero.BaseData;

namespace Aldero
{
    /// <summary>
    /// 全局变量和程序启动初始化
    /// </summary>
    static class bxInit
    {
        // Folders, each ending with the platform separator.
        public static string MyPath, DataPath, BakPath, GridViewPath, PrintViewPath, ReportViewPath;
        public static string TempalteExcelFileName, TempalteJbxxExcelFileName;

        public static OleDbConnection conn;
        public static SQLiteConnection HrConn;
        public static DwTreeClass Dw;

        public static int CurrentYear = DateTime.Now.Year;
        public static int CurrentMonth = DateTime.Now.Month;
        public static int CurrentEndMonth = 0;
        public static string SortOnFieldName = "";

        public static bool XmFilterYn, XmFilterExcludeYn, XmFilterSortYn;
        public static string XmSfzFilter = "";

        public static Dictionary<short, KqXiangMuStruct> KqXiangMuDict = new Dictionary<short, KqXiangMuStruct>();
        public static Dictionary<int, BxStruct.PersonInfoStruct> MainPersonDict = new Dictionary<int, BxStruct.PersonInfoStruct>();
        public static Dictionary<DayOfWeek, string> WeekDict = new Dictionary<DayOfWeek, string>
        {
            { DayOfWeek.Monday, "一" }, { DayOfWeek.Tuesday, "二" }, { DayOfWeek.Wednesday, "三" }, { DayOfWeek.Thursday, "四" },
            { DayOfWeek.Friday, "五" }, { DayOfWeek.Saturday, "六" }, { DayOfWeek.Sunday, "日" }
        };
        // 注册码取字符的顺序
        public static readonly int[] SortDict = { 3, 14, 7, 0, 11, 5, 9, 2, 15, 6, 12, 1, 8, 13, 4, 10 };
        public static string temp_Jnbz_Mon = "temp_Jnbz_Mon";
        public static bool ZcYn;

        /// <summary>
        /// 程序启动：目录、数据库、连接、全局字典
        /// </summary>
        public static void Init(string myPath)
        {
            char sep = Path.DirectorySeparatorChar;
            MyPath = myPath.TrimEnd('/', '\\') + sep;
            DataPath = MyPath + "data" + sep;
            BakPath = MyPath + "Bak" + sep;
            GridViewPath = MyPath + "GridView" + sep;
            ReportViewPath = GridViewPath;
            PrintViewPath = MyPath + "PrintView" + sep;
            TempalteExcelFileName = DataPath + "ExportTemplate.xls";
            TempalteJbxxExcelFileName = DataPath + "人员导入模板.xls";
            Directory.CreateDirectory(DataPath);
            Directory.CreateDirectory(BakPath);
            CreateDataBase(DataPath + "gl-初始.mdb");
            CreateDataBase(DataPath + "gl.mdb");

            SQLiteFunction.RegisterFunction(typeof(ChineseCollation));
            conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + DataPath + "gl.mdb;Jet OLEDB:Database Password=" + BxConst.Db.dbPassWord);
            conn.Open();
            HrConn = OleDbConnection.GetSqlite(DataPath + "gl.mdb");

            KqXiangMuDict = KqData.GetKqXiangMuAllDict();
            FillPersonDict();
            // 列标题、节假日的xml文件：数据目录没有时从程序的data目录复制
            string xmlPath = Path.Combine(Path.GetDirectoryName(typeof(bxInit).Assembly.Location), "data");
            foreach (string f in new string[] { "GridCols.xml", "HolidayTemplate.xml", "HolidayData.xml", "HolidayNames.xml" })
                if (!File.Exists(DataPath + f)) File.Copy(Path.Combine(xmlPath, f), DataPath + f);
            xmlData.MainXml = new xmlData();
            xmlData.MainXml.GetMainColHeader();
            try
            {
                ZcYn = Zc.ZcYn();
            }
            catch (Exception)
            {
                ZcYn = false;
            }
        }

        /// <summary>
        /// 数据库不存在时按 schema.sql 建立
        /// </summary>
        static void CreateDataBase(string fileName)
        {
            if (File.Exists(fileName)) return;
            string sql;
            using (var s = typeof(bxInit).Assembly.GetManifestResourceStream("schema.sql"))
            using (var r = new StreamReader(s))
                sql = r.ReadToEnd();
            using (var c = new SQLiteConnection("Data Source=" + fileName))
            {
                c.Open();
                using (var cmd = new SQLiteCommand(sql, c))
                    cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 人员字典：id → 姓名、身份证号、年休假天数
        /// </summary>
        public static void FillPersonDict()
        {
            MainPersonDict.Clear();
            DataTable tbl = DbHelp.FillTable_Sqlite("Select id,xm,sfzhm,nxj From jbxx");
            foreach (DataRow dr in tbl.Rows)
            {
                BxStruct.PersonInfoStruct p = new BxStruct.PersonInfoStruct();
                p.xm = dr["xm"].ToString();
                p.sfzhm = dr["sfzhm"].ToString();
                p.nxj = DataClass.GetIntValue(dr["nxj"]);
                MainPersonDict[DataClass.GetIntValue(dr["id"])] = p;
            }
        }

        /// <summary>
        /// 列的数据类型对应的参数类型
        /// </summary>
        public static OleDbType GetDbType(string typeName)
        {
            switch (typeName)
            {
                case "System.Int32": return OleDbType.Integer;
                case "System.Int16": return OleDbType.SmallInt;
                case "System.Decimal": return OleDbType.Decimal;
                case "System.Double": return OleDbType.Double;
                case "System.Single": return OleDbType.Single;
                case "System.DateTime": return OleDbType.Date;
                case "System.Boolean": return OleDbType.Boolean;
                default: return OleDbType.VarWChar;
            }
        }
    }
}
