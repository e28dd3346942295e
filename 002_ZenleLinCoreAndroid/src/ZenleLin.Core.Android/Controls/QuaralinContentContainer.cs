/*
 * A relative layout that shows one list row. Controls added through AddChild are kept in Children,
 * and those that are Views are also placed in the layout. Taps on images, buttons and toggles are
 * forwarded through the container's own events, with the tapped control as sender and its ItemData
 * set to the container's Tag. Rectangles among the children are drawn by the container before its
 * child views. Setting a border colour builds a background filled with the section colour and
 * stroked with the given thickness.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Rows;

namespace ZenleLin.Core.Android.Controls
{
    /// <summary>
    /// The view of one list row: holds the row's controls at their positions (the controls carry
    /// RelativeLayout.LayoutParams), draws its rectangles, and reports a tap on one of its images, buttons or
    /// toggles with that control as the sender, its item data being the row's item (the container's Tag).
    /// </summary>
    public class QuaralinContentContainer : RelativeLayout, IQuaralinContentContainer
    {
        #region Fields

        private readonly List<IQuaralinControl> _children = new List<IQuaralinControl>();
        private ZenleLin.Core.AppServices.Color _borderColor;
        /// <summary>
        /// Starts at 1, scaled when the border is built.
        /// </summary>
        private int _borderThickness = 1;

        #endregion

        #region Constructor

        public QuaralinContentContainer()
            : base(Application.Context)
        {
            // Clears the ViewGroup default that marks the layout as not drawing itself.
            SetWillNotDraw(false);
        }

        #endregion

        #region Events

        public event EventHandler ImageClicked;

        public event EventHandler ButtonClicked;

        public event EventHandler<bool> ToggleChanged;

        #endregion

        #region Properties

        public List<IQuaralinControl> Children
        {
            get { return _children; }
        }

        public bool IsTopElement { get; set; }

        public bool IsBottomElement { get; set; }

        public bool IsFromMiniList { get; set; }

        public ZenleLin.Core.AppServices.Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                UpdateBorder();
            }
        }

        public int BorderThickness
        {
            get { return _borderThickness; }
            set
            {
                _borderThickness = value;
                UpdateBorder();
            }
        }

        #endregion

        #region Methods

        public void AddChild(IQuaralinControl control)
        {
            _children.Add(control);

            // Each handler copies Tag into ItemData at tap time, not when the control is added, so
            // a Tag changed later is still the one reported.
            var image = control as QuaralinImage;
            if (image != null)
            {
                image.Tapped += (sender, e) => { image.ItemData = Tag; ImageClicked?.Invoke(image, e); };
            }
            var button = control as QuaralinButton;
            if (button != null)
            {
                button.Click += (sender, e) => { button.ItemData = Tag; ButtonClicked?.Invoke(button, e); };
            }
            var toggle = control as QuaralinToggle;
            if (toggle != null)
            {
                toggle.CheckStateChanged += (sender, value) => { toggle.ItemData = Tag; ToggleChanged?.Invoke(toggle, value); };
            }

            // Controls that are not Views stay only in Children and are not placed in the layout.
            var view = control as View;
            if (view != null)
            {
                AddView(view);
            }
        }

        public void SetRowHeight(int height)
        {
            // Without layout parameters there is nothing to change, so the call has no effect.
            if (LayoutParameters != null)
            {
                LayoutParameters.Height = height;
            }
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // Rectangles are drawn before base.DispatchDraw, so they sit underneath the child
            // views.
            foreach (var child in _children)
            {
                (child as QuaralinRectangle)?.DrawMe(canvas);
            }
            base.DispatchDraw(canvas);
        }

        private void UpdateBorder()
        {
            // Setting BorderThickness before any colour only stores the value; the border is built
            // once a colour is set.
            if (_borderColor == null)
            {
                return;
            }
            // Both gradient stops are the section background colour, so the fill is one plain
            // colour.
            var border = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new int[] { StyleManager.Instance.ColorSectionBackground.ToAndroid(), StyleManager.Instance.ColorSectionBackground.ToAndroid() });
            border.SetStroke(_borderThickness.Scaled(), _borderColor.ToAndroid());
            Background = border;
        }

        #endregion
    }
}
