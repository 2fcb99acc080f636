// Stand-in for the platform services that Xamarin.Forms' Android platform installs in
// Device.PlatformServices: the main thread (MainLooper), timers, named font sizes, hashes, web
// streams, the app's storage, opening links. Nothing is drawn, so native views measure as empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class PlatformServices : IPlatformServices
    {
        static readonly HttpClient s_http = new HttpClient();
        static readonly HashSet<Timer> s_timers = new HashSet<Timer>();
        readonly MainLooper _looper;

        public PlatformServices(MainLooper looper)
        {
            _looper = looper;
        }

        public bool IsInvokeRequired => !_looper.IsMainThread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action) => _looper.Post(_ => action(), null);

        public Ticker CreateTicker() => new AndroidTicker(_looper);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(input));
                var text = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    text.Append(b.ToString("x2"));
                return text.ToString();
            }
        }

        // Text sizes in scaled pixels, after the Material type scale that Android uses.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Default:
                    return 14;
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                    return 14;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Body:
                    return 16;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 16;
                case NamedSize.Caption:
                    return 12;
                default:
                    throw new ArgumentOutOfRangeException(nameof(size));
            }
        }

        // Android names no system colors that this host knows.
        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = await s_http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new AppStorage();

        // Android hands the address to the browser; here it is printed.
        public void OpenUriAction(Uri uri) => AndroidHost.Output.WriteLine($"OPEN URI: {uri}");

        // Like a message posted with a delay on the main looper: the callback runs on the main
        // thread after each interval for as long as it returns true.
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _looper.Post(__ =>
            {
                if (callback())
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    lock (s_timers)
                        s_timers.Remove(timer);
                    timer.Dispose();
                }
            }, null));
            lock (s_timers)
                s_timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => _looper.Post(_ => AndroidHost.Current?.Stop(), null);

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            => new SizeRequest(Size.Zero);

        // Drives Forms animations: a frame signal every 16 ms on the main thread while animations run.
        sealed class AndroidTicker : Ticker
        {
            readonly MainLooper _looper;
            Timer _timer;

            public AndroidTicker(MainLooper looper)
            {
                _looper = looper;
            }

            protected override void EnableTimer()
            {
                _looper.AddBusy(1);
                _timer = new Timer(_ => _looper.Post(__ => SendSignals(), null), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
                _looper.AddBusy(-1);
            }
        }
    }
}
