/*
 * Opens the main window on the shared test database and checks four things: its title marks it
 * unregistered, the sort box shows the saved sort field, a new sort choice is written back to
 * SysSet and bxInit, and each listed button opens at least one modal form without an exception on
 * the UI thread. A finally block undoes all of this for the tests that run later: it removes the
 * handler, reopens the connection and restores both sort settings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Aldero;
using Xunit;

namespace Aldero.Tests
{
    public class MainFormTests
    {
        /// <summary>
        /// Private field names of the main window's buttons, read by reflection. Each one is
        /// clicked in turn and must open a screen.
        /// </summary>
        static readonly string[] Buttons = {
            "Jbxx_button", "ExportDataButton", "MoveButton", "jyButton", "DwButton", "XiangMubutton",
            "KqXiangMuButton", "KqHolidayButton", "KqBanciButton", "KqPaibanButton", "KqMonButton", "CalendarButton",
            "Jfbl_button", "Gz_CountButton", "JnbzButton", "MonthPaybutton", "BuChaButton", "payYear_button",
            "Button_GzKm", "button_gzztMc", "Button_Relevance", "Button_GzTables", "Button_GrSdsZxKc", "Button_GrSdsCalcMon",
            "Button_GrSdsSet", "Report_Button" };

        [Fact]
        public void MainFormStartsUnregisteredWithSavedSortAndEveryButtonOpensItsScreen()
        {
            TestDb.Start();
            string sortField = dataClass.GetSysSetStr("SortField"), sortOn = bxInit.SortOnFieldName;
            dataClass.SetSysSetStr("SortField", "shx");
            List<Exception> errors = new List<Exception>();
            // Exceptions thrown inside event handlers arrive at Application.ThreadException
            // instead of failing the test. They are collected here and checked after each button,
            // and the failing button's name goes into the message.
            ThreadExceptionEventHandler onError = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += onError;
            MainForm main = new MainForm();
            try
            {
                main.Show();
                Application.DoEvents();
                // The title must end with "--未注册" on the shared test database.
                Assert.EndsWith("--未注册", main.Text);
                ToolStripComboBox sort = (ToolStripComboBox)typeof(MainForm).GetField("ToolStripComboBox_Sort", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                // SortField was set to "shx" just before, so the combo box must show that choice
                // and bxInit must take the same field name.
                Assert.Equal("按顺序号排序", sort.Text);
                Assert.Equal("shx", bxInit.SortOnFieldName);
                // Choosing the entry at index 2 must clear the stored SortField and bxInit's sort
                // name at once, as the next two assertions check.
                sort.SelectedIndex = 2;
                Assert.Equal("", dataClass.GetSysSetStr("SortField"));
                Assert.Equal("", bxInit.SortOnFieldName);
                Assert.NotNull(bxInit.Dw);

                foreach (string name in Buttons)
                {
                    Button b = (Button)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
                    // each screen is closed as soon as it shows, as a user would with 退出
                    List<string> seen = Dialogs.Run(b.PerformClick, f => { f.Close(); return true; }, DialogResult.No);
                    // Dialogs.Run records only modal forms, so a button that opened nothing, or
                    // showed its screen modelessly, leaves seen empty and fails here.
                    Assert.True(seen.Count > 0, name + " opened nothing");
                    Assert.True(errors.Count == 0, name + ": " + (errors.Count > 0 ? errors[0].ToString() : ""));
                }
            }
            finally
            {
                Application.ThreadException -= onError;
                main.Close();
                main.Dispose();
                // closing MainForm closes the database; the other tests go on with it, and with its sort
                dataClass.OpenConn();
                dataClass.SetSysSetStr("SortField", sortField);
                bxInit.SortOnFieldName = sortOn;
            }
        }
    }
}
