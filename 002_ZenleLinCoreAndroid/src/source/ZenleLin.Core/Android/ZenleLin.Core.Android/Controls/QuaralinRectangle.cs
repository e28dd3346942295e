/*
 * Describes a filled, optionally rounded rectangle that is drawn by hand rather than being a view.
 * Callers set its geometry, colour and alignment, then pass a Canvas to DrawMe. The constructor
 * scales its integer arguments, but the property setters store values as given. DrawMe derives the
 * right and bottom edges either from left plus width or from the canvas size minus a margin.
 */
using System;

using ZenleLin.Core.Controls;
using Android.Widget;
using Android.Graphics;
using Java.Lang;
using ZenleLin.Core.AppServices;
using AlertDialog = Android.App.AlertDialog;

namespace ZenleLin.Core.Android.Controls
{
	public class QuaralinRectangle : IQuaralinRectangle, IQuaralinControl 
	{
	
		Paint _paint;

		private ZenleLin.Core.AppServices.Color _backgroundColor;
	
		/// <summary>
		/// Scaling happens only here. Values assigned later through Top, Left, Width and Height are
		/// used unscaled.
		/// </summary>
		public QuaralinRectangle (int left,int top,int width,int height)
		{
			this.Top = top.Scaled ();
			this.Left = left.Scaled ();
			this.Width = width.Scaled ();
			this.Height = height.Scaled ();
			// The paint must exist before BackgroundColor is set, because that setter writes its
			// colour.
			_paint = new Paint ();
			_paint.SetStyle (Paint.Style.Fill);





		}
		public void DrawMe(Canvas canvas)
		{
			// An invisible rectangle draws nothing.
			if (this.IsVisible) {
                //calculate right
			    float actualRight;

                // With Stretch, a canvas 500 wide and _right 20 give a right edge of 480.
                // Otherwise, _left 10 plus _width 100 gives 110.
                if (this.HorizontalAlignment == HorizontalAlignment.Stretch)
                {
                    actualRight = canvas.Width - _right;
                }
                else
			    {
			        actualRight = _width + _left;
			    }

                //calculate bottom
                float actualBottom;

                // Vertical Stretch works the same way: canvas height minus _bottom, or else _top
                // plus _height.
                if (this.VerticalAlignment == VerticalAlignment.Stretch)
                {
                    actualBottom = canvas.Height - _bottom;
                }
                else
			    {
			        actualBottom = _height + _top;
			    }



         


                RectF rect = new RectF(_left, _top, actualRight, actualBottom);

                // Rounded corners are used if either radius is positive.
                if (CornerRadiusX > 0.0 || CornerRadiusY > 0.0) {
					canvas.DrawRoundRect (rect, (float)CornerRadiusX, (float)CornerRadiusY, _paint);
				} else {
					canvas.DrawRect (rect, _paint);		
				}
			}


		}

		public ZenleLin.Core.AppServices.Color BackgroundColor {
			get {
				return _backgroundColor;
			}
			set {
				_backgroundColor = value;
				_paint.Color = value.ToAndroid ();
			}
		}

		private string _backgroundColorProperty;
		public string BackgroundColorBindingProperty {
			get {
				return _backgroundColorProperty;
			}
			set {
			    _backgroundColorProperty = value;
			}
		}

		/// <summary>
		/// The geometry fields are floats because RectF and the Canvas calls take float values.
		/// </summary>
		private float _top;
		public double Top {
			get {
				return System.Convert.ToDouble(_top);
			}
			set {
				_top = System.Convert.ToSingle (value);
			}
		}

		private float _left;
		public double Left {
			get {
				return System.Convert.ToDouble(_left);
			}
			set {
				_left = System.Convert.ToSingle (value);
			}
		}

		private float _height;
		public double Height {
			get {
				return System.Convert.ToDouble(_height);
			}
			set {
				_height = System.Convert.ToSingle (value);
			}
		}

		private float _width;
		public double Width {
			get {
				return System.Convert.ToDouble(_width);
			}
			set {
				_width = System.Convert.ToSingle (value);
			}
		}


		public double CornerRadiusX {
			get ;
			set ;
		}

		public double CornerRadiusY
		{
			get ;
			set ;
		}



		public LinearLayout Shape {
			get;
			set;
		}

		private bool _isVisible = true;

		public bool IsVisible {
			get {
				return _isVisible;
			}
			set {
				_isVisible = value;
			}
		}

		private float _bottom;
		public double Bottom {
			get {
				return _bottom;
			}
			set {
				_bottom = System.Convert.ToSingle (value);
			}
		}

		private float _right;
		public double Right {
			get {
				return _right;
			}
			set {
				_right = System.Convert.ToSingle (value);
			}
		}

		public HorizontalAlignment HorizontalAlignment
		{
			get;
			set;
		}

		public VerticalAlignment VerticalAlignment
		{
			get;
			set;
		}
	}
}
