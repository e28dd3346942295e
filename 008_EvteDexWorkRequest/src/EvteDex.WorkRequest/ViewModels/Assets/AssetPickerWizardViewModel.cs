/*
 * Picks an asset from the full AssetMaster table, either by tapping a row in a list narrowed by
 * search text or by scanning a barcode, then sends the chosen asset one of three ways. In wizard
 * mode it goes on to InspectionPickerViewModel. When a NEXT_VIEW_MODEL nav parameter names a view,
 * it opens that view. Otherwise it hands the asset to the oldest callback in the static
 * AssetSelectedAction queue, which every instance shares. DidAppear reads the nav parameters that
 * decide the route, and WillAppear reloads the asset list on each appearance.
 */
namespace EvteDex.WorkRequest.ViewModels.Assets
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    using ZenleLin.Core;
    using ZenleLin.Core.Database;
    using ZenleLin.Core.Resources;
    using ZenleLin.Core.ViewModels;
    using ZenleLin.Models;
    using ZenleLin.Models.Assets;

    using MvvmCross.Core.ViewModels;

    using EvteDex.WorkRequest.ViewModels.Inspections;

    /// <summary>The asset picker wizard view model.</summary>
    public class AssetPickerWizardViewModel : QuaralinViewModel
    {
        /// <summary>The _filtered assets.</summary>
        private ObservableCollection<AssetMaster> _filteredAssets;

        /// <summary>The _all assets.</summary>
        private ObservableCollection<AssetMaster> _allAssets;

        /// <summary>The _filter text.</summary>
        private string _filterText = string.Empty;

        /// <summary>
        /// The asset selected action.
        /// </summary>
        public static Queue<Action<AssetMaster>> AssetSelectedAction = new Queue<Action<AssetMaster>>(); 

        /// <summary>Initializes a new instance of the <see cref="AssetPickerWizardViewModel"/> class.</summary>
        public AssetPickerWizardViewModel()
        {

                }

        /// <summary>Gets the all assets.</summary>
        public ObservableCollection<AssetMaster> AllAssets
        {
            get
            {
                return _allAssets;
            }
        }

        /// <summary>Gets the asset master data.</summary>
        public ObservableCollection<AssetMaster> FilteredAssets
        {
            get
            {
                return _filteredAssets;
            }
        }

        /// <summary>The select asset.</summary>
        /// <param name="model">The model.</param>
        private void SelectAsset(AssetMaster model)
        {
            // Wizard mode is checked before NextViewModel and the callback queue. The asset's row
            // id is passed on together with this view's own start date, wizard flag and work type
            // parameters. If START_WORK is missing, GetValueOrDefault gives the type's default
            // value rather than throwing.
            if (SkipVisible)
            {
                var date = GetDateTimeNavParam("START_WORK")
                    .GetValueOrDefault();

                DropThisFromBackStack = true;

                ShowViewModel<InspectionPickerViewModel>(
                    DateLaunchArg.Create("START_WORK", date),
                    BoolLaunchArg.Create("WIZARD", GetBoolNavParam("WIZARD").GetValueOrDefault()),
                    StrLaunchArg.Create("NEW_WORK_TYPE", GetStringNavParam("NEW_WORK_TYPE")),
                    GuidLaunchArg.Create("ASM_U_ROW_ID", model.asm_u_row_id));
            }
            else if (!string.IsNullOrEmpty(NextViewModel))
            {
                DropThisFromBackStack = true;

                // Only this one name leads anywhere. The summary view gets the asset id string,
                // not the row id.
                if (NextViewModel == "AssetSummaryViewModel")
                {
                    ShowViewModel<AssetSummaryViewModel>(
                        StrLaunchArg.Create("ASSET_ID", model.asm_c_asset_id));
                }
            }
            else if (AssetSelectedAction.Count > 0)
            {
                // Dequeuing the oldest callback means each queued action runs for one selection
                // only, and the picker then closes itself. If the queue is empty and neither of
                // the earlier routes applies, a tap does nothing.
                var action = AssetSelectedAction.Dequeue();
                action(model);
                Close(this);
            }
        }

        /// <summary>The filter assets.</summary>
        /// <param name="assetName">The asset name.</param>
        private void FilterAssets(string assetName)
        {
            // Empty or null text makes _filteredAssets the same collection instance as _allAssets,
            // not a copy.
            if (string.IsNullOrEmpty(assetName))
            {
                _filteredAssets = _allAssets;
            }
            else
            {
                // The match is a case-insensitive substring test on the description or the asset
                // id, and null fields are skipped. For example, typing "pu" matches asset id
                // "PUMP-01". If _allAssets has not been loaded yet, the result stays null.
                var lowerName = assetName.ToLower();
                this._filteredAssets =
                    this._allAssets?.Where(asset => (asset.asm_c_description != null && asset.asm_c_description.ToLower().Contains(lowerName))
                        || (asset.asm_c_asset_id != null && asset.asm_c_asset_id.ToLower().Contains(lowerName))).ToObservableCollection();
            }

            // The collection is replaced rather than changed in place, so the binding has to be
            // told to pick up the new instance.
            this.RaisePropertyChanged(() => this.FilteredAssets);
        }

        /// <summary>The start.</summary>
        public override void Start()
        {
            base.Start();
        }

        /// <summary>The search bar text changed.</summary>
        /// <param name="searchText">The search text.</param>
        public override void SearchBarTextChanged(string searchText)
        {
            base.SearchBarTextChanged(searchText);

            // Unchanged text does not trigger a new filter. The stored text is also applied again
            // in WillAppear, so the filter survives a reload.
            if (_filterText != searchText)
            {
                _filterText = searchText;
                FilterAssets(_filterText);
            }
        }

        /// <summary>The will appear.</summary>
        public override async void WillAppear()
        {
            base.WillAppear();

            // The whole table is reloaded each time the view appears. It is sorted by description,
            // ignoring case, through SQLite's nocase collation.
            _allAssets = (await Db.Connection.QueryAsync<AssetMaster>(
                "select * from AssetMaster order by asm_c_description collate nocase")).ToObservableCollection();

            // With no assets, filtering and change notifications are skipped, so FilteredAssets
            // keeps whatever it held before.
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
        }

        /// <summary>The did appear.</summary>
        public override void DidAppear()
        {
            base.DidAppear();

            NextViewModel = GetStringNavParam("NEXT_VIEW_MODEL");

            // The default of false lets Value return false when WIZARD is missing.
            if (GetBoolNavParam("WIZARD", false).Value)
            {
                SkipVisible = true;
                Redraw();
            }
        }

        /// <summary>
        /// The did disappear.
        /// </summary>
        public override void DidDisappear()
        {
            base.DidDisappear();

            // dump pick asset callbacks when not in focus
            if (AssetSelectedAction.Count > 0)
            {
                // One pending callback is removed when the view leaves the screen, so a later
                // selection does not call it. ShowScan takes its callback out of the queue while
                // the scanner is open for this reason.
                AssetSelectedAction.Dequeue();
            }
        }

        /// <summary>
        /// The skip asset selection.
        /// </summary>
        public void SkipAssetSelection()
        {
            DropThisFromBackStack = true;

            // Unlike SelectAsset, this path uses .Value, so START_WORK must be present or it
            // throws. No asset row id is passed on.
            var date = GetDateTimeNavParam("START_WORK");

            ShowViewModel<InspectionPickerViewModel>(
                DateLaunchArg.Create("START_WORK", date.Value),
                BoolLaunchArg.Create("WIZARD", GetBoolNavParam("WIZARD", false).Value),
                StrLaunchArg.Create("NEW_WORK_TYPE", GetStringNavParam("NEW_WORK_TYPE")));
        }

        /// <summary>The show scan.</summary>
        private async void ShowScan()
        {
            // get the callback action
            Action<AssetMaster> callbackAction = null;

            // The callback is held aside while the scanner is open, so a DidDisappear during that
            // time cannot drop it. It is put back afterwards at the tail of the queue.
            if (AssetSelectedAction.Count > 0)
            {
                callbackAction = AssetSelectedAction.Dequeue();
            }

            var result =
                await this.Popups.ShowScanner(
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    false);

            if (callbackAction != null)
            {
                // push the callback back onto the queue
                AssetSelectedAction.Enqueue(callbackAction);
            }

            // A cancelled scan, a failed scan or empty text ends the scan quietly with no message.
            if (result.IsCancelled || result.IsUnable || string.IsNullOrEmpty(result.Text))
            {
                return;
            }

            // Scan text can hold fields separated by a pipe. The second field is used when there
            // is one, otherwise the whole text. For example, "X|PUMP-01" gives "PUMP-01", and
            // "PUMP-01" gives itself.
            var breakdown = result.Text.Split(new[] {'|'});
            var barcode = breakdown.Length > 1 ? breakdown[1] : breakdown[0];

            if (string.IsNullOrEmpty(barcode))
            {
                return;
            }

            try
            {
                // The asset id must match the whole barcode, ignoring case, and the first match in
                // description order wins. If the list was never loaded, the exception goes to the
                // catch below, which shows the same no-match message.
                var ast = this._allAssets.Where(asset => asset.asm_c_asset_id != null && asset.asm_c_asset_id.ToLower() == barcode.ToLower()).FirstOrDefault();
                if (ast == null)
                {
                    await this.Popups.ShowPopupAsync(string.Format("{0} - {1} {2}", LanguageResources.Common_Asset, barcode, WorkRequest.Resources.LanguageResources.BarCodeNoMatch));
                }
                else
                {
                    // select the asset
                    this.SelectAsset(ast);
                }
            }
            catch (Exception)
            {
                Popups.ShowPopup(string.Format("{0} - {1} {2}", LanguageResources.Common_Asset, barcode, WorkRequest.Resources.LanguageResources.BarCodeNoMatch));
            }

            return;
        }

        /// <summary>Gets or sets a value indicating whether skip visible.</summary>
        public bool SkipVisible
        {
            // Set to true in DidAppear for wizard mode, and read by SelectAsset to choose the
            // wizard route.
            get
            {
                return _skipVisible;
            }
            set
            {
                Set(ref this._skipVisible, value);
            }
        }

        /// <summary>Gets or sets the skip visible.</summary>
        private bool _skipVisible;

        /// <summary>Gets or sets the next view model.</summary>
        public string NextViewModel { get; set; }

        /// <summary>Gets the skip command.</summary>
        public IMvxCommand SkipCommand
        {
            get
            {
                // Each read of the property builds a new command instance; ScanCommand and
                // AssetSelectedCommand do the same.
                return new MvxCommand(() => SkipAssetSelection());
            }
        }

        /// <summary>Gets the selection command.</summary>
        public IMvxCommand AssetSelectedCommand
        {
            get
            {
                return new MvxCommand<AssetMaster>(model => this.SelectAsset(model));
            }
        }

        /// <summary>
        /// Gets the scan command.
        /// </summary>
        public IMvxCommand ScanCommand
        {
            get
            {
                return new MvxCommand(() => this.ShowScan());
            }
        }
    }
}
