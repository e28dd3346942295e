/*
 * An Android navigation-bar button built as a vertical LinearLayout holding a text caption, a
 * tinted image, or an icon-font glyph. Each child is drawn in the style manager's nav-bar content
 * color. Four constructors decide which child view exists. All of them except the one taking an
 * Action route clicks through QuaralinTopNavButton_Click, which runs TapCommand only when
 * IsEnabled allows it. After construction, the interface properties read or change the child
 * views, so Caption and ImageName only affect a child that the chosen constructor actually
 * created.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.Elements;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Android.AppServices;

namespace ZenleLin.Core.Android.Elements
{
    public class QuaralinTopNavButton : LinearLayout, IQuaralinTopNavButton
    {
        /// <summary>
        /// Holds the last name given through ImageName. The constructor does not store its
        /// imageName argument here, so ImageName reads null until it is set.
        /// </summary>
        string _imageName;
        TextView _navCaption;
        ImageView _imageView;
        IMvxCommand _tapCommand;

        /// <summary>
        /// Starts true, so a new button runs its TapCommand without further setup. It gates only
        /// the command path, not the view's own Android enabled state.
        /// </summary>
        bool _isEnabled = true;
			
        /// <summary>
        /// Caption takes precedence over the image. When both caption and imageName are non-empty,
        /// only the text view is created. When both are empty, the button has no child and shows
        /// nothing, but it still handles clicks.
        /// </summary>
        public QuaralinTopNavButton(string caption, string imageName) : base(global::Android.App.Application.Context)
        {
            this.Orientation = global::Android.Widget.Orientation.Vertical;
			this.LayoutParameters = new LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
			this.SetVerticalGravity (GravityFlags.CenterVertical);
			this.SetHorizontalGravity (GravityFlags.CenterHorizontal);

            if (!string.IsNullOrEmpty(caption))
            {
				_navCaption = new TextView (Application.Context);
				_navCaption.SetTextColor (StyleManager.Instance.ColorNavBarContent.ToAndroid ());
				_navCaption.SetPadding (12.Scaled (), 0, 12.Scaled (), 0);
				_navCaption.Typeface = Typeface.DefaultBold;
				_navCaption.Gravity = GravityFlags.Center;
				_navCaption.LayoutParameters = new ViewGroup.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
				_navCaption.SetSingleLine (true);
				_navCaption.SetTextSize (global::Android.Util.ComplexUnitType.Sp, StyleManager.AppFonts.Small.FontSize ());
				_navCaption.Text = caption;

                this.AddView(_navCaption);
            }
            else if (!string.IsNullOrEmpty(imageName))
            {
				_imageView = new ImageView (Application.Context);
                _imageView.SetScaleType(ImageView.ScaleType.FitCenter);
				_imageView.LayoutParameters = new ViewGroup.LayoutParams (24.Scaled(), 24.Scaled());

				// Maps the image name to an Android drawable id through the IResourceLookup
				// service resolved from MvvmCross. That service must be registered before this
				// branch runs.
				var imageResId = Mvx.Resolve<IResourceLookup>().GetImageResourceId(imageName);

                _imageView.SetImageResource(imageResId);
                // Tints the drawable with the nav-bar content color so the image matches the
                // caption color used by the text variants.
                _imageView.SetColorFilter(StyleManager.Instance.ColorNavBarContent.ToAndroid());

                this.AddView(_imageView);
            }

			Click += QuaralinTopNavButton_Click;
		}

        /// <summary>
        /// Icon-font variant sized as a fixed square of 56 scaled units with Heading text size. Its
        /// padding values are passed as-is, without Scaled().
        /// </summary>
        public QuaralinTopNavButton (string iconText) : base (global::Android.App.Application.Context)
		{
			this.Orientation = global::Android.Widget.Orientation.Vertical;
			this.LayoutParameters = new LayoutParams (56.Scaled (), 56.Scaled ());
			this.SetVerticalGravity (GravityFlags.CenterVertical);
			this.SetHorizontalGravity (GravityFlags.CenterHorizontal);

			_navCaption = new TextView (Application.Context);
			_navCaption.SetTextColor (StyleManager.Instance.ColorNavBarContent.ToAndroid ());
			_navCaption.SetPadding (10, 0, 10, 10);
			_navCaption.Typeface = FontManager.IconFont ();
			_navCaption.Gravity = GravityFlags.Center;
			_navCaption.LayoutParameters = new ViewGroup.LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
			_navCaption.SetTextSize (global::Android.Util.ComplexUnitType.Sp, StyleManager.AppFonts.Heading.FontSize ());
			_navCaption.Text = iconText;

			this.AddView (_navCaption);

			Click += QuaralinTopNavButton_Click;
		}

        /// <summary>
        /// Clicks here call action directly, so IsEnabled and TapCommand have no effect on what
        /// this button does when tapped.
        /// </summary>
        public QuaralinTopNavButton(string iconText, Action action) : base(global::Android.App.Application.Context)
        {
			this.Orientation = global::Android.Widget.Orientation.Vertical;
			this.LayoutParameters = new LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
			this.SetVerticalGravity (GravityFlags.CenterVertical);
			this.SetHorizontalGravity (GravityFlags.CenterHorizontal);

			_navCaption = new TextView (Application.Context);
			_navCaption.SetTextColor (StyleManager.Instance.ColorNavBarContent.ToAndroid ());
			_navCaption.SetPadding (0, 0, 0, 0);
			_navCaption.Typeface = FontManager.IconFont ();
			_navCaption.Gravity = GravityFlags.Center;
			_navCaption.LayoutParameters = new ViewGroup.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			_navCaption.SetTextSize (global::Android.Util.ComplexUnitType.Sp, StyleManager.AppFonts.Small.FontSize ());
			_navCaption.Text = iconText;

			this.AddView (_navCaption);

			Click += (object sender, EventArgs e) => {
				action();
			};
        }

		/// <summary>
		/// Shows the style manager's NavIcon glyph in the icon font at XXSmall size. Its behavior
		/// comes from a TapCommand assigned afterwards.
		/// </summary>
		public QuaralinTopNavButton() : base(global::Android.App.Application.Context)
		{
			this.Orientation = global::Android.Widget.Orientation.Vertical;
			this.LayoutParameters = new LayoutParams (LayoutParams.MatchParent, LayoutParams.MatchParent);
			this.SetVerticalGravity (GravityFlags.CenterVertical);
			this.SetHorizontalGravity (GravityFlags.CenterHorizontal);

			_navCaption = new TextView (Application.Context);
			_navCaption.SetTextColor (StyleManager.Instance.ColorNavBarContent.ToAndroid ());
			_navCaption.SetPadding (0, 0, 0, 0);
			_navCaption.Typeface = FontManager.IconFont ();
			_navCaption.Gravity = GravityFlags.Center;
			_navCaption.LayoutParameters = new ViewGroup.LayoutParams (LayoutParams.MatchParent, LayoutParams.WrapContent);
			_navCaption.SetTextSize (global::Android.Util.ComplexUnitType.Sp, StyleManager.AppFonts.XXSmall.FontSize ());
			_navCaption.Text = StyleManager.Instance.NavIcon;

			this.AddView (_navCaption);

			Click += QuaralinTopNavButton_Click;
		}

        void QuaralinTopNavButton_Click(object sender, EventArgs e)
        {
            // All three checks must pass. A disabled button, a null command, or CanExecute
            // returning false each turn the tap into a no-op.
            if (IsEnabled && TapCommand != null && TapCommand.CanExecute())
            {
                TapCommand.Execute();
            }
        }

        #region IQuaralinTopNavButton implementation

        public IMvxCommand TapCommand
        {
            get { return _tapCommand; }
            set { _tapCommand = value; }
        }

        public string Caption
        {
            // Only the image variant and the variant with neither caption nor image lack
            // _navCaption. For those, Caption reads null and assignments are ignored.
            get { return _navCaption != null ? _navCaption.Text : null; }
            set { if (_navCaption != null) _navCaption.Text = value; }
        }

        public string ImageName
        {
            get { return _imageName; }
			set
			{
				_imageName = value;
				// The resource lookup runs on every set, even when there is no image view. The new
				// drawable is shown only on buttons built through the image branch of the first
				// constructor.
				var imageResId = Mvx.Resolve<IResourceLookup>().GetImageResourceId(_imageName);
				if (_imageView != null)
					_imageView.SetImageResource(imageResId);
			}
        }

        public bool IsVisible
        {
            get
            {
                return this.Visibility == global::Android.Views.ViewStates.Visible;
            }
            set
            {
                // Hiding uses Gone rather than Invisible, so a hidden button gives up its layout
                // space. The getter reports true only for Visible.
                this.Visibility = value ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
            }
        }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        #endregion

        public void SetValue(string propertyName, object value)
        {

        }
    }
}
