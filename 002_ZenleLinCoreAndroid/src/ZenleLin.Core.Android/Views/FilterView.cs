/*
 * Shows a dialog listing FilterOptions through a NullableSpinnerAdapter tied to the owning
 * activity. The list is built in OnCreate, which runs when the dialog is first shown, so
 * FilterOptions must be set before that. A tap dismisses the dialog and then raises FilterSelected
 * with the tapped option.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using ZenleLin.Core.Android.Controls;
using ZenleLin.Core.Models;

namespace ZenleLin.Core.Android.Views
{
    /// <summary>
    /// Lists a form's filter options; tapping one closes the list and reports the option chosen.
    /// </summary>
    public class FilterView : Dialog
    {
        #region Constructor

        private readonly Activity _activity;

        public FilterView(Activity activity)
            : base(activity)
        {
            _activity = activity;
        }

        #endregion

        #region Events

        public event EventHandler<SelectableOption> FilterSelected;

        #endregion

        #region Properties

        public List<SelectableOption> FilterOptions { get; set; }

        #endregion

        #region Methods

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // A null FilterOptions gives an empty list instead of an exception.
            var options = FilterOptions ?? new List<SelectableOption>();
            var list = new ListView(Context) { Adapter = new NullableSpinnerAdapter(_activity, options) };
            list.ItemClick += (sender, e) =>
            {
                Dismiss();
                // The adapter and this lookup use the same list, so the tapped row's position
                // indexes the option directly.
                FilterSelected?.Invoke(this, options[e.Position]);
            };
            SetContentView(list);
        }

        #endregion
    }
}
