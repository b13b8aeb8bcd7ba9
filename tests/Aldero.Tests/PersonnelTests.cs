/*
 * Drives the personnel screens (PersonForm, BatchAppendInfo, dwForm, ryjsForm, moveToForm,
 * XiangMuForm) by calling their private handlers by name and setting their private fields through
 * Dialogs, then checks the rows left in jbxx, DwCodeId, dwInfo and sysData. Each test builds its
 * own department with NewDept and its own people with NewPerson straight in SQL, so the tests
 * share one database without reading each other's rows. Open shows a screen on a department chosen
 * in its tree, and Close shuts it while answering any save prompt No. Error lists are counted by
 * their title through Dialogs.Run, and tests that show MainForm restore the connection and sort
 * settings in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aldero;
using Aldero.BaseData;
using NPOI.HSSF.UserModel;
using Xunit;
using static Aldero.Tests.Dialogs;

namespace Aldero.Tests
{
    /// <summary>
    /// The personnel screens, driven through their own handlers on the test database.
    /// </summary>
    public class PersonnelTests
    {
        /// <summary>
        /// Static, so it keeps counting across the instances xUnit creates. NewDept raises it, and
        /// Sfz and the name and file builders fold it in so that values made in different tests
        /// differ.
        /// </summary>
        static int seq;

        public PersonnelTests()
        {
            TestDb.Start();
        }

        // ---- helpers -------------------------------------------------------------------

        /// <summary>
        /// A department under the root, as dwForm would save it, ordered after the other tests'
        /// departments; bxInit.Dw is read again as dwForm does on closing.
        /// </summary>
        static short NewDept()
        {
            seq++;
            // codes from 500 on stay clear of the fixed codes other test classes use
            short code = (short)(Math.Max(500, dataClass.GetIntValue(DbHelp.ExecuteScalar("Select Max(dwCode) From dwInfo"))) + 1);
            // The new code is one above the larger of 500 and the current maximum: a maximum of 42
            // gives 501, and 612 gives 613. Its xh of 9000+code orders it after other departments,
            // fatherCode '0' places it under the root and class 1 makes it first-level.
            // ExecuteNonQuery must return null, which means success.
            Assert.Null(DbHelp.ExecuteNonQuery($"Insert Into dwInfo (dwCode,dwName,fatherCode,xh,class) Values ({code},'测试部门{code}','0',{9000 + code},1)"));
            bxInit.Dw = new DwTreeClass(true);
            return code;
        }

        /// <summary>
        /// Inserts a person with the next free id, statue 1 and the given xb, plus a DwCodeId row
        /// placing them in dw from January 1900 to December 3000. Tests read that span as the
        /// current placement, as the EndYear=3000 query shows.
        /// </summary>
        static int NewPerson(string xm, string sfzhm, short dw, int xb = 1)
        {
            int id = dataClass.GetIntValue(DbHelp.ExecuteScalar("Select Max(id) From jbxx")) + 1;
            Assert.Null(DbHelp.ExecuteNonQuery($"Insert Into jbxx (id,xm,sfzhm,statue,xb) Values ({id},'{xm}','{sfzhm}',1,{xb})"));
            Assert.Null(DbHelp.ExecuteNonQuery($"Insert Into DwCodeId (MainId,DwCode,StartYear,StartMon,EndYear,EndMon) Values ({id},{dw},1900,1,3000,12)"));
            return id;
        }

        static string Sfz(string birth, int seqDigit)
        {
            // Builds an 18-character ID number from "110101", the eight-digit birth date, seq mod
            // 100 as two digits, seqDigit and "X". With seq 7, "19850312" and 3 this gives
            // "11010119850312073X". seqDigit lands in the seventeenth place, which the national ID
            // standard reads for sex (odd for a man, even for a woman), and the sex test relies on
            // that.
            return "110101" + birth + (seq % 100).ToString("00") + seqDigit + "X";
        }


        static T Open<T>(short dw) where T : Form, new()
        {
            // The tree key "0."+dw is the path of a department directly under the root, which is
            // what NewDept makes. The assertion confirms the choice reached bxInit.Dw, which the
            // screen's data is read from.
            T f = new T();
            f.Show();
            Dialogs.ChooseDw(f, "0." + dw);
            Assert.Equal(dw, bxInit.Dw.CurrentDwCode);
            return f;
        }

        static void Close(Form f)
        {
            // a save prompt, if any, is answered No
            Run(f.Close, null, DialogResult.No);
            // Close runs inside Dialogs.Run, so a prompt shown while closing cannot block the
            // test; the form is disposed afterwards.
            f.Dispose();
        }

        /// <summary>
        /// 新增人员 for each name, typed into the new row with its ID number and 在职 picked.
        /// </summary>
        static void TypeNewPeople(Form f, string[] names, string[] ids)
        {
            ObvoTra.exGrid g = Get<ObvoTra.exGrid>(f, "exGrid1");
            for (int k = 0; k < names.Length; k++)
            {
                Click(f, "AddNewToolStripButton_Click");
                // The empty row is found by its DBNull name rather than taken as the last one, so
                // this also works when the list is sorted.
                int r = Enumerable.Range(0, g.RowCount).First(i => g["xm", i].Value == DBNull.Value);
                TypeIn(g, "xm", r, names[k]);
                // The following cells use the row the grid is on after the name was typed, read
                // from the current cell, and not the earlier index r.
                TypeIn(g, "sfzhm", g.CurrentCellAddress.Y, ids[k]);
                TypeIn(g, "statue", g.CurrentCellAddress.Y, "在职");
            }
        }

        // the title of errListForm, the program's error list
        const string ErrListTitle = "提示信息";

        static void SelectRows(Form f, params int[] ids)
        {
            // Clears the selection and then selects exactly the rows whose bound id is in ids. The
            // assertion fails if any id is not shown, for example a person in another department.
            // Handlers that act on the selection take these rows.
            DataGridView g = Get<ObvoTra.exGrid>(f, "exGrid1");
            g.ClearSelection();
            foreach (DataGridViewRow r in g.Rows)
            {
                if (ids.Contains(dataClass.GetIntValue(((DataRowView)r.DataBoundItem)["id"])))
                    r.Selected = true;
            }
            Assert.Equal(ids.Length, g.SelectedRows.Count);
        }

        // ---- people ----------------------------------------------------------------------

        [Fact]
        public void PersonFormAddsAndSavesAPersonIntoTheDepartment()
        {
            short dw = NewDept();
            PersonForm f = Open<PersonForm>(dw);
            JbxxDataClass jbxx = Get<JbxxDataClass>(f, "jbxx");

            Click(f, "AddNewToolStripButton_Click");
            // The row added by the handler is expected at the end of dView and is edited there
            // directly; EndEdit commits it so that the save sees it.
            DataRowView drv = jbxx.dView[jbxx.dView.Count - 1];
            string sfzhm = Sfz("19850312", 3);
            drv["xm"] = "新增甲";
            drv["sfzhm"] = sfzhm;
            drv["statue"] = 1;
            drv.EndEdit();
            Click(f, "SaveToolStripButton_Click");

            int id = dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select id From jbxx Where sfzhm='{sfzhm}' And xm='新增甲'"));
            Assert.True(id > 0);
            // The department was never typed. The saved person must still get an open-ended
            // DwCodeId row (EndYear 3000) for the department chosen in the tree.
            Assert.Equal((int)dw, dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select DwCode From DwCodeId Where MainId={id} And EndYear=3000")));
            // After a successful save the data class no longer reports unsaved changes.
            Assert.False(jbxx.DataChangeYn);
            // the code column shows the code's text
            ObvoTra.exGrid grid = Get<ObvoTra.exGrid>(f, "exGrid1");
            Assert.Equal("在职", grid.Rows[jbxx.dView.Count - 1].Cells["statue"].FormattedValue);
            Close(f);
        }

        [Fact]
        public void IdNumberGivesSexAndBirthDateAndReportsAnImpossibleDate()
        {
            short dw = NewDept();
            // Each xb given here is the opposite of what the ID implies (2 for the odd seventeenth
            // digit 3, 1 for the even 4), so the handler has to overwrite it.
            int man = NewPerson("男甲", Sfz("19850312", 3), dw, 2);
            int woman = NewPerson("女乙", Sfz("19920704", 4), dw, 1);
            // The date "19921304" has month 13 and can make no birth date. That person must
            // produce one error list and keep an empty cssj while the others are filled.
            int wrong = NewPerson("错丙", Sfz("19921304", 4), dw, 1);
            PersonForm f = Open<PersonForm>(dw);
            JbxxDataClass jbxx = Get<JbxxDataClass>(f, "jbxx");
            SelectRows(f, man, woman, wrong);

            // Every modal form is closed with OK, and of the titles seen only the error lists are
            // counted.
            int errForms = Run(() => Click(f, "SfzToCsnyToolStripMenuItem_Click"), null, DialogResult.OK).Count(t => t == ErrListTitle);

            Assert.Equal(1, errForms);
            DataRow m1 = jbxx.Tbl.Rows.Find(man), w1 = jbxx.Tbl.Rows.Find(woman), x1 = jbxx.Tbl.Rows.Find(wrong);
            Assert.Equal(1, dataClass.GetIntValue(m1["xb"]));
            Assert.Equal(new DateTime(1985, 3, 12), m1["cssj"]);
            Assert.Equal(2, dataClass.GetIntValue(w1["xb"]));
            Assert.Equal(new DateTime(1992, 7, 4), w1["cssj"]);
            Assert.Equal(DBNull.Value, x1["cssj"]);
            // The filled values are held only in the table until this save, and the query after it
            // checks that they were stored.
            Click(f, "SaveToolStripButton_Click");
            Assert.Equal(new DateTime(1985, 3, 12), Convert.ToDateTime(DbHelp.ExecuteScalar($"Select cssj From jbxx Where id={man}")));
            Close(f);
        }

        [Fact]
        public void PinyinIsMadeFromTheSeededWinPyTable()
        {
            short dw = NewDept();
            int id = NewPerson("张绿", Sfz("19880808", 5), dw);
            PersonForm f = Open<PersonForm>(dw);
            SelectRows(f, id);

            // The pinyin is made from the seeded WinPy table and is written to the database by the
            // save; the expected value is two lower-case syllables separated by a space.
            Click(f, "PinYinToolStripMenuItem_Click");
            Click(f, "SaveToolStripButton_Click");

            Assert.Equal("zhang lv", DbHelp.ExecuteScalar($"Select pinyin From jbxx Where id={id}"));
            Close(f);
        }

        [Fact]
        public void SavingAnIdNumberThatExistsElsewhereIsRefused()
        {
            short dw1 = NewDept(), dw2 = NewDept();
            string sfzhm = Sfz("19800101", 5);
            // The existing holder of the ID number sits in dw1 while the screen shows dw2, so the
            // duplicate lies outside the rows the screen has loaded.
            NewPerson("原有", sfzhm, dw1);
            PersonForm f = Open<PersonForm>(dw2);
            JbxxDataClass jbxx = Get<JbxxDataClass>(f, "jbxx");

            Click(f, "AddNewToolStripButton_Click");
            DataRowView drv = jbxx.dView[jbxx.dView.Count - 1];
            drv["xm"] = "重复";
            drv["sfzhm"] = sfzhm;
            drv["statue"] = 1;
            drv.EndEdit();
            // Prompts are answered with Run's default Yes; exactly one error list must appear.
            int errForms = Run(() => Click(f, "SaveToolStripButton_Click")).Count(t => t == ErrListTitle);

            Assert.Equal(1, errForms);
            Assert.Equal(1, dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select Count(*) From jbxx Where sfzhm='{sfzhm}'")));
            // The refused row stays unsaved, and the flag is reset by hand before the screen is
            // closed.
            Assert.True(jbxx.DataChangeYn);
            jbxx.DataChangeYn = false;
            Close(f);
        }

        [Fact]
        public void AdvancedFilterNarrowsThePersonFormRows()
        {
            short dw = NewDept();
            NewPerson("筛男", Sfz("19700101", 1), dw, 1);
            int woman = NewPerson("筛女", Sfz("19700102", 2), dw, 2);
            PersonForm f = Open<PersonForm>(dw);
            JbxxDataClass jbxx = Get<JbxxDataClass>(f, "jbxx");
            // Only the two people of this new department are listed.
            Assert.Equal(2, jbxx.dView.Count);

            try
            {
                // The filter dialog is filled in inside the answer callback: field xb, the value 女
                // checked, then OK. Returning true stops Run from also setting a DialogResult on
                // it.
                Run(() => Click(f, "toolStripButton_FilterAdv_Click"), fa =>
                {
                    ComboBox field = Get<ComboBox>(fa, "FieldComboBox");
                    field.SelectedValue = "xb";
                    CheckedListBox values = Get<CheckedListBox>(fa, "ValueCheckedListBox");
                    values.SetItemChecked(values.Items.IndexOf("女"), true);
                    Click(fa, "OkButton_Click");
                    return true;
                });

                Assert.Equal(1, jbxx.dView.Count);
                Assert.Equal(woman, dataClass.GetIntValue(jbxx.dView[0]["id"]));
            }
            finally
            {
                // LastFilterSql is a static field on FilterAdv, so it is cleared in finally, even
                // when an assertion fails, and does not carry into other tests.
                typeof(FilterAdv).GetField("LastFilterSql", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
            }
            Close(f);
        }

        [Fact]
        public void BatchAppendInfoImportsASmallWorkbookAndSavesIt()
        {
            short dw = NewDept();
            string sfzhm = Sfz("19900307", 1);
            // Each call gets its own file name from seq.
            string file = Path.Combine(TestDb.Folder, "import" + seq + ".xls");
            HSSFWorkbook wb = new HSSFWorkbook();
            var sh = wb.CreateSheet("Sheet1");
            // The headers are Chinese column titles, which the form's ColTitleNameDict maps to
            // fields. The department is given by the name NewDept gave it, "测试部门" plus its code.
            string[] head = { "姓名", "身份证号码", "部门", "人员状态" };
            string[] row = { "导入甲", sfzhm, "测试部门" + dw, "在职" };
            var r0 = sh.CreateRow(0);
            var r1 = sh.CreateRow(1);
            for (int i = 0; i < head.Length; i++)
            {
                r0.CreateCell(i).SetCellValue(head[i]);
                r1.CreateCell(i).SetCellValue(row[i]);
            }
            using (FileStream fs = File.Create(file)) wb.Write(fs);

            BatchAppendInfo f = new BatchAppendInfo();
            f.Show();
            JbxxDataClass jbxx = Get<JbxxDataClass>(f, "jbxx");
            // the 从电子表格导入 item after its file dialog
            int n = jbxx.ImportFromExcel(file, Get<Dictionary<string, string>>(f, "ColTitleNameDict"), false);
            Assert.Equal(1, n);
            // The message shown after saving is closed with OK.
            Run(() => Click(f, "SaveToolStripButton_Click"), null, DialogResult.OK);

            int id = dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select id From jbxx Where sfzhm='{sfzhm}' And xm='导入甲' And statue=1"));
            Assert.True(id > 0);
            // The department named in the sheet must end up as the person's DwCodeId placement.
            Assert.Equal((int)dw, dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select DwCode From DwCodeId Where MainId={id}")));
            Close(f);
        }

        // ---- departments -----------------------------------------------------------------

        [Fact]
        public void DwFormAddsADepartmentAndRefusesToDeleteAStaffedOne()
        {
            short staffed = NewDept();
            NewPerson("在岗", Sfz("19750505", 7), staffed);
            // dwForm is shown directly rather than through Open, because it edits the department
            // tree itself.
            dwForm f = new dwForm();
            f.Show();
            DwTreeClass dw = Get<DwTreeClass>(f, "dw");
            TreeView tree = Get<TreeView>(f, "DwTreeView");
            // With the root node selected, the added department must be saved with fatherCode "0"
            // and class 1, as asserted below.
            tree.SelectedNode = tree.Nodes[0];

            Click(f, "AddNewToolStripButton_Click");
            DataRowView added = dw.dView[dw.dView.Count - 1];
            string name = "新部门" + seq;
            added["dwName"] = name;
            added["xh"] = 9999;
            added.EndEdit();
            Click(f, "SaveToolStripButton_Click");
            Assert.Equal("0", DbHelp.ExecuteScalar($"Select fatherCode From dwInfo Where dwName='{name}'"));
            Assert.Equal(1, dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select class From dwInfo Where dwName='{name}'")));

            DataGridView g = Get<ObvoTra.exGrid>(f, "exGrid1");
            g.ClearSelection();
            foreach (DataGridViewRow r in g.Rows)
                r.Selected = dataClass.GetIntValue(((DataRowView)r.DataBoundItem)["dwCode"]) == staffed;
            int errForms = Run(() => Click(f, "DelToolStripButton_Click")).Count(t => t == ErrListTitle);
            Assert.Equal(1, errForms);
            // Saving after the refused delete must still leave the staffed department in dwInfo.
            Click(f, "SaveToolStripButton_Click");
            Assert.NotNull(DbHelp.ExecuteScalar($"Select dwCode From dwInfo Where dwCode={staffed}"));
            Close(f);
        }

        /// <summary>
        /// In dwForm, selects the tree node key and adds a department named name under it; returns its code.
        /// </summary>
        static int AddDept(dwForm f, string key, string name)
        {
            DwTreeClass dw = Get<DwTreeClass>(f, "dw");
            TreeView tree = Get<TreeView>(f, "DwTreeView");
            tree.SelectedNode = tree.Nodes.Find(key, true)[0];
            Click(f, "AddNewToolStripButton_Click");
            DataRowView added = dw.dView[dw.dView.Count - 1];
            added["dwName"] = name;
            added.EndEdit();
            // The code is read from the row right after it is added, so the form must assign it
            // when the row is added. Tests use it both for later tree keys such as "0.dw.code" and
            // for checking the saved rows.
            return dataClass.GetIntValue(added["dwCode"]);
        }

        static void DeleteDept(dwForm f, int code)
        {
            // Selects only the grid row of code and runs the delete handler. Nothing reaches the
            // database until the form is saved.
            DataGridView g = Get<ObvoTra.exGrid>(f, "exGrid1");
            g.ClearSelection();
            foreach (DataGridViewRow r in g.Rows)
                r.Selected = dataClass.GetIntValue(((DataRowView)r.DataBoundItem)["dwCode"]) == code;
            Click(f, "DelToolStripButton_Click");
        }

        [Fact]
        public void ChoosingADepartmentLeavesOutADepartmentWhoseCodeBeginsWithItsCode()
        {
            // dw and dw*10: "0.dw%" is also the start of "0.dw0", the path of the other's groups
            short dw = NewDept(), other = (short)(dw * 10), group = (short)(dw * 10 + 1);
            // With dw 501, other is 5010 and group 5011 sits under "0.5010". A match on "0.501"
            // followed by anything would also take in group's path.
            Assert.Null(DbHelp.ExecuteNonQuery($"Insert Into dwInfo (dwCode,dwName,fatherCode,xh,class) Values ({other},'部门{other}','0',{other},1)"));
            Assert.Null(DbHelp.ExecuteNonQuery($"Insert Into dwInfo (dwCode,dwName,fatherCode,xh,class) Values ({group},'一组{group}','0.{other}',1,2)"));
            // The tree is rebuilt after the direct inserts so that screens opened afterwards see
            // both new departments.
            bxInit.Dw = new DwTreeClass(true);
            int own = NewPerson("本部人", Sfz("19810101", 1), dw);
            NewPerson("他部人", Sfz("19810102", 2), group);
            PersonForm f = Open<PersonForm>(dw);
            JbxxDataClass jbxx = Get<JbxxDataClass>(f, "jbxx");

            // Only the person of the department itself may be listed. The one in group 5011 must
            // be left out although that group's path "0.5010" begins with "0.501".
            Assert.Equal(new[] { own }, jbxx.dView.Cast<DataRowView>().Select(r => dataClass.GetIntValue(r["id"])).ToArray());
            Close(f);
        }

        [Fact]
        public void DwFormRefusesToDeleteADepartmentWhoseChildWasAddedInTheSameSession()
        {
            short dw = NewDept();
            dwForm f = new dwForm();
            f.Show();
            // The parent is added under the test department and the child under the parent's key,
            // both in the same session, and they are saved together.
            int parent = AddDept(f, "0." + dw, "生产部" + seq);
            AddDept(f, "0." + dw + "." + parent, "一车间" + seq);
            Click(f, "SaveToolStripButton_Click");

            // Selecting the test department's node lists the parent in the grid so that it can be
            // selected for deletion.
            Get<TreeView>(f, "DwTreeView").SelectedNode = Get<TreeView>(f, "DwTreeView").Nodes.Find("0." + dw, true)[0];
            int errForms = Run(() => DeleteDept(f, parent)).Count(t => t == ErrListTitle);
            Click(f, "SaveToolStripButton_Click");

            Assert.Equal(1, errForms);
            Assert.NotNull(DbHelp.ExecuteScalar($"Select dwCode From dwInfo Where dwCode={parent}"));
            Close(f);
        }

        [Fact]
        public void DwFormSavesDepartmentsWithTheCodesItsTreeGaveThem()
        {
            short dw = NewDept();
            dwForm f = new dwForm();
            f.Show();
            AddDept(f, "0." + dw, "新增一" + seq);
            // One department is added and deleted before saving. The two departments added after
            // it must still be saved under the codes the tree gave them, and the fatherCode paths
            // below check this.
            DeleteDept(f, AddDept(f, "0." + dw, "新增二" + seq));
            int sales = AddDept(f, "0." + dw, "销售部" + seq);
            int group = AddDept(f, "0." + dw + "." + sales, "华北组" + seq);
            Click(f, "SaveToolStripButton_Click");
            Close(f);

            Assert.Equal("0." + dw, DbHelp.ExecuteScalar($"Select fatherCode From dwInfo Where dwCode={sales} And dwName='销售部{seq}'"));
            Assert.Equal("0." + dw + "." + sales, DbHelp.ExecuteScalar($"Select fatherCode From dwInfo Where dwCode={group} And dwName='华北组{seq}'"));
        }

        /// <summary>
        /// A date cell as a user goes through it: an empty 撤销日期 passed over stays empty (the
        /// department is not revoked), and a 成立日期 typed as 2020, 03, 15 is stored.
        /// </summary>
        [Fact]
        public void DwFormDateCellsKeepAnUntouchedEmptyDateAndTakeATypedOne()
        {
            short dw = NewDept();
            dwForm f = new dwForm();
            f.Show();
            int code = AddDept(f, "0." + dw, "日期部" + seq);
            ObvoTra.exGrid g = Get<ObvoTra.exGrid>(f, "exGrid1");
            int r = g.RowCount - 1;
            // The end-date cell is entered and its edit begun but nothing is typed, which is how a
            // user passes over it. Then the start-date cell is entered.
            g.CurrentCell = g[g.Columns["dwEndDate"].Index, r];
            g.BeginEdit(true);
            g.CurrentCell = g[g.Columns["dwStartDate"].Index, r];
            g.BeginEdit(true);
            foreach (string part in new[] { "2020", "03", "15" })
            {
                foreach (char c in part)
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g.EditingControl, new object[] { new KeyPressEventArgs(c) });
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g.EditingControl, new object[] { new KeyEventArgs(Keys.Right) });
            }
            Click(f, "SaveToolStripButton_Click");
            Close(f);

            // A null from ExecuteScalar is turned into DBNull, so either form of an empty date
            // passes.
            Assert.Equal(DBNull.Value, DbHelp.ExecuteScalar($"Select dwEndDate From dwInfo Where dwCode={code}") ?? DBNull.Value);
            Assert.Equal(new DateTime(2020, 3, 15), Convert.ToDateTime(DbHelp.ExecuteScalar($"Select dwStartDate From dwInfo Where dwCode={code}")));
        }

        // ---- reduction and move ----------------------------------------------------------

        [Fact]
        public void RyjsFormReducesAPerson()
        {
            short dw = NewDept();
            int id = NewPerson("减员", Sfz("19660606", 1), dw);
            ryjsForm f = Open<ryjsForm>(dw);
            SelectRows(f, id);
            // Reason code "3" must become statue 3, and the picked date must be stored in jssj.
            Get<ComboBox>(f, "ReasonComboBox").SelectedValue = "3";
            Get<DateTimePicker>(f, "JsDateTimePicker").Value = new DateTime(2024, 3, 15);

            Click(f, "RyjsToolStripButton_Click");

            Assert.Equal(3, dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select statue From jbxx Where id={id}")));
            Assert.Equal(new DateTime(2024, 3, 15), Convert.ToDateTime(DbHelp.ExecuteScalar($"Select jssj From jbxx Where id={id}")));
            // The reduced person leaves the grid of the department.
            Assert.Equal(0, Get<ObvoTra.exGrid>(f, "exGrid1").RowCount);
            Close(f);
        }

        [Fact]
        public void ReductionIsRefusedWhenLaterMonthlyRowsExist()
        {
            short dw = NewDept();
            int id = NewPerson("有考勤", Sfz("19660607", 2), dw);
            // A monthly attendance row for May 2024 lies after the March 2024 reduction date, so
            // the reduction must be refused with one error list and the person left unchanged.
            int kqId = dataClass.GetIntValue(DbHelp.ExecuteScalar("Select Max(id) From kqMonData")) + 1;
            Assert.Null(DbHelp.ExecuteNonQuery($"Insert Into kqMonData (id,MainId,theYear,theMon) Values ({kqId},{id},2024,5)"));
            ryjsForm f = Open<ryjsForm>(dw);
            SelectRows(f, id);
            Get<ComboBox>(f, "ReasonComboBox").SelectedValue = "2";
            Get<DateTimePicker>(f, "JsDateTimePicker").Value = new DateTime(2024, 3, 15);

            int errForms = Run(() => Click(f, "RyjsToolStripButton_Click")).Count(t => t == ErrListTitle);

            Assert.Equal(1, errForms);
            Assert.Equal(1, dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select statue From jbxx Where id={id}")));
            Assert.Equal(DBNull.Value, DbHelp.ExecuteScalar($"Select jssj From jbxx Where id={id}"));
            Close(f);
        }

        [Fact]
        public void MoveToFormMovesAPersonFromTheChosenMonth()
        {
            short from = NewDept(), to = NewDept();
            int id = NewPerson("调动", Sfz("19770707", 3), from);
            moveToForm f = Open<moveToForm>(from);
            SelectRows(f, id);
            ComboBox target = Get<ComboBox>(f, "NewDwComboBox");
            // The target is picked by matching the dwCode of the combo box's row items, not by
            // display text.
            target.SelectedIndex = target.Items.Cast<DataRowView>().ToList().FindIndex(r => dataClass.GetIntValue(r["dwCode"]) == to);
            Get<ComboBox>(f, "YearComboBox").Text = "2024";
            Get<ComboBox>(f, "MonthComboBox").Text = "6";

            Click(f, "MoveToolStripButton_Click");

            DataTable moves = dataClass.FillTable($"Select DwCode,StartYear,StartMon,EndYear,EndMon From DwCodeId Where MainId={id} Order By StartYear");
            // Moving from June 2024 closes the old span at May 2024 and opens a new one from June
            // 2024 to December 3000, so the two rows read 1900/1 to 2024/5 and 2024/6 to 3000/12.
            Assert.Equal(2, moves.Rows.Count);
            Assert.Equal(new int[] { from, 1900, 1, 2024, 5 }, moves.Rows[0].ItemArray.Select(x => dataClass.GetIntValue(x)).ToArray());
            Assert.Equal(new int[] { to, 2024, 6, 3000, 12 }, moves.Rows[1].ItemArray.Select(x => dataClass.GetIntValue(x)).ToArray());
            Close(f);
        }

        // ---- the grid's column filter and batch entry ------------------------------------

        [Fact]
        public void ColumnFilterOfThePersonGridNarrowsAndClears()
        {
            short dw = NewDept();
            NewPerson("张三", Sfz("19810101", 1), dw);
            NewPerson("李四", Sfz("19810102", 2), dw);
            NewPerson("王五", Sfz("19810103", 3), dw);
            PersonForm f = Open<PersonForm>(dw);
            JbxxDataClass jbxx = Get<JbxxDataClass>(f, "jbxx");
            ObvoTra.exGrid g = Get<ObvoTra.exGrid>(f, "exGrid1");
            // a right click on the 姓名 header, then 筛选 in its menu
            var head = g.GetCellDisplayRectangle(g.Columns["xm"].Index, -1, false);
            // A right button release 5 pixels inside the xm header cell (row -1) opens the grid's
            // header menu, as the next assertion checks.
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(g, new object[] { new MouseEventArgs(MouseButtons.Right, 1, head.X + 5, head.Y + 5, 0) });
            Assert.True(Get<ContextMenuStrip>(g, "GridHeaderMenu").Visible);

            // In the filter dialog, 包含 is chosen with "三", then OK; of the three people only 张三
            // contains it.
            Run(() => Get<ToolStripMenuItem>(g, "FilterToolStripMenuItem").PerformClick(), fm =>
            {
                ComboBox logic = Get<ComboBox>(fm, "comboBox_LogicA");
                logic.SelectedIndex = logic.FindStringExact("包含");
                Get<ComboBox>(fm, "comboBoxA").Text = "三";
                Click(fm, "OK_button_Click");
                return true;
            });

            Assert.Equal(new[] { "张三" }, jbxx.dView.Cast<DataRowView>().Select(r => r["xm"].ToString()));
            // Cancelling the filter brings back all three people.
            Get<ToolStripMenuItem>(g, "CancelFilterToolStripMenuItem").PerformClick();
            Assert.Equal(3, jbxx.dView.Count);
            Close(f);
        }

        [Fact]
        public void BatchAppendInfoShowsNewRowsToTypeIntoAndSavesThem()
        {
            short dw = NewDept();
            string[] xm = { "成批甲", "成批乙" }, sfzhm = { Sfz("19930101", 1), Sfz("19930102", 2) };
            BatchAppendInfo f = new BatchAppendInfo();
            f.Show();
            ObvoTra.exGrid g = Get<ObvoTra.exGrid>(f, "exGrid1");
            // 新增人员 twice with the default count 1
            Click(f, "AddNewToolStripButton_Click");
            Click(f, "AddNewToolStripButton_Click");

            // Each click adds one new row.
            Assert.Equal(2, g.RowCount);
            for (int r = 0; r < 2; r++)
            {
                foreach (var cell in new[] { ("xm", xm[r]), ("sfzhm", sfzhm[r]) })
                {
                    g.CurrentCell = g[cell.Item1, r];
                    // BeginEdit and EndEdit must both succeed, so each typed text is committed to
                    // the row before the next cell is entered.
                    Assert.True(g.BeginEdit(true));
                    g.EditingControl.Text = cell.Item2;
                    Assert.True(g.EndEdit());
                }
                // the code columns take the picked code
                g["dwcode", r].Value = dw;
                // Values are written straight into the code columns here, with the status as a
                // short.
                g["statue", r].Value = (short)1;
            }
            // the "共保存了2人!" box
            Assert.Equal(new[] { "提示" }, Run(() => Click(f, "SaveToolStripButton_Click"), null, DialogResult.OK));
            foreach (int r in new[] { 0, 1 })
            {
                int id = dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select id From jbxx Where sfzhm='{sfzhm[r]}' And xm='{xm[r]}'"));
                Assert.Equal((int)dw, dataClass.GetIntValue(DbHelp.ExecuteScalar($"Select DwCode From DwCodeId Where MainId={id}")));
            }
            Close(f);
        }

        // ---- grid entry on Mono --------------------------------------------------------

        [Fact]
        public void ANameTypedJustBeforeSavingIsStored()
        {
            short dw = NewDept();
            int id = NewPerson("改名前", Sfz("19810203", 4), dw);
            PersonForm f = Open<PersonForm>(dw);

            // TypeIn leaves the new name in the open editor without committing it, so the save
            // itself has to take the value being edited.
            TypeIn(Get<ObvoTra.exGrid>(f, "exGrid1"), "xm", 0, "改名后");
            Click(f, "SaveToolStripButton_Click");

            Assert.Equal("改名后", DbHelp.ExecuteScalar($"Select xm From jbxx Where id={id}"));
            Close(f);
        }

        [Fact]
        public void NewPeopleTypedIntoASortedListAreStoredAsTyped()
        {
            short dw = NewDept();
            // The sort is set straight on bxInit and cleared in finally, so other tests see no
            // sort.
            bxInit.SortOnFieldName = "xm";
            try
            {
                PersonForm f = Open<PersonForm>(dw);
                JbxxDataClass jbxx = Get<JbxxDataClass>(f, "jbxx");
                ObvoTra.exGrid g = Get<ObvoTra.exGrid>(f, "exGrid1");
                // The names are typed out of sorted order, and each must still be stored against
                // its own ID number.
                string[] names = { "王五", "张三", "李四" };
                string[] ids = { Sfz("19700101", 1), Sfz("19700102", 2), Sfz("19700103", 3) };
                TypeNewPeople(f, names, ids);
                // The message shown after saving is closed with OK.
                Run(() => Click(f, "SaveToolStripButton_Click"), null, DialogResult.OK);

                for (int k = 0; k < 3; k++)
                    Assert.Equal(names[k], DbHelp.ExecuteScalar($"Select xm From jbxx Where sfzhm='{ids[k]}'"));
                // the list then shows them sorted
                Assert.Equal(jbxx.Tbl.Select("", "xm Asc").Select(r => r["xm"]), g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["xm"].Value));
                Close(f);
            }
            finally
            {
                bxInit.SortOnFieldName = "";
            }
        }

        [Fact]
        public void ClosingUnsavedNewPeopleInASortedListFromMainFormRaisesNothing()
        {
            short dw = NewDept();
            string[] ids = { Sfz("19850312", 4), Sfz("19920708", 5) };
            string sortField = dataClass.GetSysSetStr("SortField"), sortOn = bxInit.SortOnFieldName;
            // The saved SortField is set to xm before MainForm is created, and MainForm must take
            // it up into bxInit, as asserted.
            dataClass.SetSysSetStr("SortField", "xm");
            MainForm main = new MainForm();
            try
            {
                main.Show();
                Application.DoEvents();
                Assert.Equal("xm", bxInit.SortOnFieldName);
                // 人员基本信息: two people typed, 李娜 sorting above 张伟, then 退出 answered 否
                Run(() => Click(main, "Jbxx_button_Click"), f =>
                {
                    // Forms other than PersonForm are left to Run, which closes them with No.
                    if (!(f is PersonForm)) return false;
                    // PersonForm is modal here, so the department is chosen and the people are
                    // typed inside the answer callback while it is showing.
                    ChooseDw(f, "0." + dw);
                    TypeNewPeople(f, new[] { "张伟", "李娜" }, ids);
                    // The exit handler is queued with BeginInvoke, so it runs after the callback
                    // returns, from the form's own message loop. Its save prompt is then a new
                    // form, which a later timer tick answers No.
                    f.BeginInvoke((Action)(() => Click(f, "ExitToolStripButton_Click")));
                    return true;
                }, DialogResult.No);

                // Answering No must leave neither typed person in jbxx.
                Assert.Null(DbHelp.ExecuteScalar($"Select id From jbxx Where sfzhm In ('{ids[0]}','{ids[1]}')"));
            }
            finally
            {
                main.Close();
                main.Dispose();
                // closing MainForm closes the database; the other tests go on with it, and with their sort
                dataClass.OpenConn();
                dataClass.SetSysSetStr("SortField", sortField);
                bxInit.SortOnFieldName = sortOn;
            }
        }

        [Fact]
        public void FindWorksAfterSavingDropsABlankNewRow()
        {
            short dw = NewDept();
            NewPerson("查找甲", Sfz("19820304", 5), dw);
            NewPerson("查找乙", Sfz("19820305", 6), dw);
            PersonForm f = Open<PersonForm>(dw);
            ObvoTra.exGrid g = Get<ObvoTra.exGrid>(f, "exGrid1");

            // a status picked in a new row that gets no name; 保存 drops the row
            Click(f, "AddNewToolStripButton_Click");
            // The row gets a status but no name, and saving drops it, so only the two people
            // remain in the grid.
            TypeIn(g, "statue", g.RowCount - 1, "离职");
            Click(f, "SaveToolStripButton_Click");
            Assert.Equal(2, g.RowCount);
            // After Find is clicked the callback returns false, so Run closes the find dialog with
            // Yes. The grid's current cell must then be on 查找乙.
            Run(() => Click(f, "FindToolStripButton_Click"), fm =>
            {
                Get<ComboBox>(fm, "comboBox_Find").Text = "乙";
                Click(fm, "FindButton_Click");
                return false;
            });

            Assert.Equal("查找乙", g.CurrentCell.Value);
            Close(f);
        }

        // ---- system codes ----------------------------------------------------------------

        [Fact]
        public void XiangMuFormDeletesACodeRightAfterSavingIt()
        {
            XiangMuForm f = new XiangMuForm();
            f.Show();
            // Selecting "mz" in the list shows that field's codes, to which the new code 90 is
            // added.
            Get<ListBox>(f, "XiangMuListBox").SelectedValue = "mz";
            XiangMuClass xm = Get<XiangMuClass>(f, "xm");
            Click(f, "AddNewToolStripButton_Click");
            DataRowView drv = xm.dView[xm.dView.Count - 1];
            drv["code"] = 90;
            drv["content"] = "哈尼族";
            drv.EndEdit();
            Click(f, "SaveToolStripButton_Click");

            ObvoTra.exGrid g = Get<ObvoTra.exGrid>(f, "exGrid1");
            g.ClearSelection();
            // The row saved just before is selected, and the delete is expected to leave the grid
            // enabled.
            g.Rows[xm.dView.Count - 1].Selected = true;
            Click(f, "DelToolStripButton_Click");
            Assert.True(g.Enabled);
            Click(f, "SaveToolStripButton_Click");
            // The second save must remove the row from sysData.
            Assert.Null(DbHelp.ExecuteScalar("Select id From sysData Where field='mz' And content='哈尼族'"));
            Close(f);
        }
    }
}
