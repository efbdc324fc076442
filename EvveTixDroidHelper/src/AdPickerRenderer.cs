/*
 * Renders EletMeqeyeriControl as an Android picker and, when the control names an image, replaces
 * its background with a layered drawable. That drawable is a gray stroked outline under the image,
 * scaled to 70 by 70 pixels and pinned to the right. OnElementChanged casts the element and calls
 * AddPickerStyles, which loads the image by resource name through GetDrawable.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Views;
using Android.Widget;
using EvveTix.Controls;
using EvveTix.Droid.Helper;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using static Android.Views.ViewGroup;

[assembly: ExportRenderer(typeof(EvveTix.Controls.EletMeqeyeriControl), typeof(AdPickerRenderer))]
namespace EvveTix.Droid.Helper
{
    public class AdPickerRenderer : PickerRenderer
    {
        

        EletMeqeyeriControl element;
        public AdPickerRenderer(Context context) : base(context)
        {
        }


        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            base.OnElementChanged(e);
            // The cast throws if the element is some other Picker type; the typed reference is
            // needed to read Image.
            element = (EletMeqeyeriControl)Element;
            
            if (Control != null && Element != null)
            {
                // Without an image name the native picker keeps its default background.
                if (!string.IsNullOrEmpty(element.Image))
                {
                    Control.Background = AddPickerStyles(element.Image);
                }
            }
        }

        public LayerDrawable AddPickerStyles(string imagePath)
        {
            var shape = new ShapeDrawable();
            shape.Paint.Color = Android.Graphics.Color.Gray;
            shape.SetPadding(10, 10, 10, 10);
            shape.Paint.SetStyle(Paint.Style.Stroke);
            // Layer order matters: the outline is drawn first and the image on top of it.
            var layer = new LayerDrawable(new Drawable[]{ shape, GetDrawable(imagePath)});
            layer.SetLayerInset(0, 0, 0, 0,0);
            return layer;
        }
        private BitmapDrawable GetDrawable(string imagePath)
        {
            // The image path is looked up as a drawable resource name in this app's package, not
            // as a file path.
            var resourceId = Resources.GetIdentifier(imagePath, "drawable", Context.PackageName);
            // The cast requires the resource to be a bitmap image.
            Bitmap bitmap = ((BitmapDrawable)ContextCompat.GetDrawable(Context, resourceId)).Bitmap;

            return new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(bitmap, 70, 70, true)) { Gravity = GravityFlags.Right };
        }

    }
}
