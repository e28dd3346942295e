/*
 * Turns an Android TextView into a tappable button for the IQuaralinButton contract. Layout values
 * such as margins, size and alignment become RelativeLayout.LayoutParams, and style values become
 * text size, typeface, text color and a rounded GradientDrawable background. The constructor
 * installs RelativeLayout params first, and every layout setter then casts and edits those same
 * params before reassigning them. Taps go through Click to the bound MvvmCross command. Icon and
 * ButtonText each rebuild one spannable string of the form "icon text", in which the first
 * character gets the icon typeface.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Models;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Util;
using Java.Lang;
using Color = ZenleLin.Core.AppServices.Color;

namespace ZenleLin.Core.Android.Controls
{
    /// <summary>
    /// Inherits TextView, so Height, Width and the margin setters write to LayoutParameters rather
    /// than to the view's measured size.
    /// </summary>
    public class QuaralinButton : TextView, IQuaralinButton
    {
	    public StyleManager.AppFonts _font;

        private bool _isBold = false;

	    private double _top;

	    private double _left;

	    private double _height;

	    private double _width;

	    private double _bottom;

	    private double _right;

        private HorizontalAlignment _horizontalAlignment;

        private VerticalAlignment _verticalAlignment;

        private Color _backgroundColor;

	    private Color _textColor;

	    private IMvxCommand _tapCommand;

        private string _icon;

	    private string _buttonText;

        public QuaralinButton()
            : base(global::Android.App.Application.Context)
        {
            // These params must come first, because every layout setter casts LayoutParameters
            // with "as RelativeLayout.LayoutParams". If the params are replaced by another type,
            // that cast gives null and those setters throw.
            var layoutParameters = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            LayoutParameters = layoutParameters;
            Gravity = GravityFlags.Center;
		    // Going through the properties rather than the fields applies the style to the native
		    // view and also records it in the backing fields.
		    Font = StyleManager.Instance.FontSizeLabel;
		    Bold = false;
		    TextColor = StyleManager.Instance.ColorTintContrast;
            BackgroundColor = StyleManager.Instance.ColorTint;
            this.Click += Button_OnClick;
        }

        private void Button_OnClick(object sender, EventArgs e)
        {
            // With no command bound, or when CanExecute is false, a tap does nothing.
            if (TapCommand != null && TapCommand.CanExecute())
            {
                TapCommand.Execute();
            }
        }

	    public StyleManager.AppFonts Font
        {
            get { return _font; }
            set
            {
                // The size is applied in density-independent units, so a FontSize of 16 renders as
                // 16 dip on every screen density.
                SetTextSize(ComplexUnitType.Dip, value.FontSize());
                _font = value;
            }
        }

	    public bool Bold
        {
            get { return _isBold; }
            set
            {
                if (value)
                {
                    // A null typeface with a style makes Android use its default family in that
                    // style.
                    SetTypeface(null, TypefaceStyle.Bold);
                }
                else
                {
                    SetTypeface(null, TypefaceStyle.Normal);
                }

                _isBold = value;
            }
        }

        public string BindingProperty { get; set; }
        /// <summary>
        /// Hiding uses Gone rather than Invisible, so the button also gives up its space in the
        /// layout.
        /// </summary>
        public bool IsVisible { get { return this.Visibility == ViewStates.Visible; } set { this.Visibility = value ? ViewStates.Visible : ViewStates.Gone; } }

	    public double Top
	    {
	        get { return _top; }
	        set 
	        {
		        _top = value;
		        var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;
		        // The stored _top keeps the raw value, and only its Scaled() result reaches the
		        // margin.
		        parameters.TopMargin = _top.Scaled();
		        LayoutParameters = parameters;
	        }
	    }
        public double Left
        {
            get { return _left; }
		    set
		    {
		        // The cast truncates before storing, so setting 12.7 makes Left return 12, while
		        // Top keeps fractions.
		        _left = (int)value;
		        var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;
		        parameters.LeftMargin = _left.Scaled();
		        LayoutParameters = parameters;
		    }
        }
        public new double Height
        {
            get { return _height; }
		    set
		    {
		        // Stretch is read at the time Height is set, so VerticalAlignment must be assigned
		        // first. When stretching, _height is left unchanged and the getter returns the
		        // previous value.
		        if (_verticalAlignment == VerticalAlignment.Stretch)
		        {
		            var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;
		            parameters.Height = LinearLayout.LayoutParams.MatchParent;
		            LayoutParameters = parameters;
		        }
                else
                {
			        _height = value;
			        var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;
			        parameters.Height = _height.Scaled();
			        LayoutParameters = parameters;
		        }
		    }
        }
        public new double Width
        {
            get { return _width; }
            set
            {
                // Same ordering rule as Height, but with HorizontalAlignment, which has to be set
                // before Width.
                if (HorizontalAlignment == HorizontalAlignment.Stretch)
                {
                    var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;
                    parameters.Width = LinearLayout.LayoutParams.MatchParent;
                    LayoutParameters = parameters;
                }
                else
                {
                    _width = value;
                    var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;
                    parameters.Width = _width.Scaled();
                    LayoutParameters = parameters;
                }
            }
        }
        public double Bottom
        {
            get { return _bottom; }
		    set
		    {
		        _bottom = value;
		        var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;
		        parameters.BottomMargin = _bottom.Scaled();
		        LayoutParameters = parameters;
		    }
        }
        public double Right
        {
            get { return _right; }
		    set
		    {
		        _right = value;
		        var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;
		        parameters.RightMargin = _right.Scaled();
		        LayoutParameters = parameters;
		    }
        }

	    public HorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
		    set
		    {
		        _horizontalAlignment = value;
		        var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;

		        // Only Left, Right and Center add a rule, so any other value, Stretch included,
		        // leaves the rules as they are. AddRule never clears earlier rules, so setting
		        // Left and then Right keeps both.
		        switch (HorizontalAlignment)
		        {
		            case HorizontalAlignment.Left:
		                parameters.AddRule(LayoutRules.AlignParentLeft);
		                break;
		            case HorizontalAlignment.Right:
		                parameters.AddRule(LayoutRules.AlignParentRight);
		                break;
		            case HorizontalAlignment.Center:
		                parameters.AddRule(LayoutRules.CenterHorizontal);
		                break;
		        }

		        // When a sibling anchor is missing, RelativeLayout aligns the view to its parent
		        // instead.
		        parameters.AlignWithParent = true;
		        LayoutParameters = parameters;
		    }
        }
        public VerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }
		    set
		    {
		        _verticalAlignment = value;
		        var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;

		        // Only Top, Middle and Bottom add a rule. As with the horizontal case, earlier
		        // rules stay in place.
		        switch (VerticalAlignment)
		        {
		            case VerticalAlignment.Top:
		                parameters.AddRule(LayoutRules.AlignParentTop);
		                break;
		            case VerticalAlignment.Middle:
		                parameters.AddRule(LayoutRules.CenterVertical);
		                break;
		            case VerticalAlignment.Bottom:
		                parameters.AddRule(LayoutRules.AlignParentBottom);
		                break;
		        }

		        parameters.AlignWithParent = true;
		        LayoutParameters = parameters;
		    }
        }
        /// <summary>
        /// This property hides View.Tag, so code that reaches the button through this type or the
        /// interface sees this object and not the Java view tag.
        /// </summary>
        public object Tag { get; set; }
        public object ItemData { get; set; }

        public Color BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                // Giving both gradient stops the same color produces a flat fill.
                GradientDrawable gradDrawable = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[]{value.ToAndroid(), value.ToAndroid()});
                gradDrawable.SetCornerRadius(StyleManager.Instance.CornerRadius.Scaled());
                // The 1-unit stroke uses the fill color, so the border is not visible as a
                // separate line.
                gradDrawable.SetStroke(1.Scaled(), value.ToAndroid());
                Background = gradDrawable;
                _backgroundColor = value;
            }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set{SetTextColor(value.ToAndroid());_textColor = value;}
        }

        public IMvxCommand TapCommand
        {
            get { return _tapCommand; }
            set { _tapCommand = value; }
        }

        public string Icon 
        {
            get { return _icon; }
            set 
            {
                _icon = value;

                // This fixes the size at 14 dip and overrides any size set earlier through Font.
                SetTextSize(ComplexUnitType.Dip, 14);

                var iconTypeface = ZenleLin.Core.Android.AppServices.FontManager.IconFont();
                var normalTypeface = Typeface.Default;

		        // A null part formats as empty, so with no icon the text becomes " Save" and its
		        // leading space takes the icon span.
		        string text = string.Format("{0} {1}", _icon, _buttonText);
		        SpannableStringBuilder builder = new SpannableStringBuilder(text);
		        // Only index 0 gets the icon typeface, which assumes the icon is one character.
		        // For example, icon "X" with text "Save" gives "X Save" (length 6), where 0–1 is
		        // the icon and 1–5 is normal. ExclusiveInclusive makes text inserted at a span's
		        // end join that span.
		        builder.SetSpan(new CustomTypefaceSpan(string.Empty, iconTypeface), 0, 1, SpanTypes.ExclusiveInclusive);
		        // The normal span ends one short of the string length, so here the last character
		        // is left out of it.
		        builder.SetSpan(new CustomTypefaceSpan(string.Empty, normalTypeface), 1, text.Length - 1, SpanTypes.ExclusiveInclusive);
		        SetText(builder, TextView.BufferType.Spannable);
            }
        }

        public string ButtonText
        {
            get { return _buttonText; }
            set 
            {
                _buttonText = value;

                SetTextSize(ComplexUnitType.Dip, 14);

                var iconTypeface = ZenleLin.Core.Android.AppServices.FontManager.IconFont();
                var normalTypeface = Typeface.Default;

		        string text = string.Format("{0} {1}", _icon, _buttonText);
		        SpannableStringBuilder builder = new SpannableStringBuilder(text);
		        builder.SetSpan(new CustomTypefaceSpan(string.Empty, iconTypeface), 0, 1, SpanTypes.ExclusiveInclusive);
		        // This span ends at text.Length, so in "X Save" it covers indices 1–6, including
		        // the final "e".
		        builder.SetSpan(new CustomTypefaceSpan(string.Empty, normalTypeface), 1, text.Length, SpanTypes.ExclusiveInclusive);
		        SetText(builder, TextView.BufferType.Spannable);
            }
        }
    }
}
