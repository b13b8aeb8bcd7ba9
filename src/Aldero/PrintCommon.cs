/*
 * Lists the reports registered for a form in table PrintReportFiles, putting the names into a
 * combo box and returning the file names as a parallel list. Row i of the query becomes both item
 * i of the combo and entry i of the list, so GetPrintReportFileName maps a selection back to its
 * file only with the list from the same fill. SetReport opens the settings dialog and reports
 * whether it saved, so callers know to refill.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Aldero
{
    /// <summary>
    /// 打印报表文件的选择及设置(表PrintReportFiles)
    /// </summary>
    static class PrintCommon
    {
        /// <summary>
        /// 将窗体的报表名称填入下拉框,返回对应的报表文件名
        /// </summary>
        public static List<string> FillReportCombox(string formName, ComboBox cb)
        {
            List<string> fileNames = new List<string>();
            cb.Items.Clear();
            dataClass.OpenConn();
            // The ? is a positional OleDb parameter; Order By id keeps the combo items and the
            // file names in the same order.
            using (OleDbCommand cmd = new OleDbCommand("Select ReportName,ReportFileName From PrintReportFiles Where FormName=? Order By id", bxInit.conn))
            {
                // A null form name is sent as an empty string.
                cmd.Parameters.AddWithValue("p0", formName ?? "");
                using (OleDbDataAdapter dap = new OleDbDataAdapter { SelectCommand = cmd })
                {
                    DataTable tb = new DataTable();
                    dap.Fill(tb);
                    foreach (DataRow rr in tb.Rows)
                    {
                        cb.Items.Add(rr["ReportName"].ToString());
                        fileNames.Add(rr["ReportFileName"].ToString());
                    }
                }
            }
            if (cb.Items.Count > 0)
            {
                // The first report is preselected when any exist; with none, the combo is left
                // empty and unselected.
                cb.SelectedIndex = 0;
            }
            return fileNames;
        }

        /// <summary>
        /// 下拉框所选报表的文件名,未选择时为空串
        /// </summary>
        public static string GetPrintReportFileName(ComboBox cb, List<string> fileNames)
        {
            // Returns "" for a missing list, no selection, or an index past the list, for example
            // items added to the combo after filling.
            if (fileNames == null || cb.SelectedIndex < 0 || cb.SelectedIndex >= fileNames.Count)
            {
                return "";
            }
            return fileNames[cb.SelectedIndex];
        }

        /// <summary>
        /// 报表设置,保存后返回true
        /// </summary>
        public static bool SetReport(string formName)
        {
            using (PrintReportSetForm frm = new PrintReportSetForm(formName))
            {
                frm.ShowDialog();
                // SavedYn is read before the using block disposes the form.
                return frm.SavedYn;
            }
        }
    }
}
