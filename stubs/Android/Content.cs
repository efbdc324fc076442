// Stand-in for Android's Context and Resources (Mono.Android): one package whose drawables are the
// PNG files of one folder, and Android.Support.V4.Content.ContextCompat, which reads them.
using System;
using System.IO;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Content
{
    public class Context
    {
        public Context(string packageName, Resources resources)
        {
            PackageName = packageName;
            Resources = resources;
        }

        public string PackageName { get; }

        public Resources Resources { get; }
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        // Android numbers an app's drawables from 0x7f020000.
        const int FirstDrawableId = 0x7f020000;
        readonly string[] drawables;

        /// <summary>
        /// folder holds a folder a resource type, as an app's res folder does: drawable/NAME.png.
        /// </summary>
        public Resources(string folder)
        {
            string drawableFolder = System.IO.Path.Combine(folder, "drawable");
            drawables = Directory.Exists(drawableFolder)
                ? Directory.GetFiles(drawableFolder, "*.png").OrderBy(file => file, StringComparer.Ordinal).ToArray()
                : new string[0];
        }

        /// <summary>
        /// The id of the named drawable, or 0 where the app ships none of that name.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            int index = Array.FindIndex(drawables, file => System.IO.Path.GetFileNameWithoutExtension(file) == name);
            return defType == "drawable" && index >= 0 ? FirstDrawableId + index : 0;
        }

        public Drawable GetDrawable(int id)
        {
            int index = id - FirstDrawableId;
            if (index < 0 || index >= drawables.Length)
                throw new ArgumentException($"Resource ID #0x{id:x} not found");
            return new BitmapDrawable(this, Bitmap.DecodePng(File.ReadAllBytes(drawables[index])));
        }
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static Drawable GetDrawable(Android.Content.Context context, int id) => context.Resources.GetDrawable(id);
    }
}
