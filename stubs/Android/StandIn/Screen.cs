// Stand-in for the Android activity manager, window manager and touch screen: the back stack of activities, the dialogs
// showing, the requests sent outside the app (camera, gallery, browser, scanner app), the jobs the print service took,
// the back key and the finger.
//
// A device program reads Screen.CurrentActivity (its Title and Window.DecorView, the content view tree), Screen.Dialogs
// (each dialog's Window.DecorView: title, message, content, list items, buttons), Screen.ExternalRequests and
// Screen.PrintJobs; it acts with Screen.Tap(view), by setting an EditText's Text, with Screen.PressBack(),
// Screen.SwipeDown(view) and ExternalRequest.Answer(result, data). Starting and finishing activities is posted to the
// MainThread queue, as on Android: run the loop afterwards. Tap, PressBack and Answer are meant to be called on the main
// thread.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Print;
using Android.Support.V4.Widget;
using Android.Views;

namespace Android.StandIn
{
    public static class Screen
    {
        #region Fields

        static readonly object _lock = new object();
        static readonly List<Activity> _activities = new List<Activity>();
        static readonly List<Dialog> _dialogs = new List<Dialog>();
        static readonly List<ExternalRequest> _external = new List<ExternalRequest>();
        static readonly List<PrintJob> _printJobs = new List<PrintJob>();

        #endregion

        #region State

        /// <summary>What ConnectivityManager reports (true: an active, connected network).</summary>
        public static bool NetworkConnected { get; set; } = true;

        /// <summary>The activity on top of the back stack (stopped while an external request is on top of it).</summary>
        public static Activity CurrentActivity
        {
            get
            {
                lock (_lock)
                {
                    return _activities.Count == 0 ? null : _activities[_activities.Count - 1];
                }
            }
        }

