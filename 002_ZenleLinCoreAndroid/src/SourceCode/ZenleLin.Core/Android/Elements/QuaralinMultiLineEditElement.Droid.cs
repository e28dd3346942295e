/*
 * Builds a vertical Android row with a caption label above a six-line text box styled from
 * StyleManager, and exposes the box's text, hint, input flags, IME action label and focus as
 * properties. The box's layout parameters are rebuilt by SetEditTextLayout whenever
 * EditFieldHeight or CaptionVisible changes, so its height and top margin follow those two
 * settings. Each change to the box's text, typed or assigned, raises ValueChanged with null event
 * args. Text goes in through Value or SetValue and comes out through Value or GetValue.
 */
using System;
using Android.Widget;
using Android.App;
using Android.Views;
using Android.Views.InputMethods;
using Android.Runtime;
using Android.Graphics;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Resources;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using ZenleLin.Core.Helpers;
using ZenleLin.Core.DeviceServices;
using Android.Content.PM;
using Android.Content;
using ZenleLin.Core.Elements;
using Android.Text;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinMultiLineEditElement : QuaralinElement, IQuaralinMultiLineEditElement
	{
		global::Android.Widget.EditText _editText;
		KeyboardTypes _keyboardType;
		ReturnKeyType _returnKeyType;
		/// <summary>
		/// Unscaled height passed through Scaled() in SetEditTextLayout; the default is 64.
		/// </summary>
		double _editFieldHeight = 64;
		bool _captionVisible = true;

		public QuaralinMultiLineEditElement(string caption)
			: base(Application.Context)
		{
			this.Orientation = Orientation.Vertical;

			_caption = new TextView(Application.Context);
			_caption.SetTextColor(StyleManager.Instance.ColorLabel.ToAndroid());
			_caption.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent) { TopMargin = StyleManager.Instance.SizeCardMargin.Scaled(), LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(), RightMargin = StyleManager.Instance.SizeCardMargin.Scaled() };
			_caption.SetTextSize(global::Android.Util.ComplexUnitType.Px, StyleManager.Instance.FontSizeLabel.FontSize());
			_caption.Text = caption;

			LayoutInflater inflator = Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
			// Requires the root of the QuaralinTextView layout to be an EditText, since the
			// as-cast yields null otherwise.
			_editText = inflator.Inflate(Resource.Layout.QuaralinTextView, null) as EditText;
			_editText.Gravity = GravityFlags.Top | GravityFlags.Left;
			// These set six visible lines, but the height that is actually drawn comes from the
			// fixed layout height set in SetEditTextLayout.
			_editText.SetLines(6);
			_editText.SetMinLines(6);
			_editText.SetHintTextColor(StyleManager.Instance.ColorForegroundSubtle.ToAndroid());
			_editText.SetTextSize(global::Android.Util.ComplexUnitType.Px, StyleManager.Instance.FontSizeValue.FontSize());
			_editText.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
			_editText.SetBackgroundColor(global::Android.Graphics.Color.White);
			_editText.Background = this.Resources.GetDrawable(Resource.Drawable.EditTextBackground);
			_editText.SetPadding(StyleManager.Instance.SizeCardMargin.Scaled(), 2.Scaled(), StyleManager.Instance.SizeCardMargin.Scaled(), 2.Scaled());

			// Runs while _captionVisible still holds its default true, so the box starts with a
			// zero top margin.
			SetEditTextLayout();

			_editText.TextChanged += _editText_TextChanged;

			this.AddView(_caption);
			this.AddView(_editText);
		}

		/// <summary>
		/// Creates fresh parameters each time, so no earlier margin survives. When the caption is
		/// hidden, the box takes the card margin as its top margin, which is the top margin the
		/// caption would have had.
		/// </summary>
		void SetEditTextLayout()
		{
			_editText.LayoutParameters = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.FillParent, EditFieldHeight.Scaled()) { TopMargin = CaptionVisible ? 0 : StyleManager.Instance.SizeCardMargin.Scaled(), LeftMargin = StyleManager.Instance.SizeCardMargin.Scaled(), BottomMargin = StyleManager.Instance.SizeCardMargin.Scaled(), RightMargin = StyleManager.Instance.SizeCardMargin.Scaled() };
		}

		/// <summary>
		/// Android raises TextChanged for text set in code too, so Value and SetValue also end up
		/// raising ValueChanged.
		/// </summary>
		void _editText_TextChanged(object sender, global::Android.Text.TextChangedEventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, null);
			}
		}

		public event EventHandler ValueChanged;

		public string Watermark
		{
			get { return _editText.Hint; }
			set { _editText.Hint = value; }
		}

		public object GetValue()
		{
			return _editText.Text;
		}

		/// <summary>
		/// Ignores anything that is not a string, null included, and leaves the text unchanged; the
		/// Value setter instead maps null to empty.
		/// </summary>
		public void SetValue(object obj)
		{
			if (obj is string)
				_editText.Text = obj.ToString();
		}

		public string Value
		{
			get { return _editText.Text; }
			set { _editText.Text = value == null ? string.Empty : value.ToString(); }
		}

		public bool AutoCorrect
		{
			get
			{
				// Tests only the auto-correct flag bit and ignores the other InputType bits.
				return (_editText.InputType & InputTypes.TextFlagAutoCorrect) == InputTypes.TextFlagAutoCorrect;
			}
			set
			{
				if (value)
					_editText.InputType |= InputTypes.TextFlagAutoCorrect;
				else
					_editText.InputType &= ~InputTypes.TextFlagAutoCorrect;
			}
		}

		/// <summary>
		/// Adds or removes only the cap-words flag, so the input class and other flags are kept.
		/// </summary>
		public bool AutoCaptilize
		{
			get
			{
				return (_editText.InputType & InputTypes.TextFlagCapWords) == InputTypes.TextFlagCapWords;
			}
			set
			{
				if (value)
					_editText.InputType |= InputTypes.TextFlagCapWords;
				else
					_editText.InputType &= ~InputTypes.TextFlagCapWords;
			}
		}

		public double EditFieldHeight
		{
			get { return _editFieldHeight; }
			set { _editFieldHeight = value; SetEditTextLayout(); }
		}

		public bool CaptionVisible
		{
			get { return _captionVisible; }
			set { _captionVisible = value; _caption.Visibility = value ? ViewStates.Visible : ViewStates.Gone; SetEditTextLayout(); }
		}

		public string Placeholder
		{
			get { return _editText.Hint; }
			// Lowercases the hint, so the getter returns the lowered text; for example "Add Notes"
			// reads back as "add notes". Watermark writes the same hint without changing it.
			set { _editText.Hint = value == null ? string.Empty : value.ToLower(); }
		}

		public IMvxCommand ReturnKeyCommand { get; set; }

		public KeyboardTypes KeyboardType
		{
			get
			{
				return _keyboardType;
			}
			set
			{
				_keyboardType = value;

				// Keeps only the flag bits, such as auto-correct and cap-words, and replaces the
				// class bits. Any value other than Default selects the number class.
				if (value == KeyboardTypes.Default)
					_editText.InputType = (_editText.InputType & global::Android.Text.InputTypes.MaskFlags) | global::Android.Text.InputTypes.ClassText;
				else
					_editText.InputType = (_editText.InputType & global::Android.Text.InputTypes.MaskFlags) | global::Android.Text.InputTypes.ClassNumber;
			}
		}

		public ReturnKeyType ReturnKeyType
		{
			get
			{
				return _returnKeyType;
			}
			set
			{
				_returnKeyType = value;

				// Sets only the label and action shown on the keyboard; values not matched here
				// leave the previous label in place.
				switch (_returnKeyType)
				{
					case ReturnKeyType.Done:
						_editText.SetImeActionLabel(LanguageResources.Common_Done, ImeAction.Next);
						break;
					case ReturnKeyType.Next:
						_editText.SetImeActionLabel(LanguageResources.Common_Next, ImeAction.Next);
						break;
					case ReturnKeyType.Search:
						_editText.SetImeActionLabel(LanguageResources.Common_Search, ImeAction.Search);
						break;
					case ReturnKeyType.Return:
						_editText.SetImeActionLabel(LanguageResources.Common_Enter, ImeAction.None);
						break;
				}
			}
		}

		public bool IsFocus
		{
			get
			{
				return _editText.IsFocused;
			}
			set
			{
				// True requests focus and false clears it; the getter reports the box's current
				// focus and not the last value assigned.
				if (value)
					_editText.RequestFocus();
				else
					_editText.ClearFocus();
			}
		}
	}
}
