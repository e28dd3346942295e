/*
 * Lists the work orders for one asset, either open ones or its full history, chosen by the MODE
 * navigation parameter. WillAppear sets the title from the mode, and DidAppear loads the list from
 * the server the first time the view is shown. Refresh and SearchNow reload it using the search
 * text that SearchBarTextChanged last stored. RefreshServerWorkList requires the ASM_U_ROW_ID
 * parameter, reads the asset for its ID and description, then queries the server when connected.
 * On failure or an empty result it falls back to an empty list and a popup. Selecting a work order
 * opens its summary.
 */
using System;
using System.Threading.Tasks;

using MvvmCross.Core.ViewModels;

using ZenleLin.Core;
using static ZenleLin.Core.AppServices.Services;
using ZenleLin.Core.Services;
using ZenleLin.Models.Work;
using ZenleLin.Models.Assets;
using static ZenleLin.Repo;
using EvteDex.WorkRequest.Models;
using EvteDex.WorkRequest.Resources;
using System.Collections.ObjectModel;
using static ZenleLin.Core.DeviceServices.Services;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class AssetWorkListViewModel : MaintenanceViewModel
    {
        /// <summary>
        /// Navigation parameter keys and MODE values; any MODE other than MODE_OPEN is handled as
        /// history.
        /// </summary>
        public const string ASM_U_ROW_ID = "ASM_U_ROW_ID";
        public const string ASSET_ID = "ASSET_ID";
        public const string MODE = "MODE";
        public const string MODE_OPEN = "MODE_OPEN";
        public const string MODE_HISTORY = "MODE_HISTORY";

        private IMvxCommand _searchNowCommand;
        private IMvxCommand _workOrderSelectedCommand;
        private IMvxCommand _selectFiltersCommand;

        private bool _workListVisible;
        private bool _messageVisible;
        private string _title = string.Empty;
        // Asset info
        private string _assetId = string.Empty;
        private string _assetDescription = string.Empty;
        // Message
        private string _message = LanguageResources.CommonPleaseWait;
        private string _searchText;

        private ObservableCollection<WorkOrderMaster> _workOrderList;

        public AssetWorkListViewModel()
        {
            _searchNowCommand = new MvxCommand(() =>
                {
                    SearchNow();
                });
            _workOrderSelectedCommand = new MvxCommand<WorkOrderMaster>((wom) =>
                {
                    WorkOrderSelected(wom);
                });
            _selectFiltersCommand = new MvxCommand(() =>
            {
                SelectFilters();
            });


        }

        public override void WillAppear()
        {
            base.WillAppear();
            // A missing or unrecognised MODE falls to the history title.
            _title = GetStringNavParam(MODE) == MODE_OPEN ? LanguageResources.AssetMenuOpenWork : LanguageResources.AssetMenuWorkHistory;

            RaisePropertyChanged(() => Title);
            Redraw();
        }

        public async override void DidAppear()
        {
            base.DidAppear();

            // RefreshServerWorkList sets _workListVisible to true as its first step, so this load
            // happens only on the first appearance; later reloads come from Refresh.
            if (!_workListVisible)
            {
                await RefreshServerWorkList(false);
            }
        }

        public async override Task Refresh()
        {
            await RefreshServerWorkList(true);
        }

        public void SearchNow()
        {
            // Reloads with whatever text SearchBarTextChanged last stored.
            Refresh();
        }

        public void SelectFilters()
        {
            ShowViewModel<WorkListFilterViewModel>();
        }

        public async Task RefreshServerWorkList(bool keepWorkListVisible)
        {
            // Set before any await, so an overlapping DidAppear sees the flag and skips a second
            // load; it stays true on every failure path too.
            _workListVisible = true;
            RaisePropertyChanged(() => WorkListVisible);
            RaisePropertyChanged(()=>MessageVisible);

            // Checked before any asset or network call, so a missing ID throws without touching
            // the list.
            Guid? assetRowId = GetGuidNavParam(ASM_U_ROW_ID);
            if (!assetRowId.HasValue)
                throw new Exception("Missing ASM_U_ROW_ID as parameter to AssetWorkListViewModel");

            AssetMaster asset = await ZenleLin.Repo.Asset.GetAssetAsync(assetRowId.Value);

            // A null asset keeps the previous ID and description, which start as empty strings.
            if (asset != null)
            {
                _assetId = "Asset ID: " + asset.asm_c_asset_id;
                _assetDescription = asset.asm_c_description;
            }

            if (Networking.IsConnected)
            {
                // Requests the first page of up to 50 "WR" items for this asset; Status is "Open"
                // in open mode and "All" otherwise, so MODE_HISTORY includes open items.
                WorkOrderFilter filter = new WorkOrderFilter 
                {
                    Mode = AppInfo.GetAppKey(),
                    MyRequests = false,
                    PageNumber = 0,
                    PageSize = 50,
                    Priority = "All",
                    Status = GetStringNavParam(MODE) == MODE_OPEN ? "Open" : "All",
                    DueDate = "All",
                    WorkType = "WR",
                    asm_u_row_id = assetRowId,
                    sim_u_row_id = AppCtx.sim_u_row_id,
                    SearchText = string.Empty
                };

                // Replaces the empty SearchText with the latest search bar text, which is null
                // until the user types.
                filter.SearchText = _searchText;

                // The lambda assigns the field directly, so the list is set inside the operation;
                // a false return takes the WarningNoResults branch below.
                if (await PerformNetworkOperation(async () =>
                {
                    _workOrderList = await WorkOrder.GetWorkOrders(filter);
                }))
                {
                    // A null result is reported as a server error and an empty one as no results;
                    // both are swapped for a new empty collection so the binding never receives
                    // null.
                    if (_workOrderList == null)
                    {
                        _workOrderList = new ObservableCollection<WorkOrderMaster>();
                        Popups.ShowPopupAsync(LanguageResources.ErrorContactingServer);
                        RaisePropertyChanged(() => WorkOrderList);
                    }

                    else if (_workOrderList.Count == 0)
                    {
                        _workOrderList = new ObservableCollection<WorkOrderMaster>();
                        Popups.ShowPopupAsync(LanguageResources.CommonNoResults);
                        RaisePropertyChanged(() => WorkOrderList);
                    }

                    else
                    {
                        _workListVisible = true;
                    }

                }
                else
                {
                    _workOrderList = new ObservableCollection<WorkOrderMaster>();
                    Popups.ShowPopupAsync(LanguageResources.WarningNoResults);
                    RaisePropertyChanged(() => WorkOrderList);
                }
            }
            else
            {
                _workOrderList = new ObservableCollection<WorkOrderMaster>();
                Popups.ShowPopupAsync(LanguageResources.WarningNoConnection);
                RaisePropertyChanged(() => WorkOrderList);
            }

            // Needed for the success case, which raises nothing above, and to push the updated
            // Title, AssetId and AssetDescription to the view.
            RaiseAllPropertiesChanged();
        }

        public void WorkOrderSelected(WorkOrderMaster wom)
        {
            // Passes the selected work order itself as the navigation parameter.
            ShowViewModel<WorkOrderSummaryViewModel, WorkOrderMaster>(wom);
        }

        public override void SearchBarTextChanged(string searchText)
        {
            // Only stores the text; no search runs until SearchNow or Refresh.
            _searchText = searchText;
        }

        public string FilterButtonText
        {
            get;
            set;
        }

        public string Title
        {
            get { return _title; }
        }

        public string AssetId
        {
            get { return _assetId; }
        }

        public string AssetDescription
        {
            get { return _assetDescription; }
        }

        public ObservableCollection<WorkOrderMaster> WorkOrderList
        {
            get { return _workOrderList; }
        }

        public bool WorkListVisible
        {
            get { return _workListVisible; }
        }

        public bool MessageVisible
        {
            get { return _messageVisible; }
        }

        public string Message
        {
            get { return _message; }
        }

        #region IMvxCommand

        /// <summary>
        /// Bindings must use this exact property name as spelled.
        /// </summary>
        public IMvxCommand WorkOrderSelectedComamnd
        {
            get { return _workOrderSelectedCommand; }
        }

        public IMvxCommand SearchNowCommand
        {
            get { return _searchNowCommand; }
        }

        public IMvxCommand SelectFiltersCommand
        {
            get { return _selectFiltersCommand; }
        }

        #endregion
    }
}
