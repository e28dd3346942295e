/*
 * Loads every asset record from the local database when the view appears, sorted by description
 * without regard to case, and lets the user narrow the list by search text or pick an asset by
 * scanning a barcode. The chosen asset goes back to the caller through a static queue of
 * callbacks: the front callback is dequeued, invoked with the asset, and the picker closes.
 * Leaving the view also dequeues one pending callback if any remain. The filter text survives
 * between appearances, so each reload applies it again.
 */
using ZenleLin.Models.Assets;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZenleLin.Core;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using ZenleLin.Core.Database;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Core.Resources;

namespace ZenleLin.Core.ViewModels
{
    public class AssetPickerViewModel : QuaralinViewModel
    {
        #region Fields

        /// <summary>
        /// Static, so it is shared by every picker instance; each selection or disappearance
        /// removes at most one entry from the front.
        /// </summary>
        public static Queue<Action<AssetMaster>> AssetSelectedAction = new Queue<Action<AssetMaster>>();

        ObservableCollection<AssetMaster> _filteredAssets;
        ObservableCollection<AssetMaster> _allAssets;

        /// <summary>
        /// Starts empty so that the first load shows all assets.
        /// </summary>
        private string _filterText = string.Empty;
        #endregion

        #region Constructors

        #endregion
        public ObservableCollection<AssetMaster> AllAssets
        {
            get { return _allAssets; }
        }
        public ObservableCollection<AssetMaster> FilteredAssets
        {
            get { return _filteredAssets; }
        }
        private void SelectAsset(AssetMaster model)
        {
            // With no queued callback, a selection does nothing and the picker stays open.
            if (AssetSelectedAction.Count > 0)
            {
                var cartAction = AssetSelectedAction.Dequeue();
                cartAction.Invoke(model);
                Close(this);
            }
        }
        private void FilterAssets(string assetName)
        {
           
            if (string.IsNullOrEmpty(assetName))
            {
                // An empty filter points at the same collection instance as AllAssets rather than
                // a copy.
                _filteredAssets = _allAssets;
            }
            else
            {
                // Case-insensitive substring match on description or asset id, skipping null
                // fields; for example "pump" matches description "Water Pump" or id "PUMP-01".
                _filteredAssets =
                   _allAssets?.Where(asset => (asset.asm_c_description != null && asset.asm_c_description.ToLower().Contains(assetName.ToLower()))||(asset.asm_c_asset_id!=null && asset.asm_c_asset_id.ToLower().Contains(assetName.ToLower()))).ToObservableCollection();
            }
            RaisePropertyChanged(() => FilteredAssets);
        }
        public override void SearchBarTextChanged(string searchText)
        {
            base.SearchBarTextChanged(searchText);
            // Refiltering happens only when the text actually changes.
            if (_filterText != searchText)
            {
                _filterText = searchText;
                FilterAssets(_filterText);
            }
        }
        public async override void DidAppear()
        {
            base.DidAppear();
            IsBusy = true;
         
            var assets = await Db.Connection.QueryAsync<AssetMaster>("select * from AssetMaster order by asm_c_description collate nocase");

            this._allAssets = assets.ToObservableCollection();
            // With no assets, only the popup is shown and the filtered list and redraw are
            // skipped.
            if (_allAssets.Count == 0)
            {
                Popups.ShowPopup(LanguageResources.Assets_NoAssets);
            }
            else
            {
                FilterAssets(_filterText);
                RaisePropertyChanged(() => AllAssets);
                RaisePropertyChanged(() => FilteredAssets);

                Redraw();
            }
            IsBusy = false;
        }

        public override void DidDisappear()
        {
            base.DidDisappear();

            if (AssetSelectedAction.Count > 0)
            {
                AssetSelectedAction.Dequeue();
            }
        }
        private async void ShowScan()
        {
            DropThisFromBackStack = true;
            var result = await Popups.ShowScanner("", "", "", "", "", true, null);
            if (!result.IsCancelled)
            {
                var parts = result.Text.Split('|');
                // Only the second segment is used when the scan contains a pipe: "X|ABC123" gives
                // "ABC123", while "ABC123" alone is used whole.
                string barcode = parts.Length > 1 ? parts[1] : parts[0];
                if (!string.IsNullOrEmpty(barcode))
                {
                    // Needs an exact case-insensitive match on asset id, and the first match in
                    // description order wins.
                    var ast =  _allAssets.Where(car => car.asm_c_asset_id != null && car.asm_c_asset_id.ToLower() == barcode.ToLower()).FirstOrDefault();
                    if (ast == null)
                    {
                        await Popups.ShowPopupAsync(string.Format("{0} - {1} {2}", LanguageResources.Common_Asset, barcode, LanguageResources.BarCodeNoMatch));
                    }
                    else
                    {
                        SelectAsset(ast);
                    }
                }
            }
        }
        #region Commands
        public IMvxCommand AssetSelectedCommand
        {
            get
            {
                // Each read of the property builds a new command.
                return new MvxCommand<AssetMaster> ((model) => SelectAsset(model));
            }
        }
        public IMvxCommand ScanCommand
        {
            get
            {
                return new MvxCommand(() => ShowScan());
            }
        }
        #endregion
        #region methods and event handlers

        #endregion


    }
}
