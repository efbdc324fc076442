// Stand-in for Android.Views and Android.Widget (Mono.Android): views that keep their context and
// background, and nothing is drawn.
using Android.Content;
using Android.Graphics.Drawables;

namespace Android.Views
{
    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        /// <summary>
        /// A new view has a background of the platform's own.
        /// </summary>
        public Drawable Background { get; set; } = new Drawable();
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }
    }

    [System.Flags]
    public enum GravityFlags
    {
        Right = 5
    }
}

namespace Android.Widget
{
    public class EditText : Android.Views.View
    {
        public EditText(Context context) : base(context)
        {
        }
    }
}
