// Stand-in for the services that Xamarin.Forms.Platform.Android gives Forms on Android
// (Device.PlatformServices, Device.Info, the system styles, the animation ticker), over the
// host's UI thread.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient http = new HttpClient();
        readonly UiThread ui;

        public AndroidPlatformServices(UiThread ui)
        {
            this.ui = ui;
        }

        public UiThread Ui => ui;

        public bool IsInvokeRequired => !ui.IsCurrent;

        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light in this stub, unlike Forms on Android, which reads the night-mode bits of
        /// the current configuration.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => ui.Post(action);

        public Ticker CreateTicker() => new UiTicker(ui);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
        }

        // Android's sizes in sp: Label's default is 14, Button's 14, Entry's 18.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Default:
                    if (typeof(Entry).IsAssignableFrom(targetElementType) || typeof(Editor).IsAssignableFrom(targetElementType))
                        return 18;
                    return 14;
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        /// <summary>
        /// In this stub the cancellation token is ignored and an unsuccessful status throws from
        /// HttpClient, while Forms on Android passes the token on and answers null for such a
        /// response.
        /// </summary>
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri);

        public IIsolatedStorageFile GetUserStoreForApplication() => new DataFolderStorage();

        public void OpenUriAction(Uri uri) => Platform.Opened(uri.ToString());

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => ui.Post(() =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                    timer.Dispose();
            }), null, interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => Platform.Quit();

        // There is no layout engine: a view's size is a rough guess from its text.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Only Label, Button and Entry text counts. Width is 8 per character, at least 10, and
            // is cut to a positive finite widthConstraint, so a 5-letter label is 40 wide. Height
            // is always 20, and heightConstraint is ignored.
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? "";
            double width = Math.Max(10, text.Length * 8);
            if (!double.IsInfinity(widthConstraint) && widthConstraint > 0)
                width = Math.Min(width, widthConstraint);
            return new SizeRequest(new Size(width, 20));
        }
    }

    // A phone of 1080×1920 pixels at 2.75 pixels per unit.
    internal sealed class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);

        public override double ScalingFactor => 2.75;
    }

    // The styles behind Device.Styles.
    internal sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var dictionary = new ResourceDictionary();
            dictionary[Device.Styles.TitleStyleKey] = LabelStyle(24);
            dictionary[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
            dictionary[Device.Styles.BodyStyleKey] = LabelStyle(16);
            dictionary[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            dictionary[Device.Styles.ListItemTextStyleKey] = LabelStyle(16);
            dictionary[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14);
            return dictionary;
        }

        static Style LabelStyle(double size)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = size });
            return style;
        }
    }

    // Drives Forms animations from a timer, one step a frame on the UI thread.
    internal sealed class UiTicker : Ticker
    {
        readonly UiThread ui;
        Timer timer;

        public UiTicker(UiThread ui)
        {
            this.ui = ui;
        }

        protected override void EnableTimer()
        {
            var last = DateTime.UtcNow;
            timer = new Timer(_ => ui.Post(() =>
            {
                var now = DateTime.UtcNow;
                int step = (int)(now - last).TotalMilliseconds;
                last = now;
                SendSignals(step);
            }), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    // Application storage (Forms' image cache and properties) in the data folder.
    internal sealed class DataFolderStorage : IIsolatedStorageFile
    {
        public static string Root
        {
            get
            {
                string data = Environment.GetEnvironmentVariable("TEACHER_DATA");
                if (string.IsNullOrEmpty(data))
                    data = Path.Combine(Directory.GetCurrentDirectory(), "data");
                return Path.Combine(data, "forms");
            }
        }

        static string Full(string path) => Path.Combine(Root, path);

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Full(path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
