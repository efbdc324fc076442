using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvveTix
{
    public class App : Application
    {
        public App()
        {
            // Read by the pages as dynamic resources: "background" and "TextColor" by the XAML
            // pages and the year list, "TitleLabel" by the titles on iOS.
            Resources["background"] = Color.White;
            Resources["TextColor"] = Color.FromHex("#3C5AFD");
            Resources["TitleLabel"] = Color.FromHex("#1EB003");

            CarouselPage page = new CarouselPage();

            // Pages appear in the order they are added, and swiping moves between them.
            page.Children.Add(new Werhi());
            page.Children.Add(new MainPage());
            page.Children.Add(new MonthlyHolidaysPage());
            {
                // CarouselPage accepts only ContentPage children, so this view is wrapped in one.
                page.Children.Add(
                     new ContentPage
                     {
                         Content = new KabHabeshaNabJerenji()
                     }
                 );
            }

            MainPage = page;
        }

        protected override async void OnStart()
        {

        }

        protected override void OnSleep()
        {

        }

        protected override async void OnResume()
        {

        }
    }
}
