using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace EvveTix
{
    public class App : Application
    {
        public App()
        {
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
