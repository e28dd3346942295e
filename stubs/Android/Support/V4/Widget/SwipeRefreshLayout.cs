// Stand-in for Android.Support.V4.Widget.SwipeRefreshLayout (Xamarin.Android.Support.v4): a group whose content a
// downward swipe (Android.StandIn.Screen.SwipeDown) pulls: it starts refreshing and raises Refresh; the app sets
// Refreshing back to false when done.
using System;
using Android.Content;
using Android.Views;

namespace Android.Support.V4.Widget
{
    public class SwipeRefreshLayout : ViewGroup
    {
        internal int[] _colorScheme;

        public SwipeRefreshLayout(Context context)
            : base(context)
        {
        }

        public event EventHandler Refresh;

        public bool Refreshing { get; set; }

        public void SetColorSchemeColors(params int[] colors)
        {
            _colorScheme = colors;
        }

        internal bool Pull()
        {
            if (!Enabled || Refreshing)
            {
                return false;
            }
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
