/*
 * Builds a list row that shows one centred caption text, styled with the shared StyleManager's
 * button font size and foreground colour. The constructor creates and adds the text view, and the
 * Caption property reads and writes that view's text directly. Row height comes from the style's
 * line row height, scaled in the same way as the base row's height.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Rows;
using ZenleLin.Core.Rows.Common;
using ZenleLin.Models;

namespace ZenleLin.Core.Android.Rows
{
    public class ButtonRow <T> : QuaralinListRow<T>, IButtonRow<T>
        where T : class, IQuaralinModelBase,new()
	{
		private TextView _textCaption;

		public ButtonRow()
		{
			// The base constructor runs first and sets full-size layout; this replaces it with
			// full width and a fixed scaled height of 60.
			LayoutParameters = new ViewGroup.LayoutParams(
                LayoutParams.MatchParent, StyleManagerExtensions.Scaled(60));

            _textCaption = new TextView(global::Android.App.Application.Context);
			_textCaption.LayoutParameters =
                new ViewGroup.LayoutParams(-1, StyleManagerExtensions.Scaled(60));
            _textCaption.SetTextSize(global::Android.Util.ComplexUnitType.Dip , StyleManager.Instance.FontSizeButton.FontSize());
			_textCaption.SetTextColor(StyleManager.Instance.ColorButtonForeground.ToAndroid());
			_textCaption.Gravity = GravityFlags.Center;
			AddView(_textCaption);

		}

		/// <summary>
		/// Gives the same scaled line height whatever the model or width; the arguments are
		/// ignored.
		/// </summary>
		public double CalculateRowHeight (T model, double cellWidth)
		{
			return StyleManagerExtensions.Scaled(StyleManager.Instance.SizeLineRowHeight);
		}

		public string Caption {
			get {
				return _textCaption.Text;
			}
			set {
				_textCaption.Text = value;
			}
		}
	}
}
