// Stand-in for Android.App.AlertDialog (with its Builder), ProgressDialog, DatePickerDialog and TimePickerDialog
// (Mono.Android). An alert dialog's window holds real views a device program reads and taps: its message, its own
// content (a progress bar; a date or time field), the list of items and the Cancel/OK (negative/positive) buttons.
// Clicking an item or a button calls its handler with DialogClickEventArgs (the item's position, -1 positive,
// -2 negative) and dismisses the dialog. A date picker's field takes yyyy-MM-dd, a time picker's HH:mm.
using System;
using System.Globalization;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        #region Fields

        internal const int ButtonPositive = -1;
        internal const int ButtonNegative = -2;

        readonly TextView _message;
        readonly FrameLayout _custom;
        readonly ListView _items;
        readonly Button _negative;
        readonly Button _positive;
        EventHandler<DialogClickEventArgs> _negativeHandler;
        EventHandler<DialogClickEventArgs> _positiveHandler;
        EventHandler<DialogClickEventArgs> _itemsHandler;

        #endregion

        #region Constructors

        protected internal AlertDialog(Context context)
            : base(context)
        {
            var root = new LinearLayout(context) { Orientation = Orientation.Vertical };
            _message = new TextView(context) { Visibility = ViewStates.Gone };
            _custom = new FrameLayout(context) { Visibility = ViewStates.Gone };
            _items = new ListView(context) { Visibility = ViewStates.Gone };
            _items.ItemClick += (sender, e) =>
            {
                _itemsHandler?.Invoke(this, new DialogClickEventArgs(e.Position));
                Dismiss();
            };
            var buttons = new LinearLayout(context) { Orientation = Orientation.Horizontal };
            _negative = new Button(context) { Visibility = ViewStates.Gone };
            _negative.Click += (sender, e) => Click(ButtonNegative, _negativeHandler);
            _positive = new Button(context) { Visibility = ViewStates.Gone };
            _positive.Click += (sender, e) => Click(ButtonPositive, _positiveHandler);
            buttons.AddView(_negative);
            buttons.AddView(_positive);
            root.AddView(_message);
            root.AddView(_custom);
            root.AddView(_items);
            root.AddView(buttons);
            SetContentView(root);
        }

        #endregion

        #region Content

        public void SetMessage(string message)
        {
            _message.Text = message;
            _message.Visibility = string.IsNullOrEmpty(message) ? ViewStates.Gone : ViewStates.Visible;
        }

        internal void SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
        {
            _itemsHandler = handler;
            _items.Adapter = new ItemsAdapter(() => items.Length, (i, parent) => new TextView(parent.Context) { Text = items[i] }, i => true);
            _items.Visibility = ViewStates.Visible;
        }

        internal void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            var button = which == ButtonPositive ? _positive : _negative;
            if (which == ButtonPositive)
            {
                _positiveHandler = handler;
            }
            else
            {
                _negativeHandler = handler;
            }
            button.Text = text;
            button.Visibility = ViewStates.Visible;
        }

        internal void SetCustomView(View view)
        {
            _custom.RemoveAllViews();
            _custom.AddView(view);
            _custom.Visibility = ViewStates.Visible;
        }

        /// <summary>Whether a click of the button may close the dialog (a picker checks its field first).</summary>
        internal virtual bool Accept(int which)
        {
            return true;
        }

        void Click(int which, EventHandler<DialogClickEventArgs> handler)
        {
            if (!Accept(which))
            {
                return;
            }
            handler?.Invoke(this, new DialogClickEventArgs(which));
            Dismiss();
        }

        #endregion

        public class Builder : Java.Lang.Object
        {
            readonly Context _context;
            string _title;
            string _message;
            string[] _items;
            EventHandler<DialogClickEventArgs> _itemsHandler;
            string _positiveText;
            EventHandler<DialogClickEventArgs> _positiveHandler;
            string _negativeText;
            EventHandler<DialogClickEventArgs> _negativeHandler;

            public Builder(Context context)
            {
                _context = context;
            }

            public Builder SetTitle(string title)
            {
                _title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                _message = message;
                return this;
            }

            public Builder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler)
            {
                _items = items;
                _itemsHandler = handler;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _positiveText = text;
                _positiveHandler = handler;
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                _negativeText = text;
                _negativeHandler = handler;
                return this;
            }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_context);
                dialog.SetTitle(_title);
                dialog.SetMessage(_message);
                // A message and a list are both shown here, while Android's builder shows only the
                // message when both are set.
                if (_items != null)
                {
                    dialog.SetItems(_items, _itemsHandler);
                }
                if (_negativeText != null)
                {
                    dialog.SetButton(ButtonNegative, _negativeText, _negativeHandler);
                }
                if (_positiveText != null)
                {
                    dialog.SetButton(ButtonPositive, _positiveText, _positiveHandler);
                }
                return dialog;
            }
        }
    }

    public class ProgressDialog : AlertDialog
    {
        readonly ProgressBar _progress;

        public ProgressDialog(Context context)
            : this(context, 0)
        {
        }

        /// <summary>
        /// The theme is ignored, unlike Android, which styles the dialog with it.
        /// </summary>
        public ProgressDialog(Context context, int theme)
            : base(context)
        {
            _progress = new ProgressBar(context);
            SetCustomView(_progress);
        }

        /// <summary>
        /// Indeterminate is only stored and the progress bar never reads it, whereas Android
        /// switches the bar between indeterminate and determinate mode.
        /// </summary>
        public bool Indeterminate { get; set; }
    }

    public class DatePickerDialog : AlertDialog
    {
        readonly EditText _date;
        readonly EventHandler<DateSetEventArgs> _callBack;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            _callBack = callBack;
            _date = new EditText(context)
            {
                Hint = "yyyy-MM-dd",
                Text = new DateTime(year, monthOfYear + 1, dayOfMonth).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)
            };
            SetCustomView(_date);
            SetButton(ButtonNegative, "Cancel", null);
            // The button labels are fixed English text here, while Android uses the platform's
            // localized Cancel and OK strings.
            SetButton(ButtonPositive, "OK", null);
        }

        internal override bool Accept(int which)
        {
            DateTime date;
            if (which != ButtonPositive)
            {
                return true;
            }
            if (!DateTime.TryParseExact(_date.Text.Trim(), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
            {
                // Text that doesn't parse keeps the dialog open and the callback is not called.
                // Android's picker has no typed field and always reports its chosen date on OK.
                return false;
            }
            _callBack?.Invoke(this, new DateSetEventArgs(date));
            return true;
        }

        public class DateSetEventArgs : EventArgs
        {
            internal DateSetEventArgs(DateTime date)
            {
                Date = date;
            }

            public DateTime Date { get; }
        }
    }

    public class TimePickerDialog : AlertDialog
    {
        readonly EditText _time;
        readonly EventHandler<TimeSetEventArgs> _callBack;

        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView)
            : base(context)
        {
            _callBack = callBack;
            // The field is always 24-hour and is24HourView is ignored, unlike Android, which shows
            // a 12-hour picker with AM/PM when it is false.
            _time = new EditText(context)
            {
                Hint = "HH:mm",
                Text = hourOfDay.ToString("00", CultureInfo.InvariantCulture) + ":" + minute.ToString("00", CultureInfo.InvariantCulture)
            };
            SetCustomView(_time);
            SetButton(ButtonNegative, "Cancel", null);
            SetButton(ButtonPositive, "OK", null);
        }

        internal override bool Accept(int which)
        {
            DateTime time;
            if (which != ButtonPositive)
            {
                return true;
            }
            if (!DateTime.TryParseExact(_time.Text.Trim(), "H:mm", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return false;
            }
            _callBack?.Invoke(this, new TimeSetEventArgs(time.Hour, time.Minute));
            return true;
        }

        public class TimeSetEventArgs : EventArgs
        {
            internal TimeSetEventArgs(int hourOfDay, int minute)
            {
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public int HourOfDay { get; }

            public int Minute { get; }
        }
    }
}
