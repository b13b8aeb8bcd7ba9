/*
 * Tests the social insurance screens and data classes against the shared test database. Start runs
 * TestDb start-up, and on its first call it copies the grid layouts and seeds department 97 with
 * two people. On every call it then rebuilds bxInit.Dw. Each test inserts its own rate, standard,
 * payment or wage rows through the Insert helpers, drives one data class or form, and checks the
 * saved rows or grid sums. The tests mostly use different years, so rows one test leaves in the
 * shared database stay out of another test's year.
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
using Xunit;
using static Aldero.Tests.Dialogs;

namespace Aldero.Tests
{
    /// <summary>
    /// 社保管理: rates, standards, monthly payments, differences, year totals and salary income,
    /// for two people of their own department (97), each test in its own year.
    /// </summary>
    public class SocialInsuranceTests
    {
        /// <summary>
        /// Dw matches the dwInfo row seeded below; P1 and P2 are person ids, also used to build
        /// each person's sfzhm as "9" plus the id.
        /// </summary>
        const int Dw = 97, P1 = 9701, P2 = 9702;
        /// <summary>
        /// Static flag, so the department and the two people are inserted only once per process
        /// even though every test calls Start.
        /// </summary>
        static bool ready;

        static void Start()
        {
            TestDb.Start();
            if (!ready)
            {
                ready = true;
                // the grid layouts the data classes read their jbxx columns from
                Directory.CreateDirectory(bxInit.GridViewPath);
                // Copies the XML layouts shipped in the GridView folder beside the test assembly,
                // skipping files already present because File.Copy without overwrite would throw
                // on them.
                foreach (string f in Directory.GetFiles(Path.Combine(Path.GetDirectoryName(typeof(bxInit).Assembly.Location), "GridView"), "*.xml"))
                {
                    string to = bxInit.GridViewPath + Path.GetFileName(f);
                    if (!File.Exists(to)) File.Copy(f, to);
                }
                // Department 97 hangs under fatherCode '0', which is why the form tests pick it by
                // the path "0.97".
                Exec("Insert Into dwInfo(dwCode,dwName,fatherCode,class,xh,HaveChildYn,m_xh) Values (97,'社保测试部','0',1,97,0,97)");
                foreach (var p in new[] { (P1, "社保甲"), (P2, "社保乙") })
                {
                    Exec($"Insert Into jbxx(id,xm,sfzhm,statue) Values ({p.Item1},'{p.Item2}','9{p.Item1}',1)");
                    // The mapping runs from 2000-01 to 3000-12, so both people belong to
                    // department 97 in every year any test uses.
                    Exec($"Insert Into DwCodeId(MainId,DwCode,StartYear,StartMon,EndYear,EndMon) Values ({p.Item1},{Dw},2000,1,3000,12)");
                }
            }
            // Rebuilt after the seeding on each call, so the department tree includes 97.
            bxInit.Dw = new DwTreeClass(true);
        }

        /// <summary>
        /// Fails the test unless ExecuteNonQuery returns null.
        /// </summary>
        static void Exec(string sql) => Assert.Null(DbHelp.ExecuteNonQuery(sql));

        // inserts a row with the next id of the table
        static void Insert(string table, string cols, string values) =>
            Exec($"Insert Into {table}(id,{cols}) Values ({dataClass.GetIntValue(DbHelp.ExecuteScalar("Select Max(id) From " + table)) + 1},{values})");

        /// <summary>
        /// Single throws on zero or several rows, so a missing or duplicated row for a person and
        /// year fails the test.
        /// </summary>
        static DataRow Row(string sql) => dataClass.FillTable(sql).Rows.Cast<DataRow>().Single();

        /// <summary>
        /// A standard covering months 1 to 12 of year y, with sybx_gr fixed at 10 and yb_gr at 100;
        /// these give the 10 and 100 checked in the month test.
        /// </summary>
        static void Jnbz(int y, int mainId, decimal ylbx_gr, decimal ylbx_qy) =>
            Insert("jnbz", "MainId,qsYear,qsMon,zzYear,zzMon,ylbx_gr,ylbx_qy,sybx_gr,yb_gr", $"{mainId},{y},1,{y},12,{ylbx_gr},{ylbx_qy},10,100");

        /// <summary>
        /// Only m_ylbx_gr is set, so only the personal pension column carries a paid amount.
        /// </summary>
        static void MonPay(int y, int m, int mainId, decimal ylbx_gr) =>
            Insert("monPay", "MainId,theYear,theMon,m_ylbx_gr", $"{mainId},{y},{m},{ylbx_gr}");

        [Fact]
        public void RatesAreSavedFromTheScreenAndAnOverlappingPeriodIsRefused()
        {
            Start();
            var form = new JfbxInfo();
            // Runs the private load handler with a null sender to fill jfbx without showing the
            // form.
            typeof(JfbxInfo).GetMethod("JfbxInfo_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            var jfbx = (JfbxInfoClass)typeof(JfbxInfo).GetField("jfbx", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Action<string> click = name => typeof(JfbxInfo).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });

            foreach (int y in new[] { 2031, 2032 })
            {
                click("AddNewToolStripButton_Click");
                // AddNew leaves the new period as the last row of Tbl, so that row is filled.
                DataRow dr = jfbx.Tbl.Rows[jfbx.Tbl.Rows.Count - 1];
                dr["qsny"] = new DateTime(y, 1, 1);
                dr["zzny"] = new DateTime(y, 12, 1);
                dr["js_max"] = 20000m;
                dr["js_min"] = 3000m;
                dr["ylbx_qybl"] = 0.16m;
            }
            // One save covers both rows; DataChangeYn reading false afterwards shows the save went
            // through.
            click("SaveToolStripButton_Click");
            Assert.False(jfbx.DataChangeYn);
            // Filtering on year and ylbx_qybl counts only the two rows this test saved.
            Assert.Equal(2, dataClass.GetIntValue(DbHelp.ExecuteScalar("Select Count(*) From yearInfo Where Year(qsny) In (2031,2032) And ylbx_qybl=0.16")));

            // a period starting inside the saved 2032 one is reported by the save check
            var other = new JfbxInfoClass();
            other.AddNew();
            DataRow over = other.Tbl.Rows[other.Tbl.Rows.Count - 1];
            over["qsny"] = new DateTime(2032, 6, 1);
            over["zzny"] = new DateTime(2033, 5, 1);
            var errs = new List<string>();
            // The private check appends its messages to errs; the test expects it to compare the
            // new 2032-06 start with the saved period ending 2032-12.
            typeof(JfbxInfoClass).GetMethod("CheckDateAndOther", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(other, new object[] { errs });
            Assert.Contains(errs, e => e.Contains("不大于上一行终止时间:2032-12"));
            form.Dispose();
        }

        [Fact]
        public void StandardIsComputedFromLastYearsAverageWageAndTheRates()
        {
            Start();
            // The 2023 rates: pension base between 3000 and 20000, company 0.16 and personal 0.08,
            // medical personal 0.02.
            Insert("yearInfo", "qsny,zzny,js_max,js_min,ylbx_js_max,ylbx_js_min,ylbx_qybl,ylbx_grbl,sybx_js_max,sybx_js_min,sybx_qybl,sybx_grbl,yb_js_max,yb_js_min,yb_qybl,yb_grbl,gs_js_max,gs_js_min,gs_qybl,shengyu_js_max,shengyu_js_min,shengyu_qybl",
                "#2023-01-01#,#2023-12-01#,20000,3000,0,0,0.16,0.08,0,0,0.005,0.005,0,0,0.08,0.02,0,0,0.004,0,0,0.008");
            // The previous year's average wages: 5000 falls inside the base range, while 2000
            // falls below its lower limit.
            Insert("gz_count", "MainId,theYear,count_pjgz", $"{P1},2022,5000");
            Insert("gz_count", "MainId,theYear,count_pjgz", $"{P2},2022,2000");

            Assert.Contains("202301-202312", JnbzClass.GetQsZzList());
            var jnbz = new JnbzClass("缴纳标准.xml");
            jnbz.yearInfo = BxInfoDataClass.GetYearInfo("2023-01-01");
            jnbz.LoadData(2023, 1, 2023, 12, Dw, "");
            // Returns the number of people added, here the two seeded people of department 97.
            Assert.Equal(2, jnbz.AppendDataFromJbxx(2023, 1, 2023, 12, Dw));
            // Takes 2022 average wages as the base; for P1, 5000 × 0.16 = 800 company, 5000 × 0.08
            // = 400 personal and 5000 × 0.02 = 100 medical.
            jnbz.AppendGz(2022, 2023, 12, Dw, true);
            foreach (DataRowView drv in jnbz.dView)
            {
                jnbz.AutoCalc(drv);
            }
            jnbz.SaveData();

            DataRow a = Row($"Select ylbx_js,ylbx_qy,ylbx_gr,yb_gr From jnbz Where MainId={P1} And qsYear=2023");
            Assert.Equal(5000m, dataClass.GetDecimalValue(a["ylbx_js"]));
            Assert.Equal(800m, dataClass.GetDecimalValue(a["ylbx_qy"]));
            Assert.Equal(400m, dataClass.GetDecimalValue(a["ylbx_gr"]));
            Assert.Equal(100m, dataClass.GetDecimalValue(a["yb_gr"]));
            // a wage below the lower limit pays on the limit
            DataRow b = Row($"Select ylbx_js,ylbx_gr From jnbz Where MainId={P2} And qsYear=2023");
            // P2's 2000 is raised to the 3000 minimum, so the personal pension is 3000 × 0.08 =
            // 240.
            Assert.Equal(3000m, dataClass.GetDecimalValue(b["ylbx_js"]));
            Assert.Equal(240m, dataClass.GetDecimalValue(b["ylbx_gr"]));
        }

        [Fact]
        public void MonthOfPaymentsIsFilledFromTheStandardAndSaved()
        {
            Start();
            Jnbz(2024, P1, 400, 800);
            var monPay = new MonPayDataClass("月缴费明细_个人.xml");
            monPay.LoadData(2024, 3, Dw, "");
            // Both people are appended for March, although only P1 has a 2024 standard.
            Assert.Equal(2, monPay.AppendData(2024, 3, Dw));
            for (int i = 0; i < monPay.dView.Count; i++)
            {
                // Two passes per row, with the second argument true and then false; after both,
                // P1's personal and company columns hold the standard's values.
                monPay.AutoWrite(false, true, i);
                monPay.AutoWrite(false, false, i);
            }
            monPay.SaveData();

            DataRow a = Row($"Select m_ylbx_gr,m_sybx_gr,m_yb_gr,m_ylbx_qy From monPay Where MainId={P1} And theYear=2024 And theMon=3");
            Assert.Equal(400m, dataClass.GetDecimalValue(a["m_ylbx_gr"]));
            Assert.Equal(10m, dataClass.GetDecimalValue(a["m_sybx_gr"]));
            Assert.Equal(100m, dataClass.GetDecimalValue(a["m_yb_gr"]));
            Assert.Equal(800m, dataClass.GetDecimalValue(a["m_ylbx_qy"]));
            // without a standard the person's month is saved empty
            Assert.Equal(DBNull.Value, Row($"Select m_ylbx_gr From monPay Where MainId={P2} And theYear=2024 And theMon=3")[0]);
            // the month reloads with its two rows and the personal total
            monPay = new MonPayDataClass("月缴费明细_个人.xml");
            Assert.Equal(2, monPay.LoadData(2024, 3, Dw, ""));
            // Only P1 pays: 400 + 10 + 100 = 510.
            Assert.Equal(510m, monPay.GetColSum("real_grhj"));
        }

        [Fact]
        public void DifferenceBetweenOwedAndPaidOverMonthsIsShownAndFilledIntoTheMonth()
        {
            Start();
            Jnbz(2025, P1, 400, 800);
            MonPay(2025, 1, P1, 400);
            MonPay(2025, 2, P1, 300);
            // Owed 400 × 3 = 1200 against paid 400 + 300 + 0 = 700, which leaves 500.
            MonPay(2025, 3, P1, 0);

            var buCha = new BuChaDataClass();
            // Arguments are the year, the first and last month of the span, and the department.
            buCha.MakeBuChaData(2025, 1, 3, Dw);
            DataRowView a = buCha.dView.Cast<DataRowView>().Single(r => dataClass.GetIntValue(r["id"]) == P1);
            Assert.Equal(1200m, dataClass.GetDecimalValue(a["yl_gr_y"]));
            Assert.Equal(700m, dataClass.GetDecimalValue(a["yl_gr_s"]));
            Assert.Equal(500m, dataClass.GetDecimalValue(a["c_ylbx_gr"]));

            // 本月补差 on March writes what is still owed for January to March
            var monPay = new MonPayDataClass("月缴费明细_个人.xml");
            monPay.LoadData(2025, 3, Dw, "");
            // March was stored as 0, so after the fill it holds the whole January to March
            // shortfall of 500.
            monPay.AutoWriteBucha(2025, 3);
            monPay.SaveData();
            Assert.Equal(500m, dataClass.GetDecimalValue(Row($"Select m_ylbx_gr From monPay Where MainId={P1} And theYear=2025 And theMon=3")[0]));
        }

        [Fact]
        public void YearTotalsArePaidByMonthAgainstWhatIsOwed()
        {
            Start();
            Jnbz(2026, P1, 400, 800);
            MonPay(2026, 1, P1, 400);
            MonPay(2026, 2, P1, 410);

            var pay = new payYearClass("年缴纳明细.xml");
            // The third argument names the monthly column totalled per person.
            pay.LoadData(2026, Dw, "m_ylbx_gr");
            DataRowView a = pay.dView.Cast<DataRowView>().Single(r => dataClass.GetIntValue(r["id"]) == P1);
            Assert.Equal(400m, dataClass.GetDecimalValue(a["pay1"]));
            Assert.Equal(410m, dataClass.GetDecimalValue(a["pay2"]));
            Assert.Equal(810m, dataClass.GetDecimalValue(a["pay_sum_s"]));
            // Owed is 400 × 12 = 4800 and paid is 400 + 410 = 810, so cha = 4800 − 810 = 3990.
            Assert.Equal(4800m, dataClass.GetDecimalValue(a["pay_sum_y"]));
            Assert.Equal(3990m, dataClass.GetDecimalValue(a["cha"]));
        }

        [Fact]
        public void SalaryIncomeIsCountedForAYear()
        {
            Start();
            // Two salary headers in ztbh 1 for January and February 2027, which the gzData rows
            // below refer to.
            Insert("gzTables", "ztbh,yfYear,yfMonth,sfDate", "1,2027,1,#2027-01-10#");
            Insert("gzTables", "ztbh,yfYear,yfMonth,sfDate", "1,2027,2,#2027-02-10#");
            Insert("gzData", "MainId,ztbh,yfYear,yfMonth,gz_yfgz", $"{P1},1,2027,1,5000");
            Insert("gzData", "MainId,ztbh,yfYear,yfMonth,gz_yfgz", $"{P1},1,2027,2,6000");

            var gz = new gzCountClass("工资收入统计.xml");
            gz.LoadData(2027, Dw, "");
            Assert.Equal(2, gz.AppendDataFromJbxx(2027, Dw));
            gz.AppendFromGzData();
            // count_cq becomes 2 for the two paid months, and the average is 11000 / 2 = 5500.
            gz.AutoSetCq();
            gz.SaveData();

            DataRow a = Row($"Select count_gz1,count_gz2,count_gz_sum,count_cq,count_pjgz From gz_count Where MainId={P1} And theYear=2027");
            Assert.Equal(5000m, dataClass.GetDecimalValue(a["count_gz1"]));
            Assert.Equal(6000m, dataClass.GetDecimalValue(a["count_gz2"]));
            Assert.Equal(11000m, dataClass.GetDecimalValue(a["count_gz_sum"]));
            Assert.Equal(2, dataClass.GetIntValue(a["count_cq"]));
            Assert.Equal(5500m, dataClass.GetDecimalValue(a["count_pjgz"]));
        }

        [Fact]
        public void CompanyDifferencesAreSummedAfterThePersonalOnes()
        {
            Start();
            Jnbz(2022, P1, 400, 800);
            MonPay(2022, 1, P1, 400);
            using (BuChaForm f = new BuChaForm())
            {
                f.Show();
                // Selects department 97 by its tree path.
                Dialogs.ChooseDw(f, "0." + Dw);
                Get<ToolStripComboBox>(f, "YearToolStripComboBox").SelectedItem = "2022";
                Get<ToolStripComboBox>(f, "zzMonthToolStripComboBox").SelectedItem = "3";
                Click(f, "MakeDataToolStripButton_Click");
                // 缴纳类别 个人 -> 企业: the 企业 layout has more columns than the 个人 one
                Get<ToolStripComboBox>(f, "JfLbtoolStripComboBox").SelectedIndex = 1;
                Click(f, "MakeDataToolStripButton_Click");
                ObvoTra.exGrid g = Get<ObvoTra.exGrid>(f, "exGrid1");
                // Company pension is owed 800 × 3 = 2400 and nothing was paid for it, because
                // MonPay sets only the personal column; the sum grid shows the result as text.
                Assert.Equal("2400.00", g.exSumGrid[g.Columns["c_ylbx_qy"].Index, 0].Value);
            }
        }

        [Fact]
        public void MonthTopUpKeepsTheMonthsOwnPaymentAndAddsWhatEarlierMonthsLack()
        {
            Start();
            Jnbz(2020, P1, 400, 800);
            MonPay(2020, 1, P1, 400);
            MonPay(2020, 2, P1, 300);
            MonPay(2020, 3, P1, 400);
            using (MonpayForm f = new MonpayForm())
            {
                f.Show();
                Dialogs.ChooseDw(f, "0." + Dw);
                Get<ToolStripComboBox>(f, "YearToolStripComboBox").SelectedItem = "2020";
                Get<ToolStripComboBox>(f, "MonthToolStripComboBox").SelectedItem = "3";
                // 本月补差 on a March already filled with its 400: March pays its own and February's missing 100
                Run(() => Click(f, "buChaToolStripMenuItem_Click"));
                // March keeps its own 400 and adds February's missing 100, while January was paid
                // in full; Rows[0] is taken as P1's row.
                Assert.Equal(500m, dataClass.GetDecimalValue(Get<MonPayDataClass>(f, "monPay").Tbl.Rows[0]["m_ylbx_gr"]));
            }
        }
    }
}
