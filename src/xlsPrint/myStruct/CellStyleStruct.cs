/*
 * Carries cell alignment and font settings as plain fields, each struct with its own yn flag;
 * CellAlignment wraps a System.Drawing StringFormat plus wrap and shrink flags.
 */
using System.Drawing;

namespace xlsPrint.myStruct
{
    /// <summary>
    /// 单元格对齐方式
    /// </summary>
    public struct CellAlignment
    {
        public bool yn;
        /// <summary>
        /// StringFormat is a class, so copies of this struct share one instance, and a change made
        /// through one copy shows in all of them.
        /// </summary>
        public StringFormat StrFormat;
        public bool NoWrap;
        public bool ShrinkToFit;
    }

    /// <summary>
    /// 单元格字体
    /// </summary>
    public struct CellFontStruct
    {
        public bool yn;
        public string FontName;
        public int FontSize;
        public Color ForeColor;
        public FontStyle Style;
    }
}
