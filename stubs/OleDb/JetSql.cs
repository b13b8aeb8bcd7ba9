// Replaces the Jet OLE DB provider for this program on Mono: translates Jet SQL into SQLite SQL.
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        const RegexOptions IC = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        // Markers: \u0001n\u0002 is a protected literal or [name]; \u0003n\u0004 a collapsed (...) group.
        static readonly Regex LitMark = new Regex("\u0001(\\d+)\u0002"), GroupMark = new Regex("\u0003(\\d+)\u0004");

        /// <summary>Registers the Jet functions (year, month, cstr, int) for every SQLite connection.</summary>
        internal static void RegisterFunctions()
        {
            Register("year", a => ToDate(a) is DateTime d ? (object)(long)d.Year : DBNull.Value);
            Register("month", a => ToDate(a) is DateTime d ? (object)(long)d.Month : DBNull.Value);
            Register("cstr", a => a is DBNull ? a : Convert.ToString(a, CultureInfo.InvariantCulture));
            Register("int", a => a is DBNull || a is long ? a : Math.Floor(Convert.ToDouble(a, CultureInfo.InvariantCulture)));
        }

        static void Register(string name, Func<object, object> f)
        {
            SQLiteFunction.RegisterFunction(name, 1, FunctionType.Scalar, null,
                (SQLiteInvokeDelegate)((n, args) => f(args[0])), null);
        }

        /// <summary>Reads a stored or literal date: canonical text, yyyy-MM-dd, or the culture's DateTime.ToString().</summary>
        internal static DateTime? ToDate(object v)
        {
            if (v is DateTime dt) return dt;
            string s = v as string;
            if (s == null) return null;
            s = s.Trim();
            string[] formats = { DateFormat, "yyyy-MM-dd", "yyyy/M/d H:mm:ss", "yyyy/M/d", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss" };
            if (DateTime.TryParseExact(s, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out dt)
                || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
                return dt;
            return null;
        }

        /// <summary>
        /// Jet to SQLite. '?' becomes @p0, @p1, ... in order. distinct runs a query and returns its
        /// first column (used for the TRANSFORM ... PIVOT column values).
        /// </summary>
        internal static string Translate(string jet, Func<string, List<object>> distinct)
        {
            var lits = new List<string>();
            string s = Protect(jet, lits);
            while (s.Contains("--")) s = s.Replace("--", "- -");   // 10--5 must not start a comment
            s = Regex.Replace(s, @"\bdelete\s+\*\s+from\b", "DELETE FROM", IC);
            s = Regex.Replace(s, @"\bmod\b", "%", IC);
            s = s.Replace("&", "||").Replace("/", "*1.0/");         // Jet '/' is never integer division
            s = Regex.Replace(s, @"(?<![\w.])len\s*\(", "length(", IC);
            s = Regex.Replace(s, @"(?<![\w.])lcase\s*\(", "lower(", IC);
            s = Regex.Replace(s, @"(?<![\w.])ucase\s*\(", "upper(", IC);
            s = RewriteIsNull(s);
            s = RewriteTop(s);
            s = RewritePlus(s, lits);
            s = RewriteUpdateJoin(s);
            s = RewriteTransform(s, lits, distinct);
            return Restore(s, lits);
        }

        static string Restore(string s, List<string> lits)
        {
            return LitMark.Replace(s, m => lits[int.Parse(m.Groups[1].Value)]);
        }

        static string Mark(List<string> lits, string text)
        {
            lits.Add(text);
            return "\u0001" + (lits.Count - 1) + "\u0002";
        }

        /// <summary>Hides literals and [names] behind markers, turns #dates# into canonical text and numbers '?'.</summary>
        static string Protect(string sql, List<string> lits)
        {
            var sb = new StringBuilder();
            int param = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    var lit = new StringBuilder();
                    int j = i + 1;
                    for (; j < sql.Length; j++)
                    {
                        if (sql[j] == c && j + 1 < sql.Length && sql[j + 1] == c) { lit.Append(c); j++; }
                        else if (sql[j] == c) break;
                        else lit.Append(sql[j]);
                    }
                    sb.Append(Mark(lits, "'" + lit.ToString().Replace("'", "''") + "'"));
                    i = j;
                }
                else if (c == '[' && sql.IndexOf(']', i) > 0)
                {
                    int j = sql.IndexOf(']', i);
                    sb.Append(Mark(lits, sql.Substring(i, j - i + 1)));
                    i = j;
                }
                else if (c == '#' && sql.IndexOf('#', i + 1) > 0 && ToDate(sql.Substring(i + 1, sql.IndexOf('#', i + 1) - i - 1)) is DateTime d)
                {
                    sb.Append(Mark(lits, "'" + d.ToString(DateFormat, CultureInfo.InvariantCulture) + "'"));
                    i = sql.IndexOf('#', i + 1);
                }
                else if (c == '?') sb.Append("@p").Append(param++);
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Index of the parenthesis that closes the one at open.</summary>
        static int Close(string s, int open)
        {
            int depth = 0;
            for (int i = open; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')' && --depth == 0) return i;
            }
            return s.Length - 1;
        }

        /// <summary>One-argument IsNull(x) becomes ((x) IS NULL); SQLite cannot take it as a function.</summary>
        static string RewriteIsNull(string s)
        {
            var re = new Regex(@"(?<![\w.])isnull\s*\(", IC);
            for (Match m = re.Match(s); m.Success; m = re.Match(s))
            {
                int open = m.Index + m.Length - 1, close = Close(s, open);
                s = s.Substring(0, m.Index) + "((" + s.Substring(open + 1, close - open - 1) + ") IS NULL)" + s.Substring(close + 1);
            }
            return s;
        }

        /// <summary>SELECT TOP n ... becomes SELECT ... LIMIT n, at the end of the enclosing level.</summary>
        static string RewriteTop(string s)
        {
            var re = new Regex(@"\bselect(\s+distinct)?\s+top\s+(\d+)\s", IC);
            for (Match m = re.Match(s); m.Success; m = re.Match(s))
            {
                int depth = 0, end = s.Length;
                for (int i = m.Index + m.Length; i < s.Length && end == s.Length; i++)
                {
                    if (s[i] == '(') depth++;
                    else if (s[i] == ')' && depth-- == 0) end = i;
                }
                s = s.Substring(0, m.Index) + "SELECT" + m.Groups[1].Value + " " + s.Substring(m.Index + m.Length, end - m.Index - m.Length)
                    + " LIMIT " + m.Groups[2].Value + s.Substring(end);
            }
            return s;
        }

        /// <summary>String '+' becomes '||' where an operand is a string literal or a CStr() call.</summary>
        static string RewritePlus(string s, List<string> lits)
        {
            var sb = new StringBuilder(s);
            for (int i = sb.Length - 1; i >= 0; i--)
            {
                if (sb[i] != '+') continue;
                string left = s.Substring(0, i).TrimEnd(), right = s.Substring(i + 1).TrimStart();
                bool text = IsTextLit(Regex.Match(left, "\u0001(\\d+)\u0002$"), lits)
                         || IsTextLit(Regex.Match(right, "^\u0001(\\d+)\u0002"), lits)
                         || Regex.IsMatch(right, @"^cstr\s*\(", IC);
                if (!text && left.EndsWith(")"))
                {
                    int depth = 0, j = left.Length - 1;
                    for (; j >= 0; j--)
                    {
                        if (left[j] == ')') depth++;
                        else if (left[j] == '(' && --depth == 0) break;
                    }
                    text = j > 0 && Regex.IsMatch(left.Substring(0, j), @"(?<![\w.])cstr\s*$", IC);
                }
                if (text) { sb.Remove(i, 1); sb.Insert(i, "||"); }
            }
            return sb.ToString();
        }

        static bool IsTextLit(Match m, List<string> lits)
        {
            return m.Success && lits[int.Parse(m.Groups[1].Value)].StartsWith("'");
        }

        /// <summary>Hides every top-level (...) group behind a marker, so a regex sees only the outer level.</summary>
        static string Collapse(string s, List<string> groups)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '(') { sb.Append(s[i]); continue; }
                int close = Close(s, i);
                groups.Add(s.Substring(i, close - i + 1));
                sb.Append("\u0003" + (groups.Count - 1) + "\u0004");
                i = close;
            }
            return sb.ToString();
        }

        static string Expand(string s, List<string> groups)
        {
            return GroupMark.Replace(s, m => groups[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>
        /// UPDATE t AS a INNER JOIN s ON c SET a.x=e WHERE w  ->  UPDATE t AS a SET x=e FROM s WHERE (c) AND (w).
        /// With LEFT JOIN each value is a subquery over (SELECT 1) LEFT JOIN s ON c, so unmatched rows see NULLs.
        /// </summary>
        static string RewriteUpdateJoin(string s)
        {
            var groups = new List<string>();
            string c = Collapse(s, groups);
            var m = Regex.Match(c, @"^\s*update\s+(\S+)(?:\s+(?:as\s+)?(?!inner\b|left\b)(\w+))?\s+(inner|left)\s+join\s+(.+?)\s+on\s+(.+?)\s+set\s+(.+?)(?:\s+where\s+(.+?))?\s*$", IC);
            if (!m.Success) return s;
            string table = m.Groups[1].Value, alias = m.Groups[2].Success ? m.Groups[2].Value : table;
            string source = m.Groups[4].Value, on = m.Groups[5].Value, where = m.Groups[7].Success ? m.Groups[7].Value : null;
            bool left = m.Groups[3].Value.Equals("left", StringComparison.OrdinalIgnoreCase);
            var sets = m.Groups[6].Value.Split(',').Select(a =>
            {
                int eq = a.IndexOf('=');
                string col = Regex.Replace(a.Substring(0, eq).Trim(), @"^\w+\.", ""), val = a.Substring(eq + 1).Trim();
                return col + "=" + (left ? "(SELECT " + val + " FROM (SELECT 1) LEFT JOIN " + source + " ON " + on + " LIMIT 1)" : val);
            });
            string r = "UPDATE " + table + " AS " + alias + " SET " + string.Join(",", sets);
            if (left) r += where == null ? "" : " WHERE " + where;
            else r += " FROM " + source + " WHERE (" + on + ")" + (where == null ? "" : " AND (" + where + ")");
            return Expand(r, groups);
        }

        /// <summary>
        /// TRANSFORM agg(e) SELECT list FROM ... GROUP BY g PIVOT p  ->  SELECT list, agg(CASE WHEN p=v THEN e END) AS "v", ...
        /// with one column per distinct value v of p, found by a first query.
        /// </summary>
        static string RewriteTransform(string s, List<string> lits, Func<string, List<object>> distinct)
        {
            var groups = new List<string>();
            string c = Collapse(s, groups);
            var t = Regex.Match(c, @"^\s*transform\s+(\w+)\s*(\u0003\d+\u0004)(?:\s+as\s+\w+)?\s+(select\s.+?)\s+pivot\s+(.+?)\s*$", IC);
            if (!t.Success) return s;
            var q = Regex.Match(t.Groups[3].Value, @"^select\s+(.+?)\s+(from\s.+?)(\s+group\s+by\s.+?)?(\s+order\s+by\s.+)?$", IC);
            if (!q.Success) return s;
            string agg = t.Groups[1].Value, value = Expand(t.Groups[2].Value, groups), pivot = Expand(t.Groups[4].Value, groups);
            string from = Expand(q.Groups[2].Value, groups);
            List<object> values = distinct(Restore("SELECT DISTINCT " + pivot + " " + from + " ORDER BY 1", lits));
            var sb = new StringBuilder("SELECT " + Expand(q.Groups[1].Value, groups));
            foreach (object v in values)
            {
                string name = v is DBNull ? "<>" : Convert.ToString(v, CultureInfo.InvariantCulture);
                string test = v is DBNull ? " IS NULL" : "=" + SqlLiteral(v);
                sb.Append(", " + agg + "(CASE WHEN (" + pivot + ")" + test + " THEN " + value + " END) AS \"" + name.Replace("\"", "\"\"") + "\"");
            }
            sb.Append(" " + from + Expand(q.Groups[3].Value + q.Groups[4].Value, groups));
            return sb.ToString();
        }

        static string SqlLiteral(object v)
        {
            if (v is long || v is int) return Convert.ToString(v, CultureInfo.InvariantCulture);
            if (v is double d) return d.ToString("R", CultureInfo.InvariantCulture);
            return "'" + Convert.ToString(v, CultureInfo.InvariantCulture).Replace("'", "''") + "'";
        }
    }
}
