/*
 * Describes one line segment from (x1, y1) to (x2, y2), with its colour, integer width, dash style
 * and Init flag; note that the fields are declared as x1, x2, y1, y2.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace xlsPrint.myStruct
{
    /// <summary>
    /// 线条
    /// </summary>
    public struct LineStruct
    {
        public float x1;
        public float x2;
        public float y1;
        public float y2;
        public Color LineColor;
        public int width;
        public DashStyle style;
        public bool Init;
    }
}
