// Stand-in for Android.App.Activity, Android.App.ActionBar and Android.App.Result (Mono.Android): an activity with its
// lifecycle (driven by Android.StandIn.Screen, the activity manager), its window and content views, results and
// the UI thread; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace Android.App
{
    public class Activity : Context
    {
        #region Fields

        enum State
        {
            New,
            Created,
            Started,
            Resumed,
            Stopped,
            Destroyed
        }

        readonly List<Action> _pendingResults = new List<Action>();
        State _state;
        Window _window;
        ActionBar _actionBar;
        internal bool _progressBarIndeterminate;
        internal bool _progressBarIndeterminateVisible;

        #endregion

        #region Constructors

        public Activity()
        {
            var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute), false);
            Title = attribute?.Label ?? string.Empty;
            ResultCode = Result.Canceled;
            RequestCode = -1;
        }

        #endregion

        #region State

        /// <summary>The intent that started this activity.</summary>
        public Intent Intent { get; set; }

        public string Title { get; set; }

        public ActionBar ActionBar
        {
            // The action bar is made on first use and is never null here, unlike Android, where
            // the property is null when the theme has no action bar.
            get { return _actionBar ?? (_actionBar = new ActionBar()); }
        }

        public Window Window
        {
            get { return _window ?? (_window = new Window(this)); }
        }

        public IWindowManager WindowManager
        {
            get { return Android.Views.WindowManager.Instance; }
        }

        /// <summary>The focused view of this activity's window, or null.</summary>
        public View CurrentFocus
        {
            get { return View.FocusedIn(Window.DecorView); }
        }

        public bool IsFinishing { get; private set; }

        internal Activity ResultTo { get; set; }

        internal int RequestCode { get; set; }

        internal Result ResultCode { get; private set; }

        internal Intent ResultData { get; private set; }

        #endregion

        #region Content

        public virtual void SetContentView(View view)
        {
            Window.SetContent(view);
        }

        public virtual void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            Window.AddContent(view, @params);
        }

        public void SetProgressBarIndeterminate(bool indeterminate)
        {
            _progressBarIndeterminate = indeterminate;
        }

        public void SetProgressBarIndeterminateVisibility(bool visible)
        {
            _progressBarIndeterminateVisible = visible;
        }

        #endregion

        #region Navigation

        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            Screen.Start(intent, this, requestCode);
        }

        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }

        public virtual void Finish()
        {
            IsFinishing = true;
            Screen.Finish(this);
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>Runs the action now on the UI thread, else posts it there.</summary>
        public void RunOnUiThread(Action action)
        {
            MainThread.RunOrPost(action);
        }

        #endregion

        #region Lifecycle

        /// <summary>
        /// These hooks do nothing, and no check is made that an override calls its base. Android
        /// throws SuperNotCalledException when an override of OnCreate, OnStart, OnResume, OnPause,
        /// OnStop or OnDestroy skips the base call.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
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

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        internal void PerformCreate()
        {
            if (_state == State.New)
            {
                _state = State.Created;
                // The bundle is always null here because no state is saved, whereas Android passes
                // the saved bundle when it recreates an activity.
                OnCreate(null);
            }
        }

        internal void PerformStart()
        {
            if (_state == State.Created || _state == State.Stopped)
            {
                _state = State.Started;
                OnStart();
            }
        }

        internal void PerformResume()
        {
            if (_state != State.Started)
            {
                return;
            }
            var results = _pendingResults.ToArray();
            _pendingResults.Clear();
            foreach (var result in results)
            {
                result();
            }
            _state = State.Resumed;
            OnResume();
        }

        internal void PerformPause()
        {
            if (_state == State.Resumed)
            {
                _state = State.Started;
                OnPause();
            }
        }

        internal void PerformStop()
        {
            PerformPause();
            if (_state == State.Started || _state == State.Created)
            {
                _state = State.Stopped;
                OnStop();
            }
        }

        internal void PerformDestroy()
        {
            PerformStop();
            if (_state != State.Destroyed)
            {
                _state = State.Destroyed;
                // Destruction always marks the activity finishing here, whereas on Android
                // IsFinishing stays false when the system destroys an activity on which Finish was
                // not called.
                IsFinishing = true;
                OnDestroy();
            }
        }

        internal void MarkFinishing()
        {
            IsFinishing = true;
        }

        internal void QueueResult(int requestCode, Result resultCode, Intent data)
        {
            _pendingResults.Add(() => OnActivityResult(requestCode, resultCode, data));
        }

        #endregion
    }

    public class ActionBar : Java.Lang.Object
    {
        internal ActionBar()
        {
            IsShowing = true;
        }

        public bool IsShowing { get; private set; }

        public void Hide()
        {
            IsShowing = false;
        }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }
}
