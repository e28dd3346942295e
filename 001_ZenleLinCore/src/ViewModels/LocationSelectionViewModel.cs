/*
 * Loads every location row from the local database when the screen appears, sorted
 * case-insensitively by description, and exposes the full list plus a list filtered by the search
 * bar text. Filtering matches the lowercased search text against each row's description or id and
 * swaps in a new filtered collection. Callers enqueue a callback in the shared static queue;
 * choosing a location dequeues it, runs it with the chosen row and closes the screen, and
 * disappearing also dequeues one pending callback if any remain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Core.Resources;
using ZenleLin.Core.Models;
using System.Collections.ObjectModel;
using ZenleLin.Models;
using ZenleLin.Core.Database;
using ZenleLin.Models.Common;

namespace ZenleLin.Core.ViewModels
{
    public class LocationSelectionViewModel : QuaralinViewModel
    {
        public LocationSelectionViewModel()
        {
        }

        #region Public Properties
        private ObservableCollection<LocationMaster> _locations;
        public ObservableCollection<LocationMaster> AllLocations {
            get {
                return _locations;
            }
        }

        private ObservableCollection<LocationMaster> _filteredLocations;
        public ObservableCollection<LocationMaster> FilteredLocations
        {
            get {
                return _filteredLocations;
            }
        }

        /// <summary>
        /// Static, so every instance shares it; callbacks are taken first-in first-out, one per
        /// selection or disappearance.
        /// </summary>
        public static Queue<Action<LocationMaster>> LocationSelectedAction = new Queue<Action<LocationMaster>>();

        private void SelectLocation(LocationMaster model)
        {
            // With an empty queue a tap does nothing and the screen stays open.
            if (LocationSelectedAction.Count > 0)
            {
                var action = LocationSelectedAction.Dequeue();
                action(model);
                Close(this);
            }
        }

        private void FilterLocations(string locationName) {
            // Before DidAppear has loaded rows there is nothing to filter; the text stays in
            // _filterText and is applied after loading.
            if (_locations == null) {
                return;
            }
            if (string.IsNullOrEmpty(locationName)) {
                // An empty search exposes the full collection itself rather than a filtered copy.
                _filteredLocations = _locations;
            } else {
                // For example, "AB" becomes "ab" and matches an id "xab1" or a description "Cab
                // Stand"; rows whose field is null are skipped for that field.
                var search = locationName.ToLower();
                _filteredLocations = _locations.Where(local => (local.lom_c_description != null && local.lom_c_description.ToLower().Contains(search)) || (local.lom_c_id != null && local.lom_c_id.ToLower().Contains(search))).ToObservableCollection();
            }

            RaisePropertyChanged(() => FilteredLocations);
        }

        public override void SearchBarTextChanged(string searchText)
        {
            base.SearchBarTextChanged(searchText);
            // Unchanged text does not trigger refiltering.
            if (_filterText != searchText) {
                _filterText = searchText;
                FilterLocations(_filterText);
            }
        }
        #endregion

        #region Private Members
        private string _filterText = string.Empty;
        #endregion

        #region Lifecycle
        public override async void DidAppear()
        {
            base.DidAppear();
            IsBusy = true;
            var rawLocs = await Db.Connection.QueryAsync<LocationMaster>("select * from LocationMaster order by lom_c_description collate nocase");
            _locations = rawLocs.ToObservableCollection();
            // With no rows only the popup is shown; FilteredLocations is not set or announced.
            if (_locations.Count == 0)
            {
                Popups.ShowPopup(LanguageResources.Location_NoLocation);
            }
            else
            {
                FilterLocations(_filterText);
                RaisePropertyChanged(() => AllLocations);
                RaisePropertyChanged(() => FilteredLocations);
                Redraw();
            }
            IsBusy = false;
        }

        public override void DidDisappear()
        {
            base.DidDisappear();
            if (LocationSelectedAction.Count > 0)
            {
                LocationSelectedAction.Dequeue();
            }
        }
        #endregion

        #region Command Bindings
        /// <summary>
        /// A new command object is built on every read of this property.
        /// </summary>
        public IMvxCommand LocationSelectedCommand => new MvxCommand<LocationMaster>((model) => {
            SelectLocation(model);
        });
        #endregion
    }
}
