using Android.App;
using Android.Views;
using Android.Widget;

namespace ZenleLin.Core.Android.Controls
{
    /// <summary>
    /// Base of the app's custom controls: a linear layout that can be shown or hidden.
    /// </summary>
    public class QuaralinControl : LinearLayout
    {
        #region Constructor

        public QuaralinControl()
            : base(Application.Context)
        {
        }

        #endregion

        #region Properties

        public bool IsVisible
        {
            get { return Visibility == ViewStates.Visible; }
            set { Visibility = value ? ViewStates.Visible : ViewStates.Gone; }
        }

        #endregion
    }
}
