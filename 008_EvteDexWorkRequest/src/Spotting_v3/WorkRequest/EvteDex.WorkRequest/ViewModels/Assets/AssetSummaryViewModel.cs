/*
 * Backs the summary screen for one asset, found by an id passed in as a navigation parameter.
 * Start loads the asset master from the local repository using the current site id, then copies
 * its description, location and id into bindable properties. The commands and public methods
 * re-resolve the asset's row GUID from AssetId and open the open-work or history list, a new
 * scheduled work screen, or the asset details screen, with connectivity checks on most routes.
 * RefreshCVP asks the server for caption-value pairs and sets three private status fields, which
 * the read-only bindings expose. AssetId is the shared key for every lookup, so Start must have
 * set it before any navigation runs.
 */
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Services;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Meta;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Work;

namespace EvteDex.WorkRequest.ViewModels.Assets
{
    /// <summary>
    /// Asset summary view model class
    /// </summary>
    public class AssetSummaryViewModel : QuaralinViewModel
    {
        /// <summary>
        /// These three fields back the read-only CVPVisible, MessageVisible and Message properties.
        /// Only RefreshCVP changes them, so it has to raise their change notifications itself.
        /// </summary>
        private bool _cvpVisible = false;
        private bool _messageVisible = false;
        private string _message = LanguageResources.CommonPleaseWait;

        /// <summary>
        /// Menu keys returned by Popups.ShowMenu and matched in the switch inside ShowAssetOptions.
        /// </summary>
        private const string OPEN_WORK = "OPEN_WORK";
        private const string WORK_HISTORY = "WORK_HISTORY";
        private const string ADD_WORK_ORDER = "ADD_WORK_ORDER";

        /// <summary>
        /// Navigation parameter key read in Start. It is also the key under which ShowAssetDetail
        /// passes AssetId to the details screen.
        /// </summary>
        public const string ASM_U_ROW_ID = "ASSET_ID";
        public AssetSummaryViewModel() { }

        /// <summary>
        /// Load the asset details
        /// </summary>
        public async override void Start()
        {
            base.Start();

            //Retrieve asset id from asset id field
            AssetId = GetStringNavParam(ASM_U_ROW_ID);
            OpenWorkButtonCaption = LanguageResources.AssetMenuOpenWork;
            // The local lookup is keyed by the current context's site row id plus the id taken
            // from the navigation parameter. On a null result Start returns early, leaving
            // description and location null and AssetId holding the raw parameter value.
            var assetMaster = await PerformLocalOperation(() => ZenleLin.Repo.Asset.GetAssetAsyncByAssetIdSiteId(ZenleLin.Core.Models.AppContext.Current.sim_u_row_id, AssetId));
            if (assetMaster == null) return;

            this.AssetDescription = assetMaster.asm_c_description;
            this.AssetLocation = assetMaster.lom_c_description;
            // Replaces the navigation parameter with the asset's asm_c_asset_id. Every later
            // repository lookup in this class uses this value.
            this.AssetId = assetMaster.asm_c_asset_id;
            // The asset properties are plain auto-properties that raise no notifications of their
            // own, so one blanket raise refreshes all bindings after they are filled.
            RaiseAllPropertiesChanged();
        }

        public override void DidAppear()
        {
            base.DidAppear();
        }

        /// <summary>
        /// Fetch the caption value pairs for the asset
        /// </summary>
        private async void RefreshCVP()
        {
            // Resets to a hidden state before the request so that results or errors from an
            // earlier call do not stay on screen while loading.
            _message = LanguageResources.CommonPleaseWait;
            _cvpVisible = false;
            _messageVisible = false;
            RaisePropertyChanged(() => CVPVisible);
            RaisePropertyChanged(() => Message);
            RaisePropertyChanged(() => MessageVisible);

            // Assigned inside the lambda. It stays null if the network operation fails before
            // CaptionValuePair.Get returns.
            CVPResponse response = null;
            var success = await PerformNetworkOperation(async () =>
            {
                // The stored procedure gets three string parameters: the asset id, SiteId and a
                // fixed work type value.
                var request = new CVPRequest { ProcName = "SPA_HH_CVP_AssetSummary" };

                request.Params = new List<CVPParam>
                {
                    new CVPParam
                    {
                        ParamName = "asm_c_id",
                        ParamValue = this.AssetId,
                        ParamType = "String"
                    },
                     new CVPParam
                    {
                        ParamName = "sim_u_row_id",
                        ParamValue = this.SiteId,
                        ParamType = "String"
                    },
                     new CVPParam
                    {
                        ParamName = "wom_c_Work_Type",
                        ParamValue = "WR",
                        ParamType = "String"
                    }
                };

                response = await CaptionValuePair.Get(request);

            }, null);

            // The checks run in order and the first match wins. For example, a call that succeeds
            // with response.Exception set to "Timeout" hides the pairs and shows "Timeout" as the
            // message. A clean response with zero sections shows the no-results text instead.
            if (!success)
            {
                _cvpVisible = false;
                _messageVisible = true;
                _message = LanguageResources.ErrorContactingServer;
            }
            else if (response == null)
            {
                _cvpVisible = false;
                _messageVisible = true;
                _message = LanguageResources.ErrorContactingServer;
            }
            else if (!string.IsNullOrEmpty(response.Exception))
            {
                _cvpVisible = false;
                _messageVisible = true;
                _message = response.Exception;
            }
            else if (response.Sections.Count == 0)
            {
                _cvpVisible = false;
                _messageVisible = true;
                _message = LanguageResources.CommonNoResults;
            }
            else
            {
                // Only this branch assigns ResponseDetails; the other branches leave the previous
                // value in place and hide it. _messageVisible keeps its false value from the reset
                // above.
                _cvpVisible = true;
                ResponseDetails = response;
            }

            // Notifications are raised once the outcome is settled, because the status fields are
            // written directly rather than through SetProperty. Redraw then follows.
            RaisePropertyChanged(() => Message);
            RaisePropertyChanged(() => ResponseDetails);
            RaisePropertyChanged(() => CVPVisible);
            RaisePropertyChanged(() => MessageVisible);
            Redraw();
        }

