/*
 * Defines value types for shift settings and clock times, plus regex helpers that pull times and
 * dates out of text. HourMinuteStruct stores an hour and a minute, with -1/-1 marking a time that
 * failed to parse. Its MinuteValue is minutes since midnight plus one. BanCiStruct uses these
 * values to tell whether a second work period exists and whether the first one crosses midnight.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Aldero
{
    internal struct BanCiStruct
    {
        public int id;
        public string banCiName;
        public HourMinuteStruct StartTimeA;
        public HourMinuteStruct EndTimeA;
        public int BreakMinutesA;

        public HourMinuteStruct StartTimeB;
        public HourMinuteStruct EndTimeB;
        public int BreakMinutesB;

        public int WorkingHours;
        public int ZaoTuiOverTimeA;
        public int ChiDaoOverTimeA;
        public int ZaoTuiOverTimeB;
        public int ChiDaoOverTimeB;

        public int LeastMinute;
        public int JiaBanOverTime;
        public bool WeekEndYn;
        public List<TimeToTimeStruct> NoWorkingTimeLst;

        /// <summary>
        /// An hour of -1 means no second period, which is what the string constructor leaves for
        /// missing or invalid text.
        /// </summary>
        public bool HaveTimeBYn{get=>StartTimeB.Hour!=-1;}


        /// <summary>
        /// The first period crosses midnight when its start is later than its end, e.g. 22:00
        /// (1321) against 06:00 (361).
        /// </summary>
        public bool CrossDayYn { get => StartTimeA.MinuteValue > EndTimeA.MinuteValue; }

    }

    internal struct HourMinuteStruct
    {
        /// <summary>
        /// Accepts only two-digit 00:00 through 23:59.
        /// </summary>
        private const string pattern = @"^(?:[01]\d|2[0-3]):[0-5]\d$";
    
        public int Hour;
        public int Minute;

        public HourMinuteStruct(int _hour, int _minute)
        {
            this.Hour = _hour;
            this.Minute = _minute;
            
        }

        /// <summary>
        /// Splits a plain minute count, e.g. 510 gives 8:30; unlike the MinuteValue setter, no
        /// one-minute offset is removed.
        /// </summary>
        public HourMinuteStruct(int Minutes)
        {
            Hour = Minutes / 60;
            Minute = Minutes % 60;
        }

        public HourMinuteStruct(string hhmm)
        {
            // Invalid or wrongly sized text keeps -1/-1, which HaveTimeBYn treats as no time.
            Hour = -1; Minute = -1;
            if (hhmm.Length == 5 && ObvoTra.RegClass.regIsMatch(hhmm, pattern))
            {
                Hour = DataClass.GetIntValue(hhmm.Substring(0, 2));
                Minute =DataClass.GetIntValue( hhmm.Substring(3, 2));
            }
        }
 
        public string HHmm
        {
            get
            {
                return Hour.ToString("00") + ":" + Minute.ToString("00");
            }
        }

        public int MinuteValue
        {
            get
            {
                // The +1 offset maps 00:00 to 1 and 08:30 to 511; the setter subtracts it again
                // before splitting.
                return Hour * 60 + Minute+1;
            }
            set
            {
                value--;
                Hour = value / 60; 
                Minute = value % 60;
            }
        }
        public static int GetDateTimeValue(DateTime dt)
        {
            // Uses the same plus-one encoding so DateTime values compare directly with
            // MinuteValue.
            return dt.Hour * 60 + dt.Minute+1;
        }



    }

    internal struct TimeToTimeStruct
    {
        public HourMinuteStruct StartTime;
        public HourMinuteStruct EndTime;
        public TimeToTimeStruct(HourMinuteStruct _startTime, HourMinuteStruct _endTime)
        {
            StartTime = _startTime; 
            EndTime = _endTime;
        }
    }

    class KqRegClass
    {
        /// <summary>
        /// Allows a one- or two-digit hour followed by exactly two minute digits, e.g. 8:05 or
        /// 18:05.
        /// </summary>
        public const string patternKqTime = @"\d{1,2}:\d\d"; //正则表达式


        public const string patternKqTime_Second = @"\d{1,2}:\d\d:\d\d"; //正则表达式
                                                               //\d换成\d{2}  表示时分均具有2位数字
                                                               //\d换成\d{1,2}  表示时可以有1位2位数字，且分为2位数字
        public const string patternTimeToTime = @"\d\d\:\d\d-\d\d\:\d\d"; //this is time to time 08:30-17:30

        public const string patternStartWithTime = @"^\d\d\:\d\d";

        public const string Start_End_DateA = @"\d{4}-\d{2}-\d{2}";

        public const string Start_End_DateB = @"\d{4}/\d{1,2}/\d{1,2}";

        /// <summary>
        /// Returns every match in input order, or an empty list when nothing matches.
        /// </summary>
        public static List<string> GetTxts(string input,string thePattern)//如果有多个匹配项，用正则类
        {
            var lst = new List<string>();
            MatchCollection matches = Regex.Matches(input, thePattern);
            foreach (Match match in matches)
            {
                lst.Add(match.Value);
            }
            return lst;
        }


        public static bool IsMatch(string txt,string pattern)
        {
            return Regex.IsMatch(txt, pattern);
        }

    }
}
