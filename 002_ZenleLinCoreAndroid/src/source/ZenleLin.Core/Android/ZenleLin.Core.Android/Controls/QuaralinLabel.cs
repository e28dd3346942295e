/*
 * Lays out a text label on Android, mapping platform-neutral position, size, alignment, font and
 * colour properties onto TextView calls. The position and size setters read the current
 * LayoutParameters as RelativeLayout.LayoutParams, change one margin or dimension converted with
 * Scaled(), then assign the params back so the view lays out again. They depend on the
 * RelativeLayout params the constructor installs. CalculateHeight measures the text with
 * StaticLayout and caches the result in the same field the Height property reports.
 */
using System;
using ZenleLin.Core.Controls;
using Android.Widget;
using Android.Content.Res;
using Android.Graphics;
using static ZenleLin.Core.AppServices.StyleManager;
using ZenleLin.Core.AppServices;
using Android.Text;
using Android.Views;

namespace ZenleLin.Core.Android.Controls
{
	public class QuaralinLabel : TextView, IQuaralinLabel, IQuaralinControl
	{
		public QuaralinLabel ()	:base (global::Android.App.Application.Context)
		{

			// Installed first because every position and size setter below casts LayoutParameters
			// to RelativeLayout.LayoutParams. MatchParent and WrapContent equal -1 and -2, the
			// defaults of _width and _height.
			var darr = new RelativeLayout.LayoutParams (
				ViewGroup.LayoutParams.MatchParent, 
				ViewGroup.LayoutParams.WrapContent);
			base.LayoutParameters = darr;


		    Gravity = GravityFlags.Left | GravityFlags.CenterVertical;
			// The Font setter applies the size in dip units.
			Font = StyleManager.Instance.FontSizeLabel;

			Bold = false;


			NumberLines = 1;

			SetSingleLine (true);

			// Combined with single-line mode, overflowing text is cut and shown with a trailing
			// ellipsis.
			Ellipsize = TextUtils.TruncateAt.End;

			Color = StyleManager.Instance.ColorLabel;





		}

		/// <summary>
		/// Holds the app-level colour, because the TextView keeps only the converted Android
		/// colour.
		/// </summary>
		private ZenleLin.Core.AppServices.Color _color;
		public ZenleLin.Core.AppServices.Color Color {
			get{
				return _color;
			}
			set{
				base.SetTextColor (value.ToAndroid ());
				_color = value;
			}
		}


		public AppFonts _font;
		public AppFonts Font {
			get{
				return _font;
			}
			set{
				base.SetTextSize (global::Android.Util.ComplexUnitType.Dip, value.FontSize ());
				_font = value;
			}
		}


		private bool _isBold;
		public bool Bold {
			get{
				return _isBold;
			}
			set{
				if (value)
				{
					// A null typeface makes Android use its default typeface in the given style,
					// so any custom typeface set earlier is replaced.
					base.SetTypeface (null, TypefaceStyle.Bold);
				}else{
					base.SetTypeface (null, TypefaceStyle.Normal);
				}

				_isBold = value;
			}
		}
			

		public string BindingProperty {
			get;
			set;
		}


		private double _top;

		public double Top {
			get{
				return _top;
			}
			set{
				// The value is truncated before it is stored and scaled, so 12.7 is kept as 12.
				_top = (int)value;

				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;

             

				darr.TopMargin = (int)_top.Scaled ();

                LayoutParameters = darr;
			
			}
		}

		private double _left;

		public double Left
		{
			get
			{
				return _left;
			}
			set
			{
				_left = (int)value;

				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;
				darr.LeftMargin =  (int)_left.Scaled ();

				LayoutParameters = darr;

			}
		}

		private double _height = -2;
		public double Height {
			get{
				return _height;
			}
			set{
				_height = (int)value;

				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;

				darr.Height = _height.Scaled ();

				LayoutParameters = darr;

			}
		}


		private int _maxLines;
		/// <summary>
		/// Forwards to NumberLines, which also switches single-line mode on or off.
		/// </summary>
		public int MaxLines {
			get{
				return _maxLines ;
			}
			set{
				_maxLines = value;

				NumberLines = value;
			}
		}

		private double _width = -1;
		public double Width{ 
			get{
				return _width;
			}
			set{

				// NaN means match the parent's width. _width is not updated in this case, so the
				// getter still returns the last numeric width, or -1.
				if (Double.IsNaN(value))
				{
					//we are setting the width to match_parent
					var darr2 = this.LayoutParameters as RelativeLayout.LayoutParams;
					
					darr2.Width = ViewGroup.LayoutParams.MatchParent;
					
					this.LayoutParameters = darr2;
				}else
				{
					_width = (int)value;

					var darr = this.LayoutParameters as RelativeLayout.LayoutParams;

					darr.Width = _width.Scaled ();

					LayoutParameters = darr;
				}




			}
		}

