/*
 * These tests check the calendar rules directly, with no views. They cover EtGrDate conversions
 * and names, the movable feasts from BahreHasabDetails, Beal and HagerawiBealat. Dates are passed
 * as day, month and year, and month 13 is Pagume. The feast dictionaries are keyed by
 * day/month/year strings with no zero padding.
 */
using System;
using EvveTix.Controls;
using Xunit;

namespace EvveTix.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// Comparing a single tuple makes a failure show all three parts at once.
        /// </summary>
        static void AssertDate(int day, int month, int year, EtGrDate date) =>
            Assert.Equal((day, month, year), (date.Day, date.Month, date.Year));

        [Fact]
        public void EtGrDateConvertsBothWaysAroundLeapDays()
        {
            // ጳጉሜን 6 of the leap year 2015 and the new year after it.
            AssertDate(6, 13, 2015, EtGrDate.ToEth(new EtGrDate(11, 9, 2023)));
            AssertDate(11, 9, 2023, EtGrDate.ToGrig(new EtGrDate(6, 13, 2015)));
            AssertDate(1, 1, 2016, EtGrDate.ToEth(new EtGrDate(12, 9, 2023)));
            // 29 February 2024 and the day after it.
            AssertDate(21, 6, 2016, EtGrDate.ToEth(new EtGrDate(29, 2, 2024)));
            AssertDate(29, 2, 2024, EtGrDate.ToGrig(new EtGrDate(21, 6, 2016)));
            // The day after 29 February 2024 is 1 March, which is Yekatit 22.
            AssertDate(1, 3, 2024, EtGrDate.ToGrig(new EtGrDate(22, 6, 2016)));
            // 31 December of a leap year, and of 2000, the last day of a 400-year cycle.
            AssertDate(31, 12, 2024, EtGrDate.ToGrig(new EtGrDate(22, 4, 2017)));
            // 2000 is divisible by 400, so it is a Gregorian leap year.
            AssertDate(31, 12, 2000, EtGrDate.ToGrig(new EtGrDate(22, 4, 1993)));
        }

        [Fact]
        public void EtGrDateNamesWeekdaysAndMonths()
        {
            // መስከረም 1, 2016 was Tuesday 12 September 2023; ሶኒ is Monday.
            Assert.Equal(2, new EtGrDate(1, 1, 2016).GetDayOfWeekEt);
            Assert.Equal("ሰሉስ", EtGrDate.GetDayOfWeekNameEt(2));
            Assert.Equal("ጳጉሜን", EtGrDate.GetEtMonthName(13));
            Assert.Equal(13, EtGrDate.GetEtMonthNumber("ጳጉሜን"));
            Assert.Equal(3, EtGrDate.GetGrigMonthNumber(EtGrDate.GetGrigMonthName(3)));
            // A name that is not an Ethiopian month, such as a Gregorian one, gives 0.
            Assert.Equal(0, EtGrDate.GetEtMonthNumber("March"));
        }

        [Theory]
        [InlineData(2016, "18/6/2016", "2/7/2016", "27/8/2016", 2024, 5, 5)]
        [InlineData(2017, "3/6/2017", "17/6/2017", "12/8/2017", 2025, 4, 20)]
        [InlineData(2019, "15/6/2019", "29/6/2019", "24/8/2019", 2027, 5, 2)]
        public void BahreHasabDetailsFindsTheMovableFeasts(int year, string nineveh, string lent, string easter, int easterYear, int easterMonth, int easterDay)
        {
            var feasts = new BahreHasabDetails(year).AtswamatYearly;
            Assert.Equal("ፆመ ነነዌ-Fast of Nineveh", feasts[nineveh]);
            Assert.Equal("ፆመ ኣርብዓ-Great Lent", feasts[lent]);
            Assert.Equal("ፋሲካ/ትንሳኤ-Easter", feasts[easter]);
            string[] day = easter.Split('/');
            var gregorian = EtGrDate.ToGrig(new EtGrDate(int.Parse(day[0]), int.Parse(day[1]), year));
            // Easter is also checked in Gregorian terms, through ToGrig and GrigDate.
            Assert.Equal(new DateTime(easterYear, easterMonth, easterDay), gregorian.GrigDate);
        }

        [Fact]
        public void BealNamesTheEvangelistAndTheDaysCommemoration()
        {
            // 2017 gives 7517, which leaves ms at 1 (Matthew); 2016 gives 7516, which leaves 0
            // (John).
            Assert.EndsWith("ዘመነ ማቴዎስ", new Beal(2017, 1, 1).Zemenu);
            Assert.EndsWith("ዘመነ ዮሐንስ", new Beal(2016, 1, 1).Zemenu);
            Assert.Contains("ሚካኤል", new Beal(2016, 5, 12).getBeal());
            // Pagume 3 is the only Pagume day with an entry.
            Assert.Equal("ሩፋኤል", new Beal(2016, 13, 3).getBeal());
        }

        [Fact]
        public void HagerawiBealatNamesLentSundaysWhenLentStartsOnAFixedHoliday()
        {
            // Great Lent 1984 starts on ለካቲት 23, the day of Adwa.
            var bealat = new HagerawiBealat(1984).Bealat;
            // These two Sundays are one week apart, the first two of Lent.
            Assert.Equal("ዘወረደ", bealat["22/6/1984"]);
            Assert.Equal("ቅድስት", bealat["29/6/1984"]);
        }

        [Fact]
        public void HagerawiBealatNamesTheYearsEvangelistAtNewYear()
        {
            Assert.Contains("ዘመነ ዮሐንስ", new HagerawiBealat(2016).Bealat["1/1/2016"]);
        }

        [Fact]
        public void HagerawiBealatListsANationalHolidayOnlyAfterItsFirstYear()
        {
            // Adwa is listed from 1888 but absent in 1887.
            Assert.Contains("ዓድዋ", new HagerawiBealat(1888).Bealat["23/6/1888"]);
            Assert.False(new HagerawiBealat(1887).Bealat.ContainsKey("23/6/1887"));
        }
    }
}
