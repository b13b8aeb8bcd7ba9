/*
 * Checks the main menu's backup, restore, initialise, password and registration jobs against the
 * database that TestDb.Start prepares in the constructor. xUnit builds a new instance for each
 * Fact, so that preparation runs before every test. Each test drives the real routine through
 * Dialogs.Run, which answers the message boxes the routine raises. Some tests pass a callback that
 * works one form's controls. Results are read back with DbHelp queries or from the screens'
 * controls. bxInit.BakPath and bxInit.Dw are static and shared, so a test that changes them sets
 * them back or rebuilds them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aldero;
using Aldero.BaseData;
using Xunit;

namespace Aldero.Tests
{
    /// <summary>
    /// The jobs of MainForm's menus: backup, restore, initialise, password, registration.
    /// </summary>
    public class MainMenuTests
    {
        public MainMenuTests()
        {
            TestDb.Start();
        }

        [Fact]
        public void BackupIsWrittenAndRestored()
        {
            // Emptying the backup folder first lets Single() below pass only if the backup wrote
            // exactly one file.
            foreach (string f in Directory.GetFiles(bxInit.BakPath)) File.Delete(f);
            DbHelp.ExecuteNonQuery("Delete * From temp_id");
            DbHelp.ExecuteNonQuery("Insert Into temp_id (id) Values (41)");
            Dialogs.Run(() => DataBase.BackupData());
            string backup = Directory.GetFiles(bxInit.BakPath).Single();
            // The expected name is today's date plus .mdb, for example 20240315.mdb.
            Assert.Equal(DateTime.Now.ToString("yyyyMMdd") + ".mdb", Path.GetFileName(backup));

            // Removing row 41 after the backup means the later query can only find it again in the
            // restored file.
            DbHelp.ExecuteNonQuery("Delete * From temp_id");
            // the file dialog picks the backup, then both questions are answered yes
            Dialogs.Run(DataBase.RestoreDb, f =>
            {
                if (!(f is FileDialogForm)) return false;
                ListBox list = (ListBox)f.Controls["FileListBox"];
                // The list holds bare file names, so the path is stripped before the backup is
                // selected.
                list.SelectedItem = Path.GetFileName(backup);
                ((Button)f.Controls["OkButton"]).PerformClick();
                return true;
            });
            Assert.Equal(41, DbHelp.ExecuteScalar("Select id From temp_id"));
            // Restore has to leave the shared connection open, because every later DbHelp call
            // uses it.
            Assert.Equal(ConnectionStateOpen(), bxInit.HrConn.State);
        }

        [Fact]
        public void InitialiseReplacesTheDatabaseWithTheEmptyOne()
        {
            DbHelp.ExecuteNonQuery("Insert Into temp_id (id) Values (42)");
            // a backup that cannot be written keeps the database
            string bakPath = bxInit.BakPath;
            // This subfolder does not exist, so the backup InitDb makes first cannot be written.
            bxInit.BakPath = Path.Combine(bakPath, "missing") + Path.DirectorySeparatorChar;
            try
            {
                Dialogs.Run(DataBase.InitDb);
            }
            finally
            {
                // The path is set back even if InitDb throws, so the second InitDb and later tests
                // use the real folder.
                bxInit.BakPath = bakPath;
            }
            // Row 42 is still there, which shows InitDb kept the old database when its backup
            // failed.
            Assert.Equal(42, DbHelp.ExecuteScalar("Select id From temp_id Where id=42"));
            Dialogs.Run(DataBase.InitDb);
            Assert.Null(DbHelp.ExecuteScalar("Select id From temp_id Where id=42"));
            // kqXiangMu is read through the SQLite helper and must still have rows from the empty
            // database.
            Assert.NotEmpty(DbHelp.FillTable_Sqlite("Select kqCode From kqXiangMu").Rows);
            // the new database's 报表汇总 has the unit's row alone, which 折叠 leaves shown
            using (ReportForm f = new ReportForm())
            {
                f.Show();
                // 统计 fills the grid before 折叠 runs. Row 0 is the unit's row and has to stay
                // visible after folding.
                Dialogs.Click(f, "Count_ToolStripButton_Click");
                Dialogs.Click(f, "Fold_ToolStripButton_Click");
                Assert.True(Dialogs.Get<ObvoTra.exGrid>(f, "exGrid1").Rows[0].Visible);
                f.Close();
            }
        }

        [Fact]
        public void PasswordIsChangedOnlyWithTheOldOne()
        {
            // The stored password is read here so that one wrong and one right old password can be
            // built from it.
            string user = "", pass = "";
            UserClass.GetUserInfo(ref user, ref pass);
            using (UserForm f = new UserForm())
            {
                f.Show();
                ((TextBox)f.Controls["OldPassWordTextBox"]).Text = pass + "x";
                ((TextBox)f.Controls["NewPassWordTextBox"]).Text = "new1";
                ((TextBox)f.Controls["ConfirmTextBox"]).Text = "new1";
                // The old password has an extra x, so the stored password must not change.
                Dialogs.Run(() => ((Button)f.Controls["OkButton"]).PerformClick());
                string u2 = "", p2 = "";
                UserClass.GetUserInfo(ref u2, ref p2);
                Assert.Equal(pass, p2);

                ((TextBox)f.Controls["OldPassWordTextBox"]).Text = pass;
                // Only the old password is corrected; the new and confirm boxes still hold new1.
                Dialogs.Run(() => ((Button)f.Controls["OkButton"]).PerformClick());
                UserClass.GetUserInfo(ref u2, ref p2);
                Assert.Equal("new1", p2);
            }
        }

        [Fact]
        public void WrongRegistrationCodeIsRefused()
        {
            using (ZcForm f = new ZcForm())
            {
                f.Show();
                ((TextBox)f.Controls["ZcmTextBox"]).Text = "0123456789ABCDEF0123456789ABCDEF";
                // Both the check Zc.ZcYn and the cached flag bxInit.ZcYn must stay false after
                // this 32-character code is submitted.
                Dialogs.Run(() => ((Button)f.Controls["ZcButton"]).PerformClick());
                Assert.False(Zc.ZcYn());
                Assert.False(bxInit.ZcYn);
            }
        }

        // ---- the screens after the database is replaced ----------------------------------

        [Fact]
        public void AfterInitialisingThePersonScreenOffersOnlyTheNewDatabasesDepartments()
        {
            // Department 7001 exists only in the database that InitDb is about to replace.
            DbHelp.ExecuteNonQuery("Insert Into dwInfo (dwCode,dwName,fatherCode,xh,class) Values (7001,'旧库部门','0',7001,1)");
            // as dwForm reads the departments again on closing
            bxInit.Dw = new DwTreeClass(true);
            Dialogs.Run(DataBase.InitDb);

            PersonForm f = new PersonForm();
            f.Show();
            Dialogs.Click(f, "DwToolStripButton_Click");
            // Node keys are paths from root 0. 7001's parent is '0', so its key is 0.7001; Find
            // searches every level.
            Assert.Empty(Dialogs.Get<TreeView>(f, "DwTreeView").Nodes.Find("0.7001", true));
            f.Close();
            f.Dispose();
        }

        static System.Data.ConnectionState ConnectionStateOpen()
        {
            return System.Data.ConnectionState.Open;
        }
    }
}
