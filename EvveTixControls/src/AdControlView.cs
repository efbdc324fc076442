/*
 * A Xamarin.Forms View that only holds a Sizes choice and an ad unit id for other code to read;
 * construction sets a fixed background color.
 */
using Xamarin.Forms;

namespace EvveTix.Controls
{
    public class AdControlView : View
    {
        public enum Sizes
        {
            Standardbanner,
            LargeBanner,
            MediumRectangle,
            FullBanner,
            Leaderboard,
            SmartBannerPortrait
        }

        public Sizes Size { get; set; }
        public string adUnitID { get; set; }
        
        public AdControlView()
        {
            BackgroundColor = Color.FromHex("#3C5AFD");
        }
    }
}