		public bool IsVisible
		{
			get{
				return this.Visibility == global::Android.Views.ViewStates.Visible;
			}
			set{
				// A hidden label uses Gone, so it takes no layout space. The getter reports false
				// for both Invisible and Gone.
				this.Visibility = value ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;			
			}
		}

		private int _numberLines = 1;
		public int NumberLines {
			get{
				return _numberLines;
			}
			set{
				_numberLines = value;

				SetMaxLines (value);

				// Only 1 turns on single-line mode; any other value allows wrapping.
				if (value == 1)
				{

					SetSingleLine (true);
				}else
				{
					SetSingleLine (false);
				}
			}
		}


		private AppFontFamily _fontFamily;
		public AppFontFamily FontFamily {
			get{
				return _fontFamily;
			}
			set{
				_fontFamily = value;

				//case bold
				this.Bold = _fontFamily == AppFontFamily.Bold;



				//case icon
				if (_fontFamily == AppFontFamily.Icon)
				{
					// This must run after the Bold assignment above, because Bold's setter resets
					// the typeface to the default one and would discard the icon font.
					this.Typeface = AppServices.FontManager.IconFont();
				}

			}
		}

		public string ForegroundColorBindingProperty
		{
			get;
			set;
		}






		private double _bottom;
		public double Bottom {
			get{
				return _bottom;
			}
			set{
				// Unlike Top and Left, the raw value is stored; only the margin is truncated.
				_bottom = value;

				var darr = this.LayoutParameters as RelativeLayout.LayoutParams;

				darr.BottomMargin = (int)_bottom.Scaled ();

			
				this.LayoutParameters = darr;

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

				darr.RightMargin = (int)_right.Scaled ();

				this.LayoutParameters = darr;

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


				// Each assignment only adds a rule, so rules from earlier values stay on the
				// params. Stretch and any other unlisted value add nothing.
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


				// When an anchor view is missing, the parent is used as the anchor.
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


		private ZenleLin.Core.Controls.TextAlignment _textAlignment;
		public ZenleLin.Core.Controls.TextAlignment TextAlignment {
			get {
				return _textAlignment;
			}
			set {
				_textAlignment = value;

				// Every case keeps vertical centring. Values not listed leave Gravity unchanged.
				switch (_textAlignment)
				{
					case ZenleLin.Core.Controls.TextAlignment.Left:
					{

						this.Gravity = GravityFlags.CenterVertical | GravityFlags.Left;
						break;

					}
					case ZenleLin.Core.Controls.TextAlignment.Center: {

						this.Gravity = GravityFlags.CenterVertical | GravityFlags.CenterHorizontal;

						break;

					}
					case ZenleLin.Core.Controls.TextAlignment.Right: {

						this.Gravity = GravityFlags.CenterVertical | GravityFlags.Right;

						break;
					}
				}




			}
		}

        /// <summary>
        /// Measures a one-line "A" and the full text at the scaled cell width, with spacing
        /// multiplier 1, extra 0 and padding included. Both heights are converted back with
        /// ScaleBack(). The result is stored in _height without touching LayoutParameters. Empty or
        /// null text returns 0 and leaves _height as it was.
        /// </summary>
        public double CalculateHeight(double cellWidth)
        {
            if (!String.IsNullOrEmpty(this.Text))
            {


                //first I need to check if this is a multline label

                //lets get the height of a SINGLE LINE
                var hg = new StaticLayout("A",this.Paint,((double)cellWidth).Scaled(),global::Android.Text.Layout.Alignment.AlignNormal,1,0,true);

                var hgheight = hg.Height.ScaleBack();

                var lines = new StaticLayout(this.Text,this.Paint,((double)cellWidth).Scaled(),global::Android.Text.Layout.Alignment.AlignNormal,1,0,true);

                var linesHeight = lines.Height.ScaleBack();

                //if the numberlines is 1, then we just use the single line height
                if (this.NumberLines == 1)
                {
                    this._height = (int) hgheight;
                    return hgheight;
                }

                this._height = (int)linesHeight;

                return linesHeight;
            }

            return 0;
        }


        /// <summary>
        /// Maps the interface's string Text onto TextView.Text.
        /// </summary>
        string IQuaralinLabel.Text
        {
            get
            {

                return this.Text;
            }
            set{
                this.Text = value;
            }


        }
	}
}
