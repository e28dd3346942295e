using Android.Content;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using ZenleLin.Core.Elements;
using System.Collections.Generic;
using ZenleLin.Core.AppServices;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.Android.Elements {
  /// <summary>
  /// Android specific implementation of the Quaralin Bottom tab bar.  This implements
  /// IQuaralinBottomTabBar
  /// </summary>
  public class QuaralinBottomTabBar : LinearLayout, IQuaralinBottomTabBar {
    int _selectedTabIndex = 0;
    public bool _highlightAll;
    List<IQuaralinBottomTabBarItem> _tabs = new List<IQuaralinBottomTabBarItem>();
    Paint _linePaint;

    public QuaralinBottomTabBar()
      : base(global::Android.App.Application.Context) {
      LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, 64.Scaled());
      SetBackgroundColor(StyleManager.Instance.ColorTabBackground.ToAndroid());
      // ViewGroups skip their own drawing by default, so without this Draw never runs and the top
      // border line is not painted.
      SetWillNotDraw(false);
    }

    /// <summary>
    /// Adds the tab bar item.  This method adds a bottom tab bar items for
    /// display.
    /// </summary>
    /// <param name="item">Item.</param>
    public void AddTabBarItem(IQuaralinBottomTabBarItem item) {
      _tabs.Add(item);
      // Items must also be Android Views to be laid out; tabs keep the order they were added in.
      AddView(item as global::Android.Views.View);
    }

    /// <summary>
    /// Gets or sets the index of the selected tab.
    /// </summary>
    /// <value>The index of the selected tab.</value>
    public int SelectedTabIndex {
      get { return _selectedTabIndex; }
      set {
        // The value is not range-checked; an index outside the added tabs leaves every tab
        // unselected.
        _selectedTabIndex = value;
        for(int i = 0; i < _tabs.Count; i++) {
          _tabs[i].Selected = i == _selectedTabIndex;
        }
      }
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="ZenleLin.Core.Android.Elements.QuaralinBottomTabBar"/> 
    /// highlight all.  If highlight all is set to true, all tab bar items will be selected.  If set to false
    /// only the selected one will be highlighted.
    /// </summary>
    /// <value><c>true</c> if highlight all; otherwise, <c>false</c>.</value>
    public bool HighlightAll {
      get { return _highlightAll; }
      set {
        _highlightAll = value;
        foreach(var tab in _tabs) {
          tab.Selected = value || _tabs.IndexOf(tab) == _selectedTabIndex;
        }
      }
    }

    public override void Draw(global::Android.Graphics.Canvas canvas) {
      base.Draw(canvas);

      // The paint is built once on first draw, so the border colour is read from the style only at
      // that point.
      if(_linePaint == null) {
        _linePaint = new Paint() {
          Color = StyleManager.Instance.ColorBorder.ToAndroid(),
          StrokeWidth = 2.0f
        };
      }
      canvas.DrawLine(0, 0, canvas.Width, 0, _linePaint);
    }
  }
}
