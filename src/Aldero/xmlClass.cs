/*
 * Reads and writes the XML files behind a grid layout and holiday tables, and defines the small
 * record and pair types they use. The xmlData constructor builds four file paths from
 * bxInit.DataPath and loads GridCols.xml into the static GridColsXml. GetMainColHeader,
 * GetSheetsName and GetSheetColHeaders read from that static root. GetMainColHeader must run
 * before GetSheetColHeaders, because it builds the ColNameHeaderDict that the latter uses. The
 * holiday readers and savers reload their file from disk on every call, replace one section, and
 * write back through SaveXml; the check methods pass per-row messages to commonClass.ShowErrForm.
 * GetElementValue is a null-tolerant extension used for every element read here.
 */
namespace Aldero
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Aldero.IxveFenKq;

    /// <summary>
    /// Holds the instance paths of the data files, plus static state shared by every instance: the
    /// loaded grid-column root and the placeholder-to-header map.
    /// </summary>
    internal class xmlData
    {
        /// <summary>
        /// Static slot for a shared instance; nothing in this class assigns it.
        /// </summary>
        public static xmlData MainXml;

        public string xml_GridCols;
        public string xml_HolidayTemplateName;
        public string xml_HolidayDataName;
        public string xml_HdNamesDataName;

        /// <summary>
        /// Stays null until GetMainColHeader runs, so calling GetSheetColHeaders on a sheet with a
        /// non-empty cols value before then throws NullReferenceException.
        /// </summary>
        public static Dictionary<string, string> ColNameHeaderDict;

        /// <summary>
        /// Static, so whichever xmlData instance last called LoadGridColsXml decides what all
        /// instances read.
        /// </summary>
        public static XElement GridColsXml;

        public xmlData()
        {
            // The file names are appended directly to DataPath with no separator added.
            this.xml_GridCols = bxInit.DataPath + "GridCols.xml";
            this.xml_HolidayTemplateName = bxInit.DataPath + "HolidayTemplate.xml";
            this.xml_HolidayDataName = bxInit.DataPath + "HolidayData.xml";
            this.xml_HdNamesDataName = bxInit.DataPath + "HolidayNames.xml";

            // XElement.Load throws if the file is missing or malformed, and the exception leaves
            // the constructor unhandled.
            this.LoadGridColsXml();
        }

        public void LoadGridColsXml()
        {
            // Replaces the shared root; call it again to pick up changes made to the file on disk.
            GridColsXml = XElement.Load(this.xml_GridCols);
        }

        /// <summary>
        /// Writes the element to the file, overwriting it, and returns true on success. Any
        /// exception is shown in a message box and swallowed, so the caller only sees false.
        /// </summary>
        public static bool SaveXml(XElement xml, string xmlFileName)
        {
            bool ret = false;

            try
            {
                xml.Save(xmlFileName);
                ret = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("出现错误:" + ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// Overrides the DefineMainColHeader defaults with the texts under MainColHeader, then maps
        /// each {placeholder} token to the resulting header text. A missing MainColHeader element
        /// makes the first Element call throw.
        /// </summary>
        public void GetMainColHeader()
        {
            XElement xColHeaders = GridColsXml.Element("MainColHeader");

            // A child that is missing (null) or empty keeps the current default. For example,
            // <bh></bh> gives "", so Col_bh is left as it was.
            string t = xmlFunction.GetElementValue(xColHeaders.Element("bh"));
            DefineMainColHeader.Col_bh = string.IsNullOrEmpty(t) ? DefineMainColHeader.Col_bh : t;

            t = xmlFunction.GetElementValue(xColHeaders.Element("xm"));
            DefineMainColHeader.Col_xm = string.IsNullOrEmpty(t) ? DefineMainColHeader.Col_xm : t;

            t = xmlFunction.GetElementValue(xColHeaders.Element("dw"));
            DefineMainColHeader.Col_dw = string.IsNullOrEmpty(t) ? DefineMainColHeader.Col_dw : t;

            t = xmlFunction.GetElementValue(xColHeaders.Element("datetime"));
            DefineMainColHeader.Col_dateTime = string.IsNullOrEmpty(t) ? DefineMainColHeader.Col_dateTime : t;

            t = xmlFunction.GetElementValue(xColHeaders.Element("date"));
            DefineMainColHeader.Col_date = string.IsNullOrEmpty(t) ? DefineMainColHeader.Col_date : t;

            t = xmlFunction.GetElementValue(xColHeaders.Element("time"));
            DefineMainColHeader.Col_time = string.IsNullOrEmpty(t) ? DefineMainColHeader.Col_time : t;

            // A fresh dictionary is built on each call, so calling the method again does not fail
            // on duplicate keys in Add.
            ColNameHeaderDict = new Dictionary<string, string>();
            ColNameHeaderDict.Add("{bh}", DefineMainColHeader.Col_bh);
            ColNameHeaderDict.Add("{xm}", DefineMainColHeader.Col_xm);
            ColNameHeaderDict.Add("{dw}", DefineMainColHeader.Col_dw);
            ColNameHeaderDict.Add("{datetime}", DefineMainColHeader.Col_dateTime);
            ColNameHeaderDict.Add("{date}", DefineMainColHeader.Col_date);
            ColNameHeaderDict.Add("{time}", DefineMainColHeader.Col_time);
        }

        /// <summary>
        /// Returns the name text of every sheet whose type attribute matches, in document order; a
        /// sheet with no name element adds null.
        /// </summary>
        public List<string> GetSheetsName(int theType)
        {
            List<string> ret = new List<string>();

            // The attribute is compared as text, so type="01" does not match 1. A child of sheets
            // without a type attribute makes .Value throw.
            var el_sheets = GridColsXml.Element("sheets").Elements().Where(x => x.Attribute("type").Value == theType.ToString());
            foreach (XElement el in el_sheets)
            {
                ret.Add(el.Element("name").GetElementValue());
            }

            return ret;
        }

        /// <summary>
        /// The index is zero-based and counts only sheets of the given type, in the same order
        /// GetSheetsName lists them. The method returns null if the index is out of range or the
        /// matching sheet has empty cols.
        /// </summary>
        public string[] GetSheetColHeaders(int theType, int index)
        {
            string[] ret = null;

            XElement xSheets = GridColsXml.Element("sheets");
            int k = 0;
            // k counts only the filtered sheets, so it lines up with the positions in
            // GetSheetsName's list.
            var el_sheets = xSheets.Elements().Where(x => x.Attribute("type").Value == theType.ToString());
            foreach (XElement el in el_sheets)
            {
                if (k == index)
                {
                    string theColHeaders = xmlFunction.GetElementValue(el.Element("cols"));
                    if (theColHeaders != "")
                    {
                        // Splits on commas and drops empty pieces, then swaps each known token for
                        // its header. For example, "{bh},Remark,,{date}" becomes {Col_bh,
                        // "Remark", Col_date}; unknown text stays literal.
                        ret = theColHeaders.Split(new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries);

                        for (int i = 0; i < ret.Length; i++)
                        {
                            if (ColNameHeaderDict.ContainsKey(ret[i]))
                            {
                                ret[i] = ColNameHeaderDict[ret[i]];
                            }
                        }
                    }
                }
                k++;
            }
            return ret;
        }

        /// <summary>
        /// Loads HolidayTemplate.xml on each call and turns every child of the root into one
        /// template record.
        /// </summary>
        public List<HolidayTemplateData> GetHolidayTemplateData()
        {
            XElement xdata = XElement.Load(this.xml_HolidayTemplateName);

            List<HolidayTemplateData> ret = new List<HolidayTemplateData>();
            foreach (XElement el in xdata.Elements())
            {
                // Convert.ToInt32 on a null string returns 0, so a missing NongLiYn reads as
                // false. Non-numeric text throws FormatException; any value above zero means true.
                bool theNongLiYn = System.Convert.ToInt32(xmlFunction.GetElementValue(el.Element("NongLiYn"))) > 0;

                var hdData = new HolidayTemplateData();
                hdData.Name = xmlFunction.GetElementValue(el.Element("Name"));
                hdData.NongLiYn = theNongLiYn;
                // A missing month or day element likewise becomes 0, which AutoWriteHolidayData
                // later rejects when it builds a DateTime.
                hdData.StartMon = System.Convert.ToInt32(xmlFunction.GetElementValue(el.Element("StartMon")));
                hdData.StartDay = System.Convert.ToInt32(xmlFunction.GetElementValue(el.Element("StartDay")));
                hdData.EndMon = System.Convert.ToInt32(xmlFunction.GetElementValue(el.Element("EndMon")));
                hdData.EndDay = System.Convert.ToInt32(xmlFunction.GetElementValue(el.Element("EndDay")));

                ret.Add(hdData);
            }
            return ret;
        }
        /// <summary>
        /// Same parsing pattern as GetHolidayTemplateData, applied to HolidayNames.xml, with one
        /// month/day pair per row.
        /// </summary>
        public List<HdNamesData> GetHdNamesData()
        {
            XElement xdata = XElement.Load(this.xml_HdNamesDataName);

            List<HdNamesData> ret = new List<HdNamesData>();
            foreach (XElement el in xdata.Elements())
            {
                bool theNongLiYn = System.Convert.ToInt32(xmlFunction.GetElementValue(el.Element("NongLiYn"))) > 0;

                var hdData = new HdNamesData();
                hdData.NongLiYn = theNongLiYn;
                hdData.Name = xmlFunction.GetElementValue(el.Element("Name"));
                hdData.Mon = System.Convert.ToInt32(xmlFunction.GetElementValue(el.Element("Mon")));
                hdData.Day = System.Convert.ToInt32(xmlFunction.GetElementValue(el.Element("Day")));

                ret.Add(hdData);
            }
            return ret;
        }

        /// <summary>
        /// Looks up the child named year_ plus the year, e.g. year_2024. It returns null when that
        /// section does not exist, and an empty list when the section exists but has no rows.
        /// </summary>
        public List<HolidayData> GetHolidayData(int theYear)
        {
            XElement elRoot = XElement.Load(this.xml_HolidayDataName);
            string yearAttrName = "year_" + theYear.ToString();
            XElement el = elRoot.Element(yearAttrName);
            if (el != null)
            {
                List<HolidayData> ret = new List<HolidayData>();
                foreach (XElement el2 in el.Elements())
                {
                    var hdData = new HolidayData();

                    hdData.Name = xmlFunction.GetElementValue(el2.Element("Name"));
                    // These short element names are the ones SaveHolidayData writes, so the two
                    // methods must keep the same keys.
                    hdData.HolidayStartDate = FunctionsClass.GetDateFromString(xmlFunction.GetElementValue(el2.Element("hsd")));
                    hdData.HolidayEndDate = FunctionsClass.GetDateFromString(xmlFunction.GetElementValue(el2.Element("hed")));
                    hdData.LegalStartDate = FunctionsClass.GetDateFromString(xmlFunction.GetElementValue(el2.Element("lsd")));
                    hdData.LegalEndDate = FunctionsClass.GetDateFromString(xmlFunction.GetElementValue(el2.Element("led")));
                    hdData.TiaoXiuDate1 = FunctionsClass.GetDateFromString(xmlFunction.GetElementValue(el2.Element("txd1")));
                    hdData.TiaoXiuDate2 = FunctionsClass.GetDateFromString(xmlFunction.GetElementValue(el2.Element("txd2")));
                    hdData.TiaoXiuDate3 = FunctionsClass.GetDateFromString(xmlFunction.GetElementValue(el2.Element("txd3")));

                    ret.Add(hdData);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Rewrites only the section for one year, creating it if absent; the other years in the
        /// file are kept.
        /// </summary>
        public void SaveHolidayData(int theYear, List<HolidayData> dataLst)
        {
            XElement xml = XElement.Load(this.xml_HolidayDataName);

            string yearAttrName = "year_" + theYear.ToString();
            XElement xYear = xml.Element(yearAttrName);
            if (xYear == null)
            {
                // The element is added and then fetched back by name, so xYear refers to the node
                // now inside the tree.
                xml.Add(new XElement(yearAttrName));
                xYear = xml.Element(yearAttrName);
            }
            else
            {
                // RemoveAll clears the old rows and attributes of this year before the new rows
                // are appended, so rows from a previous save are not duplicated.
                xYear.RemoveAll();
            }

            // Row 0 holds the element names and row 1 is a value buffer that is overwritten for
            // each record. Column order must match the keys that GetHolidayData reads.
            string[,] valueArr = { { "Name", "hsd", "hed", "lsd", "led", "txd1", "txd2", "txd3" },
                               { "", "", "", "", "", "", "", "" } };

            foreach (var data in dataLst)
            {
                valueArr[1, 0] = data.Name;
                valueArr[1, 1] = FunctionsClass.GetStringFromDate(data.HolidayStartDate);
                valueArr[1, 2] = FunctionsClass.GetStringFromDate(data.HolidayEndDate);
                valueArr[1, 3] = FunctionsClass.GetStringFromDate(data.LegalStartDate);
                valueArr[1, 4] = FunctionsClass.GetStringFromDate(data.LegalEndDate);
                valueArr[1, 5] = FunctionsClass.GetStringFromDate(data.TiaoXiuDate1);
                valueArr[1, 6] = FunctionsClass.GetStringFromDate(data.TiaoXiuDate2);
                valueArr[1, 7] = FunctionsClass.GetStringFromDate(data.TiaoXiuDate3);

                XElement el = new XElement("row");
                // The 8 is the column count of valueArr.
                for (int i = 0; i < 8; i++)
                {
                    el.Add(new XElement(valueArr[0, i], valueArr[1, i]));
                }
                xYear.Add(el);
            }

            // The bool result is ignored; a failed save only surfaces through SaveXml's message
            // box.
            xmlData.SaveXml(xml, this.xml_HolidayDataName);
        }

        /// <summary>
        /// Validates each row and collects one message per faulty row. It returns whatever
        /// ShowErrForm returns for that list, including when the list is empty.
        /// </summary>
        public bool CheckHolidayData(List<HolidayData> dataLst, int currentYear)
        {
            List<string> errLst = new List<string>();

            for (int i = 0; i < dataLst.Count; i++)
            {
                HolidayData theData = dataLst[i];

                // Rows are numbered from 1. A row's string stays equal to this prefix only if no
                // check appended text, which is how the check at the end decides whether to record
                // it.
                string rowNumberString = "第" + (i + 1).ToString() + "行: ";
                string errString = rowNumberString;

                if (string.IsNullOrEmpty(theData.Name.Trim()))
                {
                    errString += " 未输入节假日名称";
                }
                // Relies on the days field as the caller set it; zero or negative counts as a bad
                // holiday range.
                if (theData.days <= 0)
                {
                    errString += " 休假开始、结束日期不正确 ";
                }

                // Equal start and end dates pass, allowing a one-day legal holiday.
                if (theData.LegalEndDate < theData.LegalStartDate)
                {
                    errString += " 法定节假日开始、结束日期不正确 ";
                }

                // Every date must fall in currentYear. The three TiaoXiu slots are exempt while
                // they still hold FunctionsClass.MinDate, the unset marker from the HolidayData
                // constructor.
                if (theData.HolidayStartDate.Year != currentYear || theData.HolidayEndDate.Year != currentYear
                        || theData.LegalStartDate.Year != currentYear || theData.LegalEndDate.Year != currentYear
                        || (theData.TiaoXiuDate1 != FunctionsClass.MinDate && theData.TiaoXiuDate1.Year != currentYear)
                        || (theData.TiaoXiuDate2 != FunctionsClass.MinDate && theData.TiaoXiuDate2.Year != currentYear)
                        || (theData.TiaoXiuDate3 != FunctionsClass.MinDate && theData.TiaoXiuDate3.Year != currentYear))
                {
                    errString += " 日期非本年度";
                }

                if (errString != rowNumberString)
                {
                    errLst.Add(errString);
                }
            }

            return commonClass.ShowErrForm(errLst, true);
        }

        /// <summary>
        /// Rebuilds the list in place from the template for currentYear. The caller's list object
        /// is cleared and refilled, not replaced.
        /// </summary>
        public void AutoWriteHolidayData(List<HolidayData> dataLst, int currentYear)
        {
            // Asks for confirmation only when the list already has rows. Answering No returns with
            // the list untouched.
            if (dataLst.Count > 0)
            {
                if (MessageBox.Show("自动填写将清空当前数据,是否继续?", "提示", MessageBoxButtons.YesNo
                    , MessageBoxIcon.Asterisk) == DialogResult.No)
                {
                    return;
                }
                else
                {
                    dataLst.Clear();
                }
            }

            // The template is reloaded here, so the changes made to d below never reach the file
            // or later calls.
            var data = this.GetHolidayTemplateData();
            foreach (var d in data)
            {
                HolidayData newHd = new HolidayData();

                newHd.Name = d.Name;

                // Start and end go through exCaldendar.NongLiToSolar. If converting with
                // currentYear yields a date in the following year, both ends are converted with
                // currentYear - 1 instead, so the result is meant to fall in currentYear. d's
                // month and day are overwritten with the converted values.
                if (d.NongLiYn)
                {
                    DateTime dt = exCaldendar.NongLiToSolar(currentYear, d.StartMon, d.StartDay);

                    bool lastYear = (dt.Year > currentYear);

                    if (lastYear)
                    {
                        dt = exCaldendar.NongLiToSolar(currentYear - 1, d.StartMon, d.StartDay);
                    }

                    d.StartMon = dt.Month;
                    d.StartDay = dt.Day;

                    if (lastYear)
                    {
                        dt = exCaldendar.NongLiToSolar(currentYear - 1, d.EndMon, d.EndDay);
                    }
                    else
                    {
                        dt = exCaldendar.NongLiToSolar(currentYear, d.EndMon, d.EndDay);
                    }

                    d.EndMon = dt.Month;
                    d.EndDay = dt.Day;
                }

                // Matched by the exact name text. The day comes from GetQingMingDay for the year,
                // while the month stays whatever the template gives.
                if (newHd.Name == "清明节")
                {
                    int qmDay = exCaldendar.GetQingMingDay(currentYear);
                    d.StartDay = qmDay;
                    d.EndDay = qmDay;
                }

                // new DateTime throws ArgumentOutOfRangeException for an impossible month or day,
                // such as the 0 from a missing element. Legal dates copy the holiday dates, and
                // the TiaoXiu dates stay at MinDate.
                newHd.HolidayStartDate = new DateTime(currentYear, d.StartMon, d.StartDay);
                newHd.HolidayEndDate = new DateTime(currentYear, d.EndMon, d.EndDay);
                newHd.LegalStartDate = newHd.HolidayStartDate;
                newHd.LegalEndDate = newHd.HolidayEndDate;

                dataLst.Add(newHd);
            }
        }

        /// <summary>
        /// Replaces the whole content of HolidayNames.xml: RemoveAll clears the loaded root, which
        /// keeps its own name, and one row is written per record.
        /// </summary>
        public void SaveHdNamesData(List<HdNamesData> DataLst)
        {
            XElement xml = XElement.Load(this.xml_HdNamesDataName);
            xml.RemoveAll();
            foreach (var data in DataLst)
            {
                XElement el = new XElement("row");
                // The bool is stored as 1 or 0, which GetHdNamesData reads back through its > 0
                // test.
                int t = data.NongLiYn ? 1 : 0;
                el.Add(new XElement("Name", data.Name),
                        new XElement("Mon", data.Mon),
                        new XElement("Day", data.Day),
                        new XElement("NongLiYn", t)
                );
                xml.Add(el);
            }

            xmlData.SaveXml(xml, this.xml_HdNamesDataName);
        }

        /// <summary>
        /// Checks each name row for a blank name, a month outside 1–12 and some impossible days. It
        /// returns ShowErrForm's result for the collected messages.
        /// </summary>
        public bool CheckHdNamesData(List<HdNamesData> DataLst)
        {
            List<string> errLst = new List<string>();

            for (int i = 0; i < DataLst.Count; i++)
            {
                HdNamesData theData = DataLst[i];

                string rowNumberString = "第" + (i + 1).ToString() + "行: ";
                string errString = rowNumberString;

                if (string.IsNullOrEmpty(theData.Name.Trim()))
                {
                    errString += " 未输入节假日名称";
                }
                if (theData.Mon < 1 || theData.Mon > 12)
                {
                    errString += " 月份不正确";
                }
                // February 29 is accepted for any year. Day 31 is flagged only in the four 30-day
                // months, and days below 1 or above 31 are not checked.
                if (theData.Day > 29 && theData.Mon == 2)
                {
                    errString += " 2月没有 " + theData.Day.ToString();
                }
                else if (theData.Day == 31)
                {
                    if (theData.Mon == 4 || theData.Mon == 6 || theData.Mon == 9 || theData.Mon == 11)
                    {
                        errString += " " + theData.Mon.ToString() + "月没有 " + theData.Day.ToString();
                    }
                }

                if (errString != rowNumberString)
                {
                    errLst.Add(errString);
                }
            }

            return commonClass.ShowErrForm(errLst, true);
        }

        /// <summary>
        /// Raw month/day pairs as read from the template file; AutoWriteHolidayData overwrites them
        /// with converted values when NongLiYn is set.
        /// </summary>
        public class HolidayTemplateData
        {
            public string Name;
            public bool NongLiYn;
            public int StartMon, StartDay, EndMon, EndDay;

            public HolidayTemplateData()
            {
            }
            public HolidayTemplateData(string _name, int _startMon, int _startDay, int _endMon, int _endDay
                                            , bool _nongLiYn = false)
            {
                this.Name = _name;
                this.StartMon = _startMon;
                this.StartDay = _startDay;
                this.EndMon = _endMon;
                this.EndDay = _endDay;

                this.NongLiYn = _nongLiYn;
            }
        }

        /// <summary>
        /// Every date starts at FunctionsClass.MinDate, the value CheckHolidayData treats as an
        /// unset TiaoXiu slot.
        /// </summary>
        public class HolidayData
        {
            public string Name;
            public DateTime HolidayStartDate, HolidayEndDate, LegalStartDate, LegalEndDate
                , TiaoXiuDate1, TiaoXiuDate2, TiaoXiuDate3;
            public int days;

            public HolidayData()
            {
                this.HolidayStartDate = FunctionsClass.MinDate;
                this.HolidayEndDate = FunctionsClass.MinDate;
                this.LegalStartDate = FunctionsClass.MinDate;
                this.LegalEndDate = FunctionsClass.MinDate;
                this.TiaoXiuDate1 = FunctionsClass.MinDate;
                this.TiaoXiuDate2 = FunctionsClass.MinDate;
                this.TiaoXiuDate3 = FunctionsClass.MinDate;
            }
        }

        /// <summary>
        /// One row of HolidayNames.xml: a name, a month/day pair and the NongLiYn flag saved as 1
        /// or 0.
        /// </summary>
        public class HdNamesData
        {
            public string Name;
            public bool NongLiYn;
            public int Mon, Day;

            public HdNamesData()
            {

            }
        }
    }

    /// <summary>
    /// Mutable pair of an int code and a string value, both set by the constructor.
    /// </summary>
    internal class IntStringClass
    {
        private int _code;
        private string _value;

        public int Code {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        public IntStringClass(int theCode, string theValue)
        {
            this._code = theCode;
            this._value = theValue;
        }

    }

    /// <summary>
    /// Value-type counterpart with a short code; assigning it copies both fields.
    /// </summary>
    internal struct ShortStringStruct
    {
        private short _code;
        private string _value;

        public short Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        public ShortStringStruct(short theCode, string theValue)
        {
            this._code = theCode;
            this._value = theValue;
        }
    }

    /// <summary>
    /// Reference type pairing an int key with a string value.
    /// </summary>
    internal class IntStringStruct
    {
        private int _key;
        private string _value;

        public int Key {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }
        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        public IntStringStruct(int theKey, string theValue)
        {
            this._key = theKey;
            this._value = theValue;
        }
    }

    internal static class xmlFunction
    {
        /// <summary>
        /// Extension that returns null for a null element instead of throwing. Otherwise it returns
        /// XElement.Value, which joins the text of all descendants.
        /// </summary>
        public static string GetElementValue(this XElement el)
        {
            if (el != null)
            {
                return el.Value;
            }
            else
            {
                return null;
            }

        }
    }
}
