// Stand-in for Android.Widget.AdapterView, AbsListView, ListView, GridView and BaseAdapter (Mono.Android). An adapter
// view's children are the item views its adapter hands out (GetView); they are (re)built in a layout pass posted to the
// main thread when the adapter is set or NotifyDataSetChanged is called, as Android lays out later. Nothing scrolls:
// every item is built. A tap on an item of a list or grid raises ItemClick (unless a clickable view inside took it).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;
using Android.StandIn;
using Android.Views;

namespace Android.Widget
{
    /// <summary>
    /// Anyone can add and remove children here. Android's AdapterView throws
    /// UnsupportedOperationException from addView, removeView and removeAllViews, leaving its
    /// children to the adapter.
    /// </summary>
    public abstract class AdapterView : ViewGroup
    {
        #region Fields

        BaseAdapter _adapter;
        bool _layoutPosted;

        #endregion

        #region Constructors

        protected AdapterView(Context context)
            : base(context)
        {
        }

        #endregion

        #region Events

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        #endregion

        #region Adapter

        public BaseAdapter Adapter
        {
            get
            {
                return _adapter;
            }
            set
            {
                _adapter?.Unregister(this);
                _adapter = value;
                _adapter?.Register(this);
                RequestLayout();
            }
        }

        /// <summary>
        /// The count is read live from the adapter. Android returns the count it took when the
        /// adapter was set or last announced a change, so here a changed adapter shows its new
        /// count before NotifyDataSetChanged.
        /// </summary>
        public int Count
        {
            get { return _adapter == null ? 0 : _adapter.Count; }
        }

        /// <summary>Selects an item; a list in touch mode has no selection.</summary>
        public virtual void SetSelection(int position)
        {
        }

        public bool PerformItemClick(View view, int position, long id)
        {
            var itemClick = ItemClick;
            if (itemClick == null)
            {
                return false;
            }
            itemClick(this, new ItemClickEventArgs(this, view, position, id));
            return true;
        }

        internal void OnItemSelected(View view, int position, long id)
        {
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, view, position, id));
        }

        internal void RequestLayout()
        {
            if (_layoutPosted)
            {
                return;
            }
            _layoutPosted = true;
            MainThread.Post(() =>
            {
                _layoutPosted = false;
                Layout();
            });
        }

        internal virtual void Layout()
        {
            // Each pass gives GetView null as convertView and builds every item, so adapters make
            // fresh views each time. Android hands scrapped views back for reuse and builds only
            // the items on screen.
            RemoveAllViews();
            for (int i = 0; i < Count; i++)
            {
                var item = _adapter.GetView(i, null, this);
                if (item != null)
                {
                    AddView(item);
                }
            }
        }

        #endregion

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }

            public View View { get; }

            public int Position { get; }

            public long Id { get; }
        }
    }

    public abstract class AbsListView : AdapterView
    {
        protected AbsListView(Context context)
            : base(context)
        {
            Focusable = true;
        }

        /// <summary>Takes a touch; on touch up over an enabled item, clicks that item.</summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            // A disabled list never takes the touch here. Android's AbsListView, when disabled,
            // still consumes the touch if it is clickable or long clickable.
            if (!Enabled)
            {
                return false;
            }
            if (e.Action == MotionEventActions.Up && Adapter != null)
            {
                // _target is the view the finger touched; climbing its parents up to the list's
                // direct child finds the item. Any Up clicks that item, even with no Down before
                // it. Android clicks an item only when the same item got the Down and the finger
                // did not scroll.
                var item = e._target;
                while (item != null && item._parent != this)
                {
                    item = item._parent;
                }
                int position = -1;
                for (int i = 0; item != null && i < ChildCount; i++)
                {
                    if (GetChildAt(i) == item)
                    {
                        position = i;
                    }
                }
                if (position >= 0 && position < Adapter.Count && Adapter.IsEnabled(position))
                {
                    PerformItemClick(item, position, Adapter.GetItemId(position));
                }
            }
            return true;
        }

        internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
        }

        internal override ViewGroup.LayoutParams ConvertLayoutParams(ViewGroup.LayoutParams p)
        {
            return p as LayoutParams ?? new LayoutParams(p.Width, p.Height);
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int w, int h)
                : base(w, h)
            {
            }
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context)
            : base(context)
        {
        }

        public Drawable Divider { get; set; }
    }

    public class GridView : AbsListView
    {
        internal int _columnWidth;
        internal int _horizontalSpacing;
        internal int _numColumns = 1;
        internal int _verticalSpacing;

        public GridView(Context context)
            : base(context)
        {
        }

        public void SetColumnWidth(int columnWidth)
        {
            _columnWidth = columnWidth;
        }

        public void SetHorizontalSpacing(int horizontalSpacing)
        {
            _horizontalSpacing = horizontalSpacing;
        }

        public void SetNumColumns(int numColumns)
        {
            _numColumns = numColumns;
        }

        public void SetVerticalSpacing(int verticalSpacing)
        {
            _verticalSpacing = verticalSpacing;
        }
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        #region Fields

        readonly List<AdapterView> _views = new List<AdapterView>();

        #endregion

        #region Constructors

        public BaseAdapter()
        {
        }

        #endregion

        #region Items

        public abstract int Count { get; }

        public virtual bool IsEmpty
        {
            get { return Count == 0; }
        }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        public virtual View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return GetView(position, convertView, parent);
        }

        public virtual bool IsEnabled(int position)
        {
            return true;
        }

        /// <summary>Has every view showing this adapter rebuild its items (in its next layout pass).</summary>
        public void NotifyDataSetChanged()
        {
            AdapterView[] views;
            lock (_views)
            {
                views = _views.ToArray();
            }
            foreach (var view in views)
            {
                view.RequestLayout();
            }
        }

        internal void Register(AdapterView view)
        {
            lock (_views)
            {
                _views.Add(view);
            }
        }

        internal void Unregister(AdapterView view)
        {
            lock (_views)
            {
                _views.Remove(view);
            }
        }

        #endregion
    }

    /// <summary>The adapter of the lists the device builds itself (dialog items, a spinner's drop-down).</summary>
    internal sealed class ItemsAdapter : BaseAdapter
    {
        readonly Func<int> _count;
        readonly Func<int, ViewGroup, View> _view;
        readonly Func<int, bool> _enabled;

        internal ItemsAdapter(Func<int> count, Func<int, ViewGroup, View> view, Func<int, bool> enabled)
        {
            _count = count;
            _view = view;
            _enabled = enabled;
        }

        public override int Count
        {
            get { return _count(); }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            return _view(position, parent);
        }

        public override bool IsEnabled(int position)
        {
            return _enabled(position);
        }
    }
}
