// Stand-in for Xamarin.Forms' Android platform (Forms.Init and Forms.Context,
// FormsAppCompatActivity, ViewRenderer, ElementChangedEventArgs, ExportRendererAttribute).
// Forms.Init hands Xamarin.Forms its platform services and registers the assembly attributes
// (ExportRenderer, Dependency) through Xamarin.Forms' own Registrar; the stand-in phone
// (Phone.cs) shows what LoadApplication is given.
using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

[assembly: Dependency(typeof(Xamarin.Forms.Platform.Android.SystemResourcesProvider))]
namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        [Obsolete("Context is obsolete as of version 2.5. Please use a local context instead.")]
        public static Android.Content.Context Context { get; private set; }

        /// <summary>
        /// The real Forms.Init does much more platform setup; here it only stores the context, sets
        /// the platform services and registers the assembly's renderer and dependency attributes.
        /// </summary>
        public static void Init(Android.Content.Context activity, Android.OS.Bundle bundle)
        {
#pragma warning disable CS0618
            Context = activity;
#pragma warning restore CS0618
            Device.PlatformServices = new Platform.Android.AndroidPlatformServices();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        protected void LoadApplication(Application application)
        {
            // the page is on screen now: what it sends the platform (alerts) goes out at once
            application.MainPage.IsPlatformEnabled = true;
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement NewElement { get; }
        public TElement OldElement { get; }
    }

    // What the phone needs of any renderer: give it its element, read the native view back.
    internal interface IStandInRenderer
    {
        void SetElement(VisualElement element);
        object NativeView { get; }
    }

    public class ViewRenderer<TView, TNativeView> : IStandInRenderer where TView : View where TNativeView : class
    {
        public ViewRenderer(global::Android.Content.Context context)
        {
            Context = context;
        }

        public global::Android.Content.Context Context { get; }
        public global::Android.Content.Res.Resources Resources => Context.Resources;
        public TView Element { get; private set; }
        public TNativeView Control { get; private set; }

        object IStandInRenderer.NativeView => Control;

        void IStandInRenderer.SetElement(VisualElement element)
        {
            TView oldElement = Element;
            Element = (TView)element;
            OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
        }
    }

    internal class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    internal class AndroidPlatformServices : IPlatformServices
    {
        class StandInTicker : Ticker
        {
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }

        public bool IsInvokeRequired => false;
        /// <summary>
        /// The theme is fixed to dark here, while Android reports the system's current setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Dark;
        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => global::Android.OS.Looper.Post(action);
        public Ticker CreateTicker() => new StandInTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).Replace("-", "").ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size == NamedSize.Default ? 14 : 10 + 2 * (int)size;
        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException("no network on the stand-in phone");
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => Console.WriteLine("(open " + uri + ")");
        /// <summary>
        /// Callbacks run on a System.Threading.Timer thread here, whereas the Android platform's
        /// StartTimer runs them on the main thread.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback) => new Timer(state => { if (!callback()) ((Timer)state).Dispose(); }).Change(interval, interval);
        public void QuitApplication() => Environment.Exit(0);
        /// <summary>
        /// Every view measures as zero here, while the real Android services measure the native
        /// view.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(0, 0));
    }
}
