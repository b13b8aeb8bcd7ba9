/*
 * Reads the worksheet XML into lookup tables for printing and can write page settings back to the
 * same file. OpenXml must succeed first. It builds the styles, picks the worksheet, reads its
 * Table into cells, row heights and column widths, and reads print settings only when
 * LoadXlsToPrint is set. Styles are read before cells because each cell looks up its style by ID.
 * Cells, RowHeights and ColWidths then answer queries and fill gaps with defaults. SavePageSetup
 * writes orientation, margins and paper index into Doc and saves it over FileName.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Xml;
using xlsPrint.myConst;
using xlsPrint.myStruct;

namespace xlsPrint
{
    /// <summary>
    /// 读取Excel 2003 XML电子表格(SpreadsheetML)模板:单元格、样式、行高列宽及打印设置
    /// </summary>
    public class SheetClass
    {
        public const string ssNs = "urn:schemas-microsoft-com:office:spreadsheet";
        public const string xNs = "urn:schemas-microsoft-com:office:excel";

        private Dictionary<string, myClass.MyCellStyle> styles = new Dictionary<string, myClass.MyCellStyle>();
        /// <summary>
        /// Keyed by Key(row, col). A merged area also holds placeholder cells for each covered
        /// position.
        /// </summary>
        private Dictionary<long, myClass.Cell> cells = new Dictionary<long, myClass.Cell>();
        private Dictionary<int, float> rowHeights = new Dictionary<int, float>();
        private Dictionary<int, float> colWidths = new Dictionary<int, float>();
        /// <summary>
        /// Fallbacks in points, replaced by the Table's DefaultRowHeight and DefaultColumnWidth
        /// when those are present.
        /// </summary>
        private float defRowHeight = 13.5f, defColWidth = 54f;

        internal XmlDocument Doc;
        internal XmlNamespaceManager Nsm;
        internal XmlElement SheetNode;
        internal string FileName;

        /// <summary>
        /// 是否读取打印设置(页面设置、页眉页脚、报表设置)
        /// </summary>
        public bool LoadXlsToPrint { get; set; }
        public int RowsCount { get; private set; }
        public int ColsCount { get; private set; }
        public myClass.MyCellStyle DefaultStyle { get; private set; } = new myClass.MyCellStyle();

        //打印设置
        public PrintSetData PrintSet;
        /// <summary>
        /// Read from x:Print/x:PaperSizeIndex as a plain number and written back by SavePageSetup;
        /// it is 0 when absent.
        /// </summary>
        public int PaperSizeIndex;
        public bool Landscape;
        /// <summary>
        /// 页边距(英寸)
        /// </summary>
        public float MarginTop = 0.75f, MarginBottom = 0.75f, MarginLeft = 0.7f, MarginRight = 0.7f;

        public bool OpenXml(string fileName)
        {
            try
            {
                Doc = new XmlDocument();
                Doc.Load(fileName);
                Nsm = new XmlNamespaceManager(Doc.NameTable);
                // XPath 1.0 has no default namespace, so elements of the spreadsheet namespace can
                // only be reached through a registered prefix. That namespace is registered under
                // ConstXmlns.DefaultNs and under ss.
                Nsm.AddNamespace(ConstXmlns.DefaultNs, ssNs);
                Nsm.AddNamespace("ss", ssNs);
                Nsm.AddNamespace("x", xNs);
                Nsm.AddNamespace(ConstXmlns.MyNameSpaceA, ConstXmlns.MyNameSpaceV);
                ReadStyles();
                // The root element may name the sheet to use; with no name the first Worksheet is
                // taken. Apostrophes are removed so the name cannot close the quoted XPath literal
                // early.
                string sheetName = Doc.DocumentElement.GetAttribute(ConstReport.MyReportName, ConstXmlns.MyNameSpaceV);
                string xp = "/root:Workbook/root:Worksheet" + (sheetName != "" ? "[@ss:Name='" + sheetName.Replace("'", "") + "']" : "");
                SheetNode = (XmlElement)Doc.SelectSingleNode(xp, Nsm);
                if (SheetNode == null)
                {
                    return false;
                }
                ReadTable();
                if (LoadXlsToPrint)
                {
                    ReadPrintSet();
                }
                // FileName is set only on success. Any exception on the way, from a missing file
                // to malformed XML, gives false.
                FileName = fileName;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public myClass.Cell Cells(int row, int col)
        {
            myClass.Cell cc;
            if (cells.TryGetValue(Key(row, col), out cc))
            {
                return cc;
            }
            // A missing cell gives a new cell with DefaultStyle that is not stored, so changes
            // made to it are lost.
            return new myClass.Cell { Style = DefaultStyle };
        }

        /// <summary>
        /// 行高(像素)
        /// </summary>
        public float RowHeights(int row)
        {
            float h;
            // Points become pixels at 96 per inch: the default 13.5 pt row is 13.5 × 96 / 72 = 18
            // px, and the default 54 pt column is 72 px.
            return (rowHeights.TryGetValue(row, out h) ? h : defRowHeight) * 96f / 72f;
        }

        /// <summary>
        /// 列宽(像素)
        /// </summary>
        public float ColWidths(int col)
        {
            float w;
            return (colWidths.TryGetValue(col, out w) ? w : defColWidth) * 96f / 72f;
        }

        private static long Key(int row, int col)
        {
            // The row goes in the high bits and the column in the low 20, so keys stay unique
            // while col is below 1,048,576. Row 3, column 5 gives 3 × 1,048,576 + 5 = 3,145,733.
            return ((long)row << 20) + col;
        }

        private static string Attr(XmlNode n, string name, string ns = ssNs)
        {
            XmlElement el = n as XmlElement;
            // A non-element and a missing attribute both give an empty string, which the callers
            // treat as absent.
            return el == null ? "" : el.GetAttribute(name, ns);
        }

        private static float Num(string s, float def)
        {
            float f;
            // Invariant culture, so 13.5 parses the same under any locale. Empty or unreadable
            // text gives def.
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : def;
        }

        private static Color ToColor(string s, Color def)
        {
            try
            {
                // Empty text gives def, and text that ColorTranslator cannot read throws and also
                // gives def.
                return s == "" ? def : ColorTranslator.FromHtml(s);
            }
            catch (Exception)
            {
                return def;
            }
        }

        #region 样式
        private void ReadStyles()
        {
            // Default is read first and applied to DefaultStyle itself, so later clones and cells
            // without a style carry its settings.
            XmlNode def = Doc.SelectSingleNode("/root:Workbook/root:Styles/root:Style[@ss:ID='Default']", Nsm);
            if (def != null)
            {
                ApplyStyle(DefaultStyle, def);
            }
            styles["Default"] = DefaultStyle;
            foreach (XmlNode st in Doc.SelectNodes("/root:Workbook/root:Styles/root:Style", Nsm))
            {
                string id = Attr(st, "ID");
                if (id == "Default") continue;
                string parent = Attr(st, "Parent");
                // A child copies its parent only if the parent appeared earlier in the file;
                // otherwise it starts from Default. Cloning keeps a child's changes out of its
                // parent. A repeated ID replaces the earlier entry.
                myClass.MyCellStyle s = (parent != "" && styles.ContainsKey(parent) ? styles[parent] : DefaultStyle).Clone();
                ApplyStyle(s, st);
                styles[id] = s;
            }
        }

        private void ApplyStyle(myClass.MyCellStyle s, XmlNode st)
        {
            foreach (XmlNode n in st.ChildNodes)
            {
                switch (n.LocalName)
                {
                    case "Alignment":
                        s.Alignment.yn = true;
                        switch (Attr(n, "Horizontal"))
                        {
                            case "Left": s.Alignment.StrFormat.Alignment = StringAlignment.Near; break;
                            case "Center":
                            // CenterAcrossSelection is drawn as plain centring. Values not listed
                            // leave the inherited alignment as it is.
                            case "CenterAcrossSelection": s.Alignment.StrFormat.Alignment = StringAlignment.Center; break;
                            case "Right": s.Alignment.StrFormat.Alignment = StringAlignment.Far; break;
                        }
                        switch (Attr(n, "Vertical"))
                        {
                            case "Top": s.Alignment.StrFormat.LineAlignment = StringAlignment.Near; break;
                            case "Center": s.Alignment.StrFormat.LineAlignment = StringAlignment.Center; break;
                            case "Bottom": s.Alignment.StrFormat.LineAlignment = StringAlignment.Far; break;
                        }
                        // Wrapping changes only when WrapText is present: 1 allows wrapping and
                        // any other value sets NoWrap. FormatFlags is replaced as a whole.
                        if (Attr(n, "WrapText") != "")
                        {
                            s.Alignment.NoWrap = Attr(n, "WrapText") != "1";
                            s.Alignment.StrFormat.FormatFlags = s.Alignment.NoWrap ? StringFormatFlags.NoWrap : 0;
                        }
                        s.Alignment.ShrinkToFit = Attr(n, "ShrinkToFit") == "1";
                        break;
                    case "Borders":
                        foreach (XmlNode b in n.ChildNodes)
                        {
                            // Borders with LineStyle None or with no Position are skipped. Weight
                            // is truncated to an integer and defaults to 1, and the colour
                            // defaults to black.
                            if (Attr(b, "LineStyle") == "None" || Attr(b, "Position") == "") continue;
                            Border bd = new Border();
                            bd.yn = true;
                            bd.Width = (int)Num(Attr(b, "Weight"), 1);
                            bd.BorderColor = ToColor(Attr(b, "Color"), Color.Black);
                            switch (Attr(b, "LineStyle"))
                            {
                                case "Dash": bd.Style = DashStyle.Dash; break;
                                case "Dot": bd.Style = DashStyle.Dot; break;
                                case "DashDot": bd.Style = DashStyle.DashDot; break;
                                case "DashDotDot": bd.Style = DashStyle.DashDotDot; break;
                                default: bd.Style = DashStyle.Solid; break;
                            }
                            s.Borders.yn = true;
                            switch (Attr(b, "Position"))
                            {
                                case "Top": s.Borders.Top = bd; break;
                                case "Bottom": s.Borders.Bottom = bd; break;
                                case "Left": s.Borders.Left = bd; break;
                                case "Right": s.Borders.Right = bd; break;
                                case "DiagonalLeft": s.Borders.DiagonalLeft = bd; break;
                                case "DiagonalRight": s.Borders.DiagonalRight = bd; break;
                            }
                        }
                        break;
                    case "Font":
                        s.CellFont.yn = true;
                        if (Attr(n, "FontName") != "") s.CellFont.FontName = Attr(n, "FontName");
                        float size = Num(Attr(n, "Size"), 0);
                        // Math.Round rounds halves to even, so Size 10.5 gives 10 and 11.5 gives
                        // 12. A missing or zero size keeps the inherited one.
                        if (size > 0) s.CellFont.FontSize = (int)Math.Round(size);
                        s.CellFont.ForeColor = ToColor(Attr(n, "Color"), s.CellFont.ForeColor);
                        // The style flags are rebuilt from this element alone, so a Font without
                        // Bold is not bold even when its parent style was.
                        FontStyle fs = FontStyle.Regular;
                        if (Attr(n, "Bold") == "1") fs |= FontStyle.Bold;
                        if (Attr(n, "Italic") == "1") fs |= FontStyle.Italic;
                        // Any Underline value other than None, such as Single or Double, gives a
                        // single underline.
                        if (Attr(n, "Underline") != "" && Attr(n, "Underline") != "None") fs |= FontStyle.Underline;
                        if (Attr(n, "StrikeThrough") == "1") fs |= FontStyle.Strikeout;
                        s.CellFont.Style = fs;
                        break;
                    case "Interior":
                        // Pattern None keeps the inherited background, while a missing Pattern
                        // attribute still takes the colour.
                        if (Attr(n, "Pattern") != "None")
                        {
                            s.BackColor = ToColor(Attr(n, "Color"), s.BackColor);
                        }
                        break;
                    case "NumberFormat":
                        s.NumberFormat = NumberFormat(Attr(n, "Format"));
                        break;
                }
            }
        }

        private static string NumberFormat(string f)
        {
            // Named formats become .NET format strings. General and text (@) become empty, and
            // custom formats pass through as written.
            switch (f)
            {
                case "":
                case "General":
                case "@":
                    return "";
                case "Fixed": return "0.00";
                case "Standard": return "#,##0.00";
                case "Percent": return "0.00%";
                case "Short Date": return "yyyy-MM-dd";
                default: return f;
            }
        }
        #endregion

        #region 单元格
        private void ReadTable()
        {
            XmlNode table = SheetNode.SelectSingleNode("root:Table", Nsm);
            if (table == null) return;
            // Both defaults are read before any Column or Row, so widths and heights missing
            // further down fall back to the sheet's values.
            defRowHeight = Num(Attr(table, "DefaultRowHeight"), defRowHeight);
            defColWidth = Num(Attr(table, "DefaultColumnWidth"), defColWidth);
            int col = 0;
            foreach (XmlNode cn in table.SelectNodes("root:Column", Nsm))
            {
                // Index jumps to an absolute column, and Span adds that many following columns of
                // the same width. Index 2, Span 2, Width 80 sets columns 2, 3 and 4 to 80 and
                // leaves col at 4, so a following Column without Index is column 5.
                col = (int)Num(Attr(cn, "Index"), col + 1);
                int span = (int)Num(Attr(cn, "Span"), 0);
                float w = Num(Attr(cn, "Width"), defColWidth);
                for (int i = 0; i <= span; i++)
                {
                    colWidths[col + i] = w;
                }
                col += span;
            }
            int row = 0;
            foreach (XmlNode rn in table.SelectNodes("root:Row", Nsm))
            {
                row = (int)Num(Attr(rn, "Index"), row + 1);
                // Only rows with an explicit Height are stored; the others use defRowHeight
                // through RowHeights.
                if (Attr(rn, "Height") != "")
                {
                    rowHeights[row] = Num(Attr(rn, "Height"), defRowHeight);
                }
                int c = 0;
                foreach (XmlNode en in rn.SelectNodes("root:Cell", Nsm))
                {
                    // A cell's Index is absolute within the row; without it the cell follows the
                    // previous one.
                    c = (int)Num(Attr(en, "Index"), c + 1);
                    myClass.Cell cc = new myClass.Cell();
                    string sid = Attr(en, "StyleID");
                    cc.Style = styles.ContainsKey(sid) ? styles[sid] : DefaultStyle;
                    cc.Data.StyleId = sid;
                    cc.Data.Formula = Attr(en, "Formula");
                    XmlNode data = en.SelectSingleNode("root:Data", Nsm) ?? en.SelectSingleNode("ss:Data", Nsm);
                    if (data != null)
                    {
                        cc.Text = data.InnerText;
                        string tp = Attr(data, "Type");
                        // Only Number and DateTime get their own types; String, Boolean, Error and
                        // anything else are kept as strings.
                        cc.Data.DataType = tp == "Number" ? myEnum.CellDataType.CellNumber : (tp == "DateTime" ? myEnum.CellDataType.CellDate : myEnum.CellDataType.CellString);
                    }
                    cc.Data.Text = cc.Text;
                    cc.Merge.MergeAcross = (int)Num(Attr(en, "MergeAcross"), 0);
                    cc.Merge.MergeDown = (int)Num(Attr(en, "MergeDown"), 0);
                    if (cc.Merge.MergeAcross > 0 || cc.Merge.MergeDown > 0)
                    {
                        cc.Merge.Merge = myEnum.MergeType.MergeYes_Main;
                        // Each other position in the merged block gets a placeholder marked
                        // MergeYes_other with the main cell's style. MergeAcross 1 and MergeDown 1
                        // at row 2, column 3 fill (2,4), (3,3) and (3,4).
                        for (int r1 = row; r1 <= row + cc.Merge.MergeDown; r1++)
                        {
                            for (int c1 = c; c1 <= c + cc.Merge.MergeAcross; c1++)
                            {
                                if (r1 == row && c1 == c) continue;
                                myClass.Cell other = new myClass.Cell { Style = cc.Style };
                                other.Merge.Merge = myEnum.MergeType.MergeYes_other;
                                cells[Key(r1, c1)] = other;
                            }
                        }
                    }
                    cells[Key(row, c)] = cc;
                    // The counts include merge extents, so the block above raises RowsCount to 3
                    // and ColsCount to 4. Rows without cells and column widths do not count.
                    RowsCount = Math.Max(RowsCount, row + cc.Merge.MergeDown);
                    ColsCount = Math.Max(ColsCount, c + cc.Merge.MergeAcross);
                    // Skipping the merged columns puts the next cell without Index after the
                    // block: a cell at column 1 with MergeAcross 2 sends the next one to column 4.
                    c += cc.Merge.MergeAcross;
                }
            }
        }
        #endregion

        #region 打印设置
        private void ReadPrintSet()
        {
            // These defaults are set first, so they hold when WorksheetOptions or the matching
            // part of it is missing.
            PrintSet.PrintSizeBl = 1;
            PrintSet.DisplayZero = true;
            PrintSet.StartPageNumber = 1;
            PrintSet.ReportSet.ReportLb = myEnum.MyReportLb.OneTableMultiRecord;
            XmlNode wo = SheetNode.SelectSingleNode("x:WorksheetOptions", Nsm);
            if (wo != null)
            {
                XmlNode n = wo.SelectSingleNode("x:PageSetup/x:Layout", Nsm);
                if (n != null)
                {
                    // These attributes are in the x namespace, unlike the cell attributes, so xNs
                    // is passed explicitly.
                    Landscape = Attr(n, "Orientation", xNs) == "Landscape";
                    PrintSet.Horizontal = Attr(n, "CenterHorizontal", xNs) == "1";
                    PrintSet.Vertical = Attr(n, "CenterVertical", xNs) == "1";
                    PrintSet.StartPageNumber = (int)Num(Attr(n, "StartPageNumber", xNs), 1);
                }
                PrintSet.Header = ReadPageSide(wo.SelectSingleNode("x:PageSetup/x:Header", Nsm));
                PrintSet.Footer = ReadPageSide(wo.SelectSingleNode("x:PageSetup/x:Footer", Nsm));
                n = wo.SelectSingleNode("x:PageSetup/x:PageMargins", Nsm);
                if (n != null)
                {
                    MarginTop = Num(Attr(n, "Top", xNs), MarginTop);
                    MarginBottom = Num(Attr(n, "Bottom", xNs), MarginBottom);
                    MarginLeft = Num(Attr(n, "Left", xNs), MarginLeft);
                    MarginRight = Num(Attr(n, "Right", xNs), MarginRight);
                }
                n = wo.SelectSingleNode("x:Print/x:PaperSizeIndex", Nsm);
                PaperSizeIndex = n == null ? 0 : (int)Num(n.InnerText, 0);
                n = wo.SelectSingleNode("x:Print/x:Scale", Nsm);
                // Scale is a percentage, so 85 gives 0.85. An unreadable value counts as 100.
                PrintSet.PrintSizeBl = n == null ? 1 : Num(n.InnerText, 100) / 100f;
                // Zeros are shown unless a DoNotDisplayZeros element is present, whatever it
                // contains.
                PrintSet.DisplayZero = wo.SelectSingleNode("x:DoNotDisplayZeros", Nsm) == null;
            }
            XmlNode rs = SheetNode.SelectSingleNode("mySet:" + ConstReport.MyReport, Nsm);
            if (rs != null)
            {
                string ns = ConstXmlns.MyNameSpaceV;
                myEnum.MyReportLb lb;
                // Enum.TryParse matches member names case-sensitively and also accepts a numeric
                // string. Anything else keeps OneTableMultiRecord.
                if (Enum.TryParse(Attr(rs, "ReportLb", ns), out lb)) PrintSet.ReportSet.ReportLb = lb;
                PrintSet.ReportSet.DataRow = (int)Num(Attr(rs, "DataRow", ns), 0);
                PrintSet.ReportSet.PageSumRow = (int)Num(Attr(rs, "PageSumRow", ns), 0);
                PrintSet.ReportSet.AllSumRow = (int)Num(Attr(rs, "AllSumRow", ns), 0);
                PrintSet.ReportSet.MaxRow = (int)Num(Attr(rs, "MaxRow", ns), 0);
                PrintSet.ReportSet.MinRow = (int)Num(Attr(rs, "MinRow", ns), 0);
                PrintSet.ReportSet.FormCaption = Attr(rs, "FormCaption", ns);
            }
        }

        /// <summary>
        /// 页眉页脚: x:Data 中 &amp;L、&amp;C、&amp;R 分左中右三段
        /// </summary>
        private PageSideType ReadPageSide(XmlNode n)
        {
            PageSideType ps = new PageSideType();
            // Called with null when the header or footer is absent; Attr then returns empty, so
            // Margin becomes 0.3 × 100 = 30 and the text is empty.
            ps.Margin = (int)(Num(Attr(n, "Margin", xNs), 0.3f) * 100);
            ps.tempText = Attr(n, "Data", xNs);
            ps.left.value = ps.center.value = ps.right.value = "";
            char part = 'C';
            string t = ps.tempText;
            // Text before any section code goes to the centre. &L, &C and &R switch sections and
            // are dropped, while other codes stay as text: &LPage &P&RTotal gives left Page &P and
            // right Total.
            for (int i = 0; i < t.Length; i++)
            {
                if (t[i] == '&' && i + 1 < t.Length && "LCR".IndexOf(t[i + 1]) >= 0)
                {
                    part = t[i + 1];
                    i++;
                    continue;
                }
                if (part == 'L') ps.left.value += t[i];
                else if (part == 'R') ps.right.value += t[i];
                else ps.center.value += t[i];
            }
            return ps;
        }

        /// <summary>
        /// 将页面设置(纸张、方向、页边距)写回模板文件
        /// </summary>
        public void SavePageSetup()
        {
            // Needs a prior successful OpenXml for SheetNode, Doc and FileName. Missing elements
            // are created, only orientation, the four margins and the paper index change, and the
            // whole document is saved over the file it came from.
            XmlElement wo = Child(SheetNode, "WorksheetOptions");
            XmlElement ps = Child(wo, "PageSetup");
            XmlElement layout = Child(ps, "Layout");
            layout.SetAttribute("Orientation", xNs, Landscape ? "Landscape" : "Portrait");
            XmlElement pm = Child(ps, "PageMargins");
            // Invariant culture keeps a decimal point that Num reads back on the next load.
            pm.SetAttribute("Top", xNs, MarginTop.ToString(CultureInfo.InvariantCulture));
            pm.SetAttribute("Bottom", xNs, MarginBottom.ToString(CultureInfo.InvariantCulture));
            pm.SetAttribute("Left", xNs, MarginLeft.ToString(CultureInfo.InvariantCulture));
            pm.SetAttribute("Right", xNs, MarginRight.ToString(CultureInfo.InvariantCulture));
            Child(Child(wo, "Print"), "PaperSizeIndex").InnerText = PaperSizeIndex.ToString();
            Doc.Save(FileName);
        }

        private XmlElement Child(XmlElement parent, string name)
        {
            // Looks only for a child in the x namespace. A new one is added after any existing
            // children.
            XmlElement el = (XmlElement)parent.SelectSingleNode("x:" + name, Nsm);
            if (el == null)
            {
                el = Doc.CreateElement("x", name, xNs);
                parent.AppendChild(el);
            }
            return el;
        }
        #endregion
    }
}
