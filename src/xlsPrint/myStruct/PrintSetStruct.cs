/*
 * Groups print settings into nested value types: PrintSetData holds the header and footer, the
 * page range, the report layout settings, the split settings and the display flags. Each header or
 * footer has left, centre and right parts plus a margin. Because these are structs, assignment
 * copies them, so editing a nested field of a copy leaves the original unchanged.
 */
using System.Drawing;

namespace xlsPrint.myStruct
{
    /// <summary>
    /// 页眉页脚中的一段内容
    /// </summary>
    public struct HeaderFooterValue
    {
        /// <summary>
        /// Font is a class, so every copy of this struct, and of the structs that contain it,
        /// refers to the same Font object; disposing it through one copy affects all of them.
        /// </summary>
        public Font StrFont;
        public string value;
        public FontStyle style;
    }

    /// <summary>
    /// 页眉或页脚
    /// </summary>
    public struct PageSideType
    {
        public HeaderFooterValue left;
        public HeaderFooterValue center;
        public HeaderFooterValue right;
        public int Margin;
        public string tempText;
    }

    /// <summary>
    /// 打印页码范围
    /// </summary>
    public struct PageNumType
    {
        public int StartPage;
        public int EndPage;
        public bool AllPage;
        public int CountPage;
    }

    /// <summary>
    /// 报表设置
    /// </summary>
    public struct MyReportSetType
    {
        public myEnum.MyReportLb ReportLb;
        public int DataRow;
        public bool FillDataAddRowDownYn;
        public int MaxRow;
        public int MinRow;
        public int UseTableMaxRow;
        public int UseTableMaxCol;
        public int PageSumRow;
        public int AllSumRow;
        public string FormCaption;
    }

    /// <summary>
    /// 分页分割设置
    /// </summary>
    public struct SplitType
    {
        public myEnum.PageSplitType PageSplit;
        public int hSplitSpacing;
        public int vSplitSpacing;
    }

    /// <summary>
    /// 打印设置
    /// </summary>
    public struct PrintSetData
    {
        public PageSideType Header;
        public PageSideType Footer;
        public PageNumType page;
        public MyReportSetType ReportSet;
        public bool Horizontal;
        public bool Vertical;
        public SplitType PageSplit;
        public float PrintSizeBl;
        public bool DisplayZero;
        public int StartPageNumber;
    }
}
