// Stand-in for Android.Widget.Spinner and SpinnerMode (Mono.Android). A spinner shows the view of its selected item
// (the adapter's GetView); a click opens its drop-down as a dialog listing the adapter's drop-down views, and tapping one
// selects it. When the selection has changed at the end of a layout pass, ItemSelected is raised, as on Android (also
// for the first item, selected by itself when items arrive).
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class Spinner : AdapterView
    {
        #region Fields

        int _selected = -1;
        int _notified = -1;

        #endregion

        #region Constructors

        public Spinner(Context context)
            : this(context, SpinnerMode.Dropdown)
        {
        }

        public Spinner(Context context, IAttributeSet attrs)
            : this(context, SpinnerMode.Dropdown)
        {
        }

        public Spinner(Context context, SpinnerMode mode)
            : base(context)
        {
            Mode = mode;
            Clickable = true;
            Focusable = true;
        }

        public Spinner(Context context, IAttributeSet attrs, int defStyleAttr)
            : this(context, SpinnerMode.Dropdown)
        {
        }

        #endregion

        #region Selection

        internal SpinnerMode Mode { get; }

        public int SelectedItemPosition
        {
            get { return _selected; }
        }

        public override void SetSelection(int position)
        {
            _selected = position;
            RequestLayout();
        }

        public override bool PerformClick()
        {
            base.PerformClick();
            if (Count > 0)
            {
                new DropDown(this).Show();
            }
            return true;
        }

        internal override void Layout()
        {
            int count = Count;
            if (count == 0)
            {
                _selected = -1;
            }
            else if (_selected < 0)
            {
                _selected = 0;
            }
            else if (_selected >= count)
            {
                _selected = count - 1;
            }
            RemoveAllViews();
            View selectedView = null;
            if (_selected >= 0)
            {
                selectedView = Adapter.GetView(_selected, null, this);
                if (selectedView != null)
                {
                    AddView(selectedView);
                }
            }
            if (_selected != _notified)
            {
                _notified = _selected;
                if (_selected >= 0)
                {
                    OnItemSelected(selectedView, _selected, Adapter.GetItemId(_selected));
                }
            }
        }

        #endregion

        sealed class DropDown : Dialog
        {
            internal DropDown(Spinner spinner)
                : base(spinner.Context)
            {
                var source = spinner.Adapter;
                var list = new ListView(spinner.Context);
                list.Adapter = new ItemsAdapter(() => source.Count, (i, parent) => source.GetDropDownView(i, null, parent), source.IsEnabled);
                list.ItemClick += (sender, e) =>
                {
                    spinner.SetSelection(e.Position);
                    Dismiss();
                };
                SetContentView(list);
            }
        }
    }

    public enum SpinnerMode
    {
        Dialog = 0,
        Dropdown = 1
    }
}
