/*
 * Edits the PrintReportFiles rows of one form through the BxBaseClass table handling. The
 * constructor loads that form's rows, sets NullFields and RepeatFields, and seeds MaxId. AddNew
 * then creates rows already tagged with the form name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Aldero.BaseData;
using Aldero.BxConst;


namespace Aldero.BaseData
{
    class PrintReportSet : BxBaseClass
    {
        private string _PrintFormName;
        public PrintReportSet(string PrintFormName)
        {
            _TableName = "PrintReportFiles";
            _PrintFormName = PrintFormName;
            string sql = "Select id,FormName,ReportName,ReportFileName From PrintReportFiles Where FormName='" + (PrintFormName ?? "").Replace("'", "''") + "'";
            string[] fields = new string[] { "id", "FormName", "ReportName", "ReportFileName"};
            string[] width = new string[] { "ReportName","ReportFileName" };
            InitTbl(sql, "id", width, fields, new string[] { "id" });
            NullFields = new string[] { "ReportName", "ReportFileName" };
            RepeatFields = new Dictionary<string, string> { { "ReportName", "报表名称" } };
            MaxId = GetMaxId();
        }

        public override DataRow AddNew()
        {
            // Ids come from incrementing MaxId in memory, so each new row gets the number after
            // the current MaxId.
            MaxId += 1;
            DataRow row = Tbl.NewRow();
            row["FormName"] = this._PrintFormName;
            row["id"] = MaxId;
            Tbl.Rows.Add(row);
            return row;
        }
    }

}
