/*
 * Closes out a person with a status and a date. It refuses when monpay, gzData or kqMonData
 * already hold rows for that month or later.
 */
using System;


namespace Aldero.BaseData
{
    class RyjsClass
    {
        public bool StartRyjs(System.Data.DataRowView drv, string statue,System.DateTime jsDate)
        {
            // Months are compared as year*12+month, so one comparison works across years. Example:
            // month 3 of year Y gives Y*12+3.
            int theYm = jsDate.Year * 12 + jsDate.Month;
            int MainId = dataClass.GetIntValue(drv["id"]);
            //判断是否已省务
            string sql_monPay = "Select 1 From monpay Where MainId=" + MainId.ToString() + " And (theYear*12+theMon)>=" + theYm.ToString();
            string sql_gzdata = "Select 1 From gzData Where MainId=" + MainId.ToString() + " And (yfYear*12+yfMonth)>=" + theYm.ToString();
            string sql_kqMon = "Select 1 From kqMonData Where MainId=" + MainId.ToString() + " And (theYear*12+theMon)>=" + theYm.ToString();

            // Any non-null scalar means a blocking row exists, and the method returns false
            // without changing anything.
            if (DbHelp.ExecuteScalar(sql_monPay) != null ||
                DbHelp.ExecuteScalar(sql_gzdata) != null ||
                DbHelp.ExecuteScalar(sql_kqMon) != null)
            {
                return false;
            }

            //开始人员结审
            string sqlUpdate = "Update jbxx Set statue=" + statue + ",jssj=#" + jsDate.ToString() + "# Where id=" + MainId.ToString();
            DbHelp.ExecuteNonQuery(sqlUpdate);
 
            // On success, the person's row is deleted from the caller's view.
            drv.Delete();
            return true;
            
        }
    }
}