        /// <summary>The back stack, bottom first.</summary>
        public static IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (_lock)
                {
                    return _activities.ToArray();
                }
            }
        }

        /// <summary>The dialogs showing over the current activity, the top one last.</summary>
        public static IReadOnlyList<Dialog> Dialogs
        {
            get
            {
                lock (_lock)
                {
                    var top = _activities.Count == 0 ? null : _activities[_activities.Count - 1];
                    return _dialogs.FindAll(d => d.OwnerActivity == null || d.OwnerActivity == top).ToArray();
                }
            }
        }

        /// <summary>Intents no activity of the app answers (camera, gallery, browser...), the latest last.</summary>
        public static IReadOnlyList<ExternalRequest> ExternalRequests
        {
            get
            {
                lock (_lock)
                {
                    return _external.ToArray();
                }
            }
        }

        /// <summary>The jobs the print service took, the latest last.</summary>
        public static IReadOnlyList<PrintJob> PrintJobs
        {
            get
            {
                lock (_lock)
                {
                    return _printJobs.ToArray();
                }
            }
        }

        #endregion

        #region Actions

        /// <summary>Starts an activity as the launcher does (posted to the main thread).</summary>
        public static void StartActivity(Intent intent)
        {
            Start(intent, null, -1);
        }

        /// <summary>The back key: cancels the top dialog, else the latest external request, else goes to OnBackPressed.</summary>
        public static void PressBack()
        {
            MainThread.RunOrPost(Back);
        }

        /// <summary>Whether a tap on the view does something of its own: it is clickable or listens to touches.</summary>
        public static bool Touchable(View view)
        {
            return view.Clickable || view.ListensToTouches;
        }

        /// <summary>A finger tap on the view: touch down and up, offered to the view and then to its parents, as Android does.</summary>
        public static bool Tap(View view)
        {
            var path = new List<View>();
            for (var v = view; v != null; v = v._parent)
            {
                if (v.Visibility != ViewStates.Visible)
                {
                    return false;
                }
                path.Insert(0, v);
            }
            var down = MotionEvent.Obtain(0, 0, MotionEventActions.Down, 0, 0, 0);
            down._target = view;
            int first = path.Count - 1;
            for (int i = 0; i < path.Count - 1; i++)
            {
                var group = path[i] as ViewGroup;
                if (group != null && group.OnInterceptTouchEvent(down))
                {
                    first = i;
                    break;
                }
            }
            View handler = null;
            for (int i = first; i >= 0 && handler == null; i--)
            {
                if (path[i].DispatchTouchEvent(down))
                {
                    handler = path[i];
                }
            }
            if (handler == null)
            {
                return false;
            }
            var up = MotionEvent.Obtain(0, 0, MotionEventActions.Up, 0, 0, 0);
            up._target = view;
            handler.DispatchTouchEvent(up);
            return true;
        }

        /// <summary>A downward swipe over the view: pulls the SwipeRefreshLayout that holds it.</summary>
        public static bool SwipeDown(View view)
        {
            for (var v = view; v != null; v = v._parent)
            {
                var refresher = v as SwipeRefreshLayout;
                if (refresher != null)
                {
                    return refresher.Pull();
                }
            }
            return false;
        }

        /// <summary>Forgets every activity, dialog, external request and queued work (a fresh device).</summary>
        public static void Reset()
        {
            lock (_lock)
            {
                _activities.Clear();
                _dialogs.Clear();
                _external.Clear();
                _printJobs.Clear();
            }
            MainThread.Drop();
            View.ClearFocusOfAll();
        }

        #endregion

        #region Activity manager

        internal static void Start(Intent intent, Activity caller, int requestCode)
        {
            if (intent == null)
            {
                throw new ArgumentNullException(nameof(intent));
            }
            MainThread.Post(() => Launch(intent, caller, requestCode));
        }

        internal static void Finish(Activity activity)
        {
            MainThread.Post(() => Remove(activity));
        }

        internal static void Answer(ExternalRequest request, Result resultCode, Intent data)
        {
            MainThread.RunOrPost(() =>
            {
                lock (_lock)
                {
                    if (!_external.Remove(request))
                    {
                        return;
                    }
                }
                if (request.RequestCode >= 0 && request.Caller != null)
                {
                    request.Caller.QueueResult(request.RequestCode, resultCode, data);
                }
                ResumeTop();
            });
        }

        internal static void AddPrintJob(PrintJob job)
        {
            lock (_lock)
            {
                _printJobs.Add(job);
            }
        }

        internal static void AddDialog(Dialog dialog)
        {
            lock (_lock)
            {
                if (!_dialogs.Contains(dialog))
                {
                    _dialogs.Add(dialog);
                }
            }
        }

        internal static void RemoveDialog(Dialog dialog)
        {
            lock (_lock)
            {
                _dialogs.Remove(dialog);
            }
        }

        static void Launch(Intent intent, Activity caller, int requestCode)
        {
            var top = CurrentActivity;
            if (intent.ActivityType == null)
            {
                top?.PerformPause();
                lock (_lock)
                {
                    _external.Add(new ExternalRequest(intent, caller, requestCode));
                }
                top?.PerformStop();
                return;
            }

            var cleared = new List<Activity>();
            lock (_lock)
            {
                if ((intent.Flags & ActivityFlags.ClearTask) != 0 && (intent.Flags & ActivityFlags.NewTask) != 0)
                {
                    cleared.AddRange(_activities);
                }
                else if ((intent.Flags & ActivityFlags.ClearTop) != 0)
                {
                    int index = _activities.FindLastIndex(a => a.GetType() == intent.ActivityType);
                    if (index >= 0)
                    {
                        cleared.AddRange(_activities.GetRange(index, _activities.Count - index));
                    }
                }
            }
            cleared.Reverse();

            top?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(intent.ActivityType);
            activity.Intent = intent;
            if (requestCode >= 0 && caller != null)
            {
                activity.ResultTo = caller;
                activity.RequestCode = requestCode;
            }
            lock (_lock)
            {
                foreach (var old in cleared)
                {
                    _activities.Remove(old);
                }
                _activities.Add(activity);
            }
            foreach (var old in cleared)
            {
                old.MarkFinishing();
            }
            activity.PerformCreate();
            activity.PerformStart();
            activity.PerformResume();
            if (top != null && !cleared.Contains(top))
            {
                top.PerformStop();
            }
            foreach (var old in cleared)
            {
                Destroy(old);
            }
        }

        static void Remove(Activity activity)
        {
            bool wasTop;
            lock (_lock)
            {
                if (!_activities.Contains(activity))
                {
                    return;
                }
                wasTop = _activities[_activities.Count - 1] == activity;
            }
            if (wasTop)
            {
                activity.PerformPause();
            }
            lock (_lock)
            {
                _activities.Remove(activity);
            }
            activity.ResultTo?.QueueResult(activity.RequestCode, activity.ResultCode, activity.ResultData);
            if (wasTop)
            {
                ResumeTop();
            }
            Destroy(activity);
        }

        static void Destroy(Activity activity)
        {
            activity.PerformStop();
            activity.PerformDestroy();
            lock (_lock)
            {
                _dialogs.RemoveAll(d => d.OwnerActivity == activity);
            }
        }

        static void ResumeTop()
        {
            var top = CurrentActivity;
            if (top == null || ExternalRequests.Count > 0)
            {
                return;
            }
            top.PerformStart();
            top.PerformResume();
        }

        static void Back()
        {
            var dialogs = Dialogs;
            if (dialogs.Count > 0)
            {
                var dialog = dialogs[dialogs.Count - 1];
                if (dialog.IsCancelable)
                {
                    dialog.Cancel();
                }
                return;
            }
            ExternalRequest external = null;
            lock (_lock)
            {
                if (_external.Count > 0)
                {
                    external = _external[_external.Count - 1];
                }
            }
            if (external != null)
            {
                external.Answer(Result.Canceled, null);
                return;
            }
            CurrentActivity?.OnBackPressed();
        }

        #endregion
    }

    /// <summary>An intent sent outside the app (no activity class named); the device answers it or presses back.</summary>
    public sealed class ExternalRequest
    {
        #region Constructors

        internal ExternalRequest(Intent intent, Activity caller, int requestCode)
        {
            Intent = intent;
            Caller = caller;
            RequestCode = requestCode;
        }

        #endregion

        #region State

        public Intent Intent { get; }

        /// <summary>The activity that sent it (null when sent from the application context).</summary>
        public Activity Caller { get; }

        /// <summary>The request code of StartActivityForResult, or -1 when no result is expected.</summary>
        public int RequestCode { get; }

        #endregion

        #region Answer

        /// <summary>Closes the outside screen; the caller gets OnActivityResult(RequestCode, resultCode, data) and resumes.</summary>
        public void Answer(Result resultCode, Intent data)
        {
            Screen.Answer(this, resultCode, data);
        }

        #endregion
    }
}
