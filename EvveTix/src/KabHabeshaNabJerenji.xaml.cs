/*
 * Shows a two-way converter between the Ethiopian and Gregorian calendars. It has one row of day,
 * month and year pickers for each calendar, a caption with both dates, a heading and an ad banner,
 * all stacked in one StackLayout. The constructor converts today's date with EtGrDate.ToEth and
 * ToGrig, seeds the Habesha and Ferenji fields from the results, and only then builds both picker
 * rows, whose first selections are those fields minus one. When the user changes an Ethiopian
 * picker, its handler refreshes the Habesha fields from the pickers, converts them to grDate and
 * lets SetFerenjiDate move the Gregorian row and rewrite the caption; the Gregorian handlers do
 * the same in reverse through etDate and SetHabeshaDate. Each programmatic move is wrapped in a
 * RemoveEvent/AddEvent or RemoveEventJ/AddEventJ pair, so the target row's handlers stay quiet and
 * the two rows do not keep converting into each other.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using EvveTix.Controls;

namespace EvveTix
{
    public partial class KabHabeshaNabJerenji : ContentView
    {
        /// <summary>
        /// Rows of three pickers each, built by HabeshaElete and FerenjiElete; the constructor's
        /// layout code reads them, so both builders must run before it.
        /// </summary>
        Grid gridHabesha, gridFerenji;

        /// <summary>
        /// Caption showing both dates; it is written at construction and rewritten by
        /// SetFerenjiDate and SetHabeshaDate after every conversion.
        /// </summary>
        private readonly Label TitleLabel;
        private readonly Label MainTitleLabel;
        /// <summary>
        /// etDate carries the Ethiopian result of a Gregorian-to-Ethiopian conversion into
        /// SetHabeshaDate, and grDate carries the Gregorian result of the other direction into
        /// SetFerenjiDate; each is replaced just before those methods read it.
        /// </summary>
        EtGrDate etDate, grDate;
        /// <summary>
        /// Pickers whose names end in J form the Gregorian row, the others the Ethiopian row. Day
        /// and year pickers hold int items and month pickers hold month-name strings, which is why
        /// selections are read through ToString and then parsed or looked up by name.
        /// </summary>
        EletMeqeyeriControl dayPicker, MonthPicker, yearsPicker, dayPickerJ, MonthPickerJ, yearsPickerJ;
        DatePicker datePickerFerenji;
        /// <summary>
        /// Current date of the Ethiopian row, updated from the pickers by PopulateHabeshaDate and
        /// the handlers, and from etDate by SetHabeshaDate. A value of 0 marks a picker without a
        /// readable selection, and the handlers stop on it.
        /// </summary>
        public int HabeshaDay { get; set; }
        public int HabeshaMonth { get; set; }
        public int HabeshaYear { get; set; }
        /// <summary>
        /// Read only when the pickers are first built, as 1-based positions: a value n selects
        /// index n - 1, because each list starts at 1.
        /// </summary>
        public int HabeshaDayIndx { get; set; }
        public int HabeshaMonthIndx { get; set; }
        public int HabeshaYearIndx { get; set; }
        /// <summary>
        /// Gregorian counterparts of the Habesha fields, kept by PopulateFerenjiDate, the J
        /// handlers and SetFerenjiDate; here too, 0 means no readable selection.
        /// </summary>
        public int FerenjiDay { get; set; }
        public int FerenjiMonth { get; set; }
        public int FerenjiYear { get; set; }
        /// <summary>
        /// Like the Habesha Indx fields, these are read once as 1-based starting positions for the
        /// Gregorian pickers.
        /// </summary>
        public int FerenjiDayIndx { get; set; }
        public int FerenjiMonthIndx { get; set; }
        public int FerenjiYearIndx { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="T:EvveTix.KabHabeshaNabJerenji"/> class.
        /// </summary>
        public KabHabeshaNabJerenji()
        {
            InitializeComponent();
            // Today's Gregorian day, month and year are packed into an EtGrDate and converted to
            // Ethiopian; grDate is then converted back from that result.
            etDate = new EtGrDate(DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
            etDate = EtGrDate.ToEth(etDate);
            grDate = EtGrDate.ToGrig(etDate);
            datePickerFerenji = new DatePicker { Date = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), MinimumDate=new DateTime(1,1,1), MaximumDate=new DateTime(9999,1,1)};
            // These fields must be set before HabeshaElete and FerenjiElete run, because the
            // builders turn them into the first selected indexes.
            HabeshaDay = etDate.Day;
            HabeshaMonth = etDate.Month;
            HabeshaYear = etDate.Year;

            HabeshaDayIndx = etDate.Day;
            HabeshaMonthIndx = etDate.Month;
            HabeshaYearIndx = etDate.Year;


            // The Gregorian side is seeded straight from DateTime.Now rather than from grDate.
            FerenjiDay = DateTime.Now.Day;
            FerenjiMonth = DateTime.Now.Month;
            FerenjiYear = DateTime.Now.Year;

            FerenjiDayIndx = DateTime.Now.Day;
            FerenjiMonthIndx = DateTime.Now.Month;
            FerenjiYearIndx = DateTime.Now.Year;


            // The caption is built from the fields set above. SetFerenjiDate and SetHabeshaDate
            // rebuild it in the same format.
            TitleLabel = new Label() { Margin = new Thickness(0, 15, 0, 0), FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, HorizontalOptions = LayoutOptions.FillAndExpand, Text= EtGrDate.GetEtMonthName(HabeshaMonth) + " " + HabeshaDay.ToString() + "," + HabeshaYear.ToString() + " ዓ.ም - " + EtGrDate.GetGrigMonthName(FerenjiMonth) + " " + FerenjiDay.ToString() + "," + FerenjiYear.ToString() + " ኣ.ኣ " };
            // On iOS the colors come from the dynamic resources named TitleLabel and background,
            // so they follow those resource values at run time; other platforms get a fixed green
            // on white.
            if (Device.RuntimePlatform == "iOS")
            {
                TitleLabel.SetDynamicResource(Label.TextColorProperty, "TitleLabel");
                TitleLabel.SetDynamicResource(BackgroundColorProperty, "background");
            }
            else
            {
                TitleLabel.TextColor = Color.FromHex("#1EB003");
                TitleLabel.BackgroundColor = Color.White;
            }
            // Fixed heading above the converter, styled the same way as the caption above.
            MainTitleLabel = new Label() { Margin = new Thickness(0, 15, 0, 0), FontSize = Device.GetNamedSize(NamedSize.Subtitle, typeof(Label)), VerticalTextAlignment = TextAlignment.Center, HorizontalTextAlignment = TextAlignment.Center, HorizontalOptions = LayoutOptions.FillAndExpand, Text = "ካብን ናብን ኣቋፃፅራ ኣውረፓን ግእዝ  መቀያየሪ" };
            if (Device.RuntimePlatform == "iOS")
            {
                MainTitleLabel.SetDynamicResource(Label.TextColorProperty, "TitleLabel");
                MainTitleLabel.SetDynamicResource(BackgroundColorProperty, "background");
            }
            else
            {
                MainTitleLabel.TextColor = Color.FromHex("#1EB003");
                MainTitleLabel.BackgroundColor = Color.White;
            }
            // Both rows are built after the fields and labels exist: the builders read the fields,
            // and the handlers they attach write TitleLabel.
            HabeshaElete();
            FerenjiElete();
            
            var g = new Grid();
            if (Device.RuntimePlatform == "iOS")
            {
                g.SetDynamicResource(VisualElement.BackgroundColorProperty, "background");
            }
            var r = new RowDefinition { Height = GridLength.Star };
            var c = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };
            g.RowDefinitions = new RowDefinitionCollection() { r, r, r };
            g.ColumnDefinitions = new ColumnDefinitionCollection() { c };
            g.Children.Add(TitleLabel, 0, 0);
            g.Children.Add(gridHabesha, 0, 1);
            g.Children.Add(gridFerenji, 0, 2);
            // A 320 by 50 banner whose unit ID is chosen by platform; any platform other than
            // Android, iOS or UWP gets an empty ID.
            var ad = new AdControlView
            {
                Size = AdControlView.Sizes.FullBanner,
                adUnitID = Device.RuntimePlatform == Device.Android ? "ANDROID_AD_UNIT_ID" :
                (Device.RuntimePlatform == Device.iOS ? "IOS_AD_UNIT_ID" : (Device.RuntimePlatform == Device.UWP ? "Win" : string.Empty)),
                HeightRequest = 50,
                WidthRequest = 320
            };
            if (Device.RuntimePlatform == "iOS")
            {
                ad.SetDynamicResource(BackgroundColorProperty, "background");
                ad.SetDynamicResource(BackgroundColorProperty, "TextColor");
            }
            var gf = new StackLayout { Orientation = StackOrientation.Horizontal};
            gf.VerticalOptions = LayoutOptions.EndAndExpand;
            gf.HeightRequest = 50;
            gf.WidthRequest = 320;
            gf.Children.Add(ad);
            // Final order on screen: heading, Ethiopian row, Gregorian row, caption, banner, with
            // 30 points of padding above the heading.
            var stackLayout = new StackLayout
            {
                Padding = new Thickness(0, 30, 0, 0),
                Children =
                {
                    MainTitleLabel,
                    gridHabesha,
                    gridFerenji,
                    TitleLabel,
                    ad,
                }
            };
            if (Device.RuntimePlatform == "iOS")
            {
                stackLayout.SetDynamicResource(VisualElement.BackgroundColorProperty, "background");
            }
            Content = stackLayout;
        }

        /// <summary>
        /// Reads the Ethiopian pickers into the Habesha fields.
        /// </summary>
        private void PopulateHabeshaDate()
        {
            // The month is checked first: a missing or unmatched name maps to 0 in HabeshaMonth
            // and the method returns, leaving the year and day fields untouched.
            var selectedMonth = MonthPicker?.SelectedItem?.ToString();
            if ((HabeshaMonth = EtGrDate.GetEtMonthNumber(selectedMonth)) == 0)
            {
                return;
            }
            var selectedYear = yearsPicker?.SelectedItem?.ToString();
            // A failed parse, such as on a null year selection, leaves year at 0, so HabeshaYear
            // becomes 0, which YearsPicker_SelectedIndexChanged treats as a stop.
            int.TryParse(selectedYear, out var year);
            HabeshaYear = year;
            // This tests the day already stored, not the picker: once HabeshaDay is 0 the day is
            // not re-read here, and only DayPicker_SelectedIndexChanged sets it again.
            if (HabeshaDay == 0)
            {
                return;
            }
            var selectedDay = dayPicker?.SelectedItem?.ToString();
            int.TryParse(selectedDay, out var day);
            HabeshaDay = day;
        }

        /// <summary>
        /// Reads the Gregorian pickers into the Ferenji fields.
        /// </summary>
        private void PopulateFerenjiDate()
        {
            // The Gregorian fields are read in the reverse order, day first; each 0 stops the
            // read, so a cleared day list leaves month and year as they were.
            var selectedDay = dayPickerJ?.SelectedItem?.ToString();
            int.TryParse(selectedDay, out var day);
            FerenjiDay = day;
            if (FerenjiDay == 0)
            {
                return;
            }
            var selectedMonth = MonthPickerJ?.SelectedItem?.ToString();
            // Month names map back to 1 to 12 through GetGrigMonthNumber, with 0 for a name it
            // does not match.
            FerenjiMonth = EtGrDate.GetGrigMonthNumber(selectedMonth);
            if (FerenjiMonth == 0)
            {
                return;
            }
            var selectedYear = yearsPickerJ?.SelectedItem?.ToString();
            int.TryParse(selectedYear, out var year);
            FerenjiYear = year;
        }

        /// <summary>
        /// Builds the Ethiopian row of pickers.
        /// </summary>
        private void HabeshaElete()
        {
            // One row of three star columns in a 33:33:34 ratio holds day, month and year, so the
            // three pickers share the width almost evenly.
            gridHabesha = new Grid { RowSpacing = 1, ColumnSpacing = 1 };
            var r = new RowDefinition { Height = new GridLength(1, GridUnitType.Star) };
            var c = new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) };
            var c1 = new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) };
            var c2 = new ColumnDefinition { Width = new GridLength(34, GridUnitType.Star) };
            gridHabesha.RowDefinitions = new RowDefinitionCollection() { r };
            gridHabesha.ColumnDefinitions = new ColumnDefinitionCollection() { c, c1, c2 };
            if (Device.RuntimePlatform == "iOS")
            {
                gridHabesha.SetDynamicResource(VisualElement.BackgroundColorProperty, "background");
            }
            // The list 1 to 30 serves months 1 to 12; month 13 gets its own short list in the
            // month handler and in SetHabeshaDate.
            var dayList = new List<int>();
            for (var i = 1; i < 31; ++i)
            {
                dayList.Add(i);
            }
            // SelectedIndex is set in the initializer before the handler is attached below, so the
            // first selection does not start a conversion. Day n sits at index n - 1.
            dayPicker = new EletMeqeyeriControl
            {
                ItemsSource = dayList,
                SelectedIndex = HabeshaDay - 1,
                BackgroundColor = Color.WhiteSmoke,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            if (Device.RuntimePlatform == "iOS")
            {
                dayPicker.SetDynamicResource(EletMeqeyeriControl.TextColorProperty, "TextColor");
                dayPicker.SetDynamicResource(BackgroundColorProperty, "background");
            }
            dayPicker.SelectedIndexChanged += DayPicker_SelectedIndexChanged;
            var monthList = new List<string>();
            // i runs from 1 to 13, so the list holds 13 names and month n sits at index n - 1,
            // matching HabeshaMonthIndx - 1.
            for (var i = 1; i < 14; ++i)
            {
                monthList.Add(EtGrDate.GetEtMonthName(i));
            }
            MonthPicker = new EletMeqeyeriControl
            {
                ItemsSource = monthList,
                SelectedIndex = HabeshaMonthIndx - 1,
                BackgroundColor = Color.WhiteSmoke,
                TextColor = Color.Black,
                Image = "ic_arrow_drop_down",
            };
            if (Device.RuntimePlatform == "iOS")
            {
                MonthPicker.SetDynamicResource(EletMeqeyeriControl.TextColorProperty, "TextColor");
                MonthPicker.SetDynamicResource(BackgroundColorProperty, "background");
            }
            MonthPicker.SelectedIndexChanged += MonthPicker_SelectedIndexChanged;
            var YearList = new List<int>();
            // The list holds years 1 to 10000 whatever the current year is, and year n sits at
            // index n - 1.
            for (var i = 1; i <= 10000; ++i)
            {
                YearList.Add(i);
            }
            // HabeshaYearIndx - 1 therefore selects the Ethiopian year seeded by the constructor;
            // the handler is attached only afterwards.
            yearsPicker = new EletMeqeyeriControl
            {
                ItemsSource = YearList,
                SelectedIndex = HabeshaYearIndx - 1,
                BackgroundColor = Color.WhiteSmoke,
                TextColor = Color.Black,
            };
            if (Device.RuntimePlatform == "iOS")
            {
                yearsPicker.SetDynamicResource(EletMeqeyeriControl.TextColorProperty, "TextColor");
                yearsPicker.SetDynamicResource(BackgroundColorProperty, "background");
            }
            yearsPicker.SelectedIndexChanged += YearsPicker_SelectedIndexChanged;
            gridHabesha.Children.Add(dayPicker, 0, 0);
            gridHabesha.Children.Add(MonthPicker, 1, 0);
            gridHabesha.Children.Add(yearsPicker, 2, 0);
        }

        /// <summary>
        /// Converts a new Ethiopian year to the other row.
        /// </summary>
        private void YearsPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // PopulateHabeshaDate runs first, so the month, year and day fields reflect every
            // picker before the new year is applied.
            PopulateHabeshaDate();
            var selectedYear = ((EletMeqeyeriControl)sender).SelectedItem?.ToString();
            int.TryParse(selectedYear, out var year);
            // A year field of 0 means the pickers had no readable year, and nothing is converted.
            if (HabeshaYear == 0)
            {
                return;
            }
            HabeshaYear = year;
            // ጳጉሜን has a sixth day only in a leap year, so its day list is rebuilt for the new
            // year, and a day 6 that the year lacks becomes day 5.
            if (HabeshaMonth == 13)
            {
                etDate = new EtGrDate(Math.Min(HabeshaDay, EtGrDate.GetMonthLengthEt(13, HabeshaYear)), 13, HabeshaYear);
                // The Ethiopian handlers are off while SetHabeshaDate rebuilds that row, so the
                // rebuild does not re-enter this handler; it also refreshes HabeshaDay from etDate
                // before the conversion below reads it.
                RemoveEvent();
                SetHabeshaDate();
                AddEvent();
            }
            // The conversion uses the fields, not etDate, so for months 1 to 12 the day comes from
            // what PopulateHabeshaDate read.
            grDate = EtGrDate.ToGrig(new EtGrDate(HabeshaDay, HabeshaMonth, HabeshaYear));
            // The Gregorian handlers are off while SetFerenjiDate moves those pickers, so the
            // moves do not convert back into this row; AddEventJ must always follow.
            RemoveEventJ();
            SetFerenjiDate();
            AddEventJ();
        }

        /// <summary>
        /// Converts a new Ethiopian month to the other row.
        /// </summary>
        private void MonthPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads all Ethiopian pickers into the fields; a month of 0 from an unmatched name
            // stops the handler before any list is touched.
            PopulateHabeshaDate();
            var selectedMonth = ((EletMeqeyeriControl)sender).SelectedItem?.ToString();
            if (HabeshaMonth == 0)
            {
                return;
            }
            HabeshaMonth = EtGrDate.GetEtMonthNumber(selectedMonth);
            // Entering month 13 swaps in a list of 5 days, or 6 in an Ethiopian leap year, and
            // always selects the first day, whatever day was chosen before.
            if (HabeshaMonth == 13)
            {
                var st = new List<int> { 1, 2, 3, 4, 5 };
                if (EtGrDate.IsLeapYearEt(HabeshaYear))
                {
                    st.Add(6);
                }
                dayPicker.ItemsSource = null;
                dayPicker.ItemsSource = st;
                dayPicker.SelectedIndex = 0;
            }
            else if (dayPicker.ItemsSource.Count <= 6)
            {
                // Reached only when the picker still holds the 5- or 6-day month-13 list, since no
                // other list here is that short. The 30-day list comes back and the previous day
                // is reselected. Other month changes keep the current list. Clearing the list runs
                // the day handler, which sets HabeshaDay to 0, so the day is kept before it.
                var previousDay = HabeshaDay;
                var dayList = new List<int>();
                for (var i = 1; i < 31; ++i)
                {
                    dayList.Add(i);
                }
                dayPicker.ItemsSource = null;
                dayPicker.ItemsSource = dayList;
                dayPicker.SelectedIndex = previousDay - 1;
            }
            // The conversion reads HabeshaDay after any day-list change above.
            grDate = EtGrDate.ToGrig(new EtGrDate(HabeshaDay, HabeshaMonth, HabeshaYear));
            RemoveEventJ();
            SetFerenjiDate();
            AddEventJ();
        }
        /// <summary>
        /// Detaches every Gregorian handler, and AddEventJ below attaches them again. Each
        /// RemoveEventJ must be paired with exactly one AddEventJ: a missed add leaves the row
        /// unresponsive, and an extra add makes each handler run twice per change.
        /// </summary>
        private void RemoveEventJ()
        {
            dayPickerJ.SelectedIndexChanged -= DayPickerJ_SelectedIndexChanged;
            MonthPickerJ.SelectedIndexChanged -= MonthPickerJ_SelectedIndexChanged;
            yearsPickerJ.SelectedIndexChanged -= YearsPickerJ_SelectedIndexChanged;
        }
        private void AddEventJ()
        {
            dayPickerJ.SelectedIndexChanged += DayPickerJ_SelectedIndexChanged;
            MonthPickerJ.SelectedIndexChanged += MonthPickerJ_SelectedIndexChanged;
            yearsPickerJ.SelectedIndexChanged += YearsPickerJ_SelectedIndexChanged;
        }
        /// <summary>
        /// The same pairing rule applies to the Ethiopian handlers; the Gregorian handlers and
        /// YearsPicker_SelectedIndexChanged wrap SetHabeshaDate in these calls.
        /// </summary>
        private void RemoveEvent()
        {
            dayPicker.SelectedIndexChanged -= DayPicker_SelectedIndexChanged;
            MonthPicker.SelectedIndexChanged -= MonthPicker_SelectedIndexChanged;
            yearsPicker.SelectedIndexChanged -= YearsPicker_SelectedIndexChanged;
        }
        private void AddEvent()
        {
            dayPicker.SelectedIndexChanged += DayPicker_SelectedIndexChanged;
            MonthPicker.SelectedIndexChanged += MonthPicker_SelectedIndexChanged;
            yearsPicker.SelectedIndexChanged += YearsPicker_SelectedIndexChanged;
        }
        /// <summary>
        /// Converts a new Ethiopian day to the other row.
        /// </summary>
        private void DayPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // PopulateHabeshaDate runs first; the day is then read again from the sender and
            // overwrites what it stored.
            PopulateHabeshaDate();
            var selectedDay = ((EletMeqeyeriControl)sender).SelectedItem?.ToString();
            int.TryParse(selectedDay, out var day);
            HabeshaDay = day;
            // A day of 0 comes from a picker with no selection, as while its list is being
            // replaced, and stops the conversion.
            if (HabeshaDay == 0)
            {
                return;
            }

            grDate = EtGrDate.ToGrig(new EtGrDate(HabeshaDay, HabeshaMonth, HabeshaYear));

            RemoveEventJ();
            SetFerenjiDate();
            AddEventJ();
        }

        /// <summary>
        /// Builds the Gregorian row of pickers.
        /// </summary>
        private void FerenjiElete()
        {
            // Built like the Ethiopian row: one row and three star columns in a 33:33:34 ratio;
            // the Thickness sets zero padding on every side.
            gridFerenji = new Grid { RowSpacing = 1, ColumnSpacing = 1, Padding = new Thickness { Top = 0, Bottom = 0, Left = 0, Right = 0 } };
            if (Device.RuntimePlatform == "iOS")
            {
                gridFerenji.SetDynamicResource(VisualElement.BackgroundColorProperty, "background");
            }
            var r = new RowDefinition { Height = new GridLength(1, GridUnitType.Star) };
            var c = new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) };
            var c1 = new ColumnDefinition { Width = new GridLength(33, GridUnitType.Star) };
            var c2 = new ColumnDefinition { Width = new GridLength(34, GridUnitType.Star) };
            gridFerenji.RowDefinitions = new RowDefinitionCollection() { r };
            gridFerenji.ColumnDefinitions = new ColumnDefinitionCollection() { c, c1, c2 };

            var monthList = new List<string>();
            // i runs from 1 to 12, so month n sits at index n - 1.
            for (var i = 1; i < 13; ++i)
            {
                monthList.Add(EtGrDate.GetGrigMonthName(i));
            }
            MonthPickerJ = new EletMeqeyeriControl
            {
                ItemsSource = monthList,
                SelectedIndex = FerenjiMonthIndx - 1,
                BackgroundColor = Color.WhiteSmoke,
                Image = "ic_arrow_drop_down",
                TextColor = Color.Black
            };
            if (Device.RuntimePlatform == "iOS")
            {
                MonthPickerJ.SetDynamicResource(EletMeqeyeriControl.TextColorProperty, "TextColor");
                MonthPickerJ.SetDynamicResource(BackgroundColorProperty, "background");
            }
            MonthPickerJ.SelectedIndexChanged += MonthPickerJ_SelectedIndexChanged;
            var YearList = new List<int>();
            // As in the Ethiopian row, the list is years 1 to 10000 with year n at index n - 1.
            for (var i = 1; i <= 10000; ++i)
            {
                YearList.Add(i);
            }
            yearsPickerJ = new EletMeqeyeriControl
            {
                ItemsSource = YearList,
                SelectedIndex = FerenjiYearIndx - 1,
                BackgroundColor = Color.WhiteSmoke,
                TextColor = Color.Black,
            };
            if (Device.RuntimePlatform == "iOS")
            {
                yearsPickerJ.SetDynamicResource(EletMeqeyeriControl.TextColorProperty, "TextColor");
                yearsPickerJ.SetDynamicResource(BackgroundColorProperty, "background");
            }
            yearsPickerJ.SelectedIndexChanged += YearsPickerJ_SelectedIndexChanged;
            var dayList = new List<int>();
            // The first day list is sized by DateTime.DaysInMonth for the current Gregorian month
            // and year, so the seeded day index always falls inside it.
            for (var i = 1; i <= DateTime.DaysInMonth(FerenjiYear, FerenjiMonth); ++i)
            {
                dayList.Add(i);
            }
            // Like the other pickers, its handler is attached only after the initializer, so none
            // of the starting selections triggers a conversion.
            dayPickerJ = new EletMeqeyeriControl
            {
                ItemsSource = dayList,
                SelectedIndex = FerenjiDayIndx - 1,
                BackgroundColor = Color.WhiteSmoke,
                Image = "ic_arrow_drop_down",
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            if (Device.RuntimePlatform == "iOS")
            {
                dayPickerJ.SetDynamicResource(EletMeqeyeriControl.TextColorProperty, "TextColor");
                dayPickerJ.SetDynamicResource(BackgroundColorProperty, "background");
            }
            dayPickerJ.SelectedIndexChanged += DayPickerJ_SelectedIndexChanged;
            gridFerenji.Children.Add(dayPickerJ, 0, 0);
            gridFerenji.Children.Add(MonthPickerJ, 1, 0);
            gridFerenji.Children.Add(yearsPickerJ, 2, 0);
        }

        /// <summary>
        /// Moves the Gregorian pickers and the caption to grDate.
        /// </summary>
        private void SetFerenjiDate()
        {

            // The fields change before the pickers, so the caption below, which is built from
            // them, shows the converted date.
            FerenjiDay = grDate.Day;
            FerenjiMonth = grDate.Month;
            FerenjiYear = grDate.Year;
            // Items are matched by value: the month by its name string, the year and day as int.
            // These match the item types of the lists built in FerenjiElete. The day list is
            // rebuilt for the converted month's length, so the converted day is in it.
            MonthPickerJ.SelectedItem = EtGrDate.GetGrigMonthName(grDate.Month);
            yearsPickerJ.SelectedItem = grDate.Year;
            var dayList = new List<int>();
            for (var i = 1; i <= EtGrDate.GetMonthLengthGrig(grDate.Month, grDate.Year); ++i)
            {
                dayList.Add(i);
            }
            // Per the handler comments, clearing the list runs DayPickerJ_SelectedIndexChanged
            // unless RemoveEventJ was called first, which is why every caller wraps this method in
            // that pair.
            dayPickerJ.ItemsSource = null;
            dayPickerJ.ItemsSource = dayList;
            dayPickerJ.SelectedItem = grDate.Day;
            // The caption pairs the current Habesha fields with the new Ferenji ones, each written
            // as month name, space, day, comma, year plus its suffix, with a dash between the two
            // parts.
            TitleLabel.Text = EtGrDate.GetEtMonthName(HabeshaMonth) + " " + HabeshaDay.ToString() + "," + HabeshaYear.ToString() + " ዓ.ም - " + EtGrDate.GetGrigMonthName(FerenjiMonth) + " " + FerenjiDay.ToString() + "," + FerenjiYear.ToString() + " ኣ.ኣ ";
        }
        /// <summary>
        /// Moves the Ethiopian pickers and the caption to etDate.
        /// </summary>
        private void SetHabeshaDate()
        {
            // Fields are set first, so the caption at the end shows the converted Ethiopian date.
            HabeshaDay = etDate.Day;
            HabeshaMonth = etDate.Month;
            HabeshaYear = etDate.Year;

            // Month 13 gets the 5-day list, or the 6-day list in an Ethiopian leap year, and the
            // converted day is selected from it.
            if (etDate.Month == 13)
            {
                var st = new List<int> { 1, 2, 3, 4, 5 };
                if (EtGrDate.IsLeapYearEt(etDate.Year))
                {
                    st.Add(6);
                }
                dayPicker.ItemsSource = null;
                dayPicker.ItemsSource = st;
                dayPicker.SelectedItem = etDate.Day;
            }
            else if (dayPicker.ItemsSource.Count <= 6)
            {
                var dayList = new List<int>();
                for (var i = 1; i < 31; ++i)
                {
                    dayList.Add(i);
                }
                dayPicker.ItemsSource = null;
                dayPicker.ItemsSource = dayList;
                dayPicker.SelectedItem = etDate.Day;
            }


            // The month is selected by its name string and the year by int, matching the item
            // types of the lists from HabeshaElete.
            MonthPicker.SelectedItem = EtGrDate.GetEtMonthName(etDate.Month);
            yearsPicker.SelectedItem = etDate.Year;
            // The day is selected again because, when neither branch above ran, the list was left
            // as it was and the day has not been set yet.
            dayPicker.SelectedItem = etDate.Day;

            TitleLabel.Text = EtGrDate.GetEtMonthName(HabeshaMonth) + " " + HabeshaDay.ToString() + "," + HabeshaYear.ToString() + " ዓ.ም - " + EtGrDate.GetGrigMonthName(FerenjiMonth) + " " + FerenjiDay.ToString() + "," + FerenjiYear.ToString() + " ኣ.ኣ ";
        }
        /// <summary>
        /// Converts a new Gregorian year to the other row.
        /// </summary>
        private void YearsPickerJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads all Gregorian pickers into the fields first; a day or month of 0 stops that
            // read before the year, leaving FerenjiYear as it was.
            PopulateFerenjiDate();
            var selectedYear = ((EletMeqeyeriControl)sender).SelectedItem?.ToString();
            int.TryParse(selectedYear, out var year);
            // FerenjiYear is 0 when the year could not be parsed, and then nothing is converted.
            if (FerenjiYear == 0)
            {
                return;
            }
            FerenjiYear = year;
            // February's length depends on the year, so the month handler rebuilds its day list,
            // keeping the day where it can, and converts.
            if (FerenjiMonth == 2)
            {
                // MonthPickerJ is passed as the sender, so the month handler reads February's name
                // from it; the return keeps this handler from converting a second time. Example:
                // with day 29 and a new year for which IsLeapYearGr is false, the list stops at 28
                // and index 28 falls one past its end.
                MonthPickerJ_SelectedIndexChanged(MonthPickerJ, e);
                return;
            }
            etDate = EtGrDate.ToEth(new EtGrDate(FerenjiDay, FerenjiMonth, FerenjiYear));
            // The Ethiopian handlers are detached while SetHabeshaDate moves those pickers, so
            // the moves do not convert back into the Gregorian row. AddEvent must always follow.
            RemoveEvent();
            SetHabeshaDate();
            AddEvent();
        }
        /// <summary>
        /// Converts a new Gregorian month to the other row.
        /// </summary>
        private void MonthPickerJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads all Gregorian pickers first; a month field of 0 means no month name matched,
            // and the handler stops.
            PopulateFerenjiDate();
            var selectedMonth = ((EletMeqeyeriControl)sender)?.SelectedItem?.ToString();
            if (FerenjiMonth == 0)
            {
                return;
            }
            FerenjiMonth = EtGrDate.GetGrigMonthNumber(selectedMonth);
            // Clearing the day list runs the day handler, which sets FerenjiDay to 0, so the day
            // is kept before.
            var previousDay = FerenjiDay;
            // Together the branches cover all twelve months: month 2 gets 28 days plus day 29 when
            // IsLeapYearGr is true, the seven months in thirtyOne get 31, and the four in thirty
            // get 30.
            var thirtyOne = new List<int> { 1, 3, 5, 7, 8, 10, 12 };
            var thirty = new List<int> { 4, 6, 9, 11 };
            if (FerenjiMonth == 2)
            {
                var dayList = new List<int>();
                for (var i = 1; i <= 28; ++i)
                {
                    dayList.Add(i);
                }
                if (EtGrDate.IsLeapYearGr(FerenjiYear))
                {
                    dayList.Add(29);
                }
                dayPickerJ.ItemsSource = null;
                dayPickerJ.ItemsSource = dayList;
                // Keeps the previous day position; past the month's end the picker clamps it to the
                // last day. A kept day of 0 falls back to the first day.
                dayPickerJ.SelectedIndex = previousDay >= 1 ? previousDay - 1 : 0;
            }
            else if (thirtyOne.Contains(FerenjiMonth))
            {
                var dayList = new List<int>();
                for (var i = 1; i <= 31; ++i)
                {
                    dayList.Add(i);
                }
                dayPickerJ.ItemsSource = null;
                dayPickerJ.ItemsSource = dayList;
                dayPickerJ.SelectedIndex = previousDay >= 1 ? previousDay - 1 : 0;
            }
            else if (thirty.Contains(FerenjiMonth))
            {
                var dayList = new List<int>();
                for (var i = 1; i <= 30; ++i)
                {
                    dayList.Add(i);
                }
                dayPickerJ.ItemsSource = null;
                dayPickerJ.ItemsSource = dayList;
                // Example: moving from January 31 to April, previousDay is 31, so this branch
                // builds days 1 to 30 and asks for index 30, one past the end.
                dayPickerJ.SelectedIndex = previousDay >= 1 ? previousDay - 1 : 0;
            }
            // The conversion reads FerenjiDay, the month just set and FerenjiYear; SetHabeshaDate
            // then moves the Ethiopian row with its handlers off.
            etDate = EtGrDate.ToEth(new EtGrDate(FerenjiDay, FerenjiMonth, FerenjiYear));
            RemoveEvent();
            SetHabeshaDate();
            AddEvent();
        }
        /// <summary>
        /// Converts a new Gregorian day to the other row.
        /// </summary>
        private void DayPickerJ_SelectedIndexChanged(object sender, EventArgs e)
        {
            // PopulateFerenjiDate already stores the day from this picker; the sender is read
            // again, and its value is stored after the 0 check.
            PopulateFerenjiDate();
            var selectedDay = ((EletMeqeyeriControl)sender)?.SelectedItem?.ToString();
            int.TryParse(selectedDay, out var day);
            // FerenjiDay is 0 when the day list has no selection, as right after it is cleared in
            // MonthPickerJ_SelectedIndexChanged or SetFerenjiDate, and then nothing is converted.
            if (FerenjiDay == 0)
            {
                return;
            }
            FerenjiDay = day;
            // Converts the Gregorian fields into etDate for SetHabeshaDate, which moves the
            // Ethiopian row while RemoveEvent keeps its handlers off.
            etDate = EtGrDate.ToEth(new EtGrDate(FerenjiDay, FerenjiMonth, FerenjiYear));
            RemoveEvent();
            SetHabeshaDate();
            AddEvent();
        }
    }
}
