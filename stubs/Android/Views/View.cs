// Stand-in for Android.Views.View (Mono.Android): a view keeps its state (visibility, enabled, background, padding,
// layout params, tag, focus, translation) and raises the events the code subscribes to (Click, Touch); nothing is drawn.
// Subscribing to Click makes a view clickable, as setOnClickListener does. A finger tap comes through
// Android.StandIn.Screen.Tap, which offers the touch to the view and then to its parents.
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.StandIn;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        #region Fields

        static readonly object _focusLock = new object();
        /// <summary>
        /// A single focused view is shared by every view in the process, across all windows. On
        /// Android each window's hierarchy keeps its own focused view, so here focusing a view in
        /// one window takes the focus from a view in another.
        /// </summary>
        static View _focused;

        readonly Context _context;
        internal ViewGroup _parent;
        internal Window _window;
        internal int _fixedHeight = -1;
        internal int _minimumWidth;
        internal bool _scrollContainer;
        internal bool _willNotDraw;
        internal bool _focusableInTouchMode;
        bool _enabled = true;
        EventHandler _click;
        IOnTouchListener _touchListener;

        #endregion

        #region Constructors

        public View(Context context)
        {
            _context = context;
        }

        #endregion

        #region Events

        public event EventHandler Click
        {
            add
            {
                _click += value;
                Clickable = true;
            }
            remove
            {
                _click -= value;
            }
        }

        public event EventHandler<TouchEventArgs> Touch;

        /// <summary>A touch listener or Touch handler is set: the view takes touches even when not clickable.</summary>
        internal bool ListensToTouches
        {
            get { return _touchListener != null || Touch != null; }
        }

        #endregion

        #region State

        public Context Context
        {
            get { return _context; }
        }

        public Resources Resources
        {
            get { return _context == null ? Resources.Device : _context.Resources; }
        }

        public Drawable Background { get; set; }

        public bool Clickable { get; set; }

        public string ContentDescription { get; set; }

        public virtual bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public bool Focusable { get; set; }

        public bool IsFocused
        {
            get { return _focused == this; }
        }

        /// <summary>Nothing is laid out: the height asked for (SetHeight, or layout params), else 0.</summary>
        public int Height
        {
            get
            {
                if (_fixedHeight >= 0)
                {
                    return _fixedHeight;
                }
                return LayoutParameters != null && LayoutParameters.Height > 0 ? LayoutParameters.Height : 0;
            }
        }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public int PaddingLeft { get; private set; }

        public int PaddingTop { get; private set; }

        public int PaddingRight { get; private set; }

        public int PaddingBottom { get; private set; }

        public object Tag { get; set; }

        public float TranslationX { get; set; }

        public bool VerticalScrollBarEnabled { get; set; }

        public ViewStates Visibility { get; set; }

        /// <summary>The token of the window the view is attached to, or null.</summary>
        public IBinder WindowToken
        {
            get { return Root._window?.Token; }
        }

        internal View Root
        {
            get
            {
                var root = this;
                while (root._parent != null)
                {
                    root = root._parent;
                }
                return root;
            }
        }

        #endregion

        #region Methods

        public void ClearFocus()
        {
            lock (_focusLock)
            {
                if (_focused == this)
                {
                    _focused = null;
                }
            }
        }

        /// <summary>
        /// Only Focusable and the view's own Visibility are checked. Android also refuses the focus
        /// to a view that is disabled, or, in touch mode, to one that is not focusable in touch
        /// mode.
        /// </summary>
        public bool RequestFocus()
        {
            if (!Focusable || Visibility != ViewStates.Visible)
            {
                return false;
            }
            lock (_focusLock)
            {
                _focused = this;
            }
            return true;
        }

        /// <summary>
        /// This always reports the whole display. On Android the frame leaves out the status bar
        /// and any area the soft keyboard covers, so a keyboard height derived from this frame is
        /// always 0 here.
        /// </summary>
        public void GetWindowVisibleDisplayFrame(Rect outRect)
        {
            var metrics = Resources.DisplayMetrics;
            outRect.Left = 0;
            outRect.Top = 0;
            outRect.Right = metrics.WidthPixels;
            outRect.Bottom = metrics.HeightPixels;
        }

        public void Invalidate()
        {
        }

        public bool Post(Action action)
        {
            MainThread.Post(action);
            return true;
        }

        public void RefreshDrawableState()
        {
        }

        public void SetBackgroundColor(Color color)
        {
            Background = new ColorDrawable(color);
        }

        public void SetBackgroundResource(int resid)
        {
            Background = resid == 0 ? null : Resources.GetDrawable(resid);
        }

        public void SetMinimumWidth(int minWidth)
        {
            _minimumWidth = minWidth;
        }

        public void SetOnTouchListener(IOnTouchListener l)
        {
            _touchListener = l;
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public void SetScrollContainer(bool isScrollContainer)
        {
            _scrollContainer = isScrollContainer;
        }

        public void SetWillNotDraw(bool willNotDraw)
        {
            _willNotDraw = willNotDraw;
        }

        /// <summary>Calls the click handlers; true when there were any.</summary>
        public virtual bool PerformClick()
        {
            var click = _click;
            if (click == null)
            {
                return false;
            }
            click(this, EventArgs.Empty);
            return true;
        }

        #endregion

        #region Touch

        /// <summary>Offers a touch to the touch listener or Touch handlers (when enabled), then to OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (Enabled)
            {
                if (_touchListener != null && _touchListener.OnTouch(this, e))
                {
                    return true;
                }
                var touch = Touch;
                if (touch != null)
                {
                    var args = new TouchEventArgs(true, e);
                    touch(this, args);
                    if (args.Handled)
                    {
                        return true;
                    }
                }
            }
            return OnTouchEvent(e);
        }

        /// <summary>A clickable view takes the touch and, when enabled, clicks on touch up; a text entry not yet
        /// focused takes the focus instead of clicking.</summary>
        public virtual bool OnTouchEvent(MotionEvent e)
        {
            if (!Clickable)
            {
                return false;
            }
            // Any Up clicks, with no need for a Down before it and no check that the finger stayed
            // on the view. Android clicks only after a press that began on the view with Down.
            if (Enabled && e.Action == MotionEventActions.Up)
            {
                bool focusTaken = _focusableInTouchMode && !IsFocused && RequestFocus();
                if (!focusTaken)
                {
                    PerformClick();
                }
            }
            return true;
        }

        #endregion

        #region Drawing

        public virtual void Draw(Canvas canvas)
        {
            DispatchDraw(canvas);
        }

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        #endregion

        #region Focus

        internal static View FocusedIn(View root)
        {
            lock (_focusLock)
            {
                return _focused != null && _focused.Root == root ? _focused : null;
            }
        }

        internal static void ClearFocusOfAll()
        {
            lock (_focusLock)
            {
                _focused = null;
            }
        }

        #endregion

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }

            public MotionEvent Event { get; }
        }
    }
}
