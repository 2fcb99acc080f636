// Stand-in for the Android system that runs an app, for the launcher and the tests (Android has no
// such class): it starts an activity on the calling thread, which becomes the app's main thread,
// drives the activity lifecycle (start, sleep, resume, stop), runs the main thread's queue until
// the app is idle, keeps the pages shown and the alerts answered, and prints each alert.
//
//   var host = AndroidHost.Start(typeof(MainActivity));   // OnCreate(null), OnStart, OnResume, run until idle
//   host.CurrentPage                                       // page on screen (top modal, NavigationPage.CurrentPage)
//   host.AnswerNextAlerts(false); ... host.RunUntilIdle(); // choose answers, let the app work
//   host.Alerts                                            // alerts shown, with the button pressed
//   host.Sleep(); host.Resume(); host.Stop();
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class AndroidHost : IDisposable
    {
        static string s_propertiesPath;
        readonly SynchronizationContext _previousContext;
        readonly List<AlertRecord> _alerts = new List<AlertRecord>();
        readonly Queue<bool> _answers = new Queue<bool>();
        readonly List<Page> _shownPages = new List<Page>();
        bool _stopped;

        AndroidHost()
        {
            Looper = new MainLooper(Thread.CurrentThread);
            _previousContext = SynchronizationContext.Current;
        }

        // The host of the running activity.
        public static AndroidHost Current { get; private set; }

        // Where alerts (and links opened) are printed.
        public static TextWriter Output { get; set; } = Console.Out;

        // The file that keeps Application.Properties: the FORMS_PROPERTIES_FILE environment
        // variable, else PropertyStore.forms in the working directory.
        public static string PropertiesPath
        {
            get => s_propertiesPath
                ?? Environment.GetEnvironmentVariable("FORMS_PROPERTIES_FILE")
                ?? Path.Combine(Environment.CurrentDirectory, "PropertyStore.forms");
            set => s_propertiesPath = value;
        }

        // How long RunUntilIdle waits for the app by default.
        public static TimeSpan IdleTimeout { get; set; } = TimeSpan.FromSeconds(60);

        internal MainLooper Looper { get; }

        internal Platform Platform { get; set; }

        public Activity Activity { get; private set; }

        public Application Application => Application.Current;

        // The page on screen: the top modal page, else the main page; inside a NavigationPage, its CurrentPage.
        public Page CurrentPage => Platform?.CurrentPage;

        // Each page that came on screen, in order.
        public IReadOnlyList<Page> ShownPages => _shownPages;

        public IReadOnlyList<AlertRecord> Alerts => _alerts;

        // The activity class that the app's manifest starts: [Activity(MainLauncher = true)].
        public static Type FindMainLauncher(Assembly assembly)
            => assembly.GetTypes().Single(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        public static AndroidHost Start<TActivity>() where TActivity : Activity => Start(typeof(TActivity));

        // Starts the activity as Android launches it (OnCreate with no saved state, OnStart,
        // OnResume) on the calling thread, then runs until the app is idle.
        public static AndroidHost Start(Type activityType)
        {
            if (Current != null && !Current.Looper.IsMainThread)
                throw new InvalidOperationException("Another activity is running on another thread: one app runs at a time (in xunit, keep the tests that start activities in one collection).");
            Current?.Dispose();
            var host = new AndroidHost();
            Current = host;
            SynchronizationContext.SetSynchronizationContext(host.Looper);
            try
            {
                host.Activity = (Activity)Activator.CreateInstance(activityType, true);
                host.Activity.PerformCreate(null);
                host.Activity.PerformStart();
                host.Activity.PerformResume();
                host.RunUntilIdle();
            }
            catch
            {
                // The app crashed while starting: nothing of it stays behind for the next start.
                host._stopped = true;
                host.Release();
                throw;
            }
            return host;
        }

        // Runs the app's queued work on the main thread until nothing is queued and no async void
        // method (event handler, command, override) is still running; then awaits in the app are done.
        public void RunUntilIdle() => RunUntilIdle(IdleTimeout);

        public void RunUntilIdle(TimeSpan timeout) => Looper.RunUntilIdle(timeout);

        // The answers for the next alerts that have an accept button: true presses accept, false
        // cancel. Without a chosen answer an alert is accepted; an alert with only a cancel button
        // is cancelled and uses no answer.
        public void AnswerNextAlerts(params bool[] answers)
        {
            lock (_answers)
            {
                foreach (bool answer in answers)
                    _answers.Enqueue(answer);
            }
        }

        // The app leaves the screen (home button): OnPause, OnStop; the application sleeps.
        public void Sleep()
        {
            Activity.PerformPause();
            Activity.PerformStop();
            RunUntilIdle();
        }

        // The app comes back: OnRestart, OnStart, OnResume; the application resumes.
        public void Resume()
        {
            Activity.PerformRestart();
            Activity.PerformStart();
            Activity.PerformResume();
            RunUntilIdle();
        }

        // The activity finishes: OnPause, OnStop (the application sleeps and saves its
        // properties), OnDestroy. The calling thread gets back its synchronization context.
        public void Stop()
        {
            if (_stopped)
                return;
            _stopped = true;
            try
            {
                Activity.Finish();
                Activity.PerformPause();
                Activity.PerformStop();
                Activity.PerformDestroy();
                RunUntilIdle();
            }
            finally
            {
                Release();
            }
        }

        void Release()
        {
            Platform?.Dispose();
            SynchronizationContext.SetSynchronizationContext(_previousContext);
            if (Current == this)
                Current = null;
        }

        public void Dispose() => Stop();

        internal void OnPageShown(Page page)
        {
            _shownPages.Add(page);
        }

        internal void OnAlert(Page page, AlertArguments arguments)
        {
            bool accept = false;
            if (arguments.Accept != null)
            {
                lock (_answers)
                    accept = _answers.Count == 0 || _answers.Dequeue();
            }
            var alert = new AlertRecord(page, arguments.Title, arguments.Message, arguments.Accept, arguments.Cancel, accept);
            lock (_alerts)
                _alerts.Add(alert);
            Output.WriteLine(alert);
            // The button is pressed after the dialog is up, as a later message on the main thread.
            Looper.Post(_ => arguments.SetResult(accept), null);
        }
    }

    // An alert that a page showed, and the button that answered it.
    public sealed class AlertRecord
    {
        internal AlertRecord(Page page, string title, string message, string accept, string cancel, bool accepted)
        {
            Page = page;
            Title = title;
            Message = message;
            Accept = accept;
            Cancel = cancel;
            Accepted = accepted;
        }

        public Page Page { get; }

        public string Title { get; }

        public string Message { get; }

        public string Accept { get; }

        public string Cancel { get; }

        public bool Accepted { get; }

        public string Answer => Accepted ? Accept : Cancel;

        public override string ToString()
            => $"ALERT: {Title} | {Message} | {(Accept != null ? "[" + Accept + "] " : "")}[{Cancel}] -> {Answer}";
    }
}
