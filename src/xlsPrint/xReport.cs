/*
 * Turns a loaded sheet template and the grid's records into printed pages. OpenXml loads the
 * template and finds the data row, which is the row holding field placeholders, unless the
 * template names it. Print and PrintPreview attach handlers to the shared Printer.pd only for the
 * run. On BeginPrint, MakePages builds every page in advance as template row numbers with resolved
 * texts: header rows, one data row per record, a page subtotal, and on the last page the tail
 * rows. Each PrintPage call draws one page, scaled and optionally centred, then its header and
 * footer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using xlsPrint.myConst;
using xlsPrint.myStruct;

namespace xlsPrint
{
    /// <summary>
    /// 按模板打印表格数据:表头行每页重复,数据行每条记录一行,其后为页小计、合计及表尾
    /// </summary>
    public class xReport
    {
        /// <summary>
        /// 打印页中的一行:模板行号及各栏文本(下标从1起)
        /// </summary>
        internal class PrintRow
        {
            /// <summary>
            /// Template row whose heights, merges and styles are used to draw this row; every
            /// record row points to the data row.
            /// </summary>
            public int TemplateRow;
            /// <summary>
            /// Sized ColsCount + 1 so that column c maps to Texts[c], keeping the template's
            /// 1-based column numbers.
            /// </summary>
            public string[] Texts;
        }

        /// <summary>
        /// Source of the records, and of column lookup by name or header.
        /// </summary>
        private ObvoTra.exGrid _grid;
        private bool _gridYn;
        private SheetClass sheet;
        /// <summary>
        /// Template row that is repeated once per record; 0 after OpenXml means none was found.
        /// </summary>
        private int dataRow;
        /// <summary>
        /// Index into Pages of the next page to draw; BeginPrint resets it and each PrintPage call
        /// advances it.
        /// </summary>
        private int pageIndex;
        /// <summary>
        /// MakePages rebuilds this on every print run; each inner list holds one page's rows in
        /// print order.
        /// </summary>
        internal List<List<PrintRow>> Pages = new List<List<PrintRow>>();

        /// <summary>
        /// 替换文本,如 {部门}
        /// </summary>
        public Dictionary<string, string> ReplaceTextDict { get; } = new Dictionary<string, string>();

        /// <summary>
        /// 合计行的值,键为字段名(小写)或栏目标题
        /// </summary>
        public Dictionary<string, string> SumFieldValues { get; } = new Dictionary<string, string>();

        /// <summary>
        /// grid:数据来源表格; GridYn:true取表格显示值,false取表格数据视图的字段值
        /// </summary>
        public xReport(ObvoTra.exGrid grid, bool GridYn)
        {
            _grid = grid;
            _gridYn = GridYn;
        }

        /// <summary>
        /// Returns false when the file is missing, cannot be opened, has no rows, or has no data
        /// row. The data row comes from the template's report settings; when that is 0, the first
        /// cell matching the field pattern, scanning rows top down and each row left to right,
        /// decides it.
        /// </summary>
        public bool OpenXml(string fileName)
        {
            sheet = null;
            if (string.IsNullOrEmpty(fileName) || !System.IO.File.Exists(fileName))
            {
                return false;
            }
            SheetClass s = new SheetClass();
            s.LoadXlsToPrint = true;
            if (!s.OpenXml(fileName) || s.RowsCount == 0)
            {
                return false;
            }
            sheet = s;
            dataRow = sheet.PrintSet.ReportSet.DataRow;
            // The outer condition dataRow == 0 ends the scan after the first match, because the
            // break leaves only the column loop.
            for (int r = 1; r <= sheet.RowsCount && dataRow == 0; r++)
            {
                for (int c = 1; c <= sheet.ColsCount; c++)
                {
                    if (Regex.IsMatch(sheet.Cells(r, c).Text, ConstReport.PatternField))
                    {
                        dataRow = r;
                        break;
                    }
                }
            }
            return dataRow > 0;
        }

        #region 打印
        public void PrintPreview(int n)
        {
            if (sheet == null) return;
            // The handlers stay attached while the dialog is open, so the preview and its toolbar
            // print both render through Pd_PrintPage; finally detaches them even if the dialog
            // throws.
            Hook(true);
            try
            {
                using (PrintPreviewDialog dlg = new PrintPreviewDialog())
                {
                    dlg.Document = Printer.pd;
                    ((Form)dlg).WindowState = FormWindowState.Maximized;
                    // Mono's preview only writes "do print here" for its print button (tag 0)
                    foreach (ToolBar bar in dlg.Controls.OfType<ToolBar>())
                        bar.ButtonClick += (s, e) => { if (Equals(e.Button.Tag, 0)) { Printer.pd.PrintController = new StandardPrintController(); Printer.pd.Print(); } };
                    dlg.ShowDialog();
                }
            }
            finally
            {
                Hook(false);
            }
        }

        public void Print(int n)
        {
            if (sheet == null) return;
            // Copies is at least 1, so n of 0 or below still prints one copy; the cast to short
            // takes the low 16 bits of larger n.
            Printer.pd.PrinterSettings.Copies = (short)Math.Max(n, 1);
            RunPrint(new StandardPrintController());
        }

        /// <summary>
        /// Runs one print with the handlers attached and lets the caller choose the controller. The
        /// finally block detaches them, so a later Hook(true) on the shared document does not add
        /// them a second time.
        /// </summary>
        internal void RunPrint(PrintController pc)
        {
            Hook(true);
            try
            {
                Printer.pd.PrintController = pc;
                Printer.pd.Print();
            }
            finally
            {
                Hook(false);
            }
        }

        /// <summary>
        /// 页面设置,确定后写回模板
        /// </summary>
        public void PrintSet()
        {
            if (sheet != null)
            {
                // Loads the template's paper, orientation and margins into the document first, so
                // the dialog opens with them.
                ApplyPageSetup();
            }
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                dlg.Document = Printer.pd;
                if (dlg.ShowDialog() == DialogResult.OK && sheet != null)
                {
                    // Margins arrive in hundredths of an inch and are stored divided by 100;
                    // ApplyPageSetup multiplies them back and truncates, so 75 is stored as 0.75
                    // and returns as 75.
                    PageSettings ps = Printer.pd.DefaultPageSettings;
                    sheet.Landscape = ps.Landscape;
                    // The PaperKind value is stored as an int; ApplyPageSetup applies it only when
                    // it is above 0, so Custom (0) keeps the current paper.
                    sheet.PaperSizeIndex = (int)ps.PaperSize.Kind;
                    sheet.MarginTop = ps.Margins.Top / 100f;
                    sheet.MarginBottom = ps.Margins.Bottom / 100f;
                    sheet.MarginLeft = ps.Margins.Left / 100f;
                    sheet.MarginRight = ps.Margins.Right / 100f;
                    sheet.SavePageSetup();
                }
            }
        }

        /// <summary>
        /// true loads the page setup and attaches both handlers; false detaches them. Calls must
        /// pair up, because attaching twice would run each handler twice per event.
        /// </summary>
        private void Hook(bool on)
        {
            if (on)
            {
                ApplyPageSetup();
                Printer.pd.DocumentName = System.IO.Path.GetFileNameWithoutExtension(sheet.FileName);
                Printer.pd.BeginPrint += Pd_BeginPrint;
                Printer.pd.PrintPage += Pd_PrintPage;
            }
            else
            {
                Printer.pd.BeginPrint -= Pd_BeginPrint;
                Printer.pd.PrintPage -= Pd_PrintPage;
            }
        }

        private void ApplyPageSetup()
        {
            if (sheet.PaperSizeIndex > 0)
            {
                Printer.SetPaper((PaperKind)sheet.PaperSizeIndex);
            }
            Printer.pd.DefaultPageSettings.Landscape = sheet.Landscape;
            Printer.pd.DefaultPageSettings.Margins = new Margins((int)(sheet.MarginLeft * 100), (int)(sheet.MarginRight * 100),
                (int)(sheet.MarginTop * 100), (int)(sheet.MarginBottom * 100));
            Printer.PrintSet = sheet.PrintSet;
        }

        private float Scale
        {
            // A scale of 0 or below falls back to 1, which also keeps the division in
            // Pd_BeginPrint away from zero.
            get { return sheet.PrintSet.PrintSizeBl > 0 ? sheet.PrintSet.PrintSizeBl : 1; }
        }

        /// <summary>
        /// The page's height from its paper size, turned for landscape (Mono's PageBounds is not).
        /// </summary>
        private static float PaperHeight(PageSettings ps)
        {
            return ps.Landscape ? ps.PaperSize.Width : ps.PaperSize.Height;
        }

        private void Pd_BeginPrint(object sender, PrintEventArgs e)
        {
            PageSettings ps = Printer.pd.DefaultPageSettings;
            // Printable body height in hundredths of an inch; for example, a portrait paper 1169
            // high with top and bottom margins of 100 leaves 969.
            float h = PaperHeight(ps) - ps.Margins.Top - ps.Margins.Bottom;
            // Rows are laid out unscaled and drawn under ScaleTransform(Scale), so the body is
            // divided by Scale; at 0.5, a 969 body takes 1938 units of rows.
            MakePages(h / Scale);
            pageIndex = 0;
            // Only set when running on Mono and sending to a printer; a preview is drawn without
            // the text correction.
            monoPrinter = Type.GetType("Mono.Runtime") != null && e.PrintAction != PrintAction.PrintToPreview;
        }

        private void Pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Stops the job if the printer asks for a page past the last one built.
            if (pageIndex >= Pages.Count)
            {
                e.HasMorePages = false;
                return;
            }
            Graphics g = e.Graphics;
            float bl = Scale;
            Rectangle mb = e.MarginBounds;
            float tableW = 0;
            // Table width and page height are summed unscaled; they are multiplied by bl only for
            // centring, because the drawing below happens inside the scale transform.
            for (int c = 1; c <= sheet.ColsCount; c++) tableW += ColW(c);
            float pageH = 0;
            foreach (PrintRow pr in Pages[pageIndex]) pageH += RowH(pr.TemplateRow);
            float x0 = mb.Left, y0 = mb.Top;
            // Centring shifts by half the spare space and never moves left of or above the margin:
            // a 650 wide margin box and a 500 wide table at scale 1 move x0 right by 75.
            if (sheet.PrintSet.Horizontal) x0 += Math.Max(0, (mb.Width - tableW * bl) / 2);
            if (sheet.PrintSet.Vertical) y0 += Math.Max(0, (mb.Height - pageH * bl) / 2);
            // The first page shows StartPageNumber; the total is the count of built pages, with no
            // offset applied.
            string pageNo = (pageIndex + sheet.PrintSet.StartPageNumber).ToString();
            string pageCount = Pages.Count.ToString();

            // Save and Restore keep the translate and scale to the table, so the header and footer
            // are drawn in page coordinates.
            GraphicsState st = g.Save();
            g.TranslateTransform(x0, y0);
            g.ScaleTransform(bl, bl);
            float y = 0;
            foreach (PrintRow pr in Pages[pageIndex])
            {
                int r = pr.TemplateRow;
                float x = 0;
                for (int c = 1; c <= sheet.ColsCount; c++)
                {
                    myClass.Cell cell = sheet.Cells(r, c);
                    // A cell covered by another cell's merge draws nothing but still advances x,
                    // so later columns keep their place.
                    if (cell.Merge.Merge != myEnum.MergeType.MergeYes_other)
                    {
                        float w = 0, hh = RowH(r);
                        for (int i = c; i <= c + cell.Merge.MergeAcross; i++) w += ColW(i);
                        // Down merges are not extended on the data row: it repeats once per
                        // record, so a taller cell would cover the next printed row.
                        if (r != dataRow)
                        {
                            for (int i = r + 1; i <= r + cell.Merge.MergeDown; i++) hh += RowH(i);
                        }
                        // Page number and page count placeholders are filled in per page, because
                        // both are known only after MakePages has split all rows.
                        string text = pr.Texts[c].Replace(PrintPage.page, pageNo).Replace(PrintPage.pageCount, pageCount);
                        // The rectangle is offset by the template's cell spacing on both axes; its
                        // size is the summed width and height of the merge span.
                        DrawCell(g, cell.Style, text, new RectangleF(x + ConstTable.CellSapce, y + ConstTable.CellSapce, w, hh));
                    }
                    x += ColW(c);
                }
                y += RowH(r);
            }
            g.Restore(st);

            // Drawn after Restore, so header and footer ignore the table's scale and centring.
            DrawPageSide(g, sheet.PrintSet.Header, e, true, pageNo, pageCount);
            DrawPageSide(g, sheet.PrintSet.Footer, e, false, pageNo, pageCount);
            pageIndex++;
            e.HasMorePages = pageIndex < Pages.Count;
        }

        /// <summary>
        /// Paints the background, then the text, then the borders, so lines sit on top of the fill.
        /// Color.Empty means no fill, and an empty font color falls back to black.
        /// </summary>
        private void DrawCell(Graphics g, myClass.MyCellStyle s, string text, RectangleF rc)
        {
            if (s.BackColor != Color.Empty)
            {
                using (SolidBrush bb = new SolidBrush(s.BackColor))
                {
                    g.FillRectangle(bb, rc);
                }
            }
            if (text != "")
            {
                using (Font f = new Font(s.CellFont.FontName, s.CellFont.FontSize, s.CellFont.Style, GraphicsUnit.Point))
                using (SolidBrush fb = new SolidBrush(s.CellFont.ForeColor == Color.Empty ? Color.Black : s.CellFont.ForeColor))
                {
                    // Insets the text 2 units on each side so it does not touch the borders.
                    RectangleF trc = new RectangleF(rc.X + 2, rc.Y, rc.Width - 4, rc.Height);
                    DrawText(g, text, f, fb, trc, s.Alignment.StrFormat.Alignment, s.Alignment.StrFormat.LineAlignment);
                }
            }
            // Borders.yn gates all six lines; DrawLine then checks each line's own yn.
            if (s.Borders.yn)
            {
                DrawLine(g, s.Borders.Top, rc.Left, rc.Top, rc.Right, rc.Top);
                DrawLine(g, s.Borders.Bottom, rc.Left, rc.Bottom, rc.Right, rc.Bottom);
                DrawLine(g, s.Borders.Left, rc.Left, rc.Top, rc.Left, rc.Bottom);
                DrawLine(g, s.Borders.Right, rc.Right, rc.Top, rc.Right, rc.Bottom);
                DrawLine(g, s.Borders.DiagonalLeft, rc.Left, rc.Top, rc.Right, rc.Bottom);
                DrawLine(g, s.Borders.DiagonalRight, rc.Left, rc.Bottom, rc.Right, rc.Top);
            }
        }

        /// <summary>
        /// A graphics object over a 1x1 bitmap, used only to measure text; it is created on first
        /// use and shared by every instance.
        /// </summary>
        private static Graphics measureG;
        /// <summary>
        /// Mono在打印机上绘制文本时按1/72英寸取坐标和字号,比线条所用的1/100英寸大100/72倍
        /// </summary>
        private bool monoPrinter;

        /// <summary>
        /// 按对齐方式算出文本位置,平移到该点再绘制:Mono打印时,DrawString的坐标、布局矩形内的偏移及MeasureString会被错误缩放,
        /// 只有原点处的文本位置正确,故文本尺寸在位图上量取,按其DPI换算为1/100英寸
        /// </summary>
        private void DrawText(Graphics g, string text, Font f, Brush b, RectangleF rc, StringAlignment h, StringAlignment v)
        {
            if (measureG == null)
            {
                measureG = Graphics.FromImage(new Bitmap(1, 1));
            }
            // The size is measured at the bitmap's DPI and converted to hundredths of an inch: 192
            // wide at 96 DPI becomes 200.
            SizeF sz = measureG.MeasureString(text, f);
            sz = new SizeF(sz.Width * 100 / measureG.DpiX, sz.Height * 100 / measureG.DpiY);
            float x = rc.X, y = rc.Y;
            // Center splits the spare width and Far aligns to the right edge; text wider than the
            // box gets a negative offset and starts left of the box.
            if (h == StringAlignment.Center) x += (rc.Width - sz.Width) / 2;
            else if (h == StringAlignment.Far) x += rc.Width - sz.Width;
            if (v == StringAlignment.Center) y += (rc.Height - sz.Height) / 2;
            else if (v == StringAlignment.Far) y += rc.Height - sz.Height;
            GraphicsState gs = g.Save();
            g.TranslateTransform(x, y);
            if (monoPrinter)
            {
                // 0.72 is 72/100, which cancels the 100/72 enlargement described on monoPrinter.
                g.ScaleTransform(0.72f, 0.72f);
            }
            // Drawing at 0,0 after the translate keeps the position out of DrawString's own
            // coordinates, which is where the existing summary says Mono misplaces text.
            g.DrawString(text, f, b, 0, 0);
            g.Restore(gs);
        }

        /// <summary>
        /// Pen width and dash style come from the border; a border whose yn is false draws nothing.
        /// </summary>
        private static void DrawLine(Graphics g, Border b, float x1, float y1, float x2, float y2)
        {
            if (!b.yn) return;
            using (Pen p = new Pen(b.BorderColor, b.Width))
            {
                p.DashStyle = b.Style;
                g.DrawLine(p, x1, y1, x2, y2);
            }
        }

        /// <summary>
        /// Draws the left, centre and right parts on one line spanning the margin width, with a
        /// line height taken from the template's default font. A header's top is side.Margin below
        /// the page top; a footer's bottom is side.Margin above the paper bottom.
        /// </summary>
        private void DrawPageSide(Graphics g, PageSideType side, PrintPageEventArgs e, bool top, string pageNo, string pageCount)
        {
            if (string.IsNullOrEmpty(side.tempText)) return;
            using (Font f = new Font(sheet.DefaultStyle.CellFont.FontName, sheet.DefaultStyle.CellFont.FontSize, GraphicsUnit.Point))
            {
                float h = f.GetHeight(g);
                float y = top ? e.PageBounds.Top + side.Margin : PaperHeight(e.PageSettings) - side.Margin - h;
                RectangleF rc = new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, h);
                HeaderFooterValue[] parts = { side.left, side.center, side.right };
                StringAlignment[] al = { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
                for (int i = 0; i < 3; i++)
                {
                    // The template replacements run first, then &P becomes the page number, &N the
                    // page count and && one ampersand; a null part counts as empty and is skipped.
                    string t = ReplaceText(parts[i].value ?? "").Replace("&P", pageNo).Replace("&N", pageCount).Replace("&&", "&");
                    if (t == "") continue;
                    DrawText(g, t, f, Brushes.Black, rc, al[i], StringAlignment.Near);
                }
            }
        }

        /// <summary>
        /// 行高,1/100英寸
        /// </summary>
        private float RowH(int r)
        {
            // Sheet sizes are in 1/96 inch and become hundredths of an inch: 24 becomes 25. ColW
            // converts column widths the same way.
            return sheet.RowHeights(r) * 100f / 96f;
        }

        private float ColW(int c)
        {
            return sheet.ColWidths(c) * 100f / 96f;
        }
        #endregion

        #region 分页及数据
        /// <summary>
        /// 按可用高度(1/100英寸)分页;模板设定了每页行数(MaxRow)时按行数分页
        /// </summary>
        internal void MakePages(float bodyHeight)
        {
            // A new list is made on every run, so pages from an earlier print are dropped.
            Pages = new List<List<PrintRow>>();
            MyReportSetType rs = sheet.PrintSet.ReportSet;
            // Heights in hundredths of an inch: headH covers rows above the data row, and tailH
            // covers rows below it except the subtotal row, which psH holds because it prints on
            // every page.
            float headH = 0, tailH = 0, dataH = RowH(dataRow);
            float psH = rs.PageSumRow > 0 ? RowH(rs.PageSumRow) : 0;
            for (int r = 1; r < dataRow; r++) headH += RowH(r);
            for (int r = dataRow + 1; r <= sheet.RowsCount; r++)
            {
                if (r != rs.PageSumRow) tailH += RowH(r);
            }

            List<PrintRow> page = NewPage();
            List<PrintRow> pageData = new List<PrintRow>();
            float y = headH;
            int no = 0;
            foreach (object row in DataRows())
            {
                // With MaxRow set, a page holds MaxRow records; otherwise the page must have room
                // for this record plus a subtotal. For example, head 100, data 25, subtotal 25 and
                // body 969 give 33 records a page, since 100 + 33×25 + 25 = 950 and one more
                // record gives 975.
                bool full = rs.MaxRow > 0 ? pageData.Count >= rs.MaxRow : y + dataH + psH > bodyHeight;
                // A page never breaks before its first record, so a record row taller than the
                // body still goes on a page of its own.
                if (full && pageData.Count > 0)
                {
                    AddPageSum(page, pageData);
                    page = NewPage();
                    pageData = new List<PrintRow>();
                    y = headH;
                }
                // Counts records across all pages and supplies the sequence number field.
                no++;
                PrintRow pr = new PrintRow { TemplateRow = dataRow, Texts = new string[sheet.ColsCount + 1] };
                for (int c = 1; c <= sheet.ColsCount; c++)
                {
                    myClass.Cell cell = sheet.Cells(dataRow, c);
                    // Each match loses its first and last character to give the field name, which
                    // is then resolved against this record.
                    pr.Texts[c] = Regex.Replace(cell.Text, ConstReport.PatternField, m => FieldValue(row, m.Value.Substring(1, m.Value.Length - 2), no, cell.Style.NumberFormat));
                }
                page.Add(pr);
                pageData.Add(pr);
                y += dataH;
            }
            // In height mode only: if the last page cannot also fit its subtotal and the tail
            // rows, the page is closed with its subtotal, and the tail moves to a new page that
            // repeats the header rows.
            if (rs.MaxRow == 0 && pageData.Count > 0 && y + psH + tailH > bodyHeight)
            {
                AddPageSum(page, pageData);
                page = NewPage();
                pageData = new List<PrintRow>();
            }
            // Adds the last page's subtotal; it adds nothing when that page has no records, as
            // after the move above or when there are no records at all.
            AddPageSum(page, pageData);
            for (int r = dataRow + 1; r <= sheet.RowsCount; r++)
            {
                if (r == rs.PageSumRow) continue;
                PrintRow pr = new PrintRow { TemplateRow = r, Texts = new string[sheet.ColsCount + 1] };
                for (int c = 1; c <= sheet.ColsCount; c++)
                {
                    myClass.Cell cell = sheet.Cells(r, c);
                    // Tail placeholders resolve to totals from SumFieldValues rather than to
                    // record values.
                    pr.Texts[c] = Regex.Replace(ReplaceText(cell.Text), ConstReport.PatternField, m => SumValue(m.Value.Substring(1, m.Value.Length - 2), cell.Style.NumberFormat));
                }
                page.Add(pr);
            }
        }

        /// <summary>
        /// Copies the header rows with replacement text applied and adds the page to Pages at once,
        /// so pages keep the order in which they were started.
        /// </summary>
        private List<PrintRow> NewPage()
        {
            List<PrintRow> page = new List<PrintRow>();
            for (int r = 1; r < dataRow; r++)
            {
                PrintRow pr = new PrintRow { TemplateRow = r, Texts = new string[sheet.ColsCount + 1] };
                for (int c = 1; c <= sheet.ColsCount; c++)
                {
                    pr.Texts[c] = ReplaceText(sheet.Cells(r, c).Text);
                }
                page.Add(pr);
            }
            Pages.Add(page);
            return page;
        }

        /// <summary>
        /// 页小计:对本页数据行同一栏的数值求和
        /// </summary>
        private void AddPageSum(List<PrintRow> page, List<PrintRow> pageData)
        {
            int r = sheet.PrintSet.ReportSet.PageSumRow;
            // PageSumRow 0 or below means the template has no subtotal row.
            if (r <= 0 || pageData.Count == 0) return;
            PrintRow pr = new PrintRow { TemplateRow = r, Texts = new string[sheet.ColsCount + 1] };
            for (int c = 1; c <= sheet.ColsCount; c++)
            {
                myClass.Cell cell = sheet.Cells(r, c);
                // Every placeholder in a subtotal cell sums column c of this page's records,
                // whatever field it names. Texts that do not parse in the current culture are
                // skipped, so under a comma thousands separator, "1,200", "300" and "" give 1500.
                pr.Texts[c] = Regex.Replace(ReplaceText(cell.Text), ConstReport.PatternField, m =>
                {
                    decimal sum = 0, d;
                    foreach (PrintRow dr in pageData)
                    {
                        if (decimal.TryParse(dr.Texts[c], NumberStyles.Any, CultureInfo.CurrentCulture, out d)) sum += d;
                    }
                    return FormatValue(sum, cell.Style.NumberFormat);
                });
            }
            page.Add(pr);
        }

        /// <summary>
        /// Applies each pair as a plain substring replacement in dictionary order, so text produced
        /// by one pair can be changed by a later pair.
        /// </summary>
        private string ReplaceText(string t)
        {
            foreach (KeyValuePair<string, string> kv in ReplaceTextDict)
            {
                t = t.Replace(kv.Key, kv.Value);
            }
            return t;
        }

        /// <summary>
        /// Looks up the total by the name as written, then lower-cased, then by the header text of
        /// the matching grid column; if none is found, the result is empty. A non-empty format and
        /// a value that parses as decimal give formatted text; otherwise the stored text is used,
        /// blanked by ZeroText.
        /// </summary>
        private string SumValue(string name, string format)
        {
            string v;
            DataGridViewColumn col = FindColumn(name);
            if (!SumFieldValues.TryGetValue(name, out v) && !SumFieldValues.TryGetValue(name.ToLower(), out v)
                && (col == null || !SumFieldValues.TryGetValue(col.HeaderText, out v)))
            {
                return "";
            }
            decimal d;
            if (format != "" && decimal.TryParse(v, out d))
            {
                return FormatValue(d, format);
            }
            return ZeroText(v);
        }

        private string FormatValue(object v, string format)
        {
            // The format applies only to IFormattable values when it is not empty, using the
            // current culture; other values use plain ToString.
            IFormattable fv = v as IFormattable;
            string t = fv != null && format != "" ? fv.ToString(format, null) : v.ToString();
            return ZeroText(t);
        }

        private string ZeroText(string t)
        {
            decimal d;
            // When DisplayZero is off, any text that parses as zero, such as "0.00", becomes
            // empty; all other text passes through unchanged.
            if (!sheet.PrintSet.DisplayZero && decimal.TryParse(t, NumberStyles.Any, CultureInfo.CurrentCulture, out d) && d == 0)
            {
                return "";
            }
            return t;
        }

        /// <summary>
        /// 数据记录:表格行(取显示值)或数据视图行(取字段值)
        /// </summary>
        private IEnumerable<object> DataRows()
        {
            // Grid mode yields visible rows in grid order and skips the new-row placeholder; view
            // mode yields every ExDataView row, and nothing when the view is null. MakePages reads
            // the rows lazily.
            if (_gridYn)
            {
                foreach (DataGridViewRow gr in _grid.Rows)
                {
                    if (!gr.IsNewRow && gr.Visible) yield return gr;
                }
            }
            else if (_grid.ExDataView != null)
            {
                foreach (DataRowView drv in _grid.ExDataView)
                {
                    yield return drv;
                }
            }
        }

        private DataGridViewColumn FindColumn(string name)
        {
            // Column Name is compared case-insensitively first and HeaderText exactly second, so a
            // name match wins over a header with the same text.
            foreach (DataGridViewColumn col in _grid.Columns)
            {
                if (string.Equals(col.Name, name, StringComparison.OrdinalIgnoreCase)) return col;
            }
            foreach (DataGridViewColumn col in _grid.Columns)
            {
                if (col.HeaderText == name) return col;
            }
            return null;
        }

        private string FieldValue(object row, string name, int no, string format)
        {
            // The sequence number field returns the running record count instead of looking up a
            // column.
            if (name == PrintPage.xh)
            {
                return no.ToString();
            }
            DataGridViewColumn col = FindColumn(name);
            DataGridViewRow gr = row as DataGridViewRow;
            // Grid rows use the cell's formatted display text and ignore the template's number
            // format; a name with no matching column gives empty.
            if (gr != null)
            {
                if (col == null) return "";
                object fv = gr.Cells[col.Index].FormattedValue;
                return ZeroText(fv == null ? "" : fv.ToString());
            }
            DataRowView drv = (DataRowView)row;
            // A column with an empty DataPropertyName is unbound, so the name itself is tried as a
            // table field.
            string field = col != null && col.DataPropertyName != "" ? col.DataPropertyName : name;
            // An unknown field or a DBNull value gives empty; other values get the template's
            // number format.
            if (!drv.DataView.Table.Columns.Contains(field) || drv[field] == DBNull.Value)
            {
                return "";
            }
            return FormatValue(drv[field], format);
        }
        #endregion
    }
}
