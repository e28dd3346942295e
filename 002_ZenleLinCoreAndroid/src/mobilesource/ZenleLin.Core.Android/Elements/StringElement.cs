using System;
using Android.Content;
using Android.Widget;
using ZenleLin.Core.Elements;
using ZenleLin.Core.AppServices;

namespace ZenleLin.Core.Android.Elements {

  /// <summary>
  /// Android specific implementation of the StringElement.  This class
  /// inherits from QuaralinElement and implements IQuaralinStringElement
  /// for Android.
  /// </summary>
  public class QuaralinStringElement : QuaralinElement, IQuaralinStringElement {
    private TextView _value;
    private AlignmentTypes _alignment;
    private bool _autoHide;
    private bool _isVisible = true;

    public QuaralinStringElement() : base(global::Android.App.Application.Context) {
      base.Orientation = global::Android.Widget.Orientation.Vertical;

      _caption = new TextView(global::Android.App.Application.Context);
      _caption.SetTextColor(StyleManager.Instance.ColorLabel.ToAndroid());
      _caption.SetTextSize(global::Android.Util.ComplexUnitType.Dip, StyleManager.Instance.FontSizeLabel.FontSize());
      _value = new TextView(global::Android.App.Application.Context);
      _value.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
      _value.SetTextSize(global::Android.Util.ComplexUnitType.Dip, StyleManager.Instance.FontSizeLabel.FontSize());

      AddView(_caption);
      AddView(_value);

      UpdateMargins(OrientationTypes.Vertical, Alignment, _caption, _value);
    }

    private void UpdateVisibility() {
      if(AutoHide) {
        if(!_isVisible) {
          Visibility = global::Android.Views.ViewStates.Gone;
        } else {
          Visibility = string.IsNullOrEmpty(Value) ? global::Android.Views.ViewStates.Gone : global::Android.Views.ViewStates.Visible;
        }
      } else {
        Visibility = IsVisible ? global::Android.Views.ViewStates.Visible : global::Android.Views.ViewStates.Gone;
      }
    }

    public override bool IsVisible {
      get {
        return _isVisible;
      }
      set {
        _isVisible = value;
        UpdateVisibility();
      }
    }

    /// <summary>
    /// Gets or sets the value displayed for this string element
    /// </summary>
    /// <value>The value.</value>
    public string Value {
      get { return _value.Text; }
      set {
        if(value != null) {
          _value.Text = value.Trim();
        } else {
          _value.Text = string.Empty;
        }

        UpdateVisibility();
      }
    }

    /// <summary>
    /// Gets or sets the orientation of this element.  This controls
    /// if the caption is before the value or above it.
    /// </summary>
    /// <value>The orientation.</value>
    public OrientationTypes Orientation {
      get { return base.Orientation == global::Android.Widget.Orientation.Horizontal ? OrientationTypes.Horizontal : OrientationTypes.Vertical; }
      set {
        UpdateMargins(value, Alignment, _caption, _value);
        base.Orientation = (value == OrientationTypes.Horizontal ? global::Android.Widget.Orientation.Horizontal : global::Android.Widget.Orientation.Vertical);
      }
    }

    /// <summary>
    /// Gets or sets the alignment of the text.
    /// </summary>
    /// <value>The alignment.</value>
    public AlignmentTypes Alignment {
      get { return _alignment; }
      set {
        _alignment = value;
        switch(value) {
        case AlignmentTypes.Left:
          _value.Gravity = global::Android.Views.GravityFlags.Left;
          break;
        case AlignmentTypes.Center:
          _value.Gravity = global::Android.Views.GravityFlags.Center;
          break;
        case AlignmentTypes.Right:
          _value.Gravity = global::Android.Views.GravityFlags.Right;
          break;
        }
        UpdateMargins(Orientation, value, _caption, _value);
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this 
    /// <see cref="ZenleLin.Core.Android.Elements.QuaralinStringElement"/> should wrap
    /// </summary>
    /// <value><c>true</c> if should wrap; otherwise, <c>false</c>.</value>
    public override bool ShouldWrap {
      get { return base.ShouldWrap; }
      set {
        base.ShouldWrap = value;
        if(value) {
          _value.SetMaxLines(15);
          _value.SetScrollContainer(true);
          _value.VerticalScrollBarEnabled = true;
        } else {
          _value.SetMaxLines(1);
          _value.SetScrollContainer(false);
          _value.VerticalScrollBarEnabled = false;
        }
        UpdateMargins(Orientation, Alignment, _caption, _value);
      }
    }

    public override bool CaptionVisible {
      get { return base.CaptionVisible; }
      set {
        base.CaptionVisible = value;
        UpdateMargins(Orientation, Alignment, _caption, _value);
      }
    }

    public bool AutoHide {
      get { return _autoHide; }
      set {
        _autoHide = value;
        UpdateVisibility();
      }
    }
  }
}
