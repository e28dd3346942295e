/*
 * A single bottom tab bar entry: a vertical LinearLayout holding an inner outline layout that
 * stacks an icon above a caption, with a badge circle and its text painted over the children after
 * they draw. Selection swaps the outline's background between a filled, stroked rounded drawable
 * and a transparent one. Disabling forces the transparent one and recolours the icon and caption
 * whatever Selected says. Taps run TabSelectedCommand only while the item is enabled and only if
 * the command can execute. Image names become resource ids through an IResourceLookup resolved
 * from Mvx.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Elements;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using ZenleLin.Core.Android.AppServices;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinBottomTabBarItem : LinearLayout, IQuaralinBottomTabBarItem
	{
		ImageView _imageView;
		TextView _caption;
        LinearLayout _selectedOutline;

        GradientDrawable _selectedBG;
		GradientDrawable _deselectedBG;

		/// <summary>
		/// Badge paints are created once and reused on every draw; default(PaintFlags) sets no
		/// flags such as anti-aliasing.
		/// </summary>
		Paint _badgeBGPaint = new Paint(default(PaintFlags));
		Paint _badgeFGPaint = new Paint(default(PaintFlags));

        string _image;
		string _badge;
        bool _selected;

        public QuaralinBottomTabBarItem() : base(Application.Context)
		{
            this.SetHorizontalGravity(GravityFlags.CenterHorizontal);
            this.Orientation = global::Android.Widget.Orientation.Vertical;

			_badgeBGPaint.Color = global::Android.Graphics.Color.Red;
			_badgeFGPaint.Color = global::Android.Graphics.Color.White;
			// TextSize is in raw pixels and is not passed through Scaled, unlike the badge circle
			// geometry in DispatchDraw.
			_badgeFGPaint.TextSize = 14;

            _selectedOutline = new LinearLayout (Application.Context);
            _selectedOutline.Orientation = global::Android.Widget.Orientation.Vertical;
            // The outline fills the item less a scaled 4-unit margin on every side, so the
            // selected background sits inset from the tab's edges.
            _selectedOutline.LayoutParameters = new LinearLayout.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent) {
                LeftMargin = 4.Scaled(),
				RightMargin = 4.Scaled(),
				TopMargin = 4.Scaled(),
				BottomMargin = 4.Scaled()
			};

            _imageView = new ImageView (Application.Context);
            _imageView.LayoutParameters = new global::Android.Widget.LinearLayout.LayoutParams(30.Scaled(), 30.Scaled()) {
                TopMargin = 4.Scaled()
            };

			// Both gradient stops use the same colour, so the fill is solid while the drawable
			// still carries the corner radius and stroke set below.
			_selectedBG = new GradientDrawable (GradientDrawable.Orientation.TopBottom, new int [] { StyleManager.Instance.ColorTabActiveBackground.ToAndroid(), StyleManager.Instance.ColorTabActiveBackground.ToAndroid() });
            _selectedBG.SetCornerRadius (StyleManager.Instance.CornerRadius.Scaled());
			_selectedBG.SetStroke (1.Scaled(), StyleManager.Instance.ColorBorder.ToAndroid ());

            // A transparent fill with a zero-width stroke makes the deselected state draw nothing
            // while keeping the same corner radius.
            _deselectedBG = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int [] {global::Android.Graphics.Color.Transparent, global::Android.Graphics.Color.Transparent});
			_deselectedBG.SetCornerRadius (StyleManager.Instance.CornerRadius.Scaled());
			_deselectedBG.SetStroke (0, global::Android.Graphics.Color.Transparent);

			_selectedOutline.Background = _deselectedBG;

            _selectedOutline.SetHorizontalGravity(GravityFlags.Center);

			_caption = new TextView (Application.Context);
			_caption.LayoutParameters = new ViewGroup.MarginLayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
			_caption.SetTextColor(StyleManager.Instance.ColorTabIconEnabled.ToAndroid());
			_caption.SetTextSize(global::Android.Util.ComplexUnitType.Sp, (StyleManager.AppFonts.Medium.FontSize()));

			// Zero width with weight 1 lets items share a horizontal parent's width equally.
			this.LayoutParameters = new LayoutParams (0, LayoutParams.MatchParent) {
				Weight = 1f
			};

            _selectedOutline.AddView(_imageView);
            _selectedOutline.AddView(_caption);

			AddView(_selectedOutline);
			// Enabled is set before Selected, so Enabled's setter applies colours and picks the
			// background from the still-false _selected, and Selected then assigns the deselected
			// background again.
			Enabled = true;
            Selected = false;

			Clickable = true;
			Click += QuaralinBottomTabBarItem_Click;

            // Clears the will-not-draw flag a ViewGroup has by default, so this view is treated as
            // drawing its own content, here the badge.
            this.SetWillNotDraw (false);
        }

        /// <summary>
        /// Clicks are ignored while disabled, and a null command or one whose CanExecute returns
        /// false does nothing.
        /// </summary>
        void QuaralinBottomTabBarItem_Click(object sender, EventArgs e)
		{
			if (Enabled)
			{
				if (TabSelectedCommand != null && TabSelectedCommand.CanExecute())
				{
					TabSelectedCommand.Execute();
				}
			}
		}

        #region IQuaralinBottomTabBarItem implementation

        public IMvxCommand TabSelectedCommand { get; set; }

		public string Image 
		{
			get { return _image; }
			set
			{
				_image = value;
				// The lookup is resolved on each assignment, and the icon is tinted with the
				// enabled colour even if the item is currently disabled.
				var imageResId = Mvx.Resolve<IResourceLookup>().GetImageResourceId(value);

                _imageView.SetColorFilter(StyleManager.Instance.ColorTabIconEnabled.ToAndroid());
                _imageView.SetImageResource(imageResId);
			}
		}

		public string Name
		{
			get
			{
				return _caption.Text;
			}
			set
			{
				_caption.Text = value;
			}
		}

		public bool IsVisible { get; set; }

		public string Badge 
		{
			get { return _badge; }
			set 
			{ 
				_badge = value;
				// Invalidate requests a redraw so DispatchDraw paints the new badge, or none if it
				// is null or empty.
				Invalidate();
			}
		}

		public bool Selected
		{
			get { return _selected;}
            set 
            { 
                _selected = value;
                // Only the outline background changes here; icon and caption colours are left to
                // the Enabled setter.
                _selectedOutline.Background = value ? _selectedBG : _deselectedBG;
            }
        }

        public override bool Enabled {
            get {
                return base.Enabled;
            }
            set {
                base.Enabled = value;

				// Re-enabling restores the background that matches Selected, undoing the forced
				// deselected background of the disabled branch.
				if (value)
				{
                    _imageView.SetColorFilter(StyleManager.Instance.ColorTabIconEnabled.ToAndroid());
					_caption.SetTextColor(StyleManager.Instance.ColorTabIconEnabled.ToAndroid());
                    _selectedOutline.Background = Selected ? _selectedBG : _deselectedBG;
                }
                else
                {
                    _imageView.SetColorFilter(StyleManager.Instance.ColorTabIconDisabled.ToAndroid());
                    _caption.SetTextColor(StyleManager.Instance.ColorTabIconDisabled.ToAndroid());
                    _selectedOutline.Background = _deselectedBG;
                }
            }
        }

		#endregion

		/// <summary>
		/// The badge is drawn after base.DispatchDraw so it sits above the icon and caption.
		/// </summary>
		protected override void DispatchDraw (global::Android.Graphics.Canvas canvas)
		{
			base.DispatchDraw (canvas);

			if (!string.IsNullOrEmpty(Badge))
			{
				// The text start moves left for longer badges: "3" starts 28 scaled units from the
				// right edge, "12" starts 30, around a circle centred 25 units in.
				var textOffset = Badge.Length == 1 ? 28 : 30;

				// The circle centre is 25 scaled units in from the right edge and 18 down with
				// radius 11, and the text baseline is 21 down.
				canvas.DrawCircle (canvas.Width - 25.Scaled(), 18.Scaled(), 11.Scaled(), _badgeBGPaint);
				canvas.DrawText(Badge, canvas.Width - textOffset.Scaled(), 21.Scaled(), _badgeFGPaint);
			}
		}


		public void SetValue(string propertyName, object value)
		{

		}
	}

}
