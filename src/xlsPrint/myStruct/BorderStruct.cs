/*
 * Describes cell borders: Border holds one edge's yn flag, dash style, integer width and colour,
 * and BordersStruct groups six of these edges, four sides plus two diagonals, under its own yn
 * flag.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace xlsPrint.myStruct
{
    /// <summary>
    /// 单条边框
    /// </summary>
    public struct Border
    {
        public bool yn;
        public DashStyle Style;
        public int Width;
        public Color BorderColor;
    }

    /// <summary>
    /// 单元格全部边框
    /// </summary>
    public struct BordersStruct
    {
        public bool yn;
        public Border Top;
        public Border Bottom;
        public Border Left;
        public Border Right;
        public Border DiagonalLeft;
        public Border DiagonalRight;
    }
}
