/*
 * Converts dates between the Ethiopian and Gregorian calendars through day numbers. DayNoEt and
 * DayNoGrig count days from a day 0, and the two-argument constructor turns a count back into day,
 * month and year for either calendar. ToEth and ToGrig join the two by shifting the count by 2430.
 * The struct does not record which calendar its fields hold, so callers must pick the matching
 * property or flag. Static helpers give month and weekday names in both directions, leap-year
 * tests, and the month lengths the conversions use.
 */
using System;

namespace EvveTix.Controls
{
    public struct EtGrDate
    {
        /// <summary>
        /// Day and month are 1-based in both calendars; Ethiopian months run 1 to 13.
        /// </summary>
        public int Day;
        public int Month;
        public int Year;

        /// <summary>
        /// Counts days from 1/1/0 Ethiopian as day 0. Each 4-year block has 1461 days, with the
        /// leap day at the end of its fourth year, so each full year before Year inside the block
        /// adds 365. Example: 1/1/2016 gives 504 blocks times 1461 = 736344.
        /// </summary>
        public int DayNoEt
        {
            get
            {
                int cycles = Year / 4;
                int year = Year % 4;
                return (cycles * 1461) + (year * 365) + ((Month - 1) * 30) + Day - 1;
            }
        }

        /// <summary>
        /// Maps the day count into 1 to 7, the range GetDayOfWeekNameEt accepts; day 736344 gives
        /// (736345 % 7) + 1 = 2.
        /// </summary>
        public int GetDayOfWeekEt { get => (DayNoEt + 1) % 7 + 1;  }

        /// <summary>
        /// dn is a day number as DayNoEt or DayNoGrig returns it; the Ethiopian flag picks which
        /// count it is and which calendar the fields get.
        /// </summary>
        public EtGrDate(int dn, bool Ethiopian)
        {
            int _400c, _100c, _1c, _1y;

            if (Ethiopian)
            {
                _400c = dn / 1461;
                int cn = dn % 1461;
                _100c = cn / 365;
                _1y = cn % 365;

                // A cn of 1460 would give year index 4, but it is the 366th day of the block's
                // last, leap year, so it becomes 6/13 of the previous year; dn 1460 gives 6/13/3.
                if (cn == 1460)
                {
                    Year = (_400c * 4) + _100c - 1;
                    Month = 13;
                    Day = 6;
                }
                else
                {
                    // Example: dn 736461 gives 504 blocks and cn 117, so Year 2016, Month 4, Day
                    // 28; days 360 to 364 of a year land in month 13.
                    Year = (_400c * 4) + _100c;
                    Month = (_1y / 30) + 1;
                    Day = (_1y % 30) + 1;
                }
            }
            else
            {
                // Peels off 400-year, 100-year, 4-year and 1-year blocks; Year is 1-based, so day
                // 0 is 1 January of year 1.
                _400c = dn / 146097;
                int cn = dn % 146097;
                // The last day of a 400-year cycle, and the 366th day of a leap year, would give
                // index 4, so each stays at index 3 and keeps the extra day.
                _100c = Math.Min(cn / 36524, 3);
                _1c = cn - (_100c * 36524);
                int _4c = _1c / 1461;
                int yn = _1c % 1461;
                int _1 = Math.Min(yn / 365, 3);
                int dayn = yn - (_1 * 365);

                Year = (_400c * 400) + (_100c * 100) + (_4c * 4) + _1 + 1;
                Month = 0;
                Day = 0;
                // dayn is the 0-based day of the year, and the Min clamps above keep it below that
                // year's length.
                GetMonthAndDayGrig(dayn, Year, ref Month, ref Day);
            }
        }
        /// <summary>
        /// Inverse of the Gregorian constructor: it splits Year - 1 into the same blocks and adds
        /// the days of earlier months. Example: 12/9/2023 gives 738520 + 243 + 11 = 738774.
        /// </summary>
        public int DayNoGrig
        {
            get
            {
                int _400cc = (Year - 1) / 400;
                int _400rm = (Year - 1) % 400;
                int _100cc = _400rm / 100;
                int _100rm = _400rm % 100;
                int _4cc = _100rm / 4;
                int _4rm = _100rm % 4;

                return (_400cc * 146097) + (_100cc * 36524) + (_4cc * 1461) + (_4rm * 365) + AddMonths(Month, Year) + Day - 1;
            }
        }
        /// <summary>
        /// Argument order is day, month, year, and the values are stored unchecked for either
        /// calendar.
        /// </summary>
        public EtGrDate(int d, int m, int y)
        {
            Day = d;
            Month = m;
            Year = y;

        }
        /// <summary>
        /// February days past 28 or 29 are lowered in place before the DateTime is built, and a
        /// Month above 12 becomes 12; any other invalid day or month makes the DateTime constructor
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        public DateTime GrigDate
        {
            get
            {
                if (Month == 2 && IsLeapYearGr(Year) && Day > 29)
                {
                    Day = 29;
                }
                if (Month == 2 && !IsLeapYearGr(Year) && Day > 28)
                {
                    Day = 28;
                }
                return new DateTime(Year, Month > 12 ? 12 : Month, Day);
            }
        }

