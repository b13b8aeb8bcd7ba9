/*
 * Holds the settings for one grid column on a form: its field, title, table, width, flags and cell
 * format.
 */
namespace Aldero.BxStruct
{
    /// <summary>
    /// 界面表格的栏目设置（FormField）
    /// </summary>
    public struct FormGridColsStruct
    {
        public string FieldName;
        public string Title;
        public string TabelName;
        public int ColWidth;//栏目字符数
        public int xh;
        public bool ReadOnly;
        public bool FixedYn;
        public GridCommonClass.CellStyleClass ColFormat;
    }
}
