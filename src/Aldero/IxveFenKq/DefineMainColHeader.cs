/*
 * Default header texts for the columns of the attendance machine's export table. They are public
 * static fields, so the values can be reassigned.
 */
namespace Aldero.IxveFenKq
{
    /// <summary>
    /// 考勤机导出表的列标题，GridCols.xml 的 MainColHeader 可以改写
    /// </summary>
    static class DefineMainColHeader
    {
        public static string Col_bh = "考勤编号";
        public static string Col_xm = "姓名";
        public static string Col_dw = "部门";
        public static string Col_dateTime = "日期时间";
        public static string Col_date = "日期";
        public static string Col_time = "时间";
    }
}
