/*
 * Declares the vertical alignment values, which start at 1, and the cell merge kinds, where 0
 * means no merge.
 */
namespace xlsPrint.myEnum
{
    /// <summary>
    /// 页水平,垂直对齐方式
    /// </summary>
    public enum vAlignment
    {
        vTop = 1,
        Vcenter = 2,
        vBottom = 3
    }

    /// <summary>
    /// 单元格合并类型,0不合并
    /// </summary>
    public enum MergeType
    {
        MergeNo = 0,
        MergeYes_Main = 1,
        MergeYes_other = 2
    }
}
