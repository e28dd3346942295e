// Stand-in for Android.Widget.LinearLayout, FrameLayout, ScrollView, RelativeLayout, TableRow, Orientation and
// LayoutRules (Mono.Android): groups with their own kind of layout params (what a child's params are converted to when
// it is added) and their settings; nothing is measured or drawn. A scroll view hosts one child, as on Android.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        #region Fields

        const GravityFlags HorizontalMask = (GravityFlags)0x07;
        const GravityFlags VerticalMask = (GravityFlags)0x70;

        #endregion

        #region Constructors

        public LinearLayout(Context context)
            : base(context)
        {
            Gravity = GravityFlags.Top | GravityFlags.Left;
        }

        #endregion

        #region State

        public Orientation Orientation { get; set; }

        public GravityFlags Gravity { get; private set; }

        public void SetGravity(GravityFlags gravity)
        {
            Gravity = gravity;
        }

        public void SetHorizontalGravity(GravityFlags horizontalGravity)
        {
            // Only the HorizontalMask bits of the argument are kept, so the relative bit carried
            // by GravityFlags.Start and End is dropped and they act as Left and Right. Android
            // keeps that bit.
            Gravity = (Gravity & ~HorizontalMask) | (horizontalGravity & HorizontalMask);
        }

        public void SetVerticalGravity(GravityFlags verticalGravity)
        {
            Gravity = (Gravity & ~VerticalMask) | (verticalGravity & VerticalMask);
        }

        internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return Orientation == Orientation.Horizontal
                ? new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent)
                : new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
        }

        internal override ViewGroup.LayoutParams ConvertLayoutParams(ViewGroup.LayoutParams p)
        {
            return p as LayoutParams ?? new LayoutParams(p);
        }

        #endregion

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight)
                : base(width, height)
            {
                Weight = weight;
            }

            internal LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }

            public float Weight { get; set; }

            /// <summary>
            /// This starts at the enum's default value. Android starts a LinearLayout child's
            /// gravity at -1, meaning the layout's own gravity is used for that child.
            /// </summary>
            public GravityFlags Gravity { get; set; }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context)
            : base(context)
        {
        }

        internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);
        }

        internal override ViewGroup.LayoutParams ConvertLayoutParams(ViewGroup.LayoutParams p)
        {
            return p as LayoutParams ?? new LayoutParams(p);
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            internal LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// The attributes are ignored here. Android reads the view's settings from attrs.
        /// </summary>
        public ScrollView(Context context, IAttributeSet attrs)
            : base(context)
        {
        }

        public override void AddView(View child, int index)
        {
            if (ChildCount > 0)
            {
                throw new InvalidOperationException("ScrollView can host only one direct child");
            }
            base.AddView(child, index);
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context)
            : base(context)
        {
        }

        internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        internal override ViewGroup.LayoutParams ConvertLayoutParams(ViewGroup.LayoutParams p)
        {
            return p as LayoutParams ?? new LayoutParams(p);
        }

        public new class LayoutParams : MarginLayoutParams
        {
            readonly HashSet<LayoutRules> _rules = new HashSet<LayoutRules>();

            public LayoutParams(int w, int h)
                : base(w, h)
            {
            }

            internal LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }

            public bool AlignWithParent { get; set; }

            internal IEnumerable<LayoutRules> Rules
            {
                get { return _rules; }
            }

            public void AddRule(LayoutRules verb)
            {
                _rules.Add(verb);
            }
        }
    }

    /// <summary>
    /// Children keep LinearLayout params, and a child added without params gets WrapContent by
    /// WrapContent. Android's TableRow converts children to its own LayoutParams, defaulting to
    /// MatchParent by WrapContent.
    /// </summary>
    public class TableRow : LinearLayout
    {
        public TableRow(Context context)
            : base(context)
        {
        }

        public new class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int w, int h, float initWeight)
                : base(w, h, initWeight)
            {
            }
        }
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public enum LayoutRules
    {
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterHorizontal = 14,
        CenterVertical = 15
    }
}
