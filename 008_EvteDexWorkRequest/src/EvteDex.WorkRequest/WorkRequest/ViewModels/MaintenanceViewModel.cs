/*
 * A base view model that turns menu and toolbar actions into navigation, for screens that derive
 * from it. Each command property builds a fresh MvxCommand that calls one of the methods here. The
 * list methods compare the runtime type with their target: they navigate only when the types
 * differ, and otherwise just call HideMenu. Logout goes through three gates in order: network
 * check, outbox count, then user confirmation. Asset scanning either opens the asset summary
 * directly or hands a SetAsset callback to the picker wizard.
 */
using System;
using System.Linq;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core;
using ZenleLin.Sync.Services;
using ZenleLin.Sync.ViewModels;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.DeviceServices;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Work;
using ZenleLin.Models.Work;
using System.Threading.Tasks;
using EvteDex.WorkRequest.ViewModels.Assets;
using ZenleLin.Models.Assets;
using EvteDex.WorkRequest.ViewModels.Rounds;
using EvteDex.WorkRequest.ViewModels.Translations;

namespace EvteDex.WorkRequest.ViewModels
{
    /// <summary>
    /// GetType() in the methods below returns the derived type of the live instance, so a check
    /// like GetType() != typeof(WorkListViewModel) holds only when the current screen is exactly
    /// that class.
    /// </summary>
    public class MaintenanceViewModel : QuaralinViewModel
    {
        #region CTOR

        public MaintenanceViewModel()
        {
        }

        #endregion

        #region public void methods

        /// <summary>
        /// The base class always answers false; derived view models can override this.
        /// </summary>
        protected virtual bool CanNavigate()
        {
            return false;
        }



        public void ShowSyncView()
        {
            ShowViewModel(typeof(SyncDashboardViewModel));
        }

        public void ChangeSites()
        {
            // SelectionMode is set through the type name, so it is static and stays Single for any
            // later SiteSelectionViewModel until something changes it.
            SiteSelectionViewModel.SelectionMode = ZenleLin.Core.Elements.SiteSelectionModes.Single;
            ShowViewModel<SiteSelectionViewModel>(BoolLaunchArg.Create("show_back_button", true), BoolLaunchArg.Create("SITE_SWITCHER", true));
        }

        public void GoToMyWorkOrderList()
        {
            // This is an exact type comparison, not an is check, so a view model that derives from
            // WorkListViewModel would still navigate here.
            if (GetType() != typeof(WorkListViewModel))
            {
                // The flag is set before ShowViewModel so it is already in place when this
                // navigation runs.
                DropThisFromBackStack = true;
                HideMenu(false);
                ShowViewModel(typeof(WorkListViewModel));
            }
            else
            {
                // The target screen is already showing, so the method only calls HideMenu and does
                // not navigate.
                HideMenu(true);
            }
        }

        public void GoToServerWorkOrderList()
        {
            if (GetType() != typeof(ServerWorkListViewModel))
            {
                DropThisFromBackStack = true;
                HideMenu(false);
                ShowViewModel(typeof(ServerWorkListViewModel));
            }
            else
            {
                HideMenu(true);
            }
        }

        public void GoToUnassgnedWorkOrderList()
        {
            if (GetType() != typeof(UnassignedWorkListViewModel))
            {
                DropThisFromBackStack = true;
                HideMenu(false);
                ShowViewModel(typeof(UnassignedWorkListViewModel));
            }
            else
            {
                HideMenu(true);
            }
        }

        public void GoToRoundList()
        {
            if (GetType() != typeof(PendingRoundsViewModel))
            {
                DropThisFromBackStack = true;
                HideMenu(false);
                ShowViewModel(typeof(PendingRoundsViewModel));
            }
            else
            {
                HideMenu(true);
            }
        }



        public void ShowAboutView()
        {
            ShowViewModel(typeof(AboutViewModel));
        }

        /// <summary>
        /// A null summary, for example from a binding with no selected item, is ignored and no
        /// navigation happens.
        /// </summary>
        void ShowWorkOrder(WorkOrderSummary wo)
        {
            if (wo != null)
            {
                this.ShowViewModel<WorkOrderSummaryViewModel>(GuidLaunchArg.Create("WOM_U_ROW_ID", wo.wom_u_row_id));
            }
        }

        void ShowMyWork()
        {
            if (GetType() != typeof(WorkListViewModel))
            {
                DropThisFromBackStack = true;
                HideMenu(false);
                ShowViewModel(typeof(WorkListViewModel));
            }
            else
            {
                // Unlike GoToMyWorkOrderList, this method passes false to HideMenu in both
                // branches.
                HideMenu(false);
            }
        }

