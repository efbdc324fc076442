using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace EvveTix.Controls
{
    /// <summary>
    /// Month view of the Ethiopian calendar: the month's name and year, the weekday names, then the
    /// month's days as buttons, each under its weekday. Days that HagerawiBealat lists are marked.
    /// Left and right swipes raise Swipe; the owner decides whether the month moves.
    /// </summary>
    public class Calendar : ContentView
    {
        // The title green of the pages, so holidays stand out from the dates' own colour.
        static readonly Color HolidayTextColor = Color.FromHex("#1EB003");

        readonly Label title;
        readonly Grid days;
        readonly List<Button> dayButtons = new List<Button>();
        // Day numbers (EtGrDate.DayNoEt) of the selected days, so a selection survives a month
        // change.
        readonly List<int> selectedDays = new List<int>();
        // Day 1 of the month shown.
        EtGrDate shownMonth;
        HagerawiBealat bealat;
        bool disableAllDates, weekdaysShow;
        Color datesBackgroundColor = Color.Default, datesTextColor = Color.Default, selectedBorderColor = Color.Default;

        public event EventHandler<SwipedEventArgs> Swipe;

        public bool MultiSelectDates { get; set; }

        public bool DisableAllDates
        {
            get { return disableAllDates; }
            set { disableAllDates = value; PaintDays(); }
        }

        public bool WeekdaysShow
        {
            get { return weekdaysShow; }
            set { weekdaysShow = value; ShowMonth(); }
        }

        public Color DatesBackgroundColor
        {
            get { return datesBackgroundColor; }
            set { datesBackgroundColor = value; PaintDays(); }
        }

        public Color DatesTextColor
        {
            get { return datesTextColor; }
            set { datesTextColor = value; PaintDays(); }
        }

        public Color SelectedBorderColor
        {
            get { return selectedBorderColor; }
            set { selectedBorderColor = value; PaintDays(); }
        }

        public Calendar()
        {
            DateTime now = DateTime.Now;
            EtGrDate today = EtGrDate.ToEth(new EtGrDate(now.Day, now.Month, now.Year));
            shownMonth = new EtGrDate(1, today.Month, today.Year);

            title = new Label
            {
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                HorizontalTextAlignment = TextAlignment.Center
            };
            days = new Grid { ColumnSpacing = 1, RowSpacing = 1 };
            for (int column = 0; column < 7; column++)
                days.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var swipe = new SwipeGestureRecognizer { Direction = SwipeDirection.Left | SwipeDirection.Right };
            swipe.Swiped += (sender, e) => Swipe?.Invoke(this, e);
            GestureRecognizers.Add(swipe);

            Content = new StackLayout { Children = { title, days } };
            ShowMonth();
        }

        /// <summary>
        /// Month 13 is followed by month 1 of the next year.
        /// </summary>
        public void NextMonth()
        {
            shownMonth = shownMonth.Month == 13
                ? new EtGrDate(1, 1, shownMonth.Year + 1)
                : new EtGrDate(1, shownMonth.Month + 1, shownMonth.Year);
            ShowMonth();
        }

        public void PreviousMonth()
        {
            shownMonth = shownMonth.Month == 1
                ? new EtGrDate(1, 13, shownMonth.Year - 1)
                : new EtGrDate(1, shownMonth.Month - 1, shownMonth.Year);
            ShowMonth();
        }

        void ShowMonth()
        {
            if (bealat == null || bealat.Year != shownMonth.Year)
                bealat = new HagerawiBealat(shownMonth.Year);
            title.Text = EtGrDate.GetEtMonthName(shownMonth.Month) + " " + shownMonth.Year;

            days.Children.Clear();
            dayButtons.Clear();
            int row = 0;
            if (WeekdaysShow)
            {
                // GetDayOfWeekEt gives 1 for Monday, so weekday d heads column d - 1.
                for (int weekday = 1; weekday <= 7; weekday++)
                    days.Children.Add(new Label { Text = EtGrDate.GetDayOfWeekNameEt(weekday), HorizontalTextAlignment = TextAlignment.Center }, weekday - 1, row);
                row++;
            }
            int dayCount = EtGrDate.GetMonthLengthEt(shownMonth.Month, shownMonth.Year);
            for (int day = 1; day <= dayCount; day++)
            {
                var date = new EtGrDate(day, shownMonth.Month, shownMonth.Year);
                int column = date.GetDayOfWeekEt - 1;
                // A new week starts a new row.
                if (column == 0 && day > 1)
                    row++;
                var button = new Button { Text = day.ToString(), BorderWidth = 2 };
                button.Clicked += (sender, e) => SelectDay(date);
                dayButtons.Add(button);
                days.Children.Add(button, column, row);
            }
            PaintDays();
        }

        void SelectDay(EtGrDate date)
        {
            if (!MultiSelectDates)
                selectedDays.Clear();
            if (!selectedDays.Contains(date.DayNoEt))
                selectedDays.Add(date.DayNoEt);
            PaintDays();
        }

        /// <summary>
        /// Gives every day button its colours, its border when selected, and whether it can be
        /// tapped. Holiday keys have the form "day/month/year".
        /// </summary>
        void PaintDays()
        {
            for (int i = 0; i < dayButtons.Count; i++)
            {
                var date = new EtGrDate(i + 1, shownMonth.Month, shownMonth.Year);
                Button button = dayButtons[i];
                bool holiday = bealat.Bealat.ContainsKey($"{date.Day}/{date.Month}/{date.Year}");
                button.TextColor = holiday ? HolidayTextColor : DatesTextColor;
                button.BackgroundColor = DatesBackgroundColor;
                button.BorderColor = selectedDays.Contains(date.DayNoEt) ? SelectedBorderColor : Color.Default;
                button.IsEnabled = !DisableAllDates;
            }
        }
    }
}
