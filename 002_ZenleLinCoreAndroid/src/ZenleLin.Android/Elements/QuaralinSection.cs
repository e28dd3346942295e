/*
 * Provides a rounded-corner card that stacks child elements vertically under an optional caption
 * and runs a tap command when a touch ends on it. Add and AddControl both record the item in a
 * private list and attach it as a child view, so enumeration order matches insertion order. The
 * caption starts hidden, and the Caption setter shows or hides it together with the top padding.
 * IsBackgroundOpaque changes the alpha of the gradient background.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.Elements;
using ZenleLin.Core.AppServices;
using static Android.Views.View;
using System.Collections;
using System.Collections.Generic;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Models;
using MvvmCross.Core.ViewModels;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinSection : LinearLayout, IQuaralinSection, IEnumerable<IQuaralinElement>, IOnTouchListener
	{
		TextView _caption;

		private GradientDrawable _gradient;
		private bool _isBackgroundOpaque;

		List<IQuaralinElement> _elements = new List<IQuaralinElement>();

		public QuaralinSection() :base(Application.Context)
		{
            Orientation = Orientation.Vertical;

            _caption = new TextView(Context);
            _caption.LayoutParameters = new LayoutParams(-2, -2){LeftMargin = (StyleManager.Instance.SizeCardMargin + StyleManager.Instance.CornerRadius).Scaled()};
            _caption.SetTextColor(StyleManager.Instance.ColorSectionHeader.ToAndroid());
            _caption.TextSize = StyleManager.Instance.FontSizeSectionTitle.FontSize();

            AddView(_caption);
            // The caption stays hidden until a non-empty Caption is set; the constructor's top
            // padding stands in for it until then.
            _caption.Visibility = ViewStates.Gone;

			// The section handles its own touches, and OnTouch below consumes all of them.
			this.SetOnTouchListener (this);

			LayoutParameters = new LayoutParams (-1,-2)
			{
				TopMargin = StyleManager.Instance.SizeCardMargin.Scaled()
			};

            this.SetPadding(0, StyleManager.Instance.SizeCardMargin.Scaled(), 0, 0);

            //Setup the drawable shape for rounded corners
            var constantRadius = StyleManager.Instance.CornerRadius.Scaled();

            float[] outerRadii = { constantRadius, constantRadius, constantRadius, constantRadius, constantRadius, constantRadius, constantRadius, constantRadius };

            var r = new RectF(1, 1, 1, 1);
            var shapeDrawable = new RoundRectShape(outerRadii, r, null);

            //Background
            this._gradient = new GradientDrawable(
                        GradientDrawable.Orientation.TopBottom,
                            new int[]{
                                StyleManager.Instance.ColorSectionBackground.ToAndroid(),
                                StyleManager.Instance.ColorSectionBackground.ToAndroid()                                
                            });

            // Both gradient stops use the same colour, so the fill is flat; the rounded corners
            // and the 1-unit border come from the radius and the stroke.
            _gradient.SetCornerRadius(StyleManager.Instance.CornerRadius.Scaled());
            _gradient.SetStroke(1.Scaled(), StyleManager.Instance.ColorBorder.ToAndroid());

            Background = this._gradient;
		}

		#region IQuaralinSection implementation

	    public void Add(IQuaralinElement element)
		{
			_elements.Add (element);
			// The element is kept in _elements for enumeration and is added as a child view after
			// the caption, which therefore stays at the top.
			AddView(element as View);
		}

	    public void AddControl(IQuaralinCustomControl control)
	    {
            _elements.Add(control as IQuaralinElement);
            AddView(control as View);
	    }

        public IEnumerator<IQuaralinElement> GetEnumerator ()
		{
			return _elements.GetEnumerator ();
		}

		IEnumerator IEnumerable.GetEnumerator ()
		{
			return _elements.GetEnumerator ();
		}

		public new string Caption {
			get {
                return _caption.Text;
			}
			// Null or empty text hides the caption and restores the card-margin top padding from
			// the constructor. Non-empty text shows the caption and removes all padding, because
			// the caption now fills the top.
			set {
				_caption.Text = value;
				if (string.IsNullOrEmpty(value))
				{
                    _caption.Visibility = ViewStates.Gone;
					this.SetPadding(0, StyleManager.Instance.SizeCardMargin.Scaled(), 0, 0);
				}
				else
				{
                    _caption.Visibility = ViewStates.Visible;
                    this.SetPadding(0, 0, 0, 0);
				}
			}
		}

		public new bool IsVisible { get {
				return Visibility == ViewStates.Visible;
			} 
			set {
				Visibility = value ? ViewStates.Visible : ViewStates.Gone;
			}
		}

		public MvxCommand TapCommand { get; set; }

		public bool IsTopMarginVisible
        {
            get
            {
                return _caption.Visibility == ViewStates.Gone;
            }
            set
            {
                _caption.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }

		#endregion

		#region IOnTouchListener implementation

		public bool OnTouch (View v, MotionEvent e)
		{
			// Only the release of a touch runs the command, and only when CanExecute allows it.
			// Returning true for every event, including the initial down, keeps the rest of the
			// gesture coming to this view.
			if (e.Action == MotionEventActions.Up && TapCommand != null) {
				if (TapCommand.CanExecute ()) {
					TapCommand.Execute ();
				}
			}

			return true;
		}

		public bool AddSeparator { get; set; }

        #endregion

        public bool IsBackgroundOpaque
        {
            get
            {
                return _isBackgroundOpaque;
            }
            set
            {
                _isBackgroundOpaque = value;
                // Alpha runs from 0 to 255. 255 is fully opaque and 230 is about 90% (230/255 ≈
                // 0.90). The drawable is then assigned back as the background.
                _gradient.SetAlpha(value ? 255 : 230);
                Background = this._gradient;
            }
        }
    }
}
