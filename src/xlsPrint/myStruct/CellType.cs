/*
 * Holds one cell's text, style id, data type, formula and merge index.
 */
namespace xlsPrint.myStruct
{
    public struct CellType
    {
        
        public string Text;
        public string StyleId;
        public myEnum.CellDataType DataType;
        public string Formula;
        public int MergeIndex;
    }
}
