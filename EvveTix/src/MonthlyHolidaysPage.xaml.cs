/*
 * Lists each day of the current Ethiopian month in a scrolling single-column grid, under a title.
 * The constructor converts today's date to the Ethiopian calendar, builds the year's details from
 * it and then calls CreateLabels, which needs both. For each day, CreateLabels makes one label
 * holding the Ethiopian and Gregorian dates, any entry for that day in the year's details, and the
 * holiday text. Today's row is shown white on blue. On iOS, colours come from the application's
 * dynamic resources; other platforms use fixed colours.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvveTix.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvveTix
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MonthlyHolidaysPage : ContentPage
    {
        /// <summary>
        /// One label per listed day, in day order; CreateLabels clears and refills it.
        /// </summary>
        private List<Label> lblMonthlyHolyDay;
        private Grid grdMonthly;
        /// <summary>
        /// Today in the Ethiopian calendar, fixed when the page is built; its month and year decide
        /// which month is listed.
        /// </summary>
        private EtGrDate etDate;
        /// <summary>
        /// Built for the Ethiopian year; its AtswamatYearly lookup is read per day in CreateLabels.
        /// </summary>
        private BahreHasabDetails bahreHasabDetails;
        private ListView lstYearlyHolyDays;

        public MonthlyHolidaysPage()
        {
            InitializeComponent();
            lblMonthlyHolyDay = new List<Label>(30);
            lstYearlyHolyDays = new ListView();
            // DateTime.Now is Gregorian, so it is converted before its month and year are used.
            etDate = EtGrDate.ToEth(new EtGrDate(DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year));
            bahreHasabDetails = new BahreHasabDetails(etDate.Year);
            
            grdMonthly = new Grid
            {
                ColumnSpacing = 1,
                RowSpacing = 1
            };

            // Binding to the "background" resource makes the grid follow changes to that
            // application resource on iOS only.
            if (Device.RuntimePlatform == Device.iOS)
            {
                grdMonthly.SetDynamicResource(BackgroundColorProperty, "background");
            }

            var lblTitle = new Label
            {
                Margin = new Thickness { Top = 15, Bottom = 0, Left = 0, Right = 0 },
                FontSize = Device.GetNamedSize(NamedSize.Title, typeof(Label)),
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.FromHex("#1EB003"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "ወርሓዊ በዓላት",
                BackgroundColor = Color.White
            };

            if (Device.RuntimePlatform == Device.iOS)
            {
                lblTitle.SetDynamicResource(Label.TextColorProperty, "TitleLabel");
                lblTitle.SetDynamicResource(BackgroundColorProperty, "background");
            }

            
            // Must come after grdMonthly, etDate and bahreHasabDetails are set, since CreateLabels
            // reads all three.
            CreateLabels();

            var stkMonthly = new StackLayout
            {
                Padding = new Thickness(0, 30, 0, 0),
                Children = { lblTitle, grdMonthly }
            };

            if (Device.RuntimePlatform == Device.iOS)
            {
                stkMonthly.SetDynamicResource(BackgroundColorProperty, "background");
            }
            else
            {
                stkMonthly.BackgroundColor = Color.White;
            }

            var scrollView = new ScrollView
            {
                Padding = new Thickness(0, 30, 0, 0),
                Content = stkMonthly
            };

            // The scroll view lets a month of rows run past the screen height.
            Content = scrollView;
        }

        private void CreateLabels()
        {
            var rowDef = new RowDefinition { Height = new GridLength(1, GridUnitType.Star) };
            var colDef = new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) };

            // Thirty equal star-height rows in one column, all sharing the same RowDefinition
            // instance.
            grdMonthly.RowDefinitions = new RowDefinitionCollection { rowDef, rowDef, rowDef, rowDef,
                rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef,
                rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef, rowDef,
                rowDef, rowDef, rowDef, rowDef};

            grdMonthly.ColumnDefinitions = new ColumnDefinitionCollection { colDef };

            // Clearing stops a repeated call from keeping labels from an earlier pass.
            lblMonthlyHolyDay.Clear();
            int monthlyCounter = 1;
            // Only days up to this length get a label.
            int monthLength = EtGrDate.GetMonthLengthEt(etDate.Month, etDate.Year);
            // Row x holds day x+1, so row 4 shows day 5. Passes past the month's length add no
            // label.
            for (int x = 0; x < 31; x++)
            {
                for (int y = 0; y < 1; y++)
                {
                    if(monthlyCounter <= monthLength)
                    {
                        Beal bl = new Beal(etDate.Year, etDate.Month, monthlyCounter);
                        
                        // Today is converted again on every pass, to give the string that the
                        // highlight test compares against.
                        EtGrDate currentDay = EtGrDate.ToEth(new EtGrDate(DateTime.Now.Day, DateTime.Now.Month, DateTime.Now.Year));
                        String strCurrentDay = currentDay.Day.ToString("00") + @"/" + currentDay.Month.ToString("00") + @"/" + currentDay.Year.ToString("0000");
                        // Zemenu is placed only before day 1 of month 1. Every other title starts
                        // with "፣ " and then the holiday text.
                        String strTitle = ((etDate.Month == 1 && monthlyCounter == 1) ? bl.Zemenu : string.Empty) + "፣ " + bl.getBeal();
                        String strdate = monthlyCounter.ToString("00") + @"/" + etDate.Month.ToString("00") + @"/" + etDate.Year.ToString("0000");
                        String strGrigdate = "(" + EtGrDate.ToGrig(new EtGrDate(monthlyCounter, etDate.Month, etDate.Year)).GrigDate.ToShortDateString() + ")";
                        // The key is unpadded, so day 5 of month 1 gives "5/1/" plus the year,
                        // while strdate gives "05/01/" plus a four-digit year. When the key is
                        // absent, strAtswamat stays empty.
                        var key = String.Format("{0}/{1}/{2}", monthlyCounter, etDate.Month, etDate.Year);
                        String strAtswamat = String.Empty;
                        {
                            if (bahreHasabDetails.AtswamatYearly.ContainsKey(key))
                            {
                                strAtswamat = bahreHasabDetails.AtswamatYearly[key];
                            }
                        }

                        lblMonthlyHolyDay.Add(new Label { 
                            FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            Text = " " + strdate + " " + strGrigdate + " " + strAtswamat + " " + strTitle 
                        });

                        var holyDay = lblMonthlyHolyDay.Last();
                        // Both strings use the same zero-padded day/month/year form. Because
                        // etDate is today's date, only today's row matches.
                        if (strdate == strCurrentDay)
                        {
                            holyDay.TextColor = Color.White;
                            holyDay.BackgroundColor = Color.Blue;
                        }
                        else if (Device.RuntimePlatform == Device.iOS)
                        {
                            holyDay.SetDynamicResource(Label.TextColorProperty, "TextColor");
                            holyDay.SetDynamicResource(BackgroundColorProperty, "background");
                        }
                        else
                        {
                            holyDay.TextColor = Color.FromHex("#3C5AFD");
                            holyDay.BackgroundColor = Color.White;
                        }

                        // Column y, which is always 0, and row x place day x+1 on row x.
                        grdMonthly.Children.Add(holyDay, y, x);
                    }
                    
                    // The counter advances on every pass, including passes that add no label, so
                    // it stays equal to x+1.
                    monthlyCounter+=1;
                }
            }
        }
    }
}
