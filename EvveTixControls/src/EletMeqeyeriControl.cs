using Xamarin.Forms;

namespace EvveTix.Controls
{
    /// <summary>
    /// Picker of the year page and the date converter. Image names the drawable of its drop-down
    /// icon, which the Android renderer draws at the right.
    /// </summary>
    public class EletMeqeyeriControl : Picker
    {
        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(string), typeof(EletMeqeyeriControl), string.Empty);

        public string Image
        {
            get { return (string)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }
    }
}