        public string AssetId
        {
            get; set;
        }

        public string AssetDescription
        {
            get; set;
        }

        public string AssetLocation
        {
            get; set;
        }

        public string OpenWorkButtonCaption
        {
            get; set;
        }

        public string SiteId
        {
            get; set;
        }

        /// <summary>
        /// Show the options menu for the asset
        /// </summary>
        public async void ShowAssetOptions()
        {
            // A null result from the menu, for example when it is dismissed, skips everything
            // below.
            var opt = await Popups.ShowMenu(LanguageResources.Asset, new List<ZenleLin.Core.DeviceServices.MenuItem> {
	                    new ZenleLin.Core.DeviceServices.MenuItem
	                { Caption = LanguageResources.AssetMenuOpenWork, Key = OPEN_WORK },
                    new ZenleLin.Core.DeviceServices.MenuItem
	                { Caption = LanguageResources.AssetMenuWorkHistory, Key = WORK_HISTORY },
                    new ZenleLin.Core.DeviceServices.MenuItem
	                { Caption = LanguageResources.AssetMenuAddWorkOrder, Key = ADD_WORK_ORDER }
                });

            if (opt != null)
            {
                try
                {
                    // Looks the asset up again to get its row GUID. A missing asset throws, so the
                    // catch block reports it through HandleDataError with the final flag true.
                    var asset = await ZenleLin.Repo.Asset.GetAssetAsyncByAssetIdSiteId(ZenleLin.Core.Models.AppContext.Current.sim_u_row_id, AssetId);
                    if (asset == null)
                        throw new Exception(string.Format("Could not find asset for {0} - {1}", ZenleLin.Core.Models.AppContext.Current.sim_u_row_id, AssetId));

                    var assetGuid = asset.asm_u_row_id;

                    // OPEN_WORK and WORK_HISTORY open the same list view model and differ only in
                    // the MODE argument.
                    switch (opt.Key)
                    {
                        case OPEN_WORK:
                            ShowViewModel<AssetWorkListViewModel>(new ILaunchArg[] { GuidLaunchArg.Create("ASM_U_ROW_ID", assetGuid), StrLaunchArg.Create("MODE", "MODE_OPEN") });
                            break;
                        case WORK_HISTORY:
                            ShowViewModel<AssetWorkListViewModel>(new ILaunchArg[] { GuidLaunchArg.Create("ASM_U_ROW_ID", assetGuid), StrLaunchArg.Create("MODE", "MODE_HISTORY") });
                            break;
                        case ADD_WORK_ORDER:
                            break;
                    }
                }
                catch (Exception ex)
                {
                    HandleDataError("AssetSummary", "Asset Summary Lookup Error", ex, true);
                }
            }
        }

        /// <summary>
        /// Navigate to asset details from command
        /// </summary>
        public IMvxCommand ShowAssetDetailsCommand
        {
            // Each read of these command properties builds a new MvxCommand that wraps the
            // matching method.
            get { return new MvxCommand(() => ShowAssetDetail()); }
        }

        /// <summary>
        /// Navigate to asset works from command
        /// </summary>
        public IMvxCommand ShowOpenWorkCommand
        {
            get { return new MvxCommand(() => ShowOpenWork()); }
        }

        /// <summary>
        /// Navigate to asset works from command
        /// </summary>
        public IMvxCommand ShowWorkHistoryCommand
        {
            get { return new MvxCommand(() => ShowWorkHistory()); }
        }

        /// <summary>
        /// Navigate to work requests from command
        /// </summary>
        public IMvxCommand AddWorkRequestCommand
        {
            get { return new MvxCommand(() => AddWorkRequest()); }
        }

        public IMvxCommand ItemSelectedCommand
        {
            // Typed command: the view passes the selected CVPItem, which ItemSelected then
            // handles.
            get { return new MvxCommand<CVPItem>(item => ItemSelected(item)); }
        }

        void ItemSelected(CVPItem item)
        {

            // Items with a null or empty Tag are ignored. Otherwise the tag is used as the name of
            // the command to invoke.
            if (!string.IsNullOrEmpty(item.Tag))
            {
                InvokeCommandByName(item.Tag);
            }
        }



