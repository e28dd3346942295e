// Stand-in for Android.Content.Context and Android.Content.FileCreationMode (Mono.Android): resources, system services
// (layout inflater, input method manager, connectivity, print), shared preferences and starting activities.
using Android.App;
using Android.Content.Res;
using Android.Net;
using Android.StandIn;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        #region Constants

        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string PrintService = "print";

        #endregion

        #region Fields

        ContentResolver _contentResolver;

        #endregion

        #region State

        public Resources Resources
        {
            get { return Resources.Device; }
        }

        public ContentResolver ContentResolver
        {
            get { return _contentResolver ?? (_contentResolver = new ContentResolver()); }
        }

        #endregion

        #region Services

        public Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case LayoutInflaterService:
                    return new LayoutInflater(this);
                case InputMethodService:
                    return InputMethodManager.Instance;
                case ConnectivityService:
                    return ConnectivityManager.Instance;
                case PrintService:
                    return Android.Print.PrintManager.Instance;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The mode argument is ignored here; every call opens the same store for the name.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Open(name);
        }

        /// <summary>
        /// Unlike Android, which refuses to start an activity from a non-activity context without
        /// the NewTask flag, this stub checks no flags.
        /// </summary>
        public virtual void StartActivity(Intent intent)
        {
            Screen.Start(intent, this as Activity, -1);
        }

        #endregion
    }

    public enum FileCreationMode
    {
        Private = 0
    }
}
