// Stands in for Xamarin.Forms.Platform.Android's Forms.Init: what Xamarin.Forms needs from a
// platform (Device.PlatformServices, Device.Info, the idiom, the system styles through an
// ISystemResourcesProvider, a Ticker for animations), with the host's MainLoop as the main thread,
// and for the modal stack that its activity's LoadApplication gives each main page.
// There are no renderers: nothing is drawn; Screen lays the pages on top out and shows the elements as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GarviRex.AndroidHost
{
    public static class FormsPlatform
    {
        public static void Init(Xamarin.Essentials.DisplayInfo display)
        {
            Device.PlatformServices = new HostPlatformServices(MainLoop.Current);
            Device.Info = new HostDeviceInfo(display);
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ISystemResourcesProvider, HostResourcesProvider>();
        }

        /// <summary>
        /// As Forms' Android activity does in LoadApplication: each main page the application sets
        /// gets a platform of its own, whose modal stack starts empty, so the modal pages above the
        /// old main page go with it.
        /// </summary>
        public static void LoadApplication(Application application)
        {
            application.NavigationProxy.Inner = new ModalStackNavigation();
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    application.NavigationProxy.Inner = new ModalStackNavigation();
            };
        }
    }

    /// <summary>
    /// The navigation of Forms' Android Platform: the modal pages over the main page; pages are
    /// pushed only within a NavigationPage.
    /// </summary>
    sealed class ModalStackNavigation : INavigation
    {
        readonly List<Page> modalStack = new List<Page>();

        public IReadOnlyList<Page> ModalStack => modalStack;

        public IReadOnlyList<Page> NavigationStack => new List<Page>();

        public Task PushModalAsync(Page modal) => PushModalAsync(modal, true);

        public Task PushModalAsync(Page modal, bool animated)
        {
            modalStack.Add(modal);
            return Task.CompletedTask;
        }

        public Task<Page> PopModalAsync() => PopModalAsync(true);

        public Task<Page> PopModalAsync(bool animated)
        {
            if (modalStack.Count == 0)
                throw new InvalidOperationException("PopModal must not be called if ModalStack is empty");
            var modal = modalStack[^1];
            modalStack.RemoveAt(modalStack.Count - 1);
            return Task.FromResult(modal);
        }

        public Task PushAsync(Page page) => throw NotGlobal("PushAsync");

        public Task PushAsync(Page page, bool animated) => throw NotGlobal("PushAsync");

        public Task<Page> PopAsync() => throw NotGlobal("PopAsync");

        public Task<Page> PopAsync(bool animated) => throw NotGlobal("PopAsync");

        public Task PopToRootAsync() => throw NotGlobal("PopToRootAsync");

        public Task PopToRootAsync(bool animated) => throw NotGlobal("PopToRootAsync");

        public void InsertPageBefore(Page page, Page before) => throw NotGlobal("InsertPageBefore");

        public void RemovePage(Page page) => throw NotGlobal("RemovePage");

        static InvalidOperationException NotGlobal(string method) =>
            new InvalidOperationException($"{method} is not supported globally on Android, please use a NavigationPage.");
    }

    sealed class HostPlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();
        readonly MainLoop loop;

        public HostPlatformServices(MainLoop loop)
        {
            this.loop = loop;
        }

        public bool IsInvokeRequired => !loop.IsMainThread;

        // The host plays the Android head, so the app takes its Android branches.
        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => loop.Post(action);

        public Ticker CreateTicker() => new HostTicker(loop);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Hex(SHA256.HashData(Encoding.UTF8.GetBytes(input)));

        public string GetMD5Hash(string input) => Hex(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        // Android's named sizes in dp.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await Http.GetAsync(uri, cancellationToken);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync(cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() =>
            new HostIsolatedStorage(Path.Combine(Xamarin.Essentials.Platform.DataFolder, "isolated"));

        public void OpenUriAction(Uri uri) => Console.WriteLine($"[device] open {uri}");

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => loop.Post(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication() => loop.Quit();

        // Nothing is measured on this host.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
            new SizeRequest(new Size(0, 0));

        static string Hex(byte[] bytes) => Convert.ToHexString(bytes).ToLowerInvariant();
    }

    /// <summary>The screen of the device the host stands for (Xamarin.Essentials' MainDisplayInfo).</summary>
    sealed class HostDeviceInfo : DeviceInfo
    {
        readonly Xamarin.Essentials.DisplayInfo display;

        public HostDeviceInfo(Xamarin.Essentials.DisplayInfo display)
        {
            this.display = display;
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(display.Width, display.Height);

        public override Size ScaledScreenSize => new Size(display.Width / display.Density, display.Height / display.Density);

        public override double ScalingFactor => display.Density;
    }

    /// <summary>The Device.Styles the platform supplies (Android's text appearances), as Label styles.</summary>
    public sealed class HostResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary
            {
                [Device.Styles.TitleStyleKey] = LabelStyle(24),
                [Device.Styles.SubtitleStyleKey] = LabelStyle(16),
                [Device.Styles.BodyStyleKey] = LabelStyle(14),
                [Device.Styles.CaptionStyleKey] = LabelStyle(12),
                [Device.Styles.ListItemTextStyleKey] = LabelStyle(16),
                [Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14),
            };
        }

        static Style LabelStyle(double fontSize) => new Style(typeof(Label))
        {
            Setters = { new Setter { Property = Label.FontSizeProperty, Value = fontSize } }
        };
    }

    /// <summary>Animation frames, about 60 a second, run on the main thread.</summary>
    sealed class HostTicker : Ticker
    {
        readonly MainLoop loop;
        Timer timer;

        public HostTicker(MainLoop loop)
        {
            this.loop = loop;
        }

        protected override void EnableTimer()
        {
            timer ??= new Timer(_ => loop.Post(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    /// <summary>Application storage (Forms' Properties) as files in one folder.</summary>
    sealed class HostIsolatedStorage : IIsolatedStorageFile
    {
        readonly string root;

        public HostIsolatedStorage(string root)
        {
            this.root = root;
            Directory.CreateDirectory(root);
        }

        string Full(string path) => Path.Combine(root, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) =>
            Task.FromResult<Stream>(File.Open(Full(path), mode, access));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
            Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
    }
}
