/*
 * Provides the common base view for form elements: a full-width card with side and bottom margins,
 * a white rounded background and a thin border, centred vertically. Caption, visibility and the
 * other flags are held in fields behind virtual properties that subclasses may override. Only
 * IsVisible changes the view itself.
 */
using Android.Content;
using Android.Widget;
using ZenleLin.Core.AppServices;
using Android.Graphics.Drawables;
using ZenleLin.Core.Elements;

namespace ZenleLin.Core.Android.Elements
{
    public class Element : ZenleLin.Core.Android.Controls.QuaralinLinearLayout, IQuaralinElement
    {
        /// <summary>
        /// Stays null unless a subclass creates it; Caption reads and writes through it.
        /// </summary>
        protected global::Android.Widget.TextView _caption;

        private bool _shouldWrap;
        private bool _captionVisible = true;
        private bool _isEnabled = true;
        private bool _isVisible = true;

        public Element(Context context)
            : base(context)
        {                        
            // -1 and -2 are Android's MatchParent and WrapContent, so the card spans its parent's
            // width and is as tall as its content.
            this.LayoutParameters = new LinearLayout.LayoutParams(-1, -2)
                {
                    LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(),
                    BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled()
                };
            // A two-stop gradient of the same white gives a plain white fill that can still carry
            // the corner radius and a border stroke.
            var gd = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { global::Android.Graphics.Color.White, global::Android.Graphics.Color.White });
            gd.SetCornerRadius(StyleManager.Instance.CornerRadius.Scaled());
            gd.SetStroke(1.Scaled(), StyleManager.Instance.ColorBorder.ToAndroid());
            this.Background = gd;

            this.SetVerticalGravity(global::Android.Views.GravityFlags.CenterVertical);

            AddSeperator = true;
        }

        public string Caption
        {
            // Returns empty rather than null when no caption view exists, and in that case the
            // setter drops the value.
            get { return (_caption == null) ? string.Empty : _caption.Text; }
            set
            {
                if (_caption != null)
                {
                    _caption.Text = value;
                }
            }
        }

        public virtual bool CaptionVisible
        {
            get { return _captionVisible; }
            set
            {
                _captionVisible = value;
            }
        }

        public virtual bool ShouldWrap
        {
            get { return _shouldWrap; }
            set
            {
                _shouldWrap = value;
            }
        }

        public virtual bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
            }
        }

        public virtual bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                // Gone, not Invisible, so a hidden element also gives up its space in the layout.
                this.Visibility = value ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
            }
        }

        public bool IsButton
        {
            get;
            set;
        }
    }
}
