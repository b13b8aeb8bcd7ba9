/*
 * Maintains the application's Jet database file data\gl.mdb. It compacts the file through the DAO
 * engine, copies it into dated backup files, and replaces it with a blank template or a chosen
 * backup. The methods that copy, move or replace the file first close the shared connection with
 * dataClass.CloseConn and reopen it afterwards, because Jet keeps the file open. Initialising and
 * restoring both need a successful BackupData first; they then swap the file and call
 * ReloadGlobals so the data cached in bxInit matches the new file. Most outcomes reach the user
 * through message boxes; only CompactDataBase and BackupData return a result.
 */
using System;
using System.Data.OleDb;

using System.Windows.Forms;
using System.IO;

namespace Aldero
{
    /// <summary>
    /// 数据库加密备份压缩恢复等
    /// </summary>
    class DataBase
    {
        /// <summary>
        /// 压缩数据库操作
        /// </summary>
        /// <param name="srcFile">要压缩的数据库</param>
        /// <param name="dstFile">压缩后的数据库</param>
        /// <param name="PassWord">压缩密码</param>
        /// <returns></returns>
        public static string CompactDataBase(string srcFile, string dstFile, string PassWord)
        {
            // An empty string means success. Any exception is caught and its message returned
            // instead, so callers compare the result with "".
            string t = "";
            try
            {
                object[] dataArray;
                // The five elements map by position to DAO CompactDatabase's arguments: source
                // path, destination path, two optional arguments left null, and a connect string
                // carrying the password.
                dataArray = new object[] { srcFile, dstFile, null, null, ";pwd=DB_PASSWORD_PLACEHOLDER" };
                // The engine is created late-bound from its COM ProgID, so no interop reference is
                // needed. If that ProgID is not registered, the failure is caught and returned as
                // text.
                object engine = Activator.CreateInstance(System.Type.GetTypeFromProgID("DAO.DBEngine.36"));
                // CompactDatabase needs a destination that does not exist yet, which is why
                // CompactMainDb deletes temp.mdb first.
                engine.GetType().InvokeMember("CompactDatabase", System.Reflection.BindingFlags.InvokeMethod, null, engine, dataArray);
            }
            catch (Exception ex)
            {
                t = ex.Message;
            }
            return t;

        }


