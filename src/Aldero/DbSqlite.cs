using System.Data.SQLite;

namespace Aldero
{
    class DbSqlite
    {
    }
}

namespace Aldero
{
    #region 排序

    /// <summary>
    /// A comparer to perform Pinyin based sorting (e.g. for list boxes etc.)
    /// </summary>
    [SQLiteFunctionAttribute(Name = "PinYin_SORT", FuncType = FunctionType.Collation)]
    public class ChineseCollation : SQLiteFunction
    {
        public override int Compare(string x, string y)
        {
            // The order follows the current culture's string sort, so it depends on the machine's
            // locale settings.
            return string.Compare(x, y, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.CompareOptions.StringSort);
        }
    }
    #endregion
}
