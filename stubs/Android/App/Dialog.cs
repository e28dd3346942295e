// Stand-in for Android.App.Dialog (Mono.Android): a window over an activity. Show creates it once (OnCreate), then
// lists it in Android.StandIn.Screen.Dialogs; Hide and Dismiss take it off. What it shows is its Window.DecorView:
// the title (SetTitle) above the content (SetContentView). The back key cancels a cancelable dialog.
using Android.Content;
using Android.OS;
using Android.StandIn;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object
    {
        #region Fields

        readonly Context _context;
        Window _window;
        bool _created;

        #endregion

        #region Constructors

        public Dialog(Context context)
        {
            _context = context;
            IsCancelable = true;
        }

        public Dialog(Context context, int themeResId)
            : this(context)
        {
        }

        #endregion

        #region State

        public Context Context
        {
            get { return _context; }
        }

        public Window Window
        {
            get { return _window ?? (_window = new Window(_context)); }
        }

        public bool IsShowing { get; private set; }

        internal bool IsCancelable { get; private set; }

        /// <summary>The activity whose window the dialog covers, or null for the application context.</summary>
        internal Activity OwnerActivity
        {
            get { return _context as Activity; }
        }

        #endregion

        #region Methods

        public virtual void Show()
        {
            if (!_created)
            {
                _created = true;
                OnCreate(null);
            }
            IsShowing = true;
            Screen.AddDialog(this);
        }

        public virtual void Hide()
        {
            IsShowing = false;
            Screen.RemoveDialog(this);
        }

        public virtual void Dismiss()
        {
            Hide();
        }

        public void Cancel()
        {
            Dismiss();
        }

        public void SetCancelable(bool flag)
        {
            IsCancelable = flag;
        }

        public void SetTitle(string title)
        {
            Window.SetTitle(title);
        }

        public void SetContentView(View view)
        {
            Window.SetContent(view);
        }

        public void CloseOptionsMenu()
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        #endregion
    }
}
