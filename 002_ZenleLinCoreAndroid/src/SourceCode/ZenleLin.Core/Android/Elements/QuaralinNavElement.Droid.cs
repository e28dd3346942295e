/*
 * Shows a horizontal navigation row: a caption, a value text that fills the remaining width, and a
 * small arrow image, all styled from StyleManager. Tapping anywhere on the row runs TapCommand
 * when it is set and can execute. Value reads and writes the middle text, and Alignment converts
 * the value's gravity to and from AlignmentTypes.
 */
using Android.Widget;
using Android.Views;
using Android.App;
using ZenleLin.Core.Controls;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Elements;
using MvvmCross.Core.ViewModels;
using System;
using Android.Content;

namespace ZenleLin.Core.Android.Elements
{
  public class QuaralinNavElement : QuaralinElement, IQuaralinNavElement
	{
	  TextView _value;
    ImageView _navImage;
		public QuaralinNavElement()
			: base(Application.Context)
		{
      Clickable = true;
      Click += QuaralinButtonElement_Click;
      SetGravity(GravityFlags.CenterVertical);
      this.Orientation = Orientation.Horizontal;

			// _caption is not declared in this class but is created here, before SetTextMargins
			// gives it layout parameters.
			_caption = new TextView(Application.Context);
			_caption.SetTextColor(StyleManager.Instance.ColorLabel.ToAndroid());
			_caption.SetTextSize(global::Android.Util.ComplexUnitType.Px, StyleManager.Instance.FontSizeLabel.FontSize());

      _value = new TextView(Application.Context);
      _value.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
      _value.SetTextSize(global::Android.Util.ComplexUnitType.Px, StyleManager.Instance.FontSizeLabel.FontSize());

      _navImage = new ImageView(Application.Context);
      _navImage.SetImageResource(Resource.Drawable.NavArrow);
      _navImage.LayoutParameters = new ViewGroup.LayoutParams(16.Scaled(),16.Scaled());

			// The order of these AddView calls sets the left-to-right order: caption, value,
			// arrow.
			this.AddView(_caption);
      this.AddView(_value);
      this.AddView(_navImage);

      SetTextMargins(OrientationTypes.Vertical);
		}


		void SetTextMargins(OrientationTypes orientation)
		{
			// In vertical orientation the caption gets a fixed scaled width of 100; otherwise it
			// wraps its content. The value has width 0 and weight 1, so it takes whatever space
			// the caption and arrow leave.
			_caption.LayoutParameters = new LinearLayout.LayoutParams(orientation == OrientationTypes.Vertical ? 100.Scaled() : LayoutParams.WrapContent, LayoutParams.WrapContent) { TopMargin = 14.Scaled(), LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(), BottomMargin = 14.Scaled() };
      _value.LayoutParameters = new LinearLayout.LayoutParams(0, LayoutParams.WrapContent) { TopMargin = 14.Scaled(), LeftMargin = 1.Scaled(), BottomMargin = 14.Scaled(), RightMargin = StyleManager.Instance.SizeCardMargin.Scaled(), Weight = 1 };
		}

    public override bool CaptionVisible
    {
      get
      {
        return base.CaptionVisible;
      }
      set
      {
        base.CaptionVisible = value;

        // Showing or hiding the caption passes both text views and the current Alignment to
        // UpdateMargins so spacing follows the change.
        UpdateMargins(OrientationTypes.Vertical, Alignment, _caption, _value);
      }
    }

    public AlignmentTypes Alignment
    {
      get
      {
        // Right is checked before Center, and Left is returned for any gravity that matches
        // neither.
        if (_value.Gravity.HasFlag(GravityFlags.Right))
          return AlignmentTypes.Right;
        else if (_value.Gravity.HasFlag(GravityFlags.Center))
          return AlignmentTypes.Center;

        return AlignmentTypes.Left;
      }
			set
			{
        // Values other than these three cases leave the gravity unchanged.
        switch (value)
        {
          case AlignmentTypes.Left:
            _value.Gravity = GravityFlags.Left;
            break;
          case AlignmentTypes.Center:
            _value.Gravity = GravityFlags.Center;
            break;
          case AlignmentTypes.Right:
            _value.Gravity = GravityFlags.Right;
            break;
        }
			}
    }

    void QuaralinButtonElement_Click(object sender, EventArgs e)
    {
      if (TapCommand != null && TapCommand.CanExecute())
      {
        TapCommand.Execute();
      }
    }

    public IMvxCommand TapCommand
    {
      get;
      set;
    }

    public string Value
    {
      get { return _value.Text; }
      set { _value.Text = value; }
    }
  }
}
