/*
 * These tests exercise the Calendar control on the carousel's first page. They use NextMonth and
 * PreviousMonth, its swipe recognizer and clicks on its day buttons. Title reads the first label,
 * which is the month name and year separated by a space. Day finds a day button by its number
 * text. Show steps one month at a time until the title matches, and Show, Title and Day all depend
 * on that title format.
 */
using System;
using System.Linq;
using EvveTix.Controls;
using EvveTix.Host;
using Xamarin.Forms;
using Xunit;
using static EvveTix.Tests.AppTests;

namespace EvveTix.Tests
{
    public class CalendarTests
    {
        readonly Calendar calendar;

        public CalendarTests()
        {
            FormsPlatform.Init();
            var carousel = (CarouselPage)new App().MainPage;
            calendar = Find<Calendar>(carousel.Children[0]).Single();
        }

        string Title => Find<Label>(calendar)[0].Text;

        Button Day(int day) => Find<Button>(calendar).Single(button => button.Text == day.ToString());

        void Show(int month, int year)
        {
            string[] shown;
            while ((shown = Title.Split(' '))[1] != year.ToString() || shown[0] != EtGrDate.GetEtMonthName(month))
            {
                // Months are counted as year * 13 + month. For example, Pagume 2015 is 26208 and
                // Meskerem 2016 is 26209, so Show steps forward.
                if (int.Parse(shown[1]) * 13 + EtGrDate.GetEtMonthNumber(shown[0]) < year * 13 + month)
                    calendar.NextMonth();
                else
                    calendar.PreviousMonth();
            }
        }

        void SendSwipe(SwipeDirection direction) =>
            calendar.GestureRecognizers.OfType<SwipeGestureRecognizer>().Single().SendSwiped(calendar, direction);

        [Fact]
        public void OpensOnTodaysEthiopianMonth()
        {
            var today = EtGrDate.ToEth(new EtGrDate(DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year));
            Assert.Equal(EtGrDate.GetEtMonthName(today.Month) + " " + today.Year, Title);
        }

        [Fact]
        public void SwipesMoveAcrossTheYearThroughWerhi()
        {
            Show(13, 2015);
            // Pagume 2015 has 6 day buttons because 2015 is a leap year.
            Assert.Equal(6, Find<Button>(calendar).Length);

            // A left swipe moves to the next month, here across the new year into Meskerem 2016.
            SendSwipe(SwipeDirection.Left);
            Assert.Equal("መስከረም 2016", Title);
            Assert.Equal(30, Find<Button>(calendar).Length);
            // The weekday heading in the same grid column as day 1 names the weekday that Meskerem
            // 1, 2016 falls on.
            var weekday = Find<Label>(calendar).Skip(1).Single(label => Grid.GetColumn(label) == Grid.GetColumn(Day(1)));
            Assert.Equal("ሰሉስ", weekday.Text);

            SendSwipe(SwipeDirection.Right);
            Assert.Equal("ጳጉሜን 2015", Title);

            Show(13, 2016);
            // 2016 is not a leap year, so its Pagume has 5 days.
            Assert.Equal(5, Find<Button>(calendar).Length);
        }

        [Fact]
        public void TappingSelectsOneDayOrManyUnlessDisabled()
        {
            // Without MultiSelectDates, tapping day 17 takes the selection border away from day 3.
            Day(3).SendClicked();
            Day(17).SendClicked();
            Assert.Equal(Color.Default, Day(3).BorderColor);
            Assert.Equal(calendar.SelectedBorderColor, Day(17).BorderColor);

            calendar.MultiSelectDates = true;
            Day(3).SendClicked();
            Assert.Equal(calendar.SelectedBorderColor, Day(3).BorderColor);
            Assert.Equal(calendar.SelectedBorderColor, Day(17).BorderColor);

            calendar.DisableAllDates = true;
            Assert.All(Find<Button>(calendar), day => Assert.False(day.IsEnabled));
        }

        [Fact]
        public void MarksTheYearsHolidays()
        {
            Show(1, 2017);
            // Meskerem 17 is marked as a holiday with another text colour, while day 16 keeps the
            // normal one.
            Assert.Equal(calendar.DatesTextColor, Day(16).TextColor);
            Assert.NotEqual(calendar.DatesTextColor, Day(17).TextColor);
        }
    }
}
