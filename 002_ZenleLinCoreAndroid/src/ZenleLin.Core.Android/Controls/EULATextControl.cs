/*
 * An Android text view that shows the licence agreement text, styled from StyleManager, and can be
 * shown or hidden through IsVisible.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;

namespace ZenleLin.Core.Android.Controls
{
    /// <summary>
    /// Shows the licence agreement text.
    /// </summary>
    public class EULATextControl : TextView, IEULAText
    {
        #region Constructor

        public EULATextControl()
            : base(Application.Context)
        {
            // Fills the parent's width and grows to fit the text height.
            LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // The same scaled card margin is used on all four sides.
            SetPadding(StyleManager.Instance.SizeCardMargin.Scaled(), StyleManager.Instance.SizeCardMargin.Scaled(), StyleManager.Instance.SizeCardMargin.Scaled(), StyleManager.Instance.SizeCardMargin.Scaled());
            SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
            // Text size is given in dip, so it scales with screen density.
            SetTextSize(global::Android.Util.ComplexUnitType.Dip, StyleManager.Instance.FontSizeNotes.FontSize());
        }

        #endregion

        #region Properties

        public string EULAText
        {
            get { return Text; }
            set { Text = value; }
        }

        public bool IsVisible
        {
            get { return Visibility == ViewStates.Visible; }
            // Hiding uses Gone, not Invisible, so the text frees its layout space.
            set { Visibility = value ? ViewStates.Visible : ViewStates.Gone; }
        }

        #endregion
    }
}
