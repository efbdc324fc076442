// Part of the text-mode host: draws a page as text, a line for each label, button and picker, and
// a Grid row by row with the cells of a row on one line.
using System.Collections.Generic;
using System.Linq;
using System.Text;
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
        /// One view on one line, with the colours that are set on it.
        /// </summary>
        static string Describe(Element element)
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
