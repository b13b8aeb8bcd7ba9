/*
 * Holds the spacing between table cells, which is set to zero.
 */
namespace xlsPrint.myConst
{
    public static class ConstTable
    {
        /// <summary>
        /// 单元格间距
        /// </summary>
        public const float CellSapce = 0;

    }
}
