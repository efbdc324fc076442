// Text-mode host standing in for the phone: it starts the app, shows the current page of the
// carousel as text, and plays the user's part from standard input, one command a line.
using System;
using System.Linq;
using Xamarin.Forms;

namespace EvveTix.Host
{
    public static class Program
    {
        const string Usage = "commands: page N | pick K VALUE | swipe left|right | tap TEXT";

        public static void Main()
        {
            FormsPlatform.Init();
            var carousel = (CarouselPage)new App().MainPage;
            Console.Write(Screen.Show(carousel));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string command = line.Trim();
                if (command.Length == 0)
                    continue;
                Console.WriteLine("> " + command);
                Console.WriteLine(Run(carousel, command) ?? Screen.Show(carousel));
            }
        }

        /// <summary>
        /// Carries out one command on the carousel's current page. Returns why it could not be
        /// carried out, or null.
        /// </summary>
        public static string Run(CarouselPage carousel, string command)
        {
            string[] words = command.Split(new[] { ' ' }, 2);
            string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
            var page = carousel.CurrentPage;
            switch (words[0])
            {
                case "page":
                    if (!int.TryParse(argument, out int number) || number < 1 || number > carousel.Children.Count)
                        return $"no page {argument}: 1 to {carousel.Children.Count}";
                    carousel.CurrentPage = carousel.Children[number - 1];
                    return null;
                case "pick":
                    string[] pick = argument.Split(new[] { ' ' }, 2);
                    var pickers = Screen.Views(page).OfType<Picker>().ToList();
                    if (pick.Length < 2 || !int.TryParse(pick[0], out int k) || k < 1 || k > pickers.Count)
                        return $"no picker {pick[0]}: this page has {pickers.Count}";
                    int index = pickers[k - 1].Items.IndexOf(pick[1]);
                    if (index < 0)
                        return $"picker {k} has no item {pick[1]}";
                    pickers[k - 1].SelectedIndex = index;
                    return null;
                case "swipe":
                    if (!Enum.TryParse(argument, true, out SwipeDirection direction) || (direction != SwipeDirection.Left && direction != SwipeDirection.Right))
                        return "swipe left or swipe right";
                    foreach (var view in Screen.Views(page).OfType<View>())
                        foreach (var swipe in view.GestureRecognizers.OfType<SwipeGestureRecognizer>().Where(g => g.Direction.HasFlag(direction)))
                            swipe.SendSwiped(view, direction);
                    return null;
                case "tap":
                    var button = Screen.Views(page).OfType<Button>().FirstOrDefault(b => b.Text == argument);
                    if (button == null)
                        return $"no button {argument}";
                    if (!button.IsEnabled)
                        return $"button {argument} is disabled";
                    button.SendClicked();
                    return null;
                default:
                    return Usage;
            }
        }
    }
}
