// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android; no Android here): Forms.Init
// gives Xamarin.Forms its platform services (runtime platform "Android", the main thread, timers, animations
// switched off so they jump to their end, a properties store in DEVICE/data, measures of native views), and
// FormsApplicationActivity shows the application on a 360x640 screen: the page on screen is laid out at that
// size with its elements attached as renderers would attach them (IsPlatformEnabled), pages coming on screen
// get OnAppearing and pages leaving get OnDisappearing, Back pops a modal page, else a pushed page, else
// finishes the activity. Nothing is drawn. Device.OpenUri is written to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using SkiaSharp;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static global::Android.Content.Context Context { get; private set; }

        public static void Init(global::Android.Content.Context activity, Bundle bundle)
        {
            Context = activity;
            var services = new PlatformServices();
            Device.PlatformServices = services;
            Device.Info = new PhoneInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(services);
            DependencyService.RegisterSingleton<IDeserializer>(services);
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : Activity
    {
        private Application application;
        private bool started;

        internal Platform Platform { get; private set; }

        protected void LoadApplication(Application application)
        {
            this.application = application ?? throw new ArgumentNullException(nameof(application));
            Application.SetCurrentApplication(application);
            Platform = new Platform(this, application);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (!started)
                application?.SendStart();
            started = true;
        }

        protected override void OnStop()
        {
            base.OnStop();
            application?.SendSleep();
        }

        protected override void OnDestroy()
        {
            Platform?.Dispose();
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            if (Platform == null || !Platform.SendBackButtonPressed())
                base.OnBackPressed();
        }
    }

    public static class VisualElementExtensions
    {
        /// <summary>The native view of the element: its size (one pixel per unit); nothing is drawn on it.</summary>
        public static global::Android.Views.View GetNativeView(this VisualElement element) =>
            new global::Android.Views.View((int)Math.Round(element.Width), (int)Math.Round(element.Height));
    }

    /// <summary>The screen of a FormsApplicationActivity and the navigation behind its application's modal pages.</summary>
    public class Platform : INavigation, IDisposable
    {
        internal static readonly Rectangle Screen = new Rectangle(0, 0, 360, 640);

        private readonly Activity activity;
        private readonly Application application;
        private readonly List<Page> modalPages = new List<Page>();
        private readonly HashSet<Page> roots = new HashSet<Page>();
        private List<Page> shown = new List<Page>();
        private bool layoutRequested;

        internal Platform(Activity activity, Application application)
        {
            this.activity = activity;
            this.application = application;
            Attach(application);
            application.DescendantAdded += OnDescendantAdded;
            application.NavigationProxy.Inner = this;
            MainThread.Instance.Frame += Frame;
        }

        /// <summary>The top modal page, else the top of the main page's navigation stack.</summary>
        public Page CurrentPage => modalPages.LastOrDefault() ?? (application.MainPage as NavigationPage)?.CurrentPage ?? application.MainPage;

        public IReadOnlyList<Page> PagesOnScreen => PagesFrom(Root);

        private Page Root => modalPages.LastOrDefault() ?? application.MainPage;

        public IReadOnlyList<Page> ModalStack => modalPages.ToList();

        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        internal bool SendBackButtonPressed() => Root?.SendBackButtonPressed() ?? false;

        public void Dispose()
        {
            MainThread.Instance.Frame -= Frame;
            application.DescendantAdded -= OnDescendantAdded;
            foreach (var page in Enumerable.Reverse(shown))
                page.SendDisappearing();
            shown.Clear();
        }

        /// <summary>The frame after each piece of work on the main thread while the activity is resumed: the
        /// root page is laid out on the screen, then the pages that left the screen get OnDisappearing (the
        /// innermost first) and those that came on it OnAppearing (the outermost first).</summary>
        private void Frame()
        {
            for (int pass = 0; pass < 10 && activity.LifecycleState == Activity.State.Resumed; pass++)
            {
                var root = Root;
                if (root == null)
                    return;
                if (roots.Add(root))
                    root.MeasureInvalidated += (sender, e) => layoutRequested = true;
                if (root.Bounds != Screen)
                    root.Layout(Screen);
                else if (layoutRequested)
                    root.ForceLayout();
                layoutRequested = false;
                var now = PagesFrom(root);
                if (now.SequenceEqual(shown))
                    return;
                var before = shown;
                shown = now;
                foreach (var page in Enumerable.Reverse(before).Where(page => !now.Contains(page)))
                    page.SendDisappearing();
                foreach (var page in now.Where(page => !before.Contains(page)))
                    page.SendAppearing();
            }
        }

        private static List<Page> PagesFrom(Page root)
        {
            var pages = new List<Page>();
            for (var page = root; page != null; page = (page as IPageContainer<Page>)?.CurrentPage)
                pages.Add(page);
            return pages;
        }

        private void OnDescendantAdded(object sender, ElementEventArgs e) => Attach(e.Element);

        /// <summary>As a renderer does for each element it shows; the children first, so that an element is
        /// laid out (its OnSizeAllocated) only once its whole tree is attached, as on the phone.</summary>
        private static void Attach(Element element)
        {
            foreach (var child in element.LogicalChildren.ToList())
                Attach(child);
            if (element is VisualElement visualElement)
                visualElement.IsPlatformEnabled = true;
        }

        Task INavigation.PushModalAsync(Page modal) => ((INavigation)this).PushModalAsync(modal, true);

        Task INavigation.PushModalAsync(Page modal, bool animated)
        {
            modalPages.Add(modal);
            // Its descendants added later reach the application's DescendantAdded (its parent is the application).
            Attach(modal);
            return Task.CompletedTask;
        }

        Task<Page> INavigation.PopModalAsync() => ((INavigation)this).PopModalAsync(true);

        Task<Page> INavigation.PopModalAsync(bool animated)
        {
            var modal = modalPages.LastOrDefault();
            if (modal != null)
            {
                modalPages.RemoveAt(modalPages.Count - 1);
                roots.Remove(modal);
            }
            return Task.FromResult(modal);
        }

        private static Exception NoNavigationPage(string method) =>
            new InvalidOperationException(method + " is not supported globally on Android, please use a NavigationPage.");

        void INavigation.InsertPageBefore(Page page, Page before) => throw NoNavigationPage("InsertPageBefore");
        Task<Page> INavigation.PopAsync() => throw NoNavigationPage("PopAsync");
        Task<Page> INavigation.PopAsync(bool animated) => throw NoNavigationPage("PopAsync");
        Task INavigation.PopToRootAsync() => throw NoNavigationPage("PopToRootAsync");
        Task INavigation.PopToRootAsync(bool animated) => throw NoNavigationPage("PopToRootAsync");
        Task INavigation.PushAsync(Page page) => throw NoNavigationPage("PushAsync");
        Task INavigation.PushAsync(Page page, bool animated) => throw NoNavigationPage("PushAsync");
        void INavigation.RemovePage(Page page) => throw NoNavigationPage("RemovePage");
    }

    internal sealed class PhoneInfo : DeviceInfo
    {
        public PhoneInfo()
        {
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => Platform.Screen.Size;

        public override Size ScaledScreenSize => Platform.Screen.Size;

        public override double ScalingFactor => 1;
    }

    /// <summary>The phone's animations are switched off: every animation jumps to its end.</summary>
    internal sealed class AnimationsOffTicker : Ticker
    {
        public override bool SystemEnabled => false;

        protected override void EnableTimer() => MainThread.Instance.Post(SendFinish);

        protected override void DisableTimer()
        {
        }
    }

    internal sealed class PlatformServices : IPlatformServices, ISystemResourcesProvider, IDeserializer
    {
        private static readonly HashSet<TypeCode> KeptTypes = new HashSet<TypeCode>
        {
            TypeCode.Empty, TypeCode.Boolean, TypeCode.Int32, TypeCode.UInt32, TypeCode.Int64, TypeCode.Double, TypeCode.Single, TypeCode.String,
        };

        private static readonly ConditionalWeakTable<ImageSource, object> PictureSizes = new ConditionalWeakTable<ImageSource, object>();

        private static readonly HashSet<Timer> Timers = new HashSet<Timer>();

        private static string PropertiesFile => Path.Combine(global::Android.OS.Environment.DataDirectory.AbsolutePath, "PropertyStore.forms");

        public bool IsInvokeRequired => !MainThread.Instance.IsCurrent;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => MainThread.Instance.Post(action);

        public Ticker CreateTicker() => new AnimationsOffTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

        public string GetMD5Hash(string input) => GetHash(input);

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
                case NamedSize.Default: return typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType) ? 18 : 14;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("No isolated storage on the stand-in phone.");

        /// <summary>There is no browser: the address is written to standard output.</summary>
        public void OpenUriAction(Uri uri) => Console.WriteLine("Device.OpenUri: " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => MainThread.Instance.Post(() =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                    lock (Timers)
                        Timers.Remove(timer);
            }), null, Timeout.Infinite, Timeout.Infinite);
            lock (Timers)
                Timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => (Forms.Context as Activity)?.Finish();

        /// <summary>An Image measures at its picture's size, a Label (and a Button) by its text, other views 40x40.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            switch (view)
            {
                case Image image:
                    return new SizeRequest(PictureSize(image.Source));
                case Label label:
                    return new SizeRequest(TextSize(label.Text ?? label.FormattedText?.ToString(), label.FontSize, widthConstraint));
                case Button button:
                    var text = TextSize(button.Text, button.FontSize, widthConstraint - 32);
                    return new SizeRequest(new Size(Math.Max(88, text.Width + 32), Math.Max(48, text.Height + 20)));
                default:
                    return new SizeRequest(new Size(40, 40));
            }
        }

        private static Size TextSize(string text, double fontSize, double widthConstraint)
        {
            if (string.IsNullOrEmpty(text))
                return Size.Zero;
            double characterWidth = fontSize * 0.55, width = 0;
            int lines = 0;
            foreach (var line in text.Split('\n'))
            {
                var lineWidth = line.Length * characterWidth;
                var wrapped = widthConstraint > 0 && lineWidth > widthConstraint ? (int)Math.Ceiling(lineWidth / widthConstraint) : 1;
                lines += wrapped;
                width = Math.Max(width, wrapped > 1 ? widthConstraint : lineWidth);
            }
            return new Size(Math.Ceiling(width), Math.Ceiling(lines * fontSize * 1.2));
        }

        /// <summary>The size in the picture's header; no picture measures 0x0.</summary>
        private static Size PictureSize(ImageSource source)
        {
            if (source == null)
                return Size.Zero;
            return (Size)PictureSizes.GetValue(source, _ =>
            {
                try
                {
                    using (var stream = source is FileImageSource file ? (File.Exists(file.File) ? File.OpenRead(file.File) : null)
                        : (source as StreamImageSource)?.Stream?.Invoke(CancellationToken.None).Result)
                    using (var codec = stream == null ? null : SKCodec.Create(stream))
                        return codec == null ? Size.Zero : new Size(codec.Info.Width, codec.Info.Height);
                }
                catch (IOException)
                {
                    return Size.Zero;
                }
            });
        }

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        /// <summary>Reads DEVICE/data/PropertyStore.forms; completes at once.</summary>
        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            var properties = new Dictionary<string, object>();
            if (File.Exists(PropertiesFile))
                foreach (var entry in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(PropertiesFile)))
                {
                    var type = Enum.Parse<TypeCode>(entry.Value[0]);
                    properties[entry.Key] = type == TypeCode.Empty ? null : Convert.ChangeType(entry.Value[1], type, CultureInfo.InvariantCulture);
                }
            return Task.FromResult<IDictionary<string, object>>(properties);
        }

        /// <summary>Writes the values of the kept types (bool, int, uint, long, double, float, string, null)
        /// with their types; values of other types stay in memory only. The values are taken at the call
        /// and written on a worker thread, as the platform does.</summary>
        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var kept = new Dictionary<string, string[]>();
            foreach (var property in properties)
            {
                var type = property.Value == null ? TypeCode.Empty : Type.GetTypeCode(property.Value.GetType());
                if (KeptTypes.Contains(type) && !(property.Value is Enum))
                    kept[property.Key] = new[] { type.ToString(), Convert.ToString(property.Value, CultureInfo.InvariantCulture) };
            }
            var write = Task.Run(() => File.WriteAllText(PropertiesFile, JsonSerializer.Serialize(kept)));
            MainThread.Instance.Away(write);
            return write;
        }
    }
}
