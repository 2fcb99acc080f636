// Stand-in for Xamarin.Forms.Forms of Xamarin.Forms' Android platform: Init does the platform's
// part for Forms on the thread of the running AndroidHost (the main thread): platform services,
// device information, system resources and the Application.Properties store.
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static bool s_logging;

        public static void Init(Context activity, Bundle bundle)
        {
            AndroidHost host = AndroidHost.Current;
            if (host == null || !host.Looper.IsMainThread)
                throw new System.InvalidOperationException("Forms.Init runs on the main thread of an activity that AndroidHost started.");
            Device.PlatformServices = new PlatformServices(host.Looper);
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            Device.SetFlowDirection(FlowDirection.LeftToRight);
            DependencyService.Register<ResourcesProvider>();
            DependencyService.Register<Deserializer>();
            if (!s_logging)
            {
                // Android writes Forms' warnings to the device log; here they go to standard error.
                Log.Listeners.Add(new DelegateLogListener((category, message) => System.Console.Error.WriteLine($"[{category}] {message}")));
                s_logging = true;
            }
        }
    }
}
