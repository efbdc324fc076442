/*
 * Supplies the Android date picker renderer for EletMeqeyeriControl, registered through the
 * assembly attribute; it adds no behaviour of its own beyond the base DatePickerRenderer.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using EvveTix.Controls;
using EvveTix.Droid.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
[assembly: ExportRenderer(typeof(EvveTix.Controls.EletMeqeyeriControl), typeof(AdDateTimePickerRenderer))]
namespace EvveTix.Droid.Helper
{
    public class AdDateTimePickerRenderer : DatePickerRenderer
    {
        EletMeqeyeriControl element;
        public AdDateTimePickerRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// Passes every property change straight to the base so the native date picker stays in
        /// step with the element.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }
    }
}
