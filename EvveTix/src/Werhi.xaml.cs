/*
 * Builds a page whose whole content is a single-selection Calendar control from EvveTix.Controls,
 * placed in a padded StackLayout inside a ScrollView. The constructor sets the calendar's colors
 * and maps swipe gestures to month navigation. OnCalendarSwiped uses the same mapping.
 */
using System;
using EvveTix.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvveTix
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Werhi : ContentPage
    {
        /// <summary>
        /// Created in the constructor; OnCalendarSwiped relies on it being set before any swipe
        /// arrives.
        /// </summary>
        Calendar calendar;
        public Werhi()
        {
            InitializeComponent();
            DateTime now = DateTime.Now;
            EtGrDate EtToday = EtGrDate.ToEth(
                    new EtGrDate(now.Day, now.Month, now.Year));
            string month = EtGrDate.GetEtMonthName(EtToday.Month);
            string day = EtGrDate.GetDayOfWeekNameEt((int)EtToday.GrigDate.DayOfWeek);

            calendar = new Calendar()
            {
                MultiSelectDates = false,
                DisableAllDates = false,
                WeekdaysShow = true,
                DatesBackgroundColor = Color.Black,
                SelectedBorderColor = Color.Black
            };
            calendar.BackgroundColor = Color.White;
            calendar.DatesTextColor = Color.FromHex("#1873E2");
            // A left swipe moves to the next month and a right swipe to the previous one; up and
            // down swipes do nothing.
            calendar.Swipe += (sender, e) =>
            {
                if (e.Direction == SwipeDirection.Left) calendar.NextMonth();
                else if (e.Direction == SwipeDirection.Right) calendar.PreviousMonth();
            };
            // Setting Content after InitializeComponent replaces whatever content the XAML set, so
            // only the calendar is shown.
            this.Content = new ScrollView()
            {
                Content=new StackLayout()
                {
                    Padding = new Thickness (5, 5,  5, 5),
                    Children =
                    {
                        calendar
                    }
                }
            };

        }

        void OnCalendarSwiped(object sender, SwipedEventArgs e)
        {
            if (e.Direction == SwipeDirection.Left) calendar.NextMonth();
            else if (e.Direction == SwipeDirection.Right) calendar.PreviousMonth();
        }
    }
}
