// Stand-in for the Android main looper (the UI thread's message queue) under Xamarin.Forms' Android
// platform: work posted to the main thread waits in a queue that the host runs on the thread that
// started the activity. As the synchronization context of that thread it also receives the
// continuations of the app's awaits, and it counts the async void methods (event handlers,
// commands, OnAppearing overrides) still running, so the host knows when the app is idle.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class MainLooper : SynchronizationContext
    {
        readonly object _lock = new object();
        readonly Queue<KeyValuePair<SendOrPostCallback, object>> _queue = new Queue<KeyValuePair<SendOrPostCallback, object>>();
        int _operations;
        int _busy;

        public MainLooper(Thread thread)
        {
            Thread = thread;
        }

        public Thread Thread { get; }

        public bool IsMainThread => Thread.CurrentThread == Thread;

        public override SynchronizationContext CreateCopy() => this;

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_lock)
            {
                _queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
                Monitor.PulseAll(_lock);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsMainThread)
            {
                d(state);
                return;
            }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(s =>
                {
                    try { d(s); }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                }, state);
                done.Wait();
            }
            if (error != null)
                throw new InvalidOperationException("The work sent to the main thread failed.", error);
        }

        public override void OperationStarted() => AddOperations(ref _operations, 1);

        public override void OperationCompleted() => AddOperations(ref _operations, -1);

        // Work that is under way without an async operation to show for it (a running animation ticker).
        public void AddBusy(int delta) => AddOperations(ref _busy, delta);

        void AddOperations(ref int counter, int delta)
        {
            lock (_lock)
            {
                counter += delta;
                Monitor.PulseAll(_lock);
            }
        }

        // Runs the queued work on the main thread until the queue is empty and no async operation
        // or animation is under way. An exception thrown by the app's work (an unhandled exception,
        // which crashes an Android app) leaves this method; the rest of the queue stays.
        public void RunUntilIdle(TimeSpan timeout)
        {
            if (!IsMainThread)
                throw new InvalidOperationException("The main queue runs only on the thread that started the activity.");
            DateTime deadline = DateTime.UtcNow + timeout;
            while (true)
            {
                KeyValuePair<SendOrPostCallback, object> work;
                lock (_lock)
                {
                    while (_queue.Count == 0)
                    {
                        if (_operations <= 0 && _busy <= 0)
                            return;
                        TimeSpan left = deadline - DateTime.UtcNow;
                        if (left <= TimeSpan.Zero)
                            throw new TimeoutException($"The app is still busy after {timeout.TotalSeconds:0.#} s ({_operations} async operation(s) running).");
                        Monitor.Wait(_lock, left);
                    }
                    work = _queue.Dequeue();
                }
                work.Key(work.Value);
            }
        }
    }
}
