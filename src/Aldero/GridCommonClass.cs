/*
 * Holds one grid column's cell formatting (font, fore and back colour, alignment and format
 * string) as public fields of a nested data class.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Aldero
{
    public class GridCommonClass
    {
        /// <summary>
        /// 栏目的单元格格式
        /// </summary>
        public class CellStyleClass
        {
            public Font CellFont;
            public Color ForeColor;
            public Color BackColor;
            public DataGridViewContentAlignment CellAlignment;
            public string Format;
        }
    }
}
