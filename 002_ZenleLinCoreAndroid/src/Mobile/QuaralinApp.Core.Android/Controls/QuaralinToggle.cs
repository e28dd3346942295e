/*
 * Checkbox-style toggle for a RelativeLayout parent: an ImageView switches between checked and
 * unchecked drawables, and each click flips Value and raises CheckStateChanged with the new state.
 * The remaining properties turn double-valued margins, sizes and alignments into the
 * RelativeLayout.LayoutParams set in the constructor, reassigning them so each change takes
 * effect. Every setter casts LayoutParameters back to RelativeLayout.LayoutParams, so the view
 * must keep that kind of params. Set the alignments before Width and Height, because those setters
 * check for Stretch at the moment they run.
 */
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;

namespace ZenleLin.Core.Android.Controls
{
    public class QuaralinToggle: LinearLayout, IQuaralinToggle
    {
        private ImageView _image;

        public event EventHandler<bool> CheckStateChanged;

        private bool _isChecked;
	    /// <summary>
	    /// The margin and size fields keep the values as given. The setters pass them through
	    /// Scaled() only when writing the layout params, so the getters return the unscaled
	    /// numbers.
	    /// </summary>
	    private double _top;

	    private double _left;

	    private double _height;

	    private double _width;

	    private double _bottom;

	    private double _right;

        private HorizontalAlignment _horizontalAlignment;

        private VerticalAlignment _verticalAlignment;

        public QuaralinToggle()
            : base(global::Android.App.Application.Context)
        {
            this.Clickable = false;
            LayoutParameters = new RelativeLayout.LayoutParams(36.Scaled(), 36.Scaled());

            // Only clicks raise CheckStateChanged; assigning Value in code changes the image
            // without notifying anyone.
            Click += delegate 
            { 
                 Value = !Value;

                 if (CheckStateChanged != null)
                     CheckStateChanged(this, Value);
                     
            };

            _image = new ImageView(global::Android.App.Application.Context);
            _image.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.MatchParent);
            _image.SetScaleType(ImageView.ScaleType.FitCenter);
            AddView(_image);
        }

        public bool Value
        {
            get { return _isChecked; }
            set 
            { 
                // The drawable is reset to match the stored state on every assignment, even when
                // the state is unchanged.
                _isChecked = value;
                if (value)
                    _image.SetImageResource(Resource.Drawable.CheckBoxChecked);
                else
                    _image.SetImageResource(Resource.Drawable.CheckBoxUnchecked);

            }
        }

        /// <summary>
        /// Stored only; nothing in this class reads it.
        /// </summary>
        public string BindingProperty { get; set; }

	    public double Top
	    {
	        get { return _top; }
            set
            {
                _top = value;
                var parameters = this.LayoutParameters as RelativeLayout.LayoutParams;
                // Example: Top = 8 stores 8 and sets TopMargin to 8.Scaled(). Reassigning
                // LayoutParameters makes the view lay out again with the new margin.
                parameters.TopMargin = _top.Scaled();
                LayoutParameters = parameters;
            }
	    }

        public double Left
        {
            get { return _left; }
		    set
		    {
		        _left = value;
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
		        // With Stretch, the height becomes MatchParent and the given value is not stored,
		        // so the getter keeps returning the previous height.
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
                // Same rule as Height, checked against the horizontal alignment.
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
        /// <summary>
        /// Hiding uses Gone, so a hidden toggle takes no space in the layout.
        /// </summary>
        public bool IsVisible { get { return this.Visibility == ViewStates.Visible; } set { this.Visibility = value ? ViewStates.Visible : ViewStates.Gone; } }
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

		        // Stretch, or any value not listed, adds no rule here; the Width setter handles
		        // Stretch instead.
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

		        // AlignWithParent lets RelativeLayout fall back to the parent when an anchor view
		        // is missing.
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

		        // Stretch adds no rule here; the Height setter turns it into MatchParent instead.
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
        /// As a plain CLR property, this hides the view's inherited Tag rather than writing to it,
        /// and it can hold any object.
        /// </summary>
        public object Tag { get; set; }
        /// <summary>
        /// A free object slot; nothing in this class reads it.
        /// </summary>
        public object ItemData { get; set; }
    }
}
