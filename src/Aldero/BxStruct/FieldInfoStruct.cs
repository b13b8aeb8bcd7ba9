/*
 * Value record describing how one field is titled, edited, limited in length and listed, with its
 * error text.
 */
using System.Windows.Forms;
namespace Aldero.BxStruct
{
    public struct FieldInfoStruct
    {
        public string title;
        public string controlType;
        public string ErrStr;
        public bool ReadOnly;
        public bool Multiline;
        public string tableName;
        public bool ShowListYn;
        public int MaxLength;
    }
}
