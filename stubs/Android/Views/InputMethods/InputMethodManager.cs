// Stand-in for Android.Views.InputMethods (Mono.Android): the soft keyboard (only whether it is shown) and the IME
// constants, with Android's values.
using Android.OS;

namespace Android.Views.InputMethods
{
    public class InputMethodManager : Java.Lang.Object
    {
        internal static readonly InputMethodManager Instance = new InputMethodManager();

        bool _shown;

        InputMethodManager()
        {
        }

        /// <summary>Hides the keyboard; true when it was shown.</summary>
        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var wasShown = _shown;
            _shown = false;
            return wasShown;
        }

        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags)
        {
            _shown = !_shown;
        }
    }

    public enum HideSoftInputFlags
    {
        None = 0
    }

    public enum ShowFlags
    {
        Forced = 2
    }

    public enum ImeAction
    {
        None = 1,
        Search = 3,
        Next = 5,
        Done = 6
    }
}
