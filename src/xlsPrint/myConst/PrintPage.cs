/*
 * Holds the row-number header text and the page-number and total-page tokens; the braced tokens
 * also match ConstReport.PatternFieldB.
 */
namespace xlsPrint.myConst
{
    /// <summary>
    /// 页码对应的单位
    /// </summary>
    public static class PrintPage
    {
        public const string xh = "行号";
        public const string page = "{页码}";
        public const string pageCount = "{总页数}";


    }
}
