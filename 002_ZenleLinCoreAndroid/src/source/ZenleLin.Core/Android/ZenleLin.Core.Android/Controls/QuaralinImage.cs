/*
 * A cross-platform image control built on an Android ImageView, placed inside a RelativeLayout.
 * The constructor installs RelativeLayout.LayoutParams, and every position, size and alignment
 * setter casts them back, edits them and reassigns them so the view lays out again. The image
 * comes either from a resource id looked up by name through MvvmCross or from a picture's bitmap.
 * Set the alignment properties before Width and Height, because the size setters check the current
 * alignment for Stretch.
 */
using System;
using ZenleLin.Core.Controls;
using Android.Widget;
using ZenleLin.Core.Android.Models;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Android.AppServices;
using Android.Content.Res;
using Android.Graphics;
using ZenleLin.Core.DeviceServices;
using Android.Views;

namespace ZenleLin.Core.Android.Controls
{
	public class QuaralinImage : ImageView, IQuaralinImage, IQuaralinControl
	{
		/// <summary>
		/// Built with the application context rather than an Activity, so it can be created without
		/// a screen reference.
		/// </summary>
		public QuaralinImage ()		:base (global::Android.App.Application.Context)
		{
			// The later property setters all cast LayoutParameters to this type, so it must be
			// installed here first.
			var darr = new RelativeLayout.LayoutParams (
				ViewGroup.LayoutParams.WrapContent, 
				ViewGroup.LayoutParams.WrapContent);


			darr.AlignWithParent = true;
			base.LayoutParameters = darr;

			SetScaleType (ImageView.ScaleType.FitCenter);
			// This resolves to the Clickable property declared below, so Focusable is turned off
			// along with it.
			this.Clickable = false;
			this.Focusable = false;
			this.Click += QuaralinImage_Click;

		}

		public event EventHandler Tapped;

		/// <summary>
		/// Forwards the native Click as Tapped, passing this view as sender and null event args.
		/// </summary>
		void QuaralinImage_Click (object sender, EventArgs e)
		{
			if (Tapped != null)
			{
				Tapped (this, null);			
			}
		}

		public event EventHandler TapEvent;

		private String _imageName;
		public String ImageName {
		    get{
				return _imageName;
			}
			set {
				// The name is stored even when no resource matches, and in that case the image
				// shown before stays.
				_imageName = value;

				int id =  MvvmCross.Platform.Mvx.Resolve<IResourceLookup> ().GetImageResourceId (value);

				// The lookup result is used only when it is positive; any other value leaves the
				// image unchanged.
				if (id > 0){
					this.SetImageResource (id);
				}
			}
		}

		/// <summary>
		/// Hides the base property so that clickability and focusability always change together.
		/// </summary>
		public bool Clickable
		{
			get{
				return base.Clickable;
			}
			set{
				base.Clickable = value;
				base.Focusable = value;
			}
		}

		public string ImageNameBindingProperty
		{
			get;
			set;
		}

		public string VisibilityBindingProperty
		{
			get;
			set;
		}

		public string BindingProperty
		{
			get;
			set;
		}

		public bool IsVisible
		{
			get
			{
				return this.Visibility == ViewStates.Visible;
			}
			set{
				// Gone rather than Invisible, so a hidden image takes no space in the layout.
				this.Visibility = value ? ViewStates.Visible : ViewStates.Gone;			
			}
		}

		private double _top;
		public double Top {
			get{
				return _top;
			}
			set{
				_top = value;

				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;

				// The stored value is passed through Scaled() and then truncated to int to give
				// the margin.
				darr.TopMargin = (int)_top.Scaled();

				LayoutParameters = darr;
			}
		}

		private double _left;
		public double Left {
			get{
				return _left;
			}
			set{
				_left = value;

				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;

				darr.LeftMargin = (int)_left.Scaled();

				LayoutParameters = darr;

			}
		}

		private double _height;
		public double Height {
			get{
				return _height;
			}
			set{

				// Stretch fills the parent and leaves the stored _height unchanged.
				if (_verticalAlignment == VerticalAlignment.Stretch)
				{
					var darr2 = this.LayoutParameters as RelativeLayout.LayoutParams;

					darr2.Height = ViewGroup.LayoutParams.FillParent;

					LayoutParameters = darr2;
				}
				else
				{
					// Truncates before scaling, so 12.7 is stored as 12.
					_height = (int)value;

					var darr = this.LayoutParameters as RelativeLayout.LayoutParams;

					darr.Height = _height.Scaled();

					LayoutParameters = darr;
				}

			}
		}

		private double _width;
		public double Width {
			get{
				return _width;
			}
			set{

				if (this.HorizontalAlignment == HorizontalAlignment.Stretch)
				{
					var darr2 = this.LayoutParameters as RelativeLayout.LayoutParams;

					darr2.Width = ViewGroup.LayoutParams.FillParent;

					LayoutParameters = darr2;
				}
				else
				{

					_width = (int)value;

					var darr = this.LayoutParameters as RelativeLayout.LayoutParams;


					darr.Width = _width.Scaled();

					LayoutParameters = darr;

				}

			}
		}

		private double _bottom;
		public double Bottom {
			get{
				return _bottom;
			}
			set{
				_bottom = value;

				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;

				darr.BottomMargin = (int)_bottom.Scaled();

				LayoutParameters = darr;

			}
		}

		private double _right;
		public double Right {
			get{
				return _right;
			}
			set{
				_right = value;

				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;

				darr.RightMargin = (int)_right.Scaled();

				LayoutParameters = darr;

			}
		}

		private HorizontalAlignment _horizontalAlignment;
		public HorizontalAlignment HorizontalAlignment {
			get{
				return _horizontalAlignment;
			}
			set{
				_horizontalAlignment = value;



				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;


				// AddRule does not clear rules added by earlier assignments, so they stay on the
				// params. Stretch adds no rule here.
				switch (HorizontalAlignment) {
				case HorizontalAlignment.Left:
					darr.AddRule(LayoutRules.AlignParentLeft);

					break;
				case HorizontalAlignment.Right:
					darr.AddRule (LayoutRules.AlignParentRight);
					break;
				case HorizontalAlignment.Center:
					darr.AddRule (LayoutRules.CenterHorizontal);
					break;
				default:
					break;
				}


				darr.AlignWithParent = true;
				this.LayoutParameters = darr;



			}
		}

		private VerticalAlignment _verticalAlignment;
		public VerticalAlignment VerticalAlignment {
			get{
				return _verticalAlignment;

			}
			set{
				_verticalAlignment = value;



				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;


				switch (VerticalAlignment) {
				case VerticalAlignment.Top:
					darr.AddRule(LayoutRules.AlignParentTop);

					break;
				case VerticalAlignment.Center:
					darr.AddRule (LayoutRules.CenterVertical);
					break;
				case VerticalAlignment.Bottom:
					darr.AddRule (LayoutRules.AlignParentBottom);
					break;
				default:
					break;
				}


				darr.AlignWithParent = true;
				this.LayoutParameters = darr;

			}
		}

		public object Tag {
			get;
			set;
		}

        public object ItemData
        {
            get;
            set;
        }

		private IQuaralinPicture _picture;
		public IQuaralinPicture Picture {
			get{
				return _picture;
			}
			set{
				_picture = value;
				// The cast expects a QuaralinPicture; GetBitmap supplies the bitmap shown.
				var darr = value as QuaralinPicture;

				base.SetImageBitmap (darr.GetBitmap ());
			}
		}


	}
}
