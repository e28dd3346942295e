/*
 * Builds a tappable button row that shows either one full-width button or two half-width buttons
 * side by side, each running its own MvvmCross command. The constructor creates two inner
 * horizontal layouts, each holding a caption, and adds them to this element. The second one starts
 * hidden. Taps on the element or on the first layout go through one handler to TapCommand, and
 * taps on the second layout go to ButtonTwoTapCommand. Setting HasTwoButtons reveals the second
 * layout and re-lays out both halves, while Enabled switches clickability on all three views
 * together.
 */
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.AppServices;
using Android.Widget;
using Android.Graphics;
using ZenleLin.Core.Elements;
using Android.Graphics.Drawables;
using Color = Android.Graphics.Color;

namespace ZenleLin.Core.Android.Elements
{
    public class QuaralinButtonElement : QuaralinElement, IQuaralinButtonElement
    {
        /// <summary>
        /// Primary tap area that holds _caption; it spans the full row width with the style's row
        /// height until HasTwoButtons changes its layout.
        /// </summary>
        LinearLayout _buttonView;

        /// <summary>
        /// Second tap area with its own caption, created up front but kept Gone so it takes no
        /// space until HasTwoButtons is set true.
        /// </summary>
        LinearLayout _buttonView2;
        TextView _caption2;

        public QuaralinButtonElement()
			: base(global::Android.App.Application.Context)
		{
            IsButton = true;
            Clickable = true;
            // Both the element and _buttonView subscribe to the same handler, so a tap on either
            // one runs TapCommand.
            this.Click += QuaralinButtonElement_Click;

            _buttonView = new LinearLayout(global::Android.App.Application.Context);
            _buttonView.Clickable = true;
            _buttonView.Click += QuaralinButtonElement_Click;

            _buttonView.SetGravity(global::Android.Views.GravityFlags.Center);
            _buttonView.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, StyleManager.Instance.SizeLineRowHeight.Scaled());

			Orientation = global::Android.Widget.Orientation.Horizontal;

            _buttonView2 = new LinearLayout(global::Android.App.Application.Context);
            _buttonView2.Clickable = true;
            _buttonView2.Click += _buttonView2_Click;

            _buttonView2.SetGravity(global::Android.Views.GravityFlags.Center);
            // A width of 0 with weight 0.5 makes this view share the row's horizontal space with
            // the first button once it becomes visible.
            _buttonView2.LayoutParameters = new LinearLayout.LayoutParams(0, LinearLayout.LayoutParams.WrapContent, 0.5f);
            _buttonView2.Visibility = global::Android.Views.ViewStates.Gone;
            
            _caption = new TextView(global::Android.App.Application.Context);
			_caption.SetPadding(10.Scaled(), 0, 0, 0);
			_caption.SetTextColor(StyleManager.Instance.ColorButtonForeground.ToAndroid());
			_caption.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
            _caption.SetTextSize(global::Android.Util.ComplexUnitType.Sp, StyleManager.Instance.FontSizeButton.FontSize());
            _caption.SetTextColor(Color.White);

            _caption2 = new TextView(global::Android.App.Application.Context);
            _caption2.SetPadding(10.Scaled(), 0, 0, 0);
            _caption2.SetTextColor(StyleManager.Instance.ColorButtonForeground.ToAndroid());
            _caption2.LayoutParameters = new LinearLayout.LayoutParams(-2, -2);
            _caption2.SetTextSize(global::Android.Util.ComplexUnitType.Sp, StyleManager.Instance.FontSizeButton.FontSize());
            _caption2.SetTextColor(Color.White);

			// Both gradient stops use the same tint, so the result is a flat fill with rounded
			// corners and a 1-unit scaled border.
			var gd = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { StyleManager.Instance.ColorTint.ToAndroid(), StyleManager.Instance.ColorTint.ToAndroid() });
            gd.SetCornerRadius(StyleManager.Instance.CornerRadius.Scaled());
            gd.SetStroke(1.Scaled(), StyleManager.Instance.ColorBorder.ToAndroid());
            _buttonView.Background = gd;
            // A transparent outer background lets only the rounded inner button shapes show.
            this.SetBackgroundColor(global::Android.Graphics.Color.Transparent);
            _buttonView.AddView(_caption);

            _buttonView2.AddView(_caption2);

            // The order of the added views sets the horizontal order, so the primary button is on
            // the left and the second is on the right.
            this.AddView(_buttonView);
            this.AddView(_buttonView2);
        }

        void _buttonView2_Click(object sender, System.EventArgs e)
        {
            // The command runs only if it is assigned and CanExecute returns true, so an unset or
            // blocked command makes the tap do nothing.
            if (ButtonTwoTapCommand != null && ButtonTwoTapCommand.CanExecute())
                ButtonTwoTapCommand.Execute();
        }

        private void QuaralinButtonElement_Click(object sender, System.EventArgs e)
        {
            if (TapCommand != null && TapCommand.CanExecute())
                TapCommand.Execute();
        }

        public bool Enabled
        {
            get { return Clickable; }
            // Enabled is read only from the element's own Clickable flag, but setting it updates
            // both inner layouts too, so disabling it stops taps on every part.
            set { Clickable = value; _buttonView.Clickable = value; _buttonView2.Clickable = value; }
        }

        public IMvxCommand TapCommand
        {
            get;
            set;
        }

        public IMvxCommand ButtonTwoTapCommand
        {
            get;
            set;
        }

        public string ButtonTwoCaption
        {
            get
            {
                return _caption2.Text;
            }
            set
            {
                _caption2.Text = value;
            }
        }

        /// <summary>
        /// This field backs the getter, while the visible state comes from the visibility assigned
        /// in the setter.
        /// </summary>
        bool _hasTwoButtons;

        public bool HasTwoButtons
        {
            get
            {
                return _hasTwoButtons;
            }
            set
            {
                _hasTwoButtons = value;

                _buttonView2.Visibility = value ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;

                // Each half gets width 0 and weight 0.5 with a 2-unit scaled inner margin, and
                // resource drawables replace the gradient. For example, on a 1000 px row where
                // 2.Scaled() is 4 px, each half gets (1000 − 8) / 2 = 496 px.
                if (value)
                {
                    _buttonView.Background = global::Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.LeftButtonBackground);
                    _buttonView.LayoutParameters = new LinearLayout.LayoutParams(0, StyleManager.Instance.SizeLineRowHeight.Scaled(), 0.5f)
                    {
                        RightMargin = 2.Scaled()
                    };

                    _buttonView2.Background = global::Android.App.Application.Context.Resources.GetDrawable(Resource.Drawable.RightButtonBackground);
                    _buttonView2.LayoutParameters = new LinearLayout.LayoutParams(0, StyleManager.Instance.SizeLineRowHeight.Scaled(), 0.5f)
                    {
                        LeftMargin = 2.Scaled()
                    };
                }
            }
        }
    }
}