        /// <summary>
        /// Show asset options from command
        /// </summary>
        public IMvxCommand ShowAssetOptionsCommand
        {
            get { return new MvxCommand(() => ShowAssetOptions()); }
        }

        public CVPResponse ResponseDetails
        {
            get { return _responseDetails; }
            // SetProperty stores the value and raises the change notification for ResponseDetails.
            set { SetProperty(ref _responseDetails, value); }
        }
        CVPResponse _responseDetails;

        /// <summary>
        /// Has no setter; the value changes only through _cvpVisible in RefreshCVP.
        /// </summary>
        public bool CVPVisible
        {
            get { return _cvpVisible; }
        }

        public bool MessageVisible
        {
            get { return _messageVisible; }
        }

        public string Message
        {
            get { return _message; }
        }

        /// <summary>
        /// Retrieve and go to the relevant data from the view model - sending over the asset model will mean a pointless reselect
        /// </summary>
        public async void ShowAssetDetail()
        {
            // When offline, the popup is shown without being awaited. When online, navigation
            // happens only if the GUID lookup finds the asset. The details screen receives the
            // AssetId string under the ASSET_ID key.
            if (!ZenleLin.Core.DeviceServices.Services.Networking.IsConnected)
                Popups.ShowPopupAsync(LanguageResources.AssetDetails, LanguageResources.WarningNoConnection);
            else
            {
                var assetGuid = await GetAssetGuid();
                if (assetGuid != null)
                    ShowViewModel<AssetDetailsViewModel>(new ILaunchArg[] { StrLaunchArg.Create(ASM_U_ROW_ID, this.AssetId) });
            }
        }

        private void ShowAssetDetails()
        {
            ShowViewModel<AssetDetailsViewModel>(new ILaunchArg[] { StrLaunchArg.Create(ASM_U_ROW_ID, this.AssetId) });
        }

        /// <summary>
        /// Retrieve and go to the relevant data from the view model - sending over the asset model will mean a pointless reselect
        /// </summary>
        private async Task<Guid?> GetAssetGuid()
        {
            // Runs the repository call directly, not through PerformLocalOperation. A missing
            // asset is reported through HandleDataError with the flag false and yields null, which
            // every caller checks before navigating.
            var assetMaster = await ZenleLin.Repo.Asset.GetAssetAsyncByAssetIdSiteId(ZenleLin.Core.Models.AppContext.Current.sim_u_row_id, AssetId);
            if (assetMaster == null)
            {
                HandleDataError("AssetSummary", "Could not find asset for id: " + AssetId, new Exception("Could not find asset id"), false);
                return null;
            };
            return assetMaster.asm_u_row_id;
        }

        /// <summary>
        /// Navigate to new scheduled work for the asset
        /// </summary>
        public async void AddWorkRequest()
        {
            // No connectivity check is made here, unlike ShowOpenWork and ShowWorkHistory. The new
            // work screen receives a scheduled-work type marker and the asset's row GUID.
            var assetGuid = await GetAssetGuid();
            if (assetGuid != null)
            {
                ShowViewModel<NewScheduledWorkViewModel>(new ILaunchArg[]
                {
                    StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_SCHEDULED"),
                    GuidLaunchArg.Create("ASM_U_ROW_ID", assetGuid.Value)
                });
            }
        }

        /// <summary>
        /// Get work requests data
        /// </summary>
        public async void ShowOpenWork()
        {
            // Leads to the same screen as the OPEN_WORK menu branch, but a missing asset is
            // reported by GetAssetGuid instead of through an exception. When offline, the popup is
            // titled with the open-work caption.
            if (ZenleLin.Core.DeviceServices.Services.Networking.IsConnected)
            {
                var assetGuid = await GetAssetGuid();
                if (assetGuid != null)
                    ShowViewModel<AssetWorkListViewModel>(new ILaunchArg[] { GuidLaunchArg.Create("ASM_U_ROW_ID", assetGuid.Value), StrLaunchArg.Create("MODE", "MODE_OPEN") });
            }
            else
                Popups.ShowPopupAsync(LanguageResources.AssetMenuOpenWork, LanguageResources.WarningNoConnection);
        }

        /// <summary>
        /// Get asset work requests data
        /// </summary>
        public async void ShowWorkHistory()
        {
            // Mirrors ShowOpenWork but opens the list in MODE_HISTORY and titles the offline popup
            // with the work history caption.
            if (ZenleLin.Core.DeviceServices.Services.Networking.IsConnected)
            {
                var assetGuid = await GetAssetGuid();
                if (assetGuid != null)
                    ShowViewModel<AssetWorkListViewModel>(new ILaunchArg[] { GuidLaunchArg.Create("ASM_U_ROW_ID", assetGuid.Value), StrLaunchArg.Create("MODE", "MODE_HISTORY") });
            }
            else
                Popups.ShowPopupAsync(LanguageResources.AssetMenuWorkHistory, LanguageResources.WarningNoConnection);
        }
    }
}
