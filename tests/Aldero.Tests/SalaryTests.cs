/*
 * Tests salary features through the same classes and forms the salary screens use, on the test
 * database. Start prepares that database, makes sure department 10 and its child 11 exist, and
 * rebuilds bxInit.Dw. NewSet builds an account set in order: items, then the set, then the set's
 * items, then the 应发工资 formula. AddPerson binds a new person to a set and a department. NewSheet
 * creates a month's sheet and fills the two items for everyone on it. Call reaches private
 * handlers by reflection, and WithErrList collects the lines shown in errListForm. Each test then
 * reads its result by SQL, from a grid or from a class's table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aldero;
using Aldero.BaseData;
using Xunit;

namespace Aldero.Tests
{
    /// <summary>
    /// 薪酬管理: account sets, monthly salary sheets, income tax and the department report.
    /// Department 10 has a child department 11; each test adds its own people and account set.
    /// </summary>
    public class SalaryTests
    {
        /// <summary>
        /// This counter is static, so person ids keep rising across all tests in one run. The first
        /// AddPerson gets 9001, the next 9002, and so on.
        /// </summary>
        static int nextId = 9000;

        static void Start()
        {
            TestDb.Start();
            // The departments are inserted only when 10 is missing, so calling Start again adds no
            // duplicates.
            if (DbHelp.ExecuteScalar("Select dwCode From dwInfo Where dwCode=10") == null)
            {
                DbHelp.ExecuteNonQuery("Insert Into dwInfo (dwCode,dwName,fatherCode,xh,class,HaveChildYn) Values (10,'一部','0',1,1,True)");
                // A fatherCode of '0.10' puts department 11 under 10. The report test relies on
                // that when it totals 11's pay into 10.
                DbHelp.ExecuteNonQuery("Insert Into dwInfo (dwCode,dwName,fatherCode,xh,class,HaveChildYn) Values (11,'一部一组','0.10',1,2,False)");
            }
            // The tree is rebuilt after the inserts so that it includes 10 and 11.
            bxInit.Dw = new DwTreeClass(true);
        }

        static object Call(object target, string method, params object[] args)
        {
            // NonPublic lets the tests call private event handlers. If no method has this name,
            // GetMethod returns null and the Invoke below throws.
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(target, args);
        }

        static int Int(string sql) => dataClass.GetIntValue(DbHelp.ExecuteScalar(sql));

        /// <summary>
        /// Runs an action and closes every errListForm it opens, returning the listed errors.
        /// </summary>
        static List<string> WithErrList(Action a)
        {
            List<string> errs = new List<string>();
            Dialogs.Run(a, f =>
            {
                // Find with true searches nested controls. Lines splits the error text into one
                // string per line, which is what Assert.Contains matches against.
                errs.AddRange(((TextBox)f.Controls.Find("ErrTextBox", true)[0]).Lines);
                return false;
            });
            return errs;
        }

        static int AddPerson(int dwCode, int ztbh)
        {
            // Pre-increment, so the id returned is the new value of the counter.
            int id = ++nextId;
            DbHelp.ExecuteNonQuery(string.Format("Insert Into jbxx (id,xm,statue,ztbh) Values ({0},'人员{0}',1,{1})", id, ztbh));
            // The department span runs from 2000/1 to 3000/12, so it covers every sheet month used
            // here (2022 to 2025).
            DbHelp.ExecuteNonQuery(string.Format("Insert Into DwCodeId (MainId,DwCode,StartYear,StartMon,EndYear,EndMon) Values ({0},{1},2000,1,3000,12)", id, dwCode));
            return id;
        }

        /// <summary>
        /// 工资科目 and 工资账套 as their screens save them: two items 基本工资/扣款 (once), a new set,
        /// the items added to the set and a formula for 应发工资 entered in the formula editor.
        /// </summary>
        static int NewSet(string ztmc, string gsTitles)
        {
            GzKmSetClass km = new GzKmSetClass();
            foreach (string kmmc in new[] { "基本工资", "扣款" })
            {
                // Items outlive a test and NewSet runs in many tests, so each item is added only
                // if no row has that name yet.
                if (km.Tbl.Select("kmmc='" + kmmc + "'").Length == 0)
                {
                    km.AddNew();
                    // AddNew appends a row, so the last row is the new one.
                    km.Tbl.Rows[km.Tbl.Rows.Count - 1]["kmmc"] = kmmc;
                }
            }
            km.SaveData();

            GzztMcClass mc = new GzztMcClass();
            mc.AddNew();
            mc.Tbl.Rows[mc.Tbl.Rows.Count - 1]["ztmc"] = ztmc;
            mc.SaveData();
            // The set's id is looked up by name. That works because each test passes a name no
            // other test uses.
            int ztbh = Int("Select id From gzztMc Where ztmc='" + ztmc + "'");

            GzztDataClass data = new GzztDataClass(ztbh);
            // 新增 in the set's screen: both items ticked in FieldSelectForm
            Dialogs.Run(() => data.AddNew(), fm =>
            {
                // Only the children of the gzkm node are ticked, and only the two named items.
                foreach (TreeNode n in ((TreeView)fm.Controls.Find("treeView1", true)[0]).Nodes["gzkm"].Nodes)
                    n.Checked = n.Text == "基本工资" || n.Text == "扣款";
                ((Button)fm.Controls.Find("OkButton", true)[0]).PerformClick();
                return true;
            });
            frmGzJsgs f = new frmGzJsgs();
            f.gzzt = data;
            f.gsField = "gz_yfgz";
            f.gsTxt = gsTitles;
            f.NotLessZeroYn = false;
            f.jsgsSxh = 1;
            // The editor's Load and OK handlers run without the form being shown. OK turns the
            // item names in gsTxt into bracketed field names in gsRealValue.
            Call(f, "frmGzJsgs_Load", f, EventArgs.Empty);
            Call(f, "button_Ok_Click", f, EventArgs.Empty);
            Assert.NotNull(f.gsRealValue);
            DataRow yf = data.Tbl.Select("gzField='gz_yfgz'")[0];
            // The editor's result is copied onto the set's gz_yfgz row by hand, as the set screen
            // does. The set is saved only after all three values are set.
            yf["jsgsTxt"] = f.gsRealValue;
            yf["NotLessZeroYn"] = f.NotLessZeroYn;
            yf["jsgsSxh"] = f.jsgsSxh;
            f.Dispose();
            data.SaveData();
            return ztbh;
        }

        /// <summary>
        /// Maps an item name to its column in the sheet. ToString throws if no item has that name.
        /// </summary>
        static string Field(string kmmc) => DbHelp.ExecuteScalar("Select gzfield From gzKm Where kmmc='" + kmmc + "'").ToString();

        /// <summary>
        /// 新建 a sheet as GzTableAddForm does (people added automatically), then fill the two items.
        /// </summary>
        static GzDataClass NewSheet(int ztbh, int y, int m, decimal jbgz, decimal kk)
        {
            GzTablesClass tb = new GzTablesClass();
            tb.LoadData(-1, -1);
            // With the last argument true, AddGzTable adds the set's people to the new sheet
            // automatically.
            tb.AddGzTable(ztbh, y, m, true);
            GzDataClass gz = new GzDataClass(y, m, ztbh, false);
            gz.LoadData(0);
            foreach (DataRowView drv in gz.dView)
            {
                drv[Field("基本工资")] = jbgz;
                drv[Field("扣款")] = kk;
                // EndEdit commits each edited row so that a later SaveData writes it.
                drv.EndEdit();
            }
            return gz;
        }

        [Fact]
        public void AccountSetWithItemAndFormulaIsVerifiedAndSaved()
        {
            Start();
            int ztbh = NewSet("账套甲", "[基本工资]-[扣款]");
            string gs = DbHelp.ExecuteScalar("Select jsgsTxt From gzztData Where ztbh=" + ztbh + " And gzField='gz_yfgz'").ToString();
            // The stored formula holds field names rather than the item names that were typed.
            Assert.Equal("[" + Field("基本工资") + "]-[" + Field("扣款") + "]", gs);
            Assert.Equal(5, Int("Select Count(*) From gzztData Where ztbh=" + ztbh));
            // the sheet layout of the set follows its items
            Assert.Equal(5, Int("Select Count(*) From FormField Where FormName='gzData_" + ztbh + "'"));
        }

        [Fact]
        public void FormulaEnteredOnTheSetScreenIsSaved()
        {
            Start();
            int ztbh = NewSet("账套庚", "[基本工资]");
            GzztForm f = new GzztForm { GzztBh = ztbh };
            f.Show();
            ObvoTra.exGrid g = Dialogs.Get<ObvoTra.exGrid>(f, "exGrid1");
            GzztDataClass data = Dialogs.Get<GzztDataClass>(f, "data");
            // Finds the view position of the gz_yfgz row, because the grid rows follow the view's
            // order.
            int r = Enumerable.Range(0, data.dView.Count).First(i => data.dView[i]["gzField"].ToString() == "gz_yfgz");
            // a user's click on the formula cell, then a double-click opens the formula editor
            g.CurrentCell = g["jsgstxt", r];
            g.BeginEdit(true);
            // The event arguments name the formula cell's column and row, with a two-click
            // left-button mouse event, as a real double-click would.
            Dialogs.Run(() => Call(f, "exGrid1_CellMouseDoubleClick", g, new DataGridViewCellMouseEventArgs(g.CurrentCell.ColumnIndex, r, 1, 1, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0))), fm =>
            {
                ((TextBox)fm.Controls.Find("textBox_Gs", true)[0]).Text = "[基本工资]*2";
                ((Button)fm.Controls.Find("button_Ok", true)[0]).PerformClick();
                return true;
            });
            Dialogs.Click(f, "SaveToolStripButton_Click");
            // The edited formula is saved with the item name turned into its field.
            Assert.Equal("[" + Field("基本工资") + "]*2", DbHelp.ExecuteScalar("Select jsgsTxt From gzztData Where ztbh=" + ztbh + " And gzField='gz_yfgz'").ToString());
            // Closing raises a question, which is answered No. The value was already saved.
            Dialogs.Run(f.Close, null, DialogResult.No);
            f.Dispose();
        }

        [Fact]
        public void FormulaEditorRefusesUnknownItem()
        {
            Start();
            frmGzJsgs f = new frmGzJsgs();
            f.gzzt = new GzztDataClass(-1);
            f.gsField = "gz_yfgz";
            f.gsTxt = "[没有的项目]*2";
            Call(f, "frmGzJsgs_Load", f, EventArgs.Empty);
            // OK shows an error list naming the unknown item, and gsRealValue stays null.
            List<string> errs = WithErrList(() => Call(f, "button_Ok_Click", f, EventArgs.Empty));
            Assert.Null(f.gsRealValue);
            Assert.Contains("未找到此字段:没有的项目", errs);
        }

        [Fact]
        public void MonthSheetIsCreatedFilledComputedAndClosed()
        {
            Start();
            int ztbh = NewSet("账套乙", "Abs([基本工资])/[扣款]");
            AddPerson(10, ztbh);
            AddPerson(11, ztbh);
            // Each of the two people gets 基本工资 100 and 扣款 -8. Abs(100)/-8 gives -12.5 for each of
            // them.
            GzDataClass gz = NewSheet(ztbh, 2024, 3, 100, -8);
            Assert.Equal(2, gz.dView.Count);
            gz.AutoCalc(null);
            gz.SaveData();
            // a formula with a function is worked out by the database, as Jet would: Abs(100)/-8 = -12.5
            Assert.Equal(-12.5m, dataClass.GetDecimalValue(DbHelp.ExecuteScalar("Select Min(gz_yfgz) From gzData Where ztbh=" + ztbh)));

            GzTablesClass tb = new GzTablesClass();
            // CountGz totals the sheet: 2 people, and -12.5 × 2 = -25 for 应发工资.
            tb.CountGz(ztbh, 2024, 3);
            DataRow sheet = tb.Tbl.Rows[0];
            Assert.Equal(2, dataClass.GetIntValue(sheet["PepoleCount"]));
            Assert.Equal(-25m, dataClass.GetDecimalValue(sheet["yfGzHj"]));
            // 结账 as GzTablesClass.Finish writes the dialog's answer
            sheet["jzyn"] = true;
            // Setting 结账 and the pay date directly stands in for the answer GzTablesClass.Finish
            // would write.
            sheet["sfDate"] = new DateTime(2024, 3, 31);
            tb.SaveData();
            Assert.True(dataClass.GetBoolValue(DbHelp.ExecuteScalar("Select jzyn From gzTables Where ztbh=" + ztbh)));
        }

        [Fact]
        public void PersonWhoLeftInTheMonthIsOnItsSheet()
        {
            Start();
            int ztbh = NewSet("账套壬", "[基本工资]");
            int id = AddPerson(10, ztbh);
            // The person leaves on 15 June 2024, which is inside June, so the June sheet must
            // still list them.
            DbHelp.ExecuteNonQuery("Update jbxx Set statue=2,jssj=#2024-06-15# Where id=" + id);
            Assert.Equal(1, NewSheet(ztbh, 2024, 6, 100, 0).dView.Count);
        }

        [Fact]
        public void SetInUseAndClosedSheetCannotBeDeleted()
        {
            Start();
            // This set is given an empty formula; only whether its sheet and the set can be
            // deleted is checked.
            int ztbh = NewSet("账套丙", "");
            AddPerson(10, ztbh);
            NewSheet(ztbh, 2024, 4, 1, 1).SaveData();
            GzTablesClass tb = new GzTablesClass();
            tb.LoadData(-1, ztbh);
            // The sheet is marked closed. CanDel must refuse it, and must refuse the set as well
            // because a sheet uses it.
            tb.Tbl.Rows[0]["jzyn"] = true;
            tb.SaveData();

            string err = "";
            Assert.False((bool)Call(tb, "CanDel", tb.dView[0], err));
            GzztMcClass mc = new GzztMcClass();
            mc.dView.RowFilter = "id=" + ztbh;
            Assert.False((bool)Call(mc, "CanDel", mc.dView[0], err));
        }

        [Fact]
        public void TaxBandsAreSavedAndMonthTaxComputed()
        {
            Start();
            GrSdsRateClass rate = new GrSdsRateClass();
            // The yearly basic deduction is set to 60000, which is 5000 per month in the worked
            // result below.
            rate.SetSdsStartNum(60000);
            rate.dView[0]["sds_rate"] = 0.03m;
            rate.CalcSskcs();
            rate.SaveData();
            // After CalcSskcs, the band that starts at 36000 must hold a quick deduction of 2520.
            Assert.Equal(2520, Int("Select sds_sskc From GrSds_Rate Where sds_gz_Min=36000"));
            Assert.Equal(60000, GrSdsRateClass.GetSdsStartNum());

            int ztbh = NewSet("账套丁", "[基本工资]-[扣款]");
            int id = AddPerson(10, ztbh);
            GzDataClass gz = NewSheet(ztbh, 2025, 1, 20000, 0);
            gz.AutoCalc(null);
            gz.SaveData();
            GzTablesClass tb = new GzTablesClass();
            tb.LoadData(2025, ztbh);
            // January's sheet is paid on 31 January 2025.
            tb.Tbl.Rows[0]["sfDate"] = new DateTime(2025, 1, 31);
            tb.SaveData();
            // a December sheet paid in January adds its pay to January's
            GzDataClass dec = NewSheet(ztbh, 2024, 12, 5000, 0);
            dec.AutoCalc(null);
            dec.SaveData();
            tb.LoadData(2024, ztbh);
            // December 2024's sheet is paid on 15 January 2025, so its 5000 is counted in January
            // 2025's tax.
            tb.Tbl.Rows[0]["sfDate"] = new DateTime(2025, 1, 15);
            tb.SaveData();

            GrSdsCalcMonClass sds = new GrSdsCalcMonClass("个人所得税月计算明细.xml");
            sds.LoadData(2025, 1, 0);
            sds.AppendFromGzData();
            // The month is loaded, rows are appended from the paid sheets, the tax is worked out,
            // then saved, in that order.
            sds.MakeData();
            sds.SaveData();
            // (20000 + 5000 - 60000/12) * 3% = 600
            Assert.Equal(600m, dataClass.GetDecimalValue(DbHelp.ExecuteScalar("Select sds_yjsds From GrSdsCalcMon Where theYear=2025 And theMon=1 And MainId=" + id)));
        }

        [Fact]
        public void OverlappingTaxBandsAreRefused()
        {
            Start();
            GrSdsRateClass rate = new GrSdsRateClass();
            // Row 2's lower bound is changed so it no longer matches row 1's upper bound, which is
            // what the message names.
            rate.dView[1]["sds_gz_Min"] = 30000;
            bool ok = true;
            // ok is assigned inside the lambda, so it holds CheckData's result after the error
            // list is closed.
            List<string> errs = WithErrList(() => ok = rate.CheckData());
            Assert.False(ok);
            Assert.Contains("第2行应纳税所得额下限与上一行上限不同!", errs);
        }

        [Fact]
        public void ReportTotalsSalaryByDepartment()
        {
            Start();
            int ztbh = NewSet("账套戊", "[基本工资]-[扣款]");
            AddPerson(10, ztbh);
            AddPerson(11, ztbh);
            GzDataClass gz = NewSheet(ztbh, 2023, 5, 300, 0);
            // The second person (department 11) gets 200, so 应发工资 is 300 in 10 and 200 in 11.
            gz.dView[1][Field("基本工资")] = 200;
            gz.AutoCalc(null);
            gz.SaveData();

            ReportClass rpt = new ReportClass();
            rpt.ReportGz(2023, 5, 2023, 5, ztbh);
            // Rows.Find looks rows up by department code. Department 10's total, 300 + 200 = 500,
            // includes child 11, and its head count is 2.
            DataRow parent = rpt.RptTbl.Rows.Find(10);
            DataRow child = rpt.RptTbl.Rows.Find(11);
            Assert.Equal(500m, dataClass.GetDecimalValue(parent["gz_yfgz"]));
            Assert.Equal(2, dataClass.GetIntValue(parent["rs"]));
            Assert.Equal(1, dataClass.GetIntValue(child["rs"]));
        }

        [Fact]
        public void EditingAnItemOnTheSheetRecalculatesTheRowsFormulas()
        {
            Start();
            // the set's other formula items have no formula text
            int ztbh = NewSet("账套己", "[基本工资]-[扣款]");
            AddPerson(10, ztbh);
            NewSheet(ztbh, 2022, 6, 300, 100).SaveData();
            GzDataForm f = new GzDataForm { ztbh = ztbh, yfYear = 2022, yfMonth = 6 };
            f.Show();
            // Choosing department 0.10 loads that department's rows into the grid.
            Dialogs.ChooseDw(f, "0.10");
            ObvoTra.exGrid g = Dialogs.Get<ObvoTra.exGrid>(f, "exGrid1");
            // Editing 基本工资 recalculates the row at once: 500 - 100 = 400.
            g[Field("基本工资"), 0].Value = 500m;
            Assert.Equal(400m, dataClass.GetDecimalValue(g["gz_yfgz", 0].Value));
            Dialogs.Run(f.Close, null, DialogResult.No);
            f.Dispose();
        }

        // ---- the screens -----------------------------------------------------------------

        [Fact]
        public void NewAccountSetsItemsOpenAtOnceFromItsRow()
        {
            Start();
            using (GzztMcForm f = new GzztMcForm())
            {
                f.Show();
                Dialogs.Click(f, "AddNewToolStripButton_Click");
                ObvoTra.exGrid g = Dialogs.Get<ObvoTra.exGrid>(f, "exGrid1");
                // The row added by 新增 is the last one in the grid.
                g.CurrentCell = g["ztmc", g.RowCount - 1];
                DataRowView drv = Dialogs.Get<GzztMcClass>(f, "mc").dView[g.RowCount - 1];
                drv["ztmc"] = "临时账套";
                drv.EndEdit();
                // The items screen must open for the unsaved new set's name alone. Each dialog it
                // opens is closed by the callback.
                List<string> seen = Dialogs.Run(() => Dialogs.Click(f, "GzxmToolStripButton_Click"), d => { d.Close(); return true; });
                Assert.Equal(new[] { "临时账套" }, seen);
                f.Close();
            }
        }

        [Fact]
        public void RelevanceFormListsTheDepartmentChosenOnAnotherScreen()
        {
            Start();
            // A set number of 0 ties the person to no account set.
            int id = AddPerson(10, 0);
            using (PersonForm p = new PersonForm())
            {
                p.Show();
                // The department chosen on the person screen is the one RelevanceForm must list
                // the person under.
                Dialogs.ChooseDw(p, "0.10");
                p.Close();
            }
            using (RelevanceForm f = new RelevanceForm())
            {
                f.Show();
                Assert.NotNull(Dialogs.Get<RelevanceClass>(f, "rel").Tbl.Rows.Find(id));
                f.Close();
            }
        }

        [Fact]
        public void ReportFormOffersNoPrintAndCountsItsReports()
        {
            Start();
            using (ReportForm f = new ReportForm())
            {
                f.Show();
                // The toolbar must have no item whose text is 打印.
                Assert.DoesNotContain(Dialogs.Get<ToolStrip>(f, "ToolStrip1").Items.Cast<ToolStripItem>(), i => i.Text == "打印");
                ToolStripComboBox rpt = Dialogs.Get<ToolStripComboBox>(f, "Report_ToolStripComboBox");
                for (int i = 0; i < rpt.Items.Count; i++)
                {
                    rpt.SelectedIndex = i;
                    Dialogs.Click(f, "Count_ToolStripButton_Click");
                    // Every report in the list must produce at least one column; rpt.Text names
                    // the report in a failure message.
                    Assert.True(Dialogs.Get<ObvoTra.exGrid>(f, "exGrid1").ColumnCount > 0, rpt.Text);
                }
                f.Close();
            }
        }

        [Fact]
        public void FormulaEditorTakesAnItemNamedInCapitals()
        {
            Start();
            GzKmSetClass km = new GzKmSetClass();
            km.AddNew();
            // An item named in capitals, KPI. The editor must map [KPI] to its field with no
            // error.
            km.Tbl.Rows[km.Tbl.Rows.Count - 1]["kmmc"] = "KPI";
            km.SaveData();
            frmGzJsgs f = new frmGzJsgs();
            f.gzzt = new GzztDataClass(-1);
            f.gsField = "gz_yfgz";
            f.gsTxt = "[KPI]*2";
            Call(f, "frmGzJsgs_Load", f, EventArgs.Empty);
            List<string> errs = WithErrList(() => Call(f, "button_Ok_Click", f, EventArgs.Empty));
            Assert.Empty(errs);
            Assert.Equal("[" + Field("KPI") + "]*2", f.gsRealValue);
        }

        [Fact]
        public void SheetOfAMonthBeforeAFormulaItemStartsIsCalculated()
        {
            Start();
            int ztbh = NewSet("账套辛", "[基本工资]-[扣款]");
            // 应发工资 from 2030 on, as 账套项目's 起始年月 saves it; 实发工资 every month
            GzztDataClass data = new GzztDataClass(ztbh);
            // 应发工资 starts only in 2030, so it is skipped in July 2022. 实发工资 is still worked out:
            // 300 × 2 = 600.
            data.Tbl.Select("gzField='gz_yfgz'")[0]["gzztFieldStartDate"] = new DateTime(2030, 1, 1);
            data.Tbl.Select("gzField='gz_sfgz'")[0]["jsgsTxt"] = "[" + Field("基本工资") + "]*2";
            data.SaveData();
            AddPerson(10, ztbh);
            NewSheet(ztbh, 2022, 7, 300, 100).SaveData();
            GzDataForm f = new GzDataForm { ztbh = ztbh, yfYear = 2022, yfMonth = 7 };
            f.Show();
            Dialogs.ChooseDw(f, "0.10");
            Dialogs.Click(f, "AutoCalcToolStripButton_Click");
            Assert.Equal(600m, dataClass.GetDecimalValue(Dialogs.Get<ObvoTra.exGrid>(f, "exGrid1")["gz_sfgz", 0].Value));
            Dialogs.Run(f.Close, null, DialogResult.No);
            f.Dispose();
        }

        [Fact]
        public void TaxRateScreenShowsTheYearlyDeduction()
        {
            Start();
            using (GrSdsSetForm f = new GrSdsSetForm())
            {
                f.Show();
                // DoEvents lets the form lay out its toolbar before the box is measured.
                Application.DoEvents();
                TextBox tb = Dialogs.Get<ToolStripTextBox>(f, "StartNumToolStripTextBox").TextBox;
                // The box has to be at least as wide as its text when drawn in the box's own font.
                Assert.True(tb.Width >= TextRenderer.MeasureText(tb.Text, tb.Font).Width, "年基本减除费用 " + tb.Text + " in a box " + tb.Width + " wide");
                f.Close();
            }
        }
    }
}
