/*
 * Loads id, attendance number and name for every jbxx row once, sorted by attendance number, and
 * exposes them as the table's default view.
 */
using System.Data;

namespace Aldero.BaseData
{
    /// <summary>
    /// 简单人员列表：id、考勤编号、姓名
    /// </summary>
    class JbxxSimpleClass
    {
        DataTable tbl;

        public JbxxSimpleClass()
        {
            tbl = DbHelp.FillTable_Sqlite("Select id,kqbh,xm From jbxx Order By kqbh");
        }

        public DataView dView
        {
            get
            {
                return tbl.DefaultView;
            }
        }
    }
}
