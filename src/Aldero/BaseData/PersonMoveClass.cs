/*
 * Moves a person to another unit by rewriting their DwCodeId period rows, then deletes the
 * person's row from the caller's view. The caller sets New_DwCode before calling Move. Periods are
 * compared as year*12+month, and EndYear 3000 marks the open period.
 */
using System;
using System.Windows.Forms;


namespace Aldero.BaseData
{
    class PersonMoveClass
    {
        private int _old_DwCode;

        public int Old_DwCode
        {
            get { return _old_DwCode; }
            set { _old_DwCode = value; }
        }
        private int _new_DwCode;

        public int New_DwCode
        {
            get { return _new_DwCode; }
            set { _new_DwCode = value; }
        }

        /// <summary>
        /// Returns an empty string on success, or a message when the person is already in
        /// New_DwCode. Three statements run in order: delete periods starting at or after the new
        /// start month, close the open period in the month before, and insert an open period for
        /// the new unit.
        /// </summary>
        public string Move(System.Data.DataRowView drv, int theYear, int theMon, bool moveNowMonYn)
        {
            string errTxt = "";
            //moveNowMonYn=True   调出新单位的月份为当前调动月(theYear,theMon)
            //            False   调出新单位的月份为当前调动月的下一月
            
            int MainId = dataClass.GetIntValue(drv["id"]);
            int old_dwCode = dataClass.GetIntValue(drv["dwCode"]);

            if (old_dwCode != New_DwCode)
            {
                string sqlDel = "Delete * From DwCodeId Where MainId={0} And (StartYear*12+StartMon>={1})";

                // With moveNowMonYn false, theMon 12 gives 13 here. year*12+13 equals the next
                // year's January, so no wrap is needed in the delete.
                int theMon1 = moveNowMonYn? theMon : theMon + 1;
                sqlDel = string.Format(sqlDel, MainId, theYear * 12 + theMon1);

                string sql_update = "Update DwCodeId Set EndYear={0},EndMon={1} Where MainId={2} And EndYear={3}";
                theMon1 = moveNowMonYn ? theMon - 1 : theMon;
                int theYear1 = theYear;
                // The end month is the month before the new start. theMon 1 with moveNowMonYn true
                // gives 0, which wraps to December of the previous year.
                if (theMon1 == 0)
                {
                    theMon1 = 12;
                    theYear1 = theYear - 1;
                }

                // Only the period with EndYear 3000 is closed.
                sql_update = string.Format(sql_update, theYear1, theMon1, MainId, 3000);

                string sql_new_max= "Insert Into DwCodeId (MainId,DwCode,StartYear,StartMon,EndYear,EndMon) Values ({0},{1},{2},{3},{4},{5})";
                theMon1 = moveNowMonYn ? theMon : theMon + 1;
                theYear1 = theYear;
                // Month 13 wraps to January of the next year.
                if (theMon1 > 12)
                {
                    theMon1 = 1;
                    theYear1 = theYear + 1;
                }
                sql_new_max = string.Format(sql_new_max, MainId, _new_DwCode, theYear1 , theMon1 , 3000, 12);

                System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
                // The three commands run without a transaction here. If one throws, the earlier
                // ones have already run, and drv.Delete is skipped as the exception leaves through
                // finally.
                try
                {
                    cmd.Connection = bxInit.conn;
                    cmd.CommandText = sqlDel;
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = sql_update;
                    cmd.ExecuteNonQuery();


                    cmd.CommandText = sql_new_max;
                    cmd.ExecuteNonQuery();

                }
                finally
                {
                    if (cmd != null)
                    {
                        ((IDisposable)cmd).Dispose();
                    }
                }
                drv.Delete();
            }
            else
            {
                errTxt = drv["xm"].ToString() + "  调出部门与调入部门是同一部门！";
            }
            return errTxt;
        }
    }
}