        /// <summary>
        /// Example: 12/9/2023 has day number 738774, and 738774 - 2430 = 736344, which the
        /// Ethiopian branch turns into 1/1/2016.
        /// </summary>
        public static EtGrDate ToEth(EtGrDate gr)
        {
            return new EtGrDate(gr.DayNoGrig - 2430, true);
        }
        /// <summary>
        /// Reverse shift: 1/1/2016 gives 736344 + 2430 = 738774, back to 12/9/2023.
        /// </summary>
        public static EtGrDate ToGrig(EtGrDate et)
        {
            return new EtGrDate(et.DayNoEt + 2430, false);
        }
        /// <summary>
        /// Takes month numbers 1 to 13; GetEtMonthNumber maps the same strings back by exact match.
        /// </summary>
        public static string GetEtMonthName(int m)
        {
            switch (m)
            {
                case 1:
                    return "መስከረም";
                case 2:
                    return "ጥቅምቲ";
                case 3:
                    return "ሕዳር";
                case 4:
                    return "ታሕሳስ";
                case 5:
                    return "ጥሪ";
                case 6:
                    return "ለካቲት";
                case 7:
                    return "መጋቢት";
                case 8:
                    return "ሚያዝያ";
                case 9:
                    return "ግንቦት";
                case 10:
                    return "ሰነ";
                case 11:
                    return "ሓምለ";
                case 12:
                    return "ነሓሰ";
                case 13:
                    return "ጳጉሜን";
                default: return "";
            }
        }
        /// <summary>
        /// An unknown string gives 0, which is no valid month number.
        /// </summary>
        public static int GetEtMonthNumber(string m)
        {
            switch (m)
            {
                case "መስከረም":
                    return 1;
                case "ጥቅምቲ":
                    return 2;
                case "ሕዳር":
                    return 3;
                case "ታሕሳስ":
                    return 4;
                case "ጥሪ":
                    return 5;
                case "ለካቲት":
                    return 6;
                case "መጋቢት":
                    return 7;
                case "ሚያዝያ":
                    return 8;
                case "ግንቦት":
                    return 9;
                case "ሰነ":
                    return 10;
                case "ሓምለ":
                    return 11;
                case "ነሓሰ":
                    return 12;
                case "ጳጉሜን":
                    return 13;
                default: return 0;
            }
        }
        /// <summary>
        /// Accepts the 1 to 7 values that GetDayOfWeekEt returns.
        /// </summary>
        public static string GetDayOfWeekNameEt(int d)
        {
            switch (d)
            {
                case 1:
                    return "ሶኒ";
                case 2:
                    return "ሰሉስ";
                case 3:
                    return "ሮብዕ";
                case 4:
                    return "ሓሙስ";
                case 5:
                    return "ዓርቢ";
                case 6:
                    return "ቐዳም";
                case 7:
                    return "ሰንበት";
                default: return "";
            }
        }