        /// <summary>
        /// 备份数据
        /// </summary>
        /// <returns>Whether a backup file was written.</returns>
        public static bool BackupData()
        {
            // Backup names start from today's date as yyyyMMdd.mdb in the backup folder. If that
            // file exists, suffixes -1 through -99 are tried in order and the first free name is
            // taken. If all 99 are taken, fileName stays empty and false is returned without
            // copying.
            var s = DateTime.Now.ToString("yyyyMMdd");
            s = bxInit.BakPath + s;
            string fileName = "";
            if (System.IO.File.Exists(s + ".mdb"))
            {
                for (int i = 1; i < 100; i++)
                {
                    var fileName1 = s + "-" + i.ToString() + ".mdb";
                    if (System.IO.File.Exists(fileName1) == false)
                    {
                        fileName = fileName1;
                        break;
                    }
                }
            }
            else
            {
                fileName = s + ".mdb";
            }

            if (fileName != "")
            {
                // Closing the shared connection releases Jet's hold on gl.mdb so it can be copied
                // whole. The finally block reopens it whether or not the copy succeeded.
                dataClass.CloseConn();
                var f = bxInit.MyPath + "data\\gl.mdb";
                var errYn = false;
                try
                {
                    // Copy is called without overwrite. An I/O failure is shown through ShowErrTxt
                    // and makes the method return false.
                    File.Copy(f, fileName);
                }
                catch (Exception ex)
                {
                    errYn = true;
                    commonClass.ShowErrTxt(ex);
                }
                finally
                {
                    dataClass.OpenConn();
                }
                if (!errYn)
                    commonClass.ShowOkBox("备份成功!");
                return !errYn;
            }
            return false;
        }
        /// <summary>
        /// 压缩数据库
        /// </summary>
        public static void CompactMainDb()
        {
            // The connection is closed before the try so DAO can open the file exclusively, and
            // finally reopens it on every path.
            dataClass.CloseConn();

            try
            {
                var s1 = bxInit.MyPath + "data\\bak.mdb";
                var s2 = bxInit.MyPath + "data\\gl.mdb";
                // temp.mdb receives the compacted copy and is removed first, because the
                // compaction requires a destination that does not exist.
                var s3 = bxInit.MyPath + "data\\temp.mdb";
                if (File.Exists(s3))
                {
                    File.Delete(s3);
                }
                var t = CompactDataBase(s2, s3, "");
                if (t == "")
                {

                    // On success the files rotate. The old bak.mdb is discarded, the current
                    // gl.mdb becomes bak.mdb, and the compacted temp.mdb becomes gl.mdb, so one
                    // uncompacted copy is kept. File.Delete does not throw when bak.mdb is absent.
                    File.Delete(s1);
                    File.Move(s2, s1);
                    File.Move(s3, s2);
                    commonClass.ShowOkBox("数据库压缩完毕！");
                }
                else
                {
                    commonClass.ShowOkBox("出现错误，未能压缩成功！");
                }
            }
            catch (Exception ex)
            {
                commonClass.ShowOkBox("压缩时出现错误：" + ex.Message);
            }
            finally
            {
                dataClass.OpenConn();
            }
        }
        /// <summary>
        /// 初始化数据库
        /// </summary>
        public static void InitDb()
        {


            var s1 = bxInit.MyPath + "data\\gl.mdb";
            var s2 = bxInit.MyPath + "data\\gl-初始.mdb";
            if (!File.Exists(s2))
            {
                MessageBox.Show("gl-初始.mdb 文件丢失,无法初始数据库!", "提示");
                return;
            }
            bool yn = false;
            // Both confirmations must be answered Yes. Declining either one leaves yn false and
            // the method changes nothing.
            if (MessageBox.Show("您确定要初始化数据库吗，初始后将会使用一个空数据库，原数据库将备份到Bak目录?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
            {
                if (MessageBox.Show("再次提示，您确定要初始化数据库吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                    yn = true;
            }
            if (yn)
            {
                try
                {
                    // BackupData reports its own errors and does not throw, so its result is
                    // checked before the replacement below.
                    if (!BackupData())
                    {
                        commonClass.ShowOkBox("备份未成功，已取消初始化！");
                        return;
                    }
                    // The live file can be deleted only while the connection is closed; the
                    // template is then copied over it.
                    dataClass.CloseConn();
                    File.Delete(s1);
                    File.Copy(s2, s1);
                    // Reopening here lets ReloadGlobals read the new file. The OpenConn in finally
                    // does nothing when the connection is already open, and it restores the
                    // connection after the cancel return or an exception.
                    dataClass.OpenConn();
                    ReloadGlobals();
                    commonClass.ShowOkBox("初始化数据库成功！");
                }
                catch (Exception ex)
                {
                    commonClass.ShowOkBox("初始化时出现错误：" + ex.Message);
                }
                finally
                {
                    dataClass.OpenConn();
                }
            }
        }
        /// <summary>
        /// 换库后，启动时读入的部门树、人员和考勤项目按新库重读
        /// </summary>
        static void ReloadGlobals()
        {
            bxInit.Dw = new BaseData.DwTreeClass(true);
            bxInit.FillPersonDict();
            bxInit.KqXiangMuDict = KqData.GetKqXiangMuAllDict();
        }

        /// <summary>
        /// 选择要恢复的数据库
        /// </summary>
        public static string SelectMdb()
        {
            // The dialog is pointed at the backup folder with an *.mdb filter. Cancelling returns
            // "", and RestoreDb joins the returned name to BakPath.
            FileDialogForm f = new FileDialogForm();
            f.FileName = "";
            f.Path = bxInit.BakPath;
            f.Ext = "*.mdb";
            f.ShowDialog();
            if (f.OkYn)
            {
                f.Dispose();
                return f.FileName;
            }
            f.Dispose();
            return "";
        }

        /// <summary>
        /// 恢复数据库
        /// </summary>
        public static void RestoreDb()
        {
            var s1 = bxInit.MyPath + "data\\gl.mdb";

            var s = SelectMdb();
            if (s != "")
            {
                // The selected name is joined to BakPath to form the full source path.
                s = bxInit.BakPath + s;
                bool yn = false;
                if (MessageBox.Show("您确定要恢复数据库吗，现数据库将备份到Bak目录?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                {
                    if (MessageBox.Show("再次提示，您确定要恢复数据库吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes)
                        yn = true;
                }
                if (yn)
                {
                    try
                    {
                        // BackupData closes and reopens the connection itself, so the CloseConn
                        // below is still needed before the live file can be deleted.
                        if (!BackupData())
                        {
                            commonClass.ShowOkBox("备份未成功，已取消恢复！");
                            return;
                        }
                        dataClass.CloseConn();
                        System.IO.File.Delete(s1);
                        // If this copy throws after the delete, the backup made above holds the
                        // previous contents.
                        System.IO.File.Copy(s, s1);
                        dataClass.OpenConn();
                        ReloadGlobals();
                        commonClass.ShowOkBox("恢复数据库成功！");
                    }
                    catch (Exception ex)
                    {
                        commonClass.ShowOkBox("恢复数据库时出现错误：" + ex.Message);
                    }
                    finally
                    {
                        dataClass.OpenConn();
                    }
                }
            }
        }
    }
}
