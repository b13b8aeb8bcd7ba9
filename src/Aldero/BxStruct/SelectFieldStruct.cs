/*
 * Carries one chosen field as its table name, field name and display title.
 */
namespace Aldero.BxStruct
{
    /// <summary>
    /// 选择的字段
    /// </summary>
    public struct SelectFieldStruct
    {
        public string TableName;
        public string FieldName;
        public string Title;
    }
}
