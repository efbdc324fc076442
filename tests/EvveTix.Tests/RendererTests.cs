/*
 * These tests check the native Android views that the renderers make for the app's custom
 * controls, as returned by FormsPlatform.NativeView for each view. They use the same fresh-App
 * setup and the same helpers as AppTests.
 */
using System.Linq;
using Android.Gms.Ads;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using EvveTix.Controls;
using EvveTix.Host;
using Xamarin.Forms;
using Xunit;
using static EvveTix.Tests.AppTests;

namespace EvveTix.Tests
{
    public class RendererTests
    {
        readonly CarouselPage carousel;

        public RendererTests()
        {
            FormsPlatform.Init();
            carousel = (CarouselPage)new App().MainPage;
        }

        [Fact]
        public void BannersBecomeAdViewsOfTheirSizesAndUnitIds()
        {
            var yearBanner = (AdView)FormsPlatform.NativeView(Find<AdControlView>(carousel.Children[1]).Single());
            // The year page asks for a standard banner and the converter page asks for a full
            // banner. Each makes exactly one ad request.
            Assert.Equal((AdSize.Banner, "<android-ad-unit-id>", 1), (yearBanner.AdSize, yearBanner.AdUnitId, yearBanner.Requests.Count));

            var converterBanner = (AdView)FormsPlatform.NativeView(Find<AdControlView>(carousel.Children[3]).Single());
            Assert.Equal((AdSize.FullBanner, "ANDROID_AD_UNIT_ID", 1), (converterBanner.AdSize, converterBanner.AdUnitId, converterBanner.Requests.Count));
        }

        [Fact]
        public void PickerWithAnImageGetsAnOutlineUnderItsIcon()
        {
            // The converter's Ethiopian day picker has no Image; its month picker has one.
            var pickers = Find<EletMeqeyeriControl>(carousel.Children[3]);
            var withImage = (EditText)FormsPlatform.NativeView(pickers[1]);

            var layers = Assert.IsType<LayerDrawable>(withImage.Background);
            var outline = Assert.IsType<ShapeDrawable>(layers.GetDrawable(0));
            // Layer 0 is the gray stroke outline, drawn under layer 1, the icon.
            Assert.Equal((Android.Graphics.Color.Gray, Android.Graphics.Paint.Style.Stroke), (outline.Paint.Color, outline.Paint.GetStyle()));
            var icon = Assert.IsType<BitmapDrawable>(layers.GetDrawable(1));
            // The icon is scaled to 70 by 70 and kept at the right edge.
            Assert.Equal((70, 70, GravityFlags.Right), (icon.Bitmap.Width, icon.Bitmap.Height, icon.Gravity));

            var withoutImage = (EditText)FormsPlatform.NativeView(pickers[0]);
            // An exact Drawable here means the renderer left the native background as it was.
            Assert.Equal(typeof(Drawable), withoutImage.Background.GetType());
        }
    }
}
