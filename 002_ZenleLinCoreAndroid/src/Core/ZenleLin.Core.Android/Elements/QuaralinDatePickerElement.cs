namespace ZenleLin.Core.Android.Elements
{
    using System;
    using global::Android.App;
    using global::Android.Content;
    using global::Android.Graphics;
    using global::Android.Util;
    using ZenleLin.Core.AppServices;
    using ZenleLin.Core.Elements;
    using MvvmCross.Platform;
    using global::Android.Views;
    using global::Android.Widget;
    using LayoutParams = global::Android.Views.ViewGroup.LayoutParams;
    using MvvmCross.Platform.Droid.Platform;
    using ZenleLin.Core.Resources;

    /// <summary>
    /// The Android Implementation of the Quaralin Date Picker Element
    /// </summary>
    public class QuaralinDatePickerElement : QuaralinElement, IQuaralinDatePickerElement
    {
        /// <summary>
        /// The _value
        /// </summary>
        private TextView _value;

        /// <summary>
        /// The current date
        /// </summary>
        private DateTime? _currentDate;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuaralinDatePickerElement"/> class.
        /// </summary>
        /// <param name="caption">
        /// The caption.
        /// </param>
        public QuaralinDatePickerElement(string caption) : base(Application.Context)
        {
            this.Orientation = Orientation.Horizontal;

            _caption = new TextView(Application.Context);
            _caption.SetTextColor(StyleManager.Instance.ColorLabel.ToAndroid());
            _caption.SetTextSize(ComplexUnitType.Dip, StyleManager.Instance.FontSizeLabel.FontSize());

            _value = new TextView(Application.Context);
            _value.Gravity = GravityFlags.Right;
            _value.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
            _value.SetTextSize(ComplexUnitType.Dip, StyleManager.Instance.FontSizeValue.FontSize());

            UpdateMargins(OrientationTypes.Horizontal, AlignmentTypes.Right, _caption, _value);

            this.AddView(_caption);
            this.AddView(_value);

            this.Caption = caption;

            this.Click += this.QuaralinDatePickerElement_Click;

            this._currentDate = null;
        }

        /// <summary>
        /// Occurs when [string value changed].
        /// </summary>
        public event EventHandler StrValueChanged;

        /// <summary>
        /// Quaralin the date picker element_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void QuaralinDatePickerElement_Click(object sender, EventArgs e)
        {
            Activity currentActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;
            DateTime initial = this._currentDate.HasValue ? this._currentDate.Value : DateTime.Now;
            int yy = initial.Year;
            int xx = initial.Month - 1;
            int dd = initial.Day;

            DatePickerDialog dialog = new DatePickerDialog(
                currentActivity,
                (sndr, args) => 
                    {
                        this.Value = args.Date;

                        if (this.ValueChanged != null)
                        {
                            this.ValueChanged(this, null);
                        }

                        if (StrValueChanged != null)
                        {
                            this.StrValueChanged(this, null);
                        }
                    },
                yy,
                xx,
                dd);

            dialog.Show();
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public DateTime? Value 
        {
            get
            {
                return this._currentDate;
            }

            set
            {
                this._currentDate = value;
                if (!this._currentDate.HasValue)
                {
                    this._value.Text = LanguageResources.Common_Select;
                    this._value.SetTextColor(StyleManager.Instance.ColorForegroundSubtle.ToAndroid());
                }
                else
                {
                    this._value.Text = this._currentDate.Value.ToShortDateString();
                    this._value.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the element as a string.
        /// </summary>
        /// <value>The string value.</value>
        public string StrValue
        {
            get
            {
                return this._currentDate.HasValue ? this._currentDate.Value.ToShortDateString() : null;
            }

            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    Value = null;
                    return;
                }

                DateTime result;
                if (DateTime.TryParse(value, out result))
                {
                    Value = result;
                }
                else
                {
                    Value = null;
                }
            }
        }

        /// <summary>
        /// Occurs when [value changed].
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <returns>The current date, if any.</returns>
        public object GetValue()
        {
            return this.Value;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="value">The value.</param>
        public void SetValue(object value)
        {
            this.Value = value as DateTime?;
        }
    }
}
