// Stand-in for Android.Widget.CompoundButton, CheckBox and Switch (Mono.Android): a checked state that a click toggles;
// a change of it raises CheckedChange.
using System;
using Android.Content;

namespace Android.Widget
{
    public abstract class CompoundButton : Button
    {
        bool _checked;

        protected CompoundButton(Context context)
            : base(context)
        {
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                if (_checked == value)
                {
                    return;
                }
                _checked = value;
                // A change made inside a CheckedChange handler raises the event again here, while
                // Android stores such a change but does not call its listener again.
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public override bool PerformClick()
        {
            Checked = !Checked;
            return base.PerformClick();
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked)
            {
                IsChecked = isChecked;
            }

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context)
            : base(context)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context)
            : base(context)
        {
        }
    }
}
