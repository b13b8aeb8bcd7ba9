/*
 * Holds the cell and style model of a print template. A Cell carries its text, its merge span and
 * a MyCellStyle. A new MyCellStyle gets a default font name, 9 point black regular text, near
 * horizontal and far vertical alignment with no wrapping, and no back color. Clone copies a style
 * so it can serve as a parent style, and gives the copy its own StringFormat.
 */
using System.Drawing;
using xlsPrint.myStruct;

namespace xlsPrint
{
    /// <summary>
    /// 报表模板的单元格及样式
    /// </summary>
    public static class myClass
    {
        /// <summary>
        /// 单元格合并信息
        /// </summary>
        public struct MergeStruct
        {
            public myEnum.MergeType Merge;
            /// <summary>
            /// Extra columns covered to the right; xReport adds the widths of columns c through c +
            /// MergeAcross, so 0 means the cell spans only its own column.
            /// </summary>
            public int MergeAcross;
            /// <summary>
            /// Extra rows covered below; xReport adds these row heights except on the data row.
            /// </summary>
            public int MergeDown;
        }

        /// <summary>
        /// 单元格
        /// </summary>
        public class Cell
        {
            public string Text = "";
            public MergeStruct Merge;
            public MyCellStyle Style;
            public CellType Data;
        }

        /// <summary>
        /// 单元格样式
        /// </summary>
        public class MyCellStyle
        {
            public CellFontStruct CellFont;
            public CellAlignment Alignment;
            public string NumberFormat = "";
            public BordersStruct Borders;
            public Color BackColor = Color.Empty;

            public MyCellStyle()
            {
                CellFont.FontName = "宋体";
                CellFont.FontSize = 9;
                CellFont.ForeColor = Color.Black;
                CellFont.Style = FontStyle.Regular;
                // A StringFormat is created for each style, so a style never starts out sharing
                // one with another style.
                Alignment.StrFormat = new StringFormat();
                Alignment.StrFormat.Alignment = StringAlignment.Near;
                Alignment.StrFormat.LineAlignment = StringAlignment.Far;
                Alignment.NoWrap = true;
                Alignment.StrFormat.FormatFlags = StringFormatFlags.NoWrap;
            }

            /// <summary>
            /// 复制样式(供继承父样式)
            /// </summary>
            public MyCellStyle Clone()
            {
                MyCellStyle s = (MyCellStyle)this.MemberwiseClone();
                // MemberwiseClone copies only the StringFormat reference, so a cloned StringFormat
                // is assigned in its place.
                s.Alignment.StrFormat = (StringFormat)this.Alignment.StrFormat.Clone();
                return s;
            }
        }
    }
}
