/*
 * Builds an abstract tappable row that shows a caption, a value label and a navigation arrow,
 * added to the element in that order. A tap anywhere on the row calls PickerTapped, which each
 * subclass implements. Subclasses write their text through ValueTextView and call FireValueChanged
 * to raise ValueChanged.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;
using ZenleLin.Core.Elements;
using Android.Views;
using ZenleLin.Core.AppServices;

using Android.App;

namespace ZenleLin.Core.Android.Elements
{
	public abstract class QuaralinPickerBase : QuaralinElement
	{
		ImageView _navImage;
		TextView _value;

		protected abstract void PickerTapped ();

		public QuaralinPickerBase():base(Application.Context)
		{
            // Making the element clickable and hooking Click means a tap on any part of the row
            // reaches PickerTapped.
            Clickable = true;
            Click += QuaralinButtonElement_Click;

            _caption = new TextView(Application.Context);
            _caption.SetTextColor(StyleManager.Instance.ColorLabel.ToAndroid());
            _caption.SetTextSize(ComplexUnitType.Dip,StyleManager.Instance.FontSizeLabel.FontSize());

            _value = new TextView(Application.Context);
            _value.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
            _value.SetTextSize(ComplexUnitType.Dip,StyleManager.Instance.FontSizeLabel.FontSize());

            _navImage = new ImageView(Application.Context);
            _navImage.SetImageResource(Resource.Drawable.NavArrow);
			(_navImage as View).LayoutParameters = new ViewGroup.LayoutParams (24.Scaled(), 24.Scaled());
            
            // Layout parameters for both labels are set here, before the views are added, and the
            // arrow gets a fixed 24 by 24 scaled size.
            SetTextMargins(OrientationTypes.Horizontal);

            this.AddView(_caption);
            this.AddView(_value);
            this.AddView(_navImage);

		}

		public event EventHandler ValueChanged;

		/// <summary>
		/// Horizontal gives the caption a fixed 100 scaled width with 14 top and bottom margins;
		/// any other orientation wraps the caption with 4 and 2. The value label has width 0 and
		/// weight 1, so it takes the width the other children leave.
		/// </summary>
		void SetTextMargins(OrientationTypes orientation)
		{
			(_caption as View).LayoutParameters = new LinearLayout.LayoutParams (
				orientation == OrientationTypes.Horizontal?100.Scaled():ViewGroup.LayoutParams.WrapContent,
				ViewGroup.LayoutParams.WrapContent)
			{
				TopMargin = orientation == OrientationTypes.Horizontal?14.Scaled():4.Scaled(),
				LeftMargin = 14.Scaled(),
				BottomMargin = orientation == OrientationTypes.Horizontal?14.Scaled():2.Scaled()
			};

			(_value as View).LayoutParameters = new LinearLayout.LayoutParams(
				0,
				ViewGroup.LayoutParams.WrapContent)
			{
				TopMargin = 14.Scaled (),
				LeftMargin = 1.Scaled (),
				BottomMargin = 14.Scaled (),
				RightMargin = 14.Scaled (),
				Weight = 1
			};
		}


		public new AlignmentTypes Alignment
		{
			get {
				// Right is tested first. The masked comparison then gives Center for Center
				// gravity, because Center includes the CenterHorizontal bits; anything else reads
				// as Left.
				if(_value.Gravity.HasFlag(GravityFlags.Right))
				{
					return AlignmentTypes.Right;
				}

				if((_value.Gravity & GravityFlags.HorizontalGravityMask) == GravityFlags.CenterHorizontal)
				{
					return AlignmentTypes.Center;
				}

				return AlignmentTypes.Left;
			}
			set {
				switch (value) {
				case AlignmentTypes.Left:
					_value.Gravity = GravityFlags.Left;
					break;
				case AlignmentTypes.Center:
					_value.Gravity = GravityFlags.Center;
					break;
				case AlignmentTypes.Right:
					_value.Gravity = GravityFlags.Right;
					break;
				// Any other value leaves the current gravity unchanged.
				default:
					break;
				}
			}
		}

		protected TextView ValueTextView
		{
			get { return _value; }
		}

		private void QuaralinButtonElement_Click(object sender, EventArgs e)
		{
			PickerTapped ();
		}

		protected void FireValueChanged()
		{
			// With no subscribers the event is null, so the call does nothing.
			if (ValueChanged != null) {
				ValueChanged (this, EventArgs.Empty);
			}
		}
	}
}
