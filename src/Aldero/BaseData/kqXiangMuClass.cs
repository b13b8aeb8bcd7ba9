/*
 * Edits the kqXiangMu item list through BxBaseClass and manages each item's display colour. The
 * colour is stored in the Color column as an ARGB integer, where 0 means no colour. The
 * constructor loads all items ordered by kqCode and sets NullFields, RepeatFields and MaxId for
 * the base class. SetColor and DeleteColor act on the rows selected in a grid, GetColor reads a
 * row of dView by position, and CanDel refuses to delete fixed items.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

namespace Aldero.BaseData
{
    class kqXiangMuClass : BxBaseClass
    {
        public kqXiangMuClass()
            : base()
        {
            _TableName = "kqXiangMu";
            string sqlStr = "Select id,kqName,kqCode,cqLb,ShowTxt,FixedYn,ReadOnly,Color From kqXiangMu Order By kqCode";
            string[] fds = new string[] { "kqName", "ShowTxt", "cqLb", "Color", "kqCode" };
            string[] fds1 = new string[] { "id", "kqName", "ShowTxt", "cqLb", "Color", "kqCode" };
            InitTbl(sqlStr, "id", fds, fds1, new string[] { "id" });
            NullFields = new string[] { "kqName", "ShowTxt", "cqLb", "kqCode" };
            // Each RepeatFields entry pairs a column with the caption text shown for it.
            RepeatFields = new Dictionary<string, string>();
            RepeatFields.Add("kqName", "考勤类型名称");
            RepeatFields.Add("ShowTxt", "缩写名称");
            RepeatFields.Add("kqCode", "数值");
            MaxId = GetMaxId();
        }

        public void SetColor(ObvoTra.exGrid exGrid1)
        {
            if (exGrid1.SelectedRows.Count > 0)
            {
                ColorDialog dlg = new ColorDialog();
                int iColor = 0;
                foreach (DataGridViewRow dgvr in exGrid1.SelectedRows)
                {
                    DataRowView drv = dgvr.DataBoundItem as DataRowView;
                    // Picks the dialog's starting colour. Row colours A,A give A and A,B give 0.
                    // A,B,A gives A again, because after a reset the next row sets the colour
                    // afresh. A row with colour 0 also resets it.
                    if (iColor != 0 && dataClass.GetIntValue(drv["Color"]) != 0 && iColor != dataClass.GetIntValue(drv["Color"]))
                    {
                        iColor = 0;
                    }
                    else
                    {
                        iColor = dataClass.GetIntValue(drv["Color"]);
                    }
                }
                // With 0, the dialog opens on its own default colour.
                if (iColor != 0)
                {
                    dlg.Color = Color.FromArgb(iColor);
                }
                if (dlg.ShowDialog()==DialogResult.OK)
                {
                    // The chosen colour is stored through ToArgb, and each ShowTxt cell is
                    // recoloured at once, so the grid shows it without a reload.
                    iColor = dlg.Color.ToArgb();
                    foreach (DataGridViewRow dgvr in exGrid1.SelectedRows)
                    {
                        DataRowView drv = dgvr.DataBoundItem as DataRowView;
                        drv["Color"] = iColor;
                        dgvr.Cells["ShowTxt"].Style.ForeColor = dlg.Color;
                    }
                }
                dlg.Dispose();
            }
            else
            {
                commonClass.ShowOkBox("请点击表格行号一列单元格选择行!");
            }
        }

        public void DeleteColor(ObvoTra.exGrid exGrid1)
        {
            if (exGrid1.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow dgvr in exGrid1.SelectedRows)
                {
                    DataRowView drv = dgvr.DataBoundItem as DataRowView;
                    // 0 is the no-colour value that SetColor also ignores; the grid is refreshed
                    // afterwards.
                    drv["Color"] = 0;
                }
                exGrid1.Refresh();
            }
            else
            {
                commonClass.ShowOkBox("请点击表格行号一列单元格选择行!");
            }
        }

        public int GetColor(int RowIndex)
        {
            // RowIndex is a position in dView, the sorted and filtered view, not in the underlying
            // table.
            DataRowView drv = dView[RowIndex];
            return dataClass.GetIntValue(drv["Color"]);
        }
        public bool GetReadOnlyYn(DataRowView drv)
        {
            // Rows added here leave ReadOnly unset (the database default is false).
            return drv["ReadOnly"] != DBNull.Value && (bool)drv["ReadOnly"];
        }
        protected override bool CanDel(DataRowView drv, ref string errTxt)
        {
            // A null FixedYn counts as not fixed. A fixed item returns false with errTxt naming
            // its kqName.
            Boolean fixYn = drv["FixedYn"] != DBNull.Value && Convert.ToBoolean(drv["FixedYn"]);
            if (fixYn)
            {
                errTxt= "考勤类型名称:{0} ,此行未能删除，原因：系统固定考勤项目!";
                errTxt = string.Format(errTxt, drv["kqName"]);
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
