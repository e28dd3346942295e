// Stand-in for Android.Views.ViewGroup and its LayoutParams, MarginLayoutParams (Mono.Android): a view group keeps its
// children in order. As on Android, adding a view that already has a parent throws, a child added without layout params
// gets the group's defaults, and layout params of another kind are converted to the group's own kind.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
    public abstract class ViewGroup : View
    {
        #region Fields

        readonly List<View> _children = new List<View>();

        #endregion

        #region Constructors

        protected ViewGroup(Context context)
            : base(context)
        {
        }

        #endregion

        #region Children

        public int ChildCount
        {
            get { return _children.Count; }
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < _children.Count ? _children[index] : null;
        }

        public void AddView(View child)
        {
            AddView(child, -1);
        }

        public virtual void AddView(View child, int index)
        {
            if (child == null)
            {
                throw new ArgumentNullException(nameof(child), "Cannot add a null child view to a ViewGroup");
            }
            if (child._parent != null)
            {
                throw new InvalidOperationException("The specified child already has a parent. You must call RemoveView() on the child's parent first.");
            }
            if (index > _children.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            child.LayoutParameters = child.LayoutParameters == null ? GenerateDefaultLayoutParams() : ConvertLayoutParams(child.LayoutParameters);
            child._parent = this;
            if (index < 0)
            {
                _children.Add(child);
            }
            else
            {
                _children.Insert(index, child);
            }
        }

        public void RemoveView(View view)
        {
            if (view != null && _children.Remove(view))
            {
                view._parent = null;
            }
        }

        public void RemoveAllViews()
        {
            foreach (var child in _children)
            {
                child._parent = null;
            }
            _children.Clear();
        }

        /// <summary>
        /// The setting is dropped. Android keeps it, and with false lets children draw outside the
        /// group's bounds. Since nothing is drawn here, it has no effect.
        /// </summary>
        public void SetClipChildren(bool clipChildren)
        {
        }

        internal virtual LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        internal virtual LayoutParams ConvertLayoutParams(LayoutParams p)
        {
            return p;
        }

        #endregion

        #region Touch and drawing

        /// <summary>A group may take a touch before its children get it; by default it does not.</summary>
        public virtual bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return false;
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            foreach (var child in _children.ToArray())
            {
                if (child.Visibility == ViewStates.Visible)
                {
                    child.Draw(canvas);
                }
            }
        }

        #endregion

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height)
                : base(width, height)
            {
            }

            internal MarginLayoutParams(LayoutParams source)
                : base(source.Width, source.Height)
            {
                var margins = source as MarginLayoutParams;
                if (margins != null)
                {
                    SetMargins(margins.LeftMargin, margins.TopMargin, margins.RightMargin, margins.BottomMargin);
                }
            }

            public int LeftMargin { get; set; }

            public int TopMargin { get; set; }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }
    }
}
