/*
 * A caption-and-value row that holds an optional TimeSpan and lets the user change it through an
 * Android TimePickerDialog opened on click. The dialog is shown on the current top activity
 * resolved from Mvx and seeded from the stored hours and minutes. Its result goes through Value,
 * which reformats the display according to TimePickerMode, and then ValueChanged is raised. A null
 * value shows a localized select prompt in the subtle colour instead. GetValue and SetValue expose
 * the same Value as an object.
 */
using System;
using System.Timers;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Elements;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using Android.Graphics.Drawables;
using ZenleLin.Core.Android.AppServices;

namespace ZenleLin.Core.Android.Elements
{
	public class QuaralinTimePickerElement : QuaralinElement, IQuaralinTimePickerElement
	{
        TextView _valueDisplay;
        TimeSpan? _timeSpan;
        /// <summary>
        /// Defaults to Minutes, so a new element formats values as hours and minutes with localized
        /// unit words.
        /// </summary>
        TimePickerMode _timePickerMode = TimePickerMode.Minutes;

		public QuaralinTimePickerElement(string caption) : base (global::Android.App.Application.Context)
		{
			Clickable = true;
			Orientation = global::Android.Widget.Orientation.Horizontal;

            _caption = new TextView (Application.Context);
			_caption.LayoutParameters = new LinearLayout.LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
            _caption.SetTextColor(StyleManager.Instance.ColorLabel.ToAndroid());
            _caption.SetTextSize(global::Android.Util.ComplexUnitType.Sp, StyleManager.Instance.FontSizeLabel.FontSize());

            _valueDisplay = new TextView (Application.Context);
            _valueDisplay.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
            _valueDisplay.SetTextSize (global::Android.Util.ComplexUnitType.Sp, StyleManager.Instance.FontSizeValue.FontSize());
            // Zero width with weight .9 lets the right-aligned value take the row's leftover width
            // after the caption.
            _valueDisplay.LayoutParameters = new LayoutParams(0, LayoutParams.WrapContent, .9f) {
				RightMargin = 10.Scaled()
			};
			_valueDisplay.Gravity = GravityFlags.Right;

			this.UpdateMargins (OrientationTypes.Horizontal, AlignmentTypes.Fill, _caption, _valueDisplay);

            AddView (_caption); 
			AddView (_valueDisplay);

			Caption = caption;
			Click += QuaralinTimePickerElement_Click;

			// This sets the backing field directly and bypasses the Value setter, so the display
			// text stays empty until Value is first assigned even though the stored time is zero.
			_timeSpan = TimeSpan.Zero;
		}

        public string TimePickerFormat { get; set; }

		void QuaralinTimePickerElement_Click(object sender, EventArgs e)
		{
			Activity currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

            // With no value held, the dialog opens at 00:00.
            int sHour = _timeSpan.HasValue ? _timeSpan.Value.Hours : 0;
			int sMinute = _timeSpan.HasValue ? _timeSpan.Value.Minutes : 0;

			// The final argument asks for a 24-hour picker in every mode except DateTime.
			var dialog = new TimePickerDialog(currentActivity, (evnt, args) =>
				{
					// Seconds are always 0, and ValueChanged fires with null event args after
					// Value has updated the display.
					Value = new TimeSpan(args.HourOfDay, args.Minute, 0);
                    if (ValueChanged != null)
					{
                        ValueChanged(this, null);
					}
                }, sHour, sMinute, TimePickerMode != TimePickerMode.DateTime);

            dialog.SetTitle($"{Caption} (HH:MM)");
            dialog.Show();
		}

        public override bool OnTouchEvent(MotionEvent e)
        {
            return base.OnTouchEvent (e);
        }

        #region IQuaralinTimePickerElement - Value implementation

        public TimeSpan? Value
        {
            // Returns a copy rebuilt from hours, minutes and seconds only, so days and fractions
            // are dropped: a stored 1.02:30:15.500 reads back as 02:30:15.
            get { return _timeSpan.HasValue ? new TimeSpan (_timeSpan.Value.Hours, _timeSpan.Value.Minutes, _timeSpan.Value.Seconds) : (TimeSpan?) null; }
            set { 
                _timeSpan = value;

                if (value.HasValue) {
                    _timeSpan = value;
                    if (TimePickerMode == TimePickerMode.DateTime) {
                        // Adds the span to today's midnight and formats it with the current
                        // culture's short time pattern, so 14:30 may show as 2:30 PM.
                        _valueDisplay.Text = DateTime.Today.Add (_timeSpan.Value).ToShortTimeString ();
                    } else if (TimePickerMode == TimePickerMode.Minutes) {
                        // For example, 2 hours 5 minutes shows as "02 <hours text> 05 <minutes
                        // text>".
                        _valueDisplay.Text = $"{_timeSpan.Value.Hours:00} {ZenleLin.Core.Resources.LanguageResources.Common_Hours} {_timeSpan.Value.Minutes:00} {ZenleLin.Core.Resources.LanguageResources.Common_Minutes}";
                    } else if (TimePickerMode == TimePickerMode.Time) {
                        // Shows 02:05:00 for 2 hours 5 minutes; any whole days are not shown.
                        _valueDisplay.Text = $"{_timeSpan.Value.Hours:00}:{_timeSpan.Value.Minutes:00}:{_timeSpan.Value.Seconds:00}";
                    }
                    _valueDisplay.SetTextColor (StyleManager.Instance.ColorForeground.ToAndroid ());
                } else {
                    _timeSpan = null;
                    _valueDisplay.Text = ZenleLin.Core.Resources.LanguageResources.Common_Select;
                    _valueDisplay.SetTextColor (StyleManager.Instance.ColorForegroundSubtle.ToAndroid ());
                }
            }
        }

        public event EventHandler ValueChanged;

        public object GetValue()
        {
            return this.Value;
        }

        public void SetValue(object value)
        {
            if (value != null)
            {
                // A non-null value that is not a TimeSpan turns into null through the as cast, so
                // it clears the element just as null does.
                this.Value = value as TimeSpan?;
            }
            else
            {
                this.Value = null;
            }
        }

        /// <summary>
        /// Changing the mode does not reformat the current display until Value is set again; it
        /// also sets the dialog's 24-hour flag on the next click.
        /// </summary>
        public TimePickerMode TimePickerMode {
            get
            {
                return _timePickerMode;
            }
            set
            {
                _timePickerMode = value;
            }
        }
	    #endregion
    }
}
