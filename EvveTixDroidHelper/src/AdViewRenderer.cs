/*
 * Renders AdControlView on Android as a Google Mobile Ads banner view. When no native control
 * exists yet, OnElementChanged calls CreateAdView. That method maps the element's size through
 * GetAdSize, sets the ad unit id and starts loading a default ad request. The view is then handed
 * to SetNativeControl. The adview field caches the view, so later calls return the same instance.
 */
using Android.Content;
using Android.Gms.Ads;
using EvveTix.Controls;
using EvveTix.Droid.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
[assembly: ExportRenderer(typeof(AdControlView), typeof(AdViewRenderer))]

namespace EvveTix.Droid.Helper
{
    public class AdViewRenderer : ViewRenderer<AdControlView, AdView>
    {
        AdView adview;
        AdSize adSize = AdSize.Banner;
        public AdViewRenderer(Context context)
            : base(context)
        {
        }




        private AdView CreateAdView(AdControlView adControlView)
        {
            // The cached view is returned unchanged, so a later element's size and unit id are not
            // applied to it.
            if (adview != null)
            {
                return adview;
            }
            adview = new AdView(Context);
            adview.AdSize = GetAdSize(adControlView.Size);
            adview.AdUnitId = adControlView.adUnitID;
            // The request is built with no extra options, and loading starts before the view is
            // attached.
            AdRequest request = new AdRequest.Builder().Build();

            adview.LoadAd(request);
            return adview;
        }
        AdSize GetAdSize(AdControlView.Sizes  size)
        {
            switch (size)
            {
                case AdControlView.Sizes.Standardbanner:
                    return AdSize.Banner;
                case AdControlView.Sizes.LargeBanner:
                    return AdSize.LargeBanner;
                case AdControlView.Sizes.MediumRectangle:
                    return AdSize.MediumRectangle;
                case AdControlView.Sizes.FullBanner:
                    return AdSize.FullBanner;
                case AdControlView.Sizes.Leaderboard:
                    return AdSize.Leaderboard;
                // The portrait smart banner value maps to the general SmartBanner size.
                case AdControlView.Sizes.SmartBannerPortrait:
                    return AdSize.SmartBanner;
                // Any other size value falls back to the standard 320x50 banner.
                default:
                    return AdSize.Banner;
            }
        }
        protected override void OnElementChanged(ElementChangedEventArgs<AdControlView > e)
        {
            base.OnElementChanged(e);
            if (Control == null)
            {
                CreateAdView(Element);
                // This call uses the field set by CreateAdView rather than its return value; both
                // refer to the same instance.
                SetNativeControl(adview);
            }
        }
    }
}
