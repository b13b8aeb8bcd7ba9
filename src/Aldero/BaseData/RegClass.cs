/*
 * Pulls bracketed field references out of formula text with regular expressions and checks whether
 * a formula calls any function other than round.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Aldero.BaseData
{
    /// <summary>
    /// 计算公式中的字段与函数
    /// </summary>
    static class RegClass
    {
        /// <summary>
        /// 公式中的[字段名]，带方括号
        /// </summary>
        public static List<string> GetFields(string gsTxt)
        {
            // Only names of 1 to 20 word characters match, so "[jbgz]*2" yields "[jbgz]".
            return GetTxts(gsTxt, @"\[\w{1,20}\]");
        }

        /// <summary>
        /// 公式中的[标题]，带方括号
        /// </summary>
        public static List<string> GetFieldTitles(string gsTxt)
        {
            return GetTxts(gsTxt, @"\[[^\[\]]+\]");
        }

        /// <summary>
        /// 公式中是否有round以外的函数
        /// </summary>
        public static bool HaveFunctionYn(string gsTxt)
        {
            // Bracketed text is removed first so that a field name followed by "(" is not taken
            // for a call. For example, "Round (x)+max(1,2)" returns true because of max(.
            foreach (string f in GetTxts(Regex.Replace(gsTxt, @"\[[^\[\]]*\]", ""), @"[A-Za-z_]\w*\s*\("))
            {
                if (!f.ToLower().StartsWith("round"))
                    return true;
            }
            return false;
        }

        static List<string> GetTxts(string input, string pattern)
        {
            List<string> lst = new List<string>();
            foreach (Match m in Regex.Matches(input, pattern))
                lst.Add(m.Value);
            return lst;
        }
    }
}
