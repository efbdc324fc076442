/*
 * These tests drive the whole app through a new App and its carousel of four pages. They find
 * views with the host's Screen.Views, which walks in screen order, so "the next label" means the
 * one drawn after. Find and Pick are imported statically by the other test classes. The year-page
 * and converter tests set pickers through Pick and then read labels and other pickers to see what
 * the app recomputed. Several tests read DateTime.Now, so their expected values change with the
 * day they run.
 */
using System;
using System.Linq;
using EvveTix.Controls;
using EvveTix.Host;
using Xamarin.Forms;
using Xunit;

// Xamarin.Forms keeps the current application and the platform in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvveTix.Tests
{
    public class AppTests
    {
        readonly CarouselPage carousel;

        public AppTests()
        {
            // xUnit makes a new instance for every test, so each test starts from a fresh App and
            // carousel.
            FormsPlatform.Init();
            carousel = (CarouselPage)new App().MainPage;
        }

        /// <summary>
        /// The views of type T under the element, in screen order.
        /// </summary>
        internal static T[] Find<T>(Element element) => Screen.Views(element).OfType<T>().ToArray();

        /// <summary>
        /// Pick matches the item's ToString against Items, so a year passed as an int and a month
        /// passed as a name both work. An item that is not listed gives index -1.
        /// </summary>
        internal static void Pick(Picker picker, object item) => picker.SelectedIndex = picker.Items.IndexOf(item.ToString());

        [Fact]
        public void OpensACarouselOfTheFourPagesInOrder()
        {
            // The fourth child is a ContentPage whose Content is the converter control, not a page
            // type of its own.
            Assert.Collection(carousel.Children,
                page => Assert.IsType<Werhi>(page),
                page => Assert.IsType<MainPage>(page),
                page => Assert.IsType<MonthlyHolidaysPage>(page),
                page => Assert.IsType<KabHabeshaNabJerenji>(((ContentPage)page).Content));
        }

        [Fact]
        public void YearPageListsThePickedYearsFeastsWithTheirGregorianDates()
        {
            var page = carousel.Children[1];
            Pick(Find<EletMeqeyeriControl>(page).Single(), 2017);

            var texts = Find<Label>(page).Select(label => label.Text).ToList();
            // Each feast's date label comes right after its name label, so easter + 1 is Easter's
            // date. ToShortDateString follows the current culture, so the expected text is built
            // the same way.
            int easter = texts.IndexOf("ፋሲካ/ትንሳኤ-Easter");
            Assert.Equal("ሚያዝያ 12,2017(" + new DateTime(2025, 4, 20).ToShortDateString() + ")", texts[easter + 1]);
        }

        [Fact]
        public void YearPageHighlightsOnlyTheNextFeastAfterYearChanges()
        {
            var page = carousel.Children[1];
            var picker = Find<EletMeqeyeriControl>(page).Single();
            // Moving the year forward and back again checks that the highlight from the other
            // year's render does not stay behind.
            int year = (int)picker.SelectedItem;
            Pick(picker, year + 1);
            Pick(picker, year);

            var labels = Find<Label>(Find<Grid>(page).Single());
            var highlighted = Assert.Single(labels, label => label.TextColor == Color.White && label.BackgroundColor == Color.Blue);
            Assert.All(labels.Where(label => label != highlighted), label =>
                Assert.Equal((Color.FromHex("#3C5AFD"), Color.White), (label.TextColor, label.BackgroundColor)));
        }

        [Fact]
        public void MonthPageListsTheDaysOfTodaysMonthWithTodayWhiteOnBlue()
        {
            var today = EtGrDate.ToEth(new EtGrDate(DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year));
            // Skip(1) drops the page's first label, so rows[0] is day 1.
            var rows = Find<Label>(carousel.Children[2]).Skip(1).ToArray();

            // Pagume has 6 days in an Ethiopian leap year and 5 otherwise; every other month has
            // 30.
            int days = today.Month == 13 ? (EtGrDate.IsLeapYearEt(today.Year) ? 6 : 5) : 30;
            Assert.Equal(days, rows.Length);
            for (int day = 1; day <= days; day++)
                Assert.StartsWith($" {day:00}/{today.Month:00}/{today.Year:0000} ", rows[day - 1].Text);
            var highlighted = rows.Where(row => row.TextColor == Color.White && row.BackgroundColor == Color.Blue);
            Assert.Same(rows[today.Day - 1], Assert.Single(highlighted));
        }

        [Fact]
        public void ConverterMovesTheOtherRowBothWays()
        {
            var converter = ((ContentPage)carousel.Children[3]).Content;
            // Ethiopian day, month and year, then Gregorian day, month and year.
            var pickers = Find<EletMeqeyeriControl>(converter);
            Label caption = Find<Label>(converter).Single(label => label.Text.Contains("ዓ.ም"));

            // 2011 is an Ethiopian leap year, so Pagume lists 6 days. Pagume 1, 2011 falls on 6
            // September 2019.
            Pick(pickers[2], 2011);
            Pick(pickers[1], "ጳጉሜን");
            Assert.Equal(6, pickers[0].Items.Count);
            Assert.Equal(new object[] { 6, "September", 2019 }, pickers.Skip(3).Select(picker => picker.SelectedItem));
            Assert.Equal("ጳጉሜን 1,2011 ዓ.ም - September 6,2019 ኣ.ኣ ", caption.Text);
            // Day 6 does not exist in Pagume 2012, so the day list shrinks to 5 and the day drops
            // to 5, which is 10 September 2020.
            Pick(pickers[0], 6);
            Pick(pickers[2], 2012);
            Assert.Equal(5, pickers[0].Items.Count);
            Assert.Equal("ጳጉሜን 5,2012 ዓ.ም - September 10,2020 ኣ.ኣ ", caption.Text);

            // Meskerem 1, 2012 is 12 September 2019, so day 3 is the 14th.
            Pick(pickers[0], 3);
            Pick(pickers[2], 2012);
            Pick(pickers[1], "መስከረም");
            Assert.Equal("መስከረም 3,2012 ዓ.ም - September 14,2019 ኣ.ኣ ", caption.Text);
            Pick(pickers[1], "ጳጉሜን");
            Assert.Equal(5, pickers[0].Items.Count);

            // Setting the Gregorian row to 1 March 2024 moves the Ethiopian row to Yekatit 22,
            // 2016.
            Pick(pickers[3], 1);
            Pick(pickers[4], "March");
            Pick(pickers[5], 2024);
            Assert.Equal(new object[] { 22, "ለካቲት", 2016 }, pickers.Take(3).Select(picker => picker.SelectedItem));
            Assert.Equal("ለካቲት 22,2016 ዓ.ም - March 1,2024 ኣ.ኣ ", caption.Text);

            // 15 April 2024 maps to Miyazya 7, 2016.
            Pick(pickers[3], 15);
            Pick(pickers[4], "April");
            Assert.Equal(new object[] { 15, "April", 2024 }, pickers.Skip(3).Select(picker => picker.SelectedItem));
            Assert.Equal(new object[] { 7, "ሚያዝያ", 2016 }, pickers.Take(3).Select(picker => picker.SelectedItem));

            // February's 29-day list gives way to March's 31 days when the Ethiopian row moves.
            Pick(pickers[4], "February");
            Pick(pickers[0], 21);
            Pick(pickers[1], "መጋቢት");
            Assert.Equal(new object[] { 30, "March", 2024 }, pickers.Skip(3).Select(picker => picker.SelectedItem));
        }
    }
}
