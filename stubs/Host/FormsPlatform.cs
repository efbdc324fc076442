// Stand-in for the Xamarin.Forms Android platform: the services that Xamarin.Forms asks the
// platform for, with Android as the runtime platform, and the renderers that the ExportRenderer
// registrations give. Main-thread calls run at once; what the app never calls (timers, streams,
// storage) is not supported.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Context = Android.Content.Context;

namespace EvveTix.Host
{
    public static class FormsPlatform
    {
        // The app's drawables are copied beside the program, into Resources/drawable.
        static readonly Context context = new Context("EvveTix.Droid", new Android.Content.Res.Resources(Path.Combine(AppContext.BaseDirectory, "Resources")));
        static readonly Dictionary<VisualElement, IVisualElementRenderer> renderers = new Dictionary<VisualElement, IVisualElementRenderer>();

        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.ExtraAssemblies = new[] { typeof(EvveTix.Droid.Helper.AdViewRenderer).Assembly };
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        /// <summary>
        /// The native view that the renderer registered for the element's type makes of it, or
        /// null where no renderer is registered. Each element gets its renderer once.
        /// </summary>
        public static Android.Views.View NativeView(VisualElement element)
        {
            if (!renderers.TryGetValue(element, out var renderer))
            {
                renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
                renderer?.SetElement(element);
                renderers[element] = renderer;
            }
            return renderer?.View;
        }
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => action();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        // Android's sizes, in device-independent units.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Medium: return 18;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public Ticker CreateTicker() => throw new NotSupportedException();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();
    }
}
