/*
 * Shows, for one Ethiopian year, a two-column table of the yearly feasts and fasts from
 * BahreHasabDetails, each with its Ethiopian date and Gregorian equivalent, and highlights the
 * nearest upcoming one. The constructor derives the current Ethiopian year from today's date,
 * builds the label grid once through CreateLabels, fills it through PopulateBealatYearly, and
 * stacks a title, the grid, a year picker and an ad banner. Picking a year changes SelectedYear
 * and refills the same labels made at start, two per entry. On iOS the colors come from dynamic
 * resources.
 */
using EvveTix.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace EvveTix
{
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// Created by CreateLabels, which must run before the StackLayout is built, or the layout
        /// would get a null child.
        /// </summary>
        Grid gridMainList;
        BahreHasabDetails bahreHasabDetails;
        /// <summary>
        /// Index 2k holds the name of entry k in the left column, and 2k+1 holds its dates in the
        /// right column.
        /// </summary>
        List<Label> lblBeal;
        public EtGrDate SelectedDate { get; set; }
        public int SelectedYear { get; set; }
        AdControlView adControlView;
        ListView lstYearlyHolyDays;

        public MainPage()
        {
            SelectedDate = new EtGrDate(DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year);
            // The Gregorian day, month and year from the clock are converted so that SelectedYear
            // is an Ethiopian year.
            var dateSelectedEt = EtGrDate.ToEth(SelectedDate);
            SelectedYear = dateSelectedEt.Year;
            bahreHasabDetails = new BahreHasabDetails(SelectedYear);
            lstYearlyHolyDays = new ListView();
            lblBeal = new List<Label>(bahreHasabDetails.AtswamatYearly.Count);
            // Must come before PopulateBealatYearly, which writes into lblBeal by index.
            CreateLabels();
            PopulateBealatYearly();
            var v = new BoxView() { WidthRequest = 1 };
            if (Device.RuntimePlatform == "iOS")
                v.SetDynamicResource(BoxView.BackgroundColorProperty, "background");
            Label label = new Label
            {
                Margin = new Thickness { Top = 15, Bottom = 0, Left = 0, Right = 0 },
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex("#1EB003"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "በዓላት ወ ኣፅዋማትን",
                BackgroundColor = Color.White
            };
            if (Device.RuntimePlatform == "iOS")
            {
                label.SetDynamicResource(Label.TextColorProperty, "TitleLabel");
                label.SetDynamicResource(BackgroundColorProperty, "background");
            }


            // Index k of this list holds year k+1, which the SelectedIndex assignment below relies
            // on.
            var listYears = new List<int>();
            /*
             * If this is not 9990 the project builds well but after sometimes it will throw too many 
             * records are being bound exception
            */
            for (int year = 1; year < 9990; year++)
                listYears.Add(year);
            var eletMeqeyeriControl = new EletMeqeyeriControl
            {
                ItemsSource = listYears,
                Image = "ic_arrow_drop_down",
                Title = "ዓመተ ምህረት ምረፅ"
            };
            
            if (Device.RuntimePlatform == "iOS")
            {
                eletMeqeyeriControl.SetDynamicResource(BackgroundColorProperty, "background");
                eletMeqeyeriControl.SetDynamicResource(Picker.TextColorProperty, "TextColor");
            }
          
            
            
            
            // For example, year 2016 gives index 2015. This is set before the handler is attached,
            // so the first selection does not fill the table a second time.
            eletMeqeyeriControl.SelectedIndex = SelectedYear - 1;
            eletMeqeyeriControl.SelectedIndexChanged += Picker_SelectedIndexChanged;


            // The ad unit id depends on the platform, and any platform other than Android, iOS or
            // UWP gets an empty string.
            adControlView = new AdControlView
            {
                HeightRequest = 50,
                WidthRequest = 320,
                adUnitID = (Device.RuntimePlatform == Device.Android) ? "<android-ad-unit-id>" : (Device.RuntimePlatform == Device.iOS) ? "<ios-ad-unit-id>" : (Device.RuntimePlatform == Device.UWP) ? "Win" : String.Empty,
                Size = AdControlView.Sizes.Standardbanner
            };            
            var stackLayout = new StackLayout
            {
                Padding = new Thickness { Bottom = 30, Top = 30, Left = 0, Right = 0 },
                BackgroundColor = Color.White,
                Children = {
                    label,
                    v,
                    gridMainList,
                    eletMeqeyeriControl,
                    adControlView
                }
            };

            if (Device.RuntimePlatform == "iOS")
                stackLayout.SetDynamicResource(BackgroundColorProperty, "background");

            Content = stackLayout;
        }

        void Picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns when the selected item does not parse as a number.
            if (!Int32.TryParse((sender as EletMeqeyeriControl).SelectedItem.ToString(), out int ItemSelectedValue))
                return;

            if (ItemSelectedValue == 0)
                return;

            SelectedYear = ItemSelectedValue;
            // Only years below 9990, the picker's upper bound, refill the table.
            if (SelectedYear < 9990)
                PopulateBealatYearly();
        }

        void CreateLabels()
        {
            gridMainList = new Grid
            {
                BackgroundColor = Color.White,
                ColumnSpacing = 1,
                RowSpacing = 1,
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
            };
            if (Device.RuntimePlatform == "iOS")
                gridMainList.SetDynamicResource(BackgroundColorProperty, "background");

            // The same RowDefinition is reused for all twelve rows, and the two columns have equal
            // star widths.
            var rd = new RowDefinition { Height = new GridLength(1, GridUnitType.Star) };
            var cd = new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) };
            var cdSecond = new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) };
            gridMainList.RowDefinitions = new RowDefinitionCollection()
                      {
                            rd,rd,rd,rd,rd,rd,rd,rd,rd,rd,rd,rd
                      };
            gridMainList.ColumnDefinitions = new ColumnDefinitionCollection()
                        {
                            cd,cdSecond
                        };
            lblBeal.Clear();
            int i = 0;
            int j = 0;
            // Labels are added row by row, so the label at index 2j+i sits in column i of row j.
            // There is one more row than there are entries.
            for (j = 0; j < (bahreHasabDetails.AtswamatYearly.Count + 1); j++)
                for (i = 0; i < 2; i++)
                {
                    lblBeal.Add(new Label { Text = "", HorizontalTextAlignment = TextAlignment.Start, FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)), Margin = new Thickness(10, 0, 0, 0) });
                    var label = lblBeal.Last();
                    if (Device.RuntimePlatform == "iOS")
                    {
                        label.SetDynamicResource(Label.TextColorProperty, "TextColor");
                        label.SetDynamicResource(BackgroundColorProperty, "background");
                    }
                    gridMainList.Children.Add(label, i, j);
                }
        }

        void SetColors()
        {
            // Applied on every platform. Because PopulateBealatYearly calls this first, it
            // replaces the previous white-on-blue highlight before a new one is picked.
            lblBeal.ForEach(l =>
            {
                l.SetDynamicResource(Label.TextColorProperty, "TextColor");
                l.SetDynamicResource(BackgroundColorProperty, "background");
            });
        }

        void PopulateBealatYearly()
        {
            // Rebuilt so that the entries match the newly selected year.
            bahreHasabDetails = new BahreHasabDetails(SelectedYear);
            DateTime currentDate = DateTime.Now;
            SetColors();
            int i = 0;
            int nextHolyDayIndex = 0;
            // Only entries 1 to 364 days ahead can win. If there are none, for example when every
            // entry falls in a past year, nextHolyDayIndex stays 0 and the first name is
            // highlighted.
            int miDay = 365;
            bahreHasabDetails.AtswamatYearly.ForEach(x =>
                {
                    lblBeal[i].Text = x.Value;
                    // Each key is read as day/month/year. A part that fails to parse is left at 0.
                    var date = x.Key.Split('/');
                    Int32.TryParse(date[0], out int d);
                    Int32.TryParse(date[1], out int m);
                    Int32.TryParse(date[2], out int y);
                    var etDate = string.Empty;
                    // If any part is 0, no Gregorian date is computed, and the right label shows
                    // empty parentheses.
                    if (d != 0 && m != 0 && y != 0)
                    {
                        var etRawDate = new EtGrDate(d, m, y);
                        // Both sides are whole dates, so tomorrow gives 1. An entry falling on
                        // today gives 0, so it is not taken as the next one.
                        var miDiff = (EtGrDate.ToGrig(etRawDate).GrigDate.Date - currentDate.Date).Days;
                        if ((miDiff > 0) && (miDay > miDiff)) {
                            miDay = miDiff;
                            nextHolyDayIndex = i;
                        }
                        etDate = EtGrDate.ToGrig(etRawDate).GrigDate.Date.ToShortDateString();
                    }
                    // ++i moves to the right-column label and the following i++ moves to the next
                    // row's name. For example, entry 3 writes labels 6 and 7 and leaves i at 8.
                    // The text is the month name, a two-digit day and a four-digit year.
                    lblBeal[++i].Text = (EtGrDate.GetEtMonthName(m) + " " + d.ToString("00") + "," + y.ToString("0000")) + "(" + etDate + ")";
                    i++;
                });
            // Only the name label of the chosen entry is highlighted, not its date.
            lblBeal[nextHolyDayIndex].TextColor = Color.White;
            lblBeal[nextHolyDayIndex].BackgroundColor = Color.Blue;
        }
    }
}
