/*
 * Value type that pairs a field name and a title with an integer column width.
 */
namespace Aldero.BxStruct
{
    public struct SimpleColFieldInfo
    {
        public string FieldName;
        public string Title;
        public int ColWidth;
    }
}
