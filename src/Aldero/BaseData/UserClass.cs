/*
 * Reads and updates login credentials in the users table. GetUserInfo fills both ref parameters
 * from the first row returned and returns true only when the table is empty, leaving them
 * unchanged. ChangePassWord sets the password for a user name.
 */
using System;
using System.Data.OleDb;
using System.Data;
using Aldero.BxConst;
namespace Aldero.BaseData
{
    class UserClass
    {
        public static bool GetUserInfo(ref string UserName, ref string PassWord)
        {
            bool errorYn = false;
            string sql = "Select Top 1 UserName,PassWord From users";
            DataTable tbl = dataClass.FillTable(sql);
            if (tbl.Rows.Count > 0)
            {
                UserName = tbl.Rows[0]["UserName"].ToString();
                PassWord = tbl.Rows[0]["PassWord"].ToString();
            }
            else
                errorYn = true;
            return errorYn;
        }

        public static bool ChangePassWord(string UserName, string PassWord)
        {
            string sql = "Update [users] Set [PassWord]='{0}' Where UserName='{1}'";
            sql = string.Format(sql, (PassWord ?? "").Replace("'", "''"), (UserName ?? "").Replace("'", "''"));
            // A null result is treated as success; any other string is taken as the error message
            // and shown in a box.
            string ret = DbHelp.ExecuteNonQuery(sql);
            if (ret == null)
                return true;
            else
            {
                //ret就是异常信息
                commonClass.ShowOkBox(ret);
                return false;
            }
        }
    }
}
