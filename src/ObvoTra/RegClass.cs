/*
 * Regex patterns for format checks, plus a static helper that tests a string against one.
 */
using System.Text.RegularExpressions;

namespace ObvoTra
{
    public class RegClass
    {
        /// <summary>
        /// Up to 12 digits, optionally with 1 to 4 decimals: 12.5 matches, 1.23456 does not.
        /// </summary>
        public const string patternDecimal = @"^\d{1,12}$|^\d{1,12}\.\d{1,4}$";
        public const string patternYyyymm = @"^[1-3]\d{3}0[1-9]$|^[1-3]\d{3}1[0-2]$";
        public const string patternField = @"^\[\w{1,20}\]$";

        /// <summary>
        /// 根据正则表达式判断字符串是否符合正则表达式指定的格式
        /// </summary>
        public static bool regIsMatch(string s, string pattern)
        {
            Regex rg = new Regex(pattern);
            return rg.IsMatch(s);
        }

    }
}
