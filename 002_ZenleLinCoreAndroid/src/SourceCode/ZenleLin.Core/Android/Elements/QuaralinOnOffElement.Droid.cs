/*
 * Shows a tappable row with a caption on the left and a checkbox image on the right, keeping the
 * state in _checkState and showing it by swapping the drawable. A tap flips Value, runs
 * WasCheckedCommand or WasUncheckedCommand to match the new state when that command can execute,
 * and then raises ValueChanged and IsCheckedChanged. Assigning through Value, IsChecked or
 * SetValue updates only the state and the image, with no commands run and no events raised.
 */
using Android.Widget;
using Android.Views;
using Android.App;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Services;
using System;
using Android.Content;
using Android.Graphics;
using ZenleLin.Core.Resources;
using Android.Graphics.Drawables;
using Android.Runtime;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Elements;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinOnOffElement : QuaralinElement, ZenleLin.Core.Elements.IQuaralinOnOffElement
	{
		ImageView _value;
		/// <summary>
		/// Starts false, but the ImageView has no drawable until Value is first assigned.
		/// </summary>
		bool _checkState;

		public QuaralinOnOffElement()
			: base(Application.Context)
		{
			this.Clickable = true;
			this.SetVerticalGravity(GravityFlags.CenterVertical);
			this.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.FillParent, LinearLayout.LayoutParams.WrapContent);

			_caption = new TextView(Application.Context);
			_caption.SetTextColor(StyleManager.Instance.ColorLabel.ToAndroid());
			_caption.SetTextSize(global::Android.Util.ComplexUnitType.Px, StyleManager.Instance.FontSizeLabel.FontSize());
			_caption.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent) { LeftMargin = 14.Scaled() };


			LinearLayout ll = new LinearLayout(Application.Context);
			// A width of 0 with weight 10 lets this container take the horizontal space left after
			// the caption, and right gravity pins the image to the row's end.
			ll.LayoutParameters = new LinearLayout.LayoutParams(0, 36.Scaled(), 10) { };
			ll.SetVerticalGravity(GravityFlags.CenterVertical);
			ll.SetHorizontalGravity(GravityFlags.Right);

			_value = new ImageView(Application.Context);

			this.Click += QuaralinOnOffElement_Click;
			ll.AddView(_value);
			// Must come after _value is created because it sets _value's parameters; it also
			// replaces the caption parameters set above.
			SetTextMargins(OrientationTypes.Vertical);

			this.AddView(_caption);
			this.AddView(ll);
		}

		/// <summary>
		/// The state flips first, so the commands and both events all see the new value.
		/// </summary>
		void QuaralinOnOffElement_Click(object sender, EventArgs e)
		{
			Value = !Value;

			if (Value && WasCheckedCommand != null && WasCheckedCommand.CanExecute())
				WasCheckedCommand.Execute();

			if (!Value && WasUncheckedCommand != null && WasUncheckedCommand.CanExecute())
				WasUncheckedCommand.Execute();

			if (ValueChanged != null)
				ValueChanged(this, null);

			if (IsCheckedChanged != null)
				IsCheckedChanged(this, null);
		}

    public event EventHandler<bool?> CheckStateChanged;

    public event EventHandler ValueChanged;

    void SetTextMargins(OrientationTypes orientation)
    {
      // Vertical gives the caption a fixed scaled width of 100 with 14 above and below; any other
      // orientation wraps the text with margins of 4 and 2.
      _caption.LayoutParameters = new LinearLayout.LayoutParams(orientation == OrientationTypes.Vertical ? 100.Scaled() : LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent) { TopMargin = orientation == OrientationTypes.Vertical ? 14.Scaled() : 4.Scaled(), LeftMargin = 14.Scaled(), BottomMargin = orientation == OrientationTypes.Vertical ? 14.Scaled() : 2.Scaled() };
			_value.LayoutParameters = new LinearLayout.LayoutParams(32.Scaled(), 32.Scaled()) { RightMargin = 14.Scaled() };
    }

    void _checkBox_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
    {
      Value = !Value;

      if (Value && WasCheckedCommand != null && WasCheckedCommand.CanExecute())
        WasCheckedCommand.Execute();

      if (Value && WasUncheckedCommand != null && WasUncheckedCommand.CanExecute())
        WasUncheckedCommand.Execute();

      if (ValueChanged != null)
        ValueChanged(this, null);

      if (IsCheckedChanged != null)
        IsCheckedChanged(this, null);
    }

    /// <summary>
    /// The getter never returns null, and assigning null stores false.
    /// </summary>
    public bool? IsChecked
    {
			get
			{
				return Value;
			}
			set
			{
				if (value.HasValue)
					Value = value.Value;
				else
					Value = false;
			}
    }

		/// <summary>
		/// Null maps to false, and anything else goes through Convert.ToBoolean: 0 gives false,
		/// "True" gives true, and strings other than true or false throw FormatException.
		/// </summary>
		public void SetValue(object obj)
		{
			if (obj == null)
				Value = false;
			else
				Value = Convert.ToBoolean(obj);
		}

		public object GetValue()
		{
			return Value;
		}

		public bool Value
		{
			get
			{
        return _checkState;
			}
			set
			{
        _checkState = value;
				// Keeps the stored state and the image in step on every assignment, even when the
				// value is unchanged.
				this._value.SetImageResource(value ? Resource.Drawable.CheckBoxChecked : Resource.Drawable.CheckBoxUnchecked);
			}
		}

	  public IMvxCommand WasCheckedCommand
	  {
	    get;
	    set;
	  }

	  public IMvxCommand WasUncheckedCommand
	  {
	    get;
	    set;
	  }

    public event EventHandler IsCheckedChanged;
  }
}
