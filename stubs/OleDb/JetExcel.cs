// Replaces the Jet OLE DB provider for this program on Mono: the "Excel 8.0" driver, over NPOI (HSSF .xls).
// It understands the three statements the program sends: Select * From [Sheet$],
// Create Table Sheet (col type, ...) and Insert Into Sheet(col, ...) Values (?, ...).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    internal sealed class JetExcel
    {
        const RegexOptions IC = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        readonly string path;
        readonly IWorkbook book;
        ICellStyle dateStyle;
        bool modified;

        /// <summary>Loads the workbook, or starts an empty one when the file is missing or empty.</summary>
        internal JetExcel(string path)
        {
            this.path = path;
            if (File.Exists(path) && new FileInfo(path).Length > 0)
                using (var fs = File.OpenRead(path)) book = new HSSFWorkbook(fs);
            else book = new HSSFWorkbook();
        }

        internal void Save()
        {
            if (!modified) return;
            using (var fs = File.Create(path)) book.Write(fs);
            modified = false;
        }

        /// <summary>Select * From [Name$]: row 1 gives the column names, every cell comes back as text.</summary>
        internal OleDbDataReader Select(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*select\s+\*\s+from\s+\[?([^\]$]+)\$?\]?\s*$", IC);
            // Any other select, such as one with a column list or a Where clause, throws here,
            // whereas Jet runs it.
            if (!m.Success) throw new NotSupportedException("Excel: " + sql);
            ISheet sheet = book.GetSheet(m.Groups[1].Value.Trim());
            if (sheet == null) throw new InvalidOperationException("The sheet '" + m.Groups[1].Value + "' does not exist.");
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            // Only columns that have a header cell are read, so data to the right of the last
            // header cell is dropped, where Jet returns it as further F columns.
            int n = header == null ? 0 : Math.Max((int)header.LastCellNum, 0);
            var cols = new JetColumn[n];
            for (int i = 0; i < n; i++)
            {
                string name = (Text(header.GetCell(i)) as string ?? "").Trim().Replace('.', '#');
                if (name == "" || cols.Take(i).Any(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase))) name = "F" + (i + 1);
                cols[i] = new JetColumn { Name = name };
            }
            var rows = new List<object[]>();
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum && n > 0; r++)
            {
                IRow row = sheet.GetRow(r);
                object[] values = Enumerable.Range(0, n).Select(i => row == null ? DBNull.Value : Text(row.GetCell(i))).ToArray();
                if (values.Any(v => !(v is DBNull))) rows.Add(values);
            }
            return new OleDbDataReader(cols, rows);
        }

        /// <summary>A cell as Jet's IMEX=1 text: whole numbers without exponent, dates as yyyy-MM-dd.</summary>
        static object Text(ICell cell)
        {
            if (cell == null) return DBNull.Value;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.String:
                    return cell.StringCellValue == "" ? (object)DBNull.Value : cell.StringCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue ? "True" : "False";
                case CellType.Numeric:
                    double d = cell.NumericCellValue;
                    if (DateUtil.IsCellDateFormatted(cell))
                    {
                        DateTime t = DateUtil.GetJavaDate(d);
                        return t.ToString(t.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : JetSql.DateFormat, CultureInfo.InvariantCulture);
                    }
                    if (d == Math.Floor(d) && Math.Abs(d) < 9e18) return ((long)d).ToString(CultureInfo.InvariantCulture);
                    return d.ToString("R", CultureInfo.InvariantCulture);
                default:
                    return DBNull.Value;
            }
        }

        /// <summary>Create Table and the parameterised Insert Into; returns the rows affected.</summary>
        internal int Execute(string sql, OleDbParameterCollection parameters)
        {
            Match m = Regex.Match(sql, @"^\s*create\s+table\s+\[?([^\s(\]]+)\]?\s*\((.*)\)\s*$", IC);
            if (m.Success)
            {
                string name = m.Groups[1].Value;
                if (book.GetSheet(name) != null) throw new InvalidOperationException("Table '" + name + "' already exists.");
                IRow header = book.CreateSheet(name).CreateRow(0);
                var defs = Regex.Split(m.Groups[2].Value, @",(?![^(]*\))");
                for (int i = 0; i < defs.Length; i++)
                    header.CreateCell(i).SetCellValue(Regex.Match(defs[i].Trim(), @"^\[([^\]]+)\]|^\S+").Value.Trim('[', ']'));
                modified = true;
                return 0;
            }
            m = Regex.Match(sql, @"^\s*insert\s+into\s+\[?([^\s(\]]+)\]?\s*\(([^)]*)\)\s*values\s*\(", IC);
            if (!m.Success) throw new NotSupportedException("Excel: " + sql);
            ISheet sheet = book.GetSheet(m.Groups[1].Value);
            if (sheet == null) throw new InvalidOperationException("The sheet '" + m.Groups[1].Value + "' does not exist.");
            IRow head = sheet.GetRow(0);
            var titles = Enumerable.Range(0, head == null ? 0 : Math.Max((int)head.LastCellNum, 0))
                .Select(i => head.GetCell(i) == null ? "" : head.GetCell(i).ToString()).ToList();
            IRow row = sheet.CreateRow(sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1);
            string[] names = m.Groups[2].Value.Split(',');
            // Parameters are paired with the listed column names by position, and the Values list
            // itself is never read, so Insert Into S(a, b) Values (?, 5) writes only a, where Jet
            // writes the literal too.
            for (int i = 0; i < names.Length && i < parameters.Count; i++)
            {
                int col = titles.FindIndex(t => t.Equals(names[i].Trim().Trim('[', ']'), StringComparison.OrdinalIgnoreCase));
                // A column name that is not in the header is skipped without an error, where Jet
                // rejects the insert because it names an unknown field.
                if (col >= 0) Write(row.CreateCell(col), parameters[i]);
            }
            modified = true;
            return 1;
        }

        void Write(ICell cell, OleDbParameter p)
        {
            object v = p.Value;
            if (v == null || v is DBNull) return;
            if (v is DateTime || p.OleDbType == OleDbType.Date)
            {
                if (dateStyle == null)
                {
                    dateStyle = book.CreateCellStyle();
                    dateStyle.DataFormat = book.CreateDataFormat().GetFormat("yyyy-mm-dd");
                }
                cell.SetCellValue(Convert.ToDateTime(v, CultureInfo.CurrentCulture));
                cell.CellStyle = dateStyle;
            }
            else if (v is bool b) cell.SetCellValue(b);
            else if (v is string s) cell.SetCellValue(s);
            else if (v is IConvertible) cell.SetCellValue(Convert.ToDouble(v, CultureInfo.InvariantCulture));
            else cell.SetCellValue(v.ToString());
        }
    }
}
