// Stand-in for Android.App.Activity of Mono.Android (the Android platform binding).
// The lifecycle callbacks are the Android ones; the host (Xamarin.Forms.Platform.Android stand-in)
// drives them through the Perform* methods, as Android's activity thread does.
using System.Runtime.CompilerServices;
using Android.Content;
using Android.OS;

[assembly: InternalsVisibleTo("Xamarin.Forms.Platform.Android")]

namespace Android.App
{
    public class Activity : Context
    {
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnRestart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        public virtual void Finish()
        {
            IsFinishing = true;
        }

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);

        internal void PerformStart() => OnStart();

        internal void PerformRestart() => OnRestart();

        internal void PerformResume() => OnResume();

        internal void PerformPause() => OnPause();

        internal void PerformStop() => OnStop();

        internal void PerformDestroy() => OnDestroy();
    }
}