        async void ShowAddNewWorkMenu()
        {
            // This opens the same screen with the same NEW_WORK_TYPE argument as
            // ShowNewScheduledWork.
            ShowViewModel<NewScheduledWorkViewModel>(StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_SCHEDULED"));
        }

        public void ShowNewScheduledWork()
        {
            ShowViewModel<NewScheduledWorkViewModel>(StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_SCHEDULED"));
        }

        public void ShowNewUnscheduledWork()
        {
            // START_WORK is stamped with the local DateTime.Now at the moment the command runs,
            // and the asset picker opens in wizard mode.
            ShowViewModel<AssetPickerWizardViewModel>(DateLaunchArg.Create("START_WORK", DateTime.Now), BoolLaunchArg.Create("WIZARD", true), StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_UNSCHEDULED"));
        }

        /// <summary>
        /// This is async void, so LogoutCommand starts it without awaiting, and exceptions after
        /// the first await cannot reach the caller.
        /// </summary>
        public async void Logout()
        {
            // The network check comes first, so when offline neither the outbox lookup nor the
            // confirmation prompt happens.
            if (!ZenleLin.Core.DeviceServices.Services.Networking.IsConnected)
            {
                Popups.ShowNetworkErrorMessage();
                return;
            }

            int count = await OutboxService.Instance.GetOutboxCount();

            // Any pending outbox item blocks logout: with a count of 3 the user sees only the
            // message and stays logged in, and with 0 the confirmation prompt follows.
            if (count > 0)
            {
                await ZenleLin.Core.DeviceServices.Services.PopupDialog.ShowPopupAsync(LanguageResources.LeftMenuLogoutMessageItemsInOutbox);
            }
            else
            {
                var conf = await ZenleLin.Core.DeviceServices.Services.PopupDialog.Confirm(ZenleLin.Core.AppServices.Services.AppInfo.LeaveAppMessage);

                if (conf)
                {
                    // LogoutUserAsync is passed as a method group, so PerformNetworkOperation
                    // decides when and how it runs.
                    await PerformNetworkOperation(LogoutUserAsync);
                }
            }
        }

        async Task LogoutUserAsync()
        {
            // The login screen is shown only after LogoutUser completes, and if that call throws,
            // the navigation is skipped.
            await AppCtx.LogoutUser();
            ShowViewModel<LoginViewModel>();
        }

        public void SetAsset(AssetMaster asm)
        {
            // A null asm throws a NullReferenceException here, because the asset id is read before
            // navigating.
            ShowViewModel<AssetSummaryViewModel>(StrLaunchArg.Create("ASSET_ID", asm.asm_c_asset_id));
        }

        async void ScanAssetNow()
        {
            var scanResult = await Popups.ShowScanner(ZenleLin.Core.Resources.LanguageResources.Common_ScanBarcode, string.Empty, string.Empty, string.Empty, LanguageResources.BarCodeAutoScan, true, LanguageResources.ScannerSelectAsset);

            // A null result or a cancelled scan ends the method with no navigation.
            if (scanResult != null && !scanResult.IsCancelled)
            {
                if (scanResult.IsUnable)
                {
                    // The callback is queued on the static AssetSelectedAction before the picker
                    // opens, so it is already waiting when an asset is chosen there.
                    AssetPickerWizardViewModel.AssetSelectedAction.Enqueue(SetAsset);
                    // NEXT_VIEW_MODEL receives the class name as text, which is
                    // "AssetSummaryViewModel".
                    ShowViewModel<AssetPickerWizardViewModel>(StrLaunchArg.Create("NEXT_VIEW_MODEL", typeof(AssetSummaryViewModel).Name));
                }
                else
                {
                    // Text is kept from after the first pipe only if something follows it:
                    // "SITE|A100" becomes "A100", "X|Y|Z" becomes "Y|Z", and "A100|" stays as it
                    // is.
                    if (scanResult.Text.Contains("|") && scanResult.Text.IndexOf("|") +1 < scanResult.Text.Length)
                    {
                        scanResult.Text = scanResult.Text.Substring(scanResult.Text.IndexOf("|") + 1);
                    }
                    ShowViewModel<AssetSummaryViewModel>(StrLaunchArg.Create("ASSET_ID", scanResult.Text));
                }
            }
        }

        #endregion

        #region Commands

        public void ShowExceptionReport()
        {
            ShowViewModel(typeof(TranslationExceptionReportViewModel));
        }

        public void ShowLanguageView()
        {
            ShowViewModel(typeof(LanguageViewModel));
        }

        /// <summary>
        /// This is an empty hook in the base class, reached through FilterSelectedCommand. It can
        /// be overridden to apply the selected status string.
        /// </summary>
        protected virtual void FilterWorkOrderStatus(string woStatus)
        {
        }

        public IMvxCommand WorkOrderSelectedCommand
        {
            // Every read of a command property builds a new MvxCommand, so two bindings to the
            // same property get separate instances.
            get { return new MvxCommand<WorkOrderSummary>(wos => ShowWorkOrder(wos)); }
        }

        public IMvxCommand FilterSelectedCommand
        {
            get { return new MvxCommand<string>(woStatus => FilterWorkOrderStatus(woStatus)); }
        }

        /// <summary>
        /// Each command below wraps one navigation or action method in a parameterless MvxCommand.
        /// </summary>
        public IMvxCommand ShowHelpCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowAboutView();
                });
            }
        }

        public IMvxCommand LogoutCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Logout();
                });
            }
        }

        public IMvxCommand ShowSyncDashboardCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowSyncView();
                });
            }
        }

        public IMvxCommand ShowMyWorkCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowMyWork();
                });
            }
        }

        public IMvxCommand ChangeSitesCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ChangeSites();
                });
            }
        }

        public IMvxCommand MyWorkOrderListCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    GoToMyWorkOrderList();
                });
            }
        }

        public IMvxCommand ServerWorkOrderListCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    GoToServerWorkOrderList();
                });
            }
        }

        public IMvxCommand UnassignedWorkOrderCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    GoToUnassgnedWorkOrderList();
                });
            }
        }

        public IMvxCommand AddNewWorkMenuCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // This command and AddWorkCommand end up opening the same scheduled-work
                    // screen.
                    ShowAddNewWorkMenu();
                });
            }
        }

        public IMvxCommand AddWorkCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowNewScheduledWork();
                });
            }
        }

        public IMvxCommand AddUnscheduledWorkCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowNewUnscheduledWork();
                });
            }
        }

        public IMvxCommand ScanAssetCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // ScanAssetNow is async void, so the command returns as soon as the scanner is
                    // opened.
                    ScanAssetNow();
                });
            }
        }

        public IMvxCommand ExceptionReportCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowExceptionReport();
                });
            }
        }

        public IMvxCommand ShowLanguageCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowLanguageView();
                });
            }
        }

        #endregion
    }



}
