// Part of the text-mode host: draws a page as text, a line for each label, button and picker, and
// a Grid row by row with the cells of a row on one line. A view that a renderer makes a native view
// of is followed by that view.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Gms.Ads;
using Android.Graphics.Drawables;
using Android.Widget;
using Xamarin.Forms;

namespace EvveTix.Host
{
    public static class Screen
    {
        public static string Show(CarouselPage carousel)
        {
            var page = carousel.CurrentPage;
            var text = new StringBuilder($"== page {carousel.Children.IndexOf(page) + 1}/{carousel.Children.Count} {page.Title} ==\n");
            Write(text, page);
            return text.ToString();
        }

        /// <summary>
        /// Every element under the given one, in screen order: a Grid's children row by row.
        /// </summary>
        public static IEnumerable<Element> Views(Element element)
        {
            foreach (var child in Children(element))
            {
                yield return child;
                foreach (var descendant in Views(child))
                    yield return descendant;
            }
        }

        static IEnumerable<Element> Children(Element element)
        {
            if (element is Grid grid)
                return grid.Children.OrderBy(Grid.GetRow).ThenBy(Grid.GetColumn);
            return element is Layout || element is Page ? ((IElementController)element).LogicalChildren : Enumerable.Empty<Element>();
        }

        static void Write(StringBuilder text, Element element)
        {
            if (element is Grid grid)
            {
                foreach (var row in grid.Children.GroupBy(Grid.GetRow).OrderBy(r => r.Key))
                {
                    var cells = new string[System.Math.Max(grid.ColumnDefinitions.Count, row.Max(Grid.GetColumn) + 1)];
                    foreach (var cell in row)
                        cells[Grid.GetColumn(cell)] = Describe(cell);
                    text.AppendLine(string.Join(" | ", cells));
                }
            }
            else if (element is Layout || element is Page)
            {
                foreach (var child in Children(element))
                    Write(text, child);
            }
            else
            {
                text.AppendLine(Describe(element));
            }
        }

        /// <summary>
        /// One view on one line, with the colours that are set on it, and its native view.
        /// </summary>
        static string Describe(Element element)
        {
            var native = element is VisualElement view && !(element is Layout) ? FormsPlatform.NativeView(view) : null;
            return Own(element) + (native == null ? "" : " => " + DescribeNative(native));
        }

        static string DescribeNative(Android.Views.View native)
        {
            switch (native)
            {
                case AdView ad:
                    return $"AdView {ad.AdSize} {ad.AdUnitId}, {ad.Requests.Count} ad request(s)";
                case EditText editText:
                    return "EditText on " + DescribeNative(editText.Background);
                default:
                    return native.GetType().Name;
            }
        }

        static string DescribeNative(Drawable drawable)
        {
            switch (drawable)
            {
                case LayerDrawable layers:
                    return string.Join(" under ", Enumerable.Range(0, layers.NumberOfLayers).Select(i => DescribeNative(layers.GetDrawable(i))));
                case ShapeDrawable shape:
                    return $"outline {shape.Paint.Color} {shape.Paint.GetStyle()}";
                case BitmapDrawable bitmap:
                    return $"icon {bitmap.Bitmap.Width}x{bitmap.Bitmap.Height} {bitmap.Gravity}";
                default:
                    return "its native background";
            }
        }

        static string Own(Element element)
        {
            switch (element)
            {
                case Label label:
                    return label.Text + Colours(label.TextColor, label);
                case Button button:
                    return "[" + button.Text + "]" + Colours(button.TextColor, button)
                        + (button.BorderColor != Color.Default ? " border " + button.BorderColor.ToHex() : "")
                        + (button.IsEnabled ? "" : " disabled");
                case Picker picker:
                    return "<" + picker.SelectedItem + ">" + Colours(picker.TextColor, picker);
                case Layout layout:
                    return string.Join(" ", Children(layout).Select(Describe));
                default:
                    return element.GetType().Name;
            }
        }

        static string Colours(Color textColor, VisualElement view)
        {
            return (textColor != Color.Default ? " text " + textColor.ToHex() : "")
                + (view.BackgroundColor != Color.Default ? " on " + view.BackgroundColor.ToHex() : "");
        }
    }
}