        /// <summary>
        /// English month names are matched exactly and case-sensitively, and anything else gives 0;
        /// GetGrigMonthName is the reverse over 1 to 12.
        /// </summary>
        public static int GetGrigMonthNumber(string m)
        {
            switch (m)
            {
                case "January":
                    return 1;
                case "February":
                    return 2;
                case "March":
                    return 3;
                case "April":
                    return 4;
                case "May":
                    return 5;
                case "June":
                    return 6;
                case "July":
                    return 7;
                case "August":
                    return 8;
                case "September":
                    return 9;
                case "October":
                    return 10;
                case "November":
                    return 11;
                case "December":
                    return 12;
               
                default: return 0;
            }
        }

        public static string GetGrigMonthName(int m)
        {
            switch (m)
            {
                case 1:
                    return "January";
                case 2:
                    return "February";
                case 3:
                    return "March";
                case 4:
                    return "April";
                case 5:
                    return "May";
                case 6:
                    return "June";
                case 7:
                    return "July";
                case 8:
                    return "August";
                case 9:
                    return "September";
                case 10:
                    return "October";
                case 11:
                    return "November";
                case 12:
                    return "December";
                default: return "";
            }
        }
      
        public static bool IsLeapYearEt(int y)
        {
            // Year index 3 of each 4-year block is the leap year, which matches where DayNoEt and
            // the Ethiopian constructor place day 6 of month 13; 2015 % 4 is 3, so 2015 is leap.
            return y % 4 == 3;
        }
        public static bool IsLeapYearGr(int y)
        {
            // && binds tighter than ||, so 1900 is not leap and 2000 is.
            return y % 4 == 0 && y % 100 != 0 || y % 400 == 0;
        }
        /// <summary>
        /// 0 to 11
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private static int Months(int index)
        {
            // Gives the days of each month in a common year by 0-based index; index 1 gives 28,
            // and callers add the leap day. Indexes 3, 5, 8 and 10, and any index outside 0 to 11,
            // give 30.
            switch (index)
            {
                case 0:
                case 2:
                case 4:
                case 6:
                case 7:
                case 9:
                case 11:
                    return 31;
                case 1:
                    return 28;
                default:
                    return 30;

            }
        }
        /// <summary>
        /// Sums the days of the months before m, so m = 1 gives 0; m = 3 in a leap year gives 31 +
        /// 28 + 1 = 60.
        /// </summary>
        private static int AddMonths(int m, int y)
        {
            int i;
            int d = 0;
            for (i = 0; i < m - 1; i++)
            {
                d = d + Months(i);
                if (i == 1 && IsLeapYearGr(y))
                {
                    d++;
                }
            }
            return d;
        }
        /// <summary>
        /// n is the number of days , y is year of gregorian calander
        /// m and d , the month and day are returned from the function
        /// </summary>
        /// <param name="n"></param>
        /// <param name="y"></param>
        /// <param name="m"></param>
        /// <param name="d"></param>
        private static void GetMonthAndDayGrig(int n, int y, ref int m, ref int d)
        {
            // Subtracts whole month lengths until n falls inside month i. Example: n = 59 gives 29
            // February in 2024 but 1 March in 2023.
            int i = 1;
            while (n >= GetMonthLengthGrig(i,y))
            {
                n = n - GetMonthLengthGrig(i,y);
                i++;
            }
            m = i;
            d = n + 1;
        }
        public static int GetMonthLengthGrig(int m,int y)
        {
            // Month 2 in a leap year has 29 days; any other month takes its common-year length
            // from Months.
            if (m == 2 && IsLeapYearGr(y)) return 29;
            return Months(m - 1);
        }
        /// <summary>
        /// Months 1 to 12 have 30 days; month 13 has 5, or 6 in a leap year.
        /// </summary>
        public static int GetMonthLengthEt(int m, int y)
        {
            return m < 13 ? 30 : IsLeapYearEt(y) ? 6 : 5;
        }

    }
}
