// Stand-in phone (not the app): the Xamarin.Forms platform services a phone's runtime gives the app,
// run over the stand-in main loop. Nothing is drawn; sizes come from the screen given at start.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    class PlatformServices : IPlatformServices
    {
        readonly MainLoop loop;
        readonly Action<string> print;

        public PlatformServices(MainLoop loop, string platform, Action<string> print)
        {
            this.loop = loop;
            RuntimePlatform = platform;
            this.print = print;
        }

        public bool IsInvokeRequired => Environment.CurrentManagedThreadId != loop.ThreadId;
        /// <summary>
        /// Always Light here, while a real phone reports the theme the device is set to.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform { get; }

        public void BeginInvokeOnMainThread(Action action) => loop.Invoke(action);
        public void StartTimer(TimeSpan interval, Func<bool> callback) => loop.StartTimer(interval, callback);
        public Ticker CreateTicker() => new LoopTicker(loop);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);
        public string GetMD5Hash(string input)
        {
            using (var md5 = MD5.Create())
                return Convert.ToHexString(md5.ComputeHash(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Large: return 20;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        /// <summary>
        /// Every name gives Color.Default, where real platforms look up their system named colors.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;
        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => await new HttpClient().GetStreamAsync(uri, cancellationToken);
        /// <summary>
        /// Throws, where a real phone hands out the app's isolated storage.
        /// </summary>
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException("no isolated storage on the stand-in phone");
        /// <summary>
        /// Only prints; a real phone opens the address in another app.
        /// </summary>
        public void OpenUriAction(Uri uri) => print("[open url] " + uri);
        public void QuitApplication() => print("[quit requested]");

        /// <summary>Nothing is measured: a view is as big as it asks, else empty.</summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(Math.Max(0, view.WidthRequest), Math.Max(0, view.HeightRequest)));
        }
    }

    class LoopTicker : Ticker
    {
        readonly MainLoop loop;
        int generation;

        public LoopTicker(MainLoop loop) => this.loop = loop;

        protected override void EnableTimer()
        {
            int current = ++generation;
            loop.StartTimer(TimeSpan.FromMilliseconds(16), () =>
            {
                if (current == generation)
                    SendSignals();
                return current == generation;
            });
        }

        protected override void DisableTimer() => generation++;
    }

    class ScreenInfo : DeviceInfo
    {
        public ScreenInfo(Size size) => ScaledScreenSize = PixelScreenSize = size;

        public override Size PixelScreenSize { get; }
        public override Size ScaledScreenSize { get; }
        /// <summary>
        /// Pixel and scaled sizes are equal and the factor is 1, whatever a real device's density
        /// would be.
        /// </summary>
        public override double ScalingFactor => 1;
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }
}
