// Stand-in for the Google Mobile Ads SDK (Android.Gms.Ads). It serves no ad: an AdView keeps its
// size, its unit id and the requests it is given, no more.
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Gms.Ads
{
    public class AdView : ViewGroup
    {
        public AdView(Context context) : base(context)
        {
        }

        public AdSize AdSize { get; set; }

        public string AdUnitId { get; set; }

        public List<AdRequest> Requests { get; } = new List<AdRequest>();

        public void LoadAd(AdRequest request) => Requests.Add(request);
    }

    /// <summary>
    /// Width and height in device-independent pixels; the smart banner's are -1 (full width) and
    /// -2 (height to fit).
    /// </summary>
    public class AdSize
    {
        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public static readonly AdSize Banner = new AdSize(320, 50);
        public static readonly AdSize LargeBanner = new AdSize(320, 100);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);
        public static readonly AdSize FullBanner = new AdSize(468, 60);
        public static readonly AdSize Leaderboard = new AdSize(728, 90);
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);

        public int Width { get; }

        public int Height { get; }

        public override string ToString() => Width + "x" + Height;
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }
}
