/*
 * Picker element that holds an optional location id and shows the matching location's description
 * in its value label. Assigning the id directly, or through Value or SetValue, starts an
 * asynchronous repository lookup that refreshes the label. A null id shows a placeholder in a
 * subtle color instead. Tapping queues a selection callback and navigates to the location
 * selection view model; the callback stores the chosen location, updates the label, and raises
 * lom_u_row_idChanged before FireValueChanged.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Resources;
using MvvmCross.Platform;
using MvvmCross.Core.Views;
using ZenleLin.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using ZenleLin.Models.Common;
using ZenleLin.Core.Elements;

namespace ZenleLin.Core.Android.Elements
{
    public class QuaralinLocationPickerElement : QuaralinPickerBase, IQuaralinLocationPickerElement
    {
        private LocationMaster _selectedLocation;
        private Guid? _lom_u_row_id;

        public QuaralinLocationPickerElement()
            : base()
        {
        }

        public event EventHandler lom_u_row_idChanged;

        /// <summary>
        /// async void: callers continue before the lookup finishes, and the label text is written
        /// only when the awaited call completes.
        /// </summary>
        private async void RefreshLocationLabel()
        {
            if (lom_u_row_id != null)
            {
                ValueTextView.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
                _selectedLocation = await Repo.Location.GetLocationAsync(lom_u_row_id.Value);
                ValueTextView.Text = _selectedLocation.lom_c_description;
            }
            else
            {
                ValueTextView.SetTextColor(StyleManager.Instance.ColorForegroundSubtle.ToAndroid());
                ValueTextView.Text = LanguageResources.Location_PleaseSelectLocation;
            }
        }

        protected override void PickerTapped()
        {
            ShowLocationSelectorView();
        }

        private void ShowLocationSelectorView()
        {
            // The callback goes onto a static queue on LocationSelectionViewModel and is queued
            // before the navigation request is issued.
            ZenleLin.Core.ViewModels.LocationSelectionViewModel.LocationSelectedAction.Enqueue((location) =>
            {
                _selectedLocation = location;
                // Setting the property also starts RefreshLocationLabel, which writes the label
                // again after its own repository lookup.
                lom_u_row_id = location.lom_u_row_id;
                ValueTextView.SetTextColor(StyleManager.Instance.ColorForeground.ToAndroid());
                ValueTextView.Text = location.lom_c_description;
                if (lom_u_row_idChanged != null)
                    lom_u_row_idChanged(this, null);

                FireValueChanged();
            });

            Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest { ViewModelType = typeof(LocationSelectionViewModel) });
        }

        /// <summary>
        /// The unique id of the location
        /// </summary>
        public Guid? lom_u_row_id
        {
            get
            {
                return _lom_u_row_id;
            }
            set
            {
                _lom_u_row_id = value;
                RefreshLocationLabel();
            }
        }

        public Guid? Value
        {
            get
            {
                return lom_u_row_id;
            }
            set
            {
                lom_u_row_id = value;
            }
        }

        public object GetValue()
        {
            // Returns the boxed Guid, or null when no id is set.
            return (lom_u_row_id.HasValue) ? lom_u_row_id : null;
        }

        public void SetValue(object value)
        {
            if (value != null)
            {
                // Any non-null value must be a boxed Guid; another type throws
                // InvalidCastException.
                lom_u_row_id = (Guid)value;
            }
            else
            {
                lom_u_row_id = null;
            }
        }
    }
}
