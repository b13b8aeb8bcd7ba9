/*
 * Classifies a cell's content as text, a number or a date.
 */
namespace xlsPrint.myEnum
{
    /// <summary>
    /// 单元格数据类型
    /// </summary>
    public enum CellDataType
    {
        CellString,
        CellNumber,
        CellDate
    }
}
