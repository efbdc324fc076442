// Stand-in for Android.Graphics and Android.Graphics.Drawables (Mono.Android): drawables that keep
// what they are given, and bitmaps that know only their size.
using System;
using Android.Content.Res;
using Android.Views;

namespace Android.Graphics
{
    public struct Color
    {
        readonly uint argb;

        public Color(uint argb)
        {
            this.argb = argb;
        }

        public static Color Gray => new Color(0xFF888888);

        public override string ToString() => "#" + argb.ToString("X8");
    }

    public class Paint
    {
        Style style;

        public Color Color { get; set; }

        public void SetStyle(Style style) => this.style = style;

        /// <summary>
        /// This returns null until SetStyle is called, unlike Android, where a new Paint's style is
        /// Fill.
        /// </summary>
        public Style GetStyle() => style;

        public sealed class Style
        {
            readonly string name;

            Style(string name)
            {
                this.name = name;
            }

            public static readonly Style Stroke = new Style("Stroke");

            public override string ToString() => name;
        }
    }

    public class Bitmap
    {
        Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }

        /// <summary>
        /// Only the size reaches the result here, and src and filter are ignored. Android instead
        /// returns a scaled copy of src's pixels.
        /// </summary>
        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(dstWidth, dstHeight);

        /// <summary>
        /// A PNG's size stands in its header chunk, big-endian, from byte 16.
        /// </summary>
        internal static Bitmap DecodePng(byte[] png)
        {
            int BigEndian(int offset) => (png[offset] << 24) | (png[offset + 1] << 16) | (png[offset + 2] << 8) | png[offset + 3];
            if (png.Length < 24 || png[1] != 'P' || png[2] != 'N' || png[3] != 'G')
                throw new ArgumentException("not a PNG file");
            return new Bitmap(BigEndian(16), BigEndian(20));
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>
    /// A drawable of the platform's own, such as a view's native background.
    /// </summary>
    public class Drawable
    {
    }

    public class ShapeDrawable : Drawable
    {
        public Paint Paint { get; } = new Paint();

        public (int Left, int Top, int Right, int Bottom) Padding { get; private set; }

        public void SetPadding(int left, int top, int right, int bottom) => Padding = (left, top, right, bottom);
    }

    public class LayerDrawable : Drawable
    {
        readonly Drawable[] layers;

        public LayerDrawable(Drawable[] layers)
        {
            this.layers = layers;
            Insets = new (int, int, int, int)[layers.Length];
        }

        public int NumberOfLayers => layers.Length;

        public (int Left, int Top, int Right, int Bottom)[] Insets { get; }

        public Drawable GetDrawable(int index) => layers[index];

        public void SetLayerInset(int index, int l, int t, int r, int b) => Insets[index] = (l, t, r, b);
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }

        public GravityFlags Gravity { get; set; }
    }
}
