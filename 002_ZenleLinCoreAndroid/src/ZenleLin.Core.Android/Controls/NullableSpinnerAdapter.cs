/*
 * Adapter that turns a list of SelectableOption into text views for a NullableSpinner. The spinner
 * reads the closed view through GetView and the open list through GetDropDownView. Closed rows
 * show NonSelectedText while the linked spinner is in its null state; otherwise each row shows its
 * option's Display.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Models;

namespace ZenleLin.Core.Android.Controls
{
    /// <summary>
    /// The options of a NullableSpinner: each shows its Display; while the spinner has no selection (its null
    /// state) the spinner shows NonSelectedText instead.
    /// </summary>
    public class NullableSpinnerAdapter : BaseAdapter
    {
        #region Fields

        private readonly Activity _activity;
        private readonly List<SelectableOption> _options;
        /// <summary>
        /// Set from outside; while it is null, GetView never shows the null-state text.
        /// </summary>
        public NullableSpinner parentSpinner;

        #endregion

        #region Constructor

        public NullableSpinnerAdapter(Activity activity, List<SelectableOption> options)
        {
            _activity = activity;
            // A null list becomes empty, so Count is 0 and no option rows are built.
            _options = options ?? new List<SelectableOption>();
        }

        #endregion

        #region Properties

        public string NonSelectedText { get; set; }

        public override int Count
        {
            get { return _options.Count; }
        }

        #endregion

        #region Methods

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            // The row's position serves as its id.
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // In the null state, the closed spinner shows NonSelectedText in the subtle colour
            // whatever the position.
            if (parentSpinner != null && parentSpinner.nullState)
            {
                return CreateText(NonSelectedText, StyleManager.Instance.ColorForegroundSubtle);
            }
            // Otherwise the closed spinner looks the same as the option's drop-down row.
            return GetDropDownView(position, convertView, parent);
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return CreateText(_options[position].Display, StyleManager.Instance.ColorForeground);
        }

        private TextView CreateText(string text, Color color)
        {
            // Falls back to the application context when no activity was given.
            var view = new TextView(_activity ?? Application.Context) { Text = text };
            view.SetTextColor(color.ToAndroid());
            view.SetTextSize(global::Android.Util.ComplexUnitType.Dip, StyleManager.Instance.FontSizeValue.FontSize());
            // Horizontal padding is the scaled card margin; vertical padding is a scaled 8.
            view.SetPadding(StyleManager.Instance.SizeCardMargin.Scaled(), 8.Scaled(), StyleManager.Instance.SizeCardMargin.Scaled(), 8.Scaled());
            return view;
        }

        #endregion
    }
}
