/*
 * Holds the report key strings and the regular-expression patterns that pick out placeholder
 * fields written inside report text.
 */
namespace xlsPrint.myConst
{
    /// <summary>
    /// 动态读取报表需要用到的常量及整套处理程序使用的常量
    /// </summary>
    public static class ConstReport
    {
        public const string MyReport = "Report";
        public const string MyReportName = "reportSheetName";

        /// <summary>
        /// 正则表达式 显示单字段格式
        /// </summary>
        public const string PatternField = @"\[[\w\u4e00-\u9fa5]{1,30}\]";


        /// <summary>
        /// Works like PatternField but matches braces, for example {abc}: a name of 1 to 30 word
        /// characters or CJK ideographs.
        /// </summary>
        public const string PatternFieldB = @"\{[\w\u4e00-\u9fa5]{1,30}\}";

        /// <summary>
        /// Needs exactly one digit and a dot before the name, so [1.abc] matches but [12.abc] does
        /// not.
        /// </summary>
        public const string PatternFieldChild = @"\[\d\.[\w\u4e00-\u9fa5]{1,30}\]";

    }
}
