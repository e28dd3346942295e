// Stand-in for Android.Views.Window, WindowManagerLayoutParams, IWindowManager and Display (Mono.Android). A window's
// DecorView is the root of what it shows: a title (shown for dialogs that set one) above the content frame that
// SetContentView fills and AddContentView adds to. The display is the device's: 720 x 1280 pixels.
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Widget;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        #region Fields

        readonly LinearLayout _decor;
        readonly TextView _title;
        readonly FrameLayout _content;

        #endregion

        #region Constructors

        internal Window(Context context)
        {
            _decor = new LinearLayout(context) { Orientation = Orientation.Vertical };
            _decor._window = this;
            _title = new TextView(context) { Visibility = ViewStates.Gone };
            _content = new FrameLayout(context)
            {
                LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
            };
            _decor.AddView(_title);
            _decor.AddView(_content);
            Attributes = new WindowManagerLayoutParams();
            Token = new WindowToken();
        }

        #endregion

        #region State

        /// <summary>The root view of the window: its title, then the content frame.</summary>
        public View DecorView
        {
            get { return _decor; }
        }

        /// <summary>
        /// The object given is kept as it is, so later changes to it take effect at once. Android
        /// copies it into the window's own params, and further changes apply only when it is set
        /// again.
        /// </summary>
        public WindowManagerLayoutParams Attributes { get; set; }

        internal IBinder Token { get; }

        #endregion

        #region Methods

        public void SetSoftInputMode(SoftInput mode)
        {
            Attributes.SoftInputMode = mode;
        }

        internal void SetTitle(string title)
        {
            _title.Text = title;
            _title.Visibility = string.IsNullOrEmpty(title) ? ViewStates.Gone : ViewStates.Visible;
        }

        internal void SetContent(View view)
        {
            _content.RemoveAllViews();
            if (view != null)
            {
                _content.AddView(view);
            }
        }

        internal void AddContent(View view, ViewGroup.LayoutParams @params)
        {
            if (@params != null)
            {
                view.LayoutParameters = @params;
            }
            _content.AddView(view);
        }

        #endregion

        sealed class WindowToken : Java.Lang.Object, IBinder
        {
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams()
            : base(MatchParent, MatchParent)
        {
        }

        public SoftInput SoftInputMode { get; set; }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        internal Display()
        {
        }

        public void GetSize(Point outSize)
        {
            var metrics = Android.Content.Res.Resources.Device.DisplayMetrics;
            outSize.X = metrics.WidthPixels;
            outSize.Y = metrics.HeightPixels;
        }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        internal static readonly WindowManager Instance = new WindowManager();

        public Display DefaultDisplay { get; } = new Display();
    }
}
