// Stand-in for the Android main (UI) thread and its looper: one queue of work, run by whoever runs the loop.
//
// How a device program drives it:
//   MainThread.Attach();               // this thread is the UI thread from now on (async continuations come back to it)
//   new AppMain(); ... Screen.StartActivity(new Intent(Application.Context, typeof(SplashView)));
//   MainThread.RunUntilIdle(timeout);  // run posted work until the queue is empty and no async work is pending
//   MainThread.Loop();                 // or: run the loop until MainThread.Quit() (from posted work or another thread)
// A test may simply call MainThread.RunPending() after an action.
// Handler.Post, View.Post, Activity.RunOnUiThread (from another thread), activity starts and finishes, adapter
// layout and spinner selection events, and every await continuation of code run by the loop land on this queue;
// work posted from any thread runs on the thread that runs the loop.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.StandIn
{
    public static class MainThread
    {
        #region Fields

        const int MaxBurst = 100000;

        static readonly object _lock = new object();
        static readonly Queue<Action> _queue = new Queue<Action>();
        static readonly LooperContext _context = new LooperContext();
        static Thread _thread;
        static int _operations;
        static bool _quit;

        #endregion

        #region State

        /// <summary>True on the thread that runs the loop.</summary>
        public static bool IsCurrent
        {
            get { return _thread == Thread.CurrentThread; }
        }

        /// <summary>Async void methods started by work of the loop that have not finished yet.</summary>
        public static int PendingOperations
        {
            get { return Volatile.Read(ref _operations); }
        }

        #endregion

        #region Posting

        public static void Post(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException(nameof(action));
            }
            lock (_lock)
            {
                _queue.Enqueue(action);
                Monitor.PulseAll(_lock);
            }
        }

        internal static void RunOrPost(Action action)
        {
            if (IsCurrent)
            {
                action();
            }
            else
            {
                Post(action);
            }
        }

        internal static void Drop()
        {
            lock (_lock)
            {
                _queue.Clear();
                Interlocked.Exchange(ref _operations, 0);
            }
        }

        #endregion

        #region Running

        /// <summary>Makes the calling thread the UI thread for good, with the looper's synchronisation context.</summary>
        public static void Attach()
        {
            _thread = Thread.CurrentThread;
            SynchronizationContext.SetSynchronizationContext(_context);
        }

        /// <summary>Runs queued work, and the work it queues, until the queue is empty. Returns how many ran.</summary>
        public static int RunPending()
        {
            _thread = Thread.CurrentThread;
            int count = 0;
            while (count < MaxBurst && RunOne())
            {
                count++;
            }
            return count;
        }

        /// <summary>Runs work until the queue is empty and no async work is pending (true), or the timeout passes (false).</summary>
        public static bool RunUntilIdle(TimeSpan timeout)
        {
            var deadline = DateTime.UtcNow + timeout;
            while (true)
            {
                RunPending();
                lock (_lock)
                {
                    if (_queue.Count == 0 && PendingOperations == 0)
                    {
                        return true;
                    }
                    var left = deadline - DateTime.UtcNow;
                    if (left <= TimeSpan.Zero)
                    {
                        return false;
                    }
                    if (_queue.Count == 0)
                    {
                        Monitor.Wait(_lock, left);
                    }
                }
            }
        }

        /// <summary>Runs the loop on the calling thread until Quit is called.</summary>
        public static void Loop()
        {
            _thread = Thread.CurrentThread;
            while (true)
            {
                lock (_lock)
                {
                    if (_quit)
                    {
                        _quit = false;
                        return;
                    }
                    if (_queue.Count == 0)
                    {
                        Monitor.Wait(_lock);
                        continue;
                    }
                }
                RunOne();
            }
        }

        public static void Quit()
        {
            lock (_lock)
            {
                _quit = true;
                Monitor.PulseAll(_lock);
            }
        }

        static bool RunOne()
        {
            Action work;
            lock (_lock)
            {
                if (_queue.Count == 0)
                {
                    return false;
                }
                work = _queue.Dequeue();
            }
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(_context);
            try
            {
                work();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
            return true;
        }

        #endregion

        #region Synchronisation context

        sealed class LooperContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state)
            {
                MainThread.Post(() => d(state));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                if (IsCurrent)
                {
                    d(state);
                    return;
                }
                ExceptionDispatchInfo error = null;
                using (var done = new ManualResetEventSlim())
                {
                    MainThread.Post(() =>
                    {
                        try
                        {
                            d(state);
                        }
                        catch (Exception e)
                        {
                            error = ExceptionDispatchInfo.Capture(e);
                        }
                        finally
                        {
                            done.Set();
                        }
                    });
                    done.Wait();
                }
                error?.Throw();
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref _operations);
            }

            public override void OperationCompleted()
            {
                Interlocked.Decrement(ref _operations);
                lock (_lock)
                {
                    Monitor.PulseAll(_lock);
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        #endregion
    }
}
