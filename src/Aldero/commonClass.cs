/*
 * Static helpers shared by the forms: message boxes, an error-list dialog, a record count on a
 * grid's status strip, a drop-down department tree, and year and month combos, plus line splitting
 * and bracket matching. None keep state; the combos take their selected year and month from
 * bxInit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObvoTra;

namespace Aldero
{
    /// <summary>
    /// 窗体共用的提示、组合框和部门树
    /// </summary>
    static class commonClass
    {
        public static void ShowOkBox(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrTxt(Exception ex)
        {
            MessageBox.Show(ex.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// 显示错误列表，没有错误返回true
        /// </summary>
        public static bool ShowErrForm(List<string> errs, bool topMostYn = false)
        {
            // An empty list shows nothing and returns true; otherwise the modal dialog is disposed
            // on exit and false comes back whichever button closed it.
            if (errs.Count == 0) return true;
            using (errListForm f = new errListForm())
            {
                f.TopMost = topMostYn;
                f.ShowErrTxt(errs);
                f.ShowDialog();
            }
            return false;
        }

        /// <summary>
        /// 状态栏显示记录数
        /// </summary>
        public static void ShowInfo(exGrid g)
        {
            // Grids without a status strip are skipped; the strip must hold an item keyed
            // toolStripStatusLabel1.
            if (g.exGridStatusStrip != null)
                g.exGridStatusStrip.Items["toolStripStatusLabel1"].Text = "记录数:" + g.RowCount.ToString();
        }

        /// <summary>
        /// 在按钮下显示或隐藏部门树
        /// </summary>
        public static void ShowDwTreeView(ToolStripItem btn, TreeView tree)
        {
            // Works as a toggle: a tree that is already showing is only hidden.
            if (tree.Visible)
            {
                tree.Visible = false;
                return;
            }
            Control host = btn.Owner;
            // Item bounds are relative to the owning strip, so the bottom-left corner goes to
            // screen coordinates and then into the tree parent's, putting the tree right under the
            // button.
            Point p = tree.Parent.PointToClient(host.PointToScreen(new Point(btn.Bounds.Left, btn.Bounds.Bottom)));
            tree.Location = p;
            tree.Visible = true;
            tree.BringToFront();
            tree.Focus();
        }

        public static void FillYearCombo(ComboBox cb)
        {
            cb.Items.Clear();
            // Counts down from next year to 2000, e.g. 27 entries when the clock reads 2025.
            for (int y = DateTime.Now.Year + 1; y >= 2000; y--)
                cb.Items.Add(y.ToString());
            cb.Text = bxInit.CurrentYear.ToString();
        }

        public static void FillMonthCombo(ComboBox cb)
        {
            cb.Items.Clear();
            for (int m = 1; m <= 12; m++)
                cb.Items.Add(m.ToString());
            cb.Text = bxInit.CurrentMonth.ToString();
        }

        /// <summary>
        /// 文本分成行，trimDropEmpty时去掉空白和空行
        /// </summary>
        public static string[] GetStrLinesArray(string text, bool trimDropEmpty)
        {
            // Only CRLF and LF split lines, e.g. "a\r\n\r\n b" gives a, empty, " b", or just a and
            // b when trimming.
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            if (trimDropEmpty)
                lines = lines.Select(s => s.Trim()).Where(s => s != "").ToArray();
            return lines;
        }

        /// <summary>
        /// 左括号位置对应的右括号位置，没有返回-1
        /// </summary>
        public static int kyFindLeft(string s, int openIndex)
        {
            // Depth counts each '(' from openIndex on, and the ')' that brings it back to zero is
            // the match, e.g. "f(a(b))" with openIndex 1 returns 6.
            int depth = 0;
            for (int i = openIndex; i < s.Length; i++)
            {
                if (s[i] == '(') depth++;
                else if (s[i] == ')' && --depth == 0) return i;
            }
            return -1;
        }
    }
}
