/*
 * Builds the home screen's launcher list from a menu fetched through AppMenu and turns the user's
 * actions into navigation to other view models. When the screen appears, DidAppear hides the busy
 * cursor and starts an asynchronous refresh without waiting for it. The refresh filters the menu
 * modules into LauncherItem objects, swaps them in as a whole list, raises change notification and
 * redraws. Bindable command properties wrap the navigation methods, and each read of a property
 * builds a new MvxCommand. Logout only proceeds when the device is online, the outbox is empty and
 * the user confirms.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Platform;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.Models;
using ZenleLin.Models.Common;
using ZenleLin.Models.Work;
using ZenleLin.Services;
using EvteDex.WorkRequest.ViewModels.Assets;
using EvteDex.WorkRequest.ViewModels.Rounds;
using EvteDex.WorkRequest.ViewModels.Work;
using ZenleLin.Sync.Services;

namespace EvteDex.WorkRequest.ViewModels
{
    using Resources;

    public class HomeViewModel : QuaralinViewModel
    {
        /// <summary>
        /// Starts as an empty list so that a binding read before the first refresh finishes gets an
        /// empty launcher, not null. The refresh replaces it with a new list and never changes it
        /// in place.
        /// </summary>
        private List<LauncherItem> _launcherItems = new List<LauncherItem>();

        public HomeViewModel()
        {
        }

        /// <summary>
        /// Nothing is awaited here, so the refresh is fired off and finishes after this method has
        /// returned. The busy cursor is hidden before the menu arrives.
        /// </summary>
        public async override void DidAppear()
        {
            base.DidAppear();

            Popups.HideBusyCursor();

            RefreshMainMenuOptions();
        }

        /// <summary>
        /// A module becomes a launcher item only if it has a name, an image source (icon URL or
        /// default image name) and an action (command or view model name). For example, a module
        /// with a name and an icon URL but neither a command nor a view model is skipped.
        /// </summary>
        private async void RefreshMainMenuOptions()
        {
            var menu = await AppMenu.Instance.GetMenu();

            // With no menu or no module list, the earlier launcher items stay on screen unchanged.
            if (menu == null || menu.Modules == null)
                return;

            // The items go into a fresh local list and are swapped in at the end, so the bound
            // view never sees a partly built list.
            List<LauncherItem> items = new List<LauncherItem>();

            foreach (var i in menu.Modules)
            {
                // do not let me crash
                if (string.IsNullOrEmpty(i.mad_c_module_name))
                    continue;

                if (string.IsNullOrEmpty(i.mad_c_icon_url) && string.IsNullOrEmpty(i.mad_c_default_image_name))
                    continue;

                if (string.IsNullOrEmpty(i.mad_c_command) && string.IsNullOrEmpty(i.mad_c_viewmodel))
                    continue;

                LauncherItem li = new LauncherItem()
                {
                    MenuName = i.mad_c_module_name,
                    ImageName = i.mad_c_default_image_name,
                    ImageUrl = i.mad_c_icon_url,
                    ViewModel = i.mad_c_viewmodel == null ? null : Type.GetType(i.mad_c_viewmodel),
                    Command = i.mad_c_command
                };

                items.Add(li);
            }

            _launcherItems = items;

            // Notification is raised before Redraw so the view reads the new list when it redraws.
            RaisePropertyChanged(() => LauncherItems);

            Redraw();
        }

        public List<LauncherItem> LauncherItems
        {
            get
            {
                return _launcherItems;
            }
        }

        /// <summary>
        /// Returns false in this class; the method is virtual, so derived screens can return a
        /// different answer.
        /// </summary>
        protected virtual bool CanNavigate()
        {
            return false;
        }

        public void ShowSyncView()
        {
            ShowViewModel(typeof(ZenleLin.Sync.ViewModels.SyncDashboardViewModel));
        }

        public void ChangeSites()
        {
            // SelectionMode is set through the type, not an instance, so the multi-site mode
            // applies to any site selection screen shown afterwards.
            SiteSelectionViewModel.SelectionMode = SiteSelectionModes.MultiSite;
            ShowViewModel<SiteSelectionViewModel>(
                BoolLaunchArg.Create("show_back_button", true),
                BoolLaunchArg.Create("SITE_SWITCHER", true));
        }

        public void GoToMyWorkOrderList()
        {
            // Compares the runtime type, because list screens derive from this class. Choosing the
            // list you are already on only calls HideMenu(true) and pushes no duplicate screen.
            // Otherwise the current screen is flagged with DropThisFromBackStack, HideMenu(false)
            // is called, and then the list is shown.
            if (this.GetType() != typeof(WorkListViewModel))
            {
                DropThisFromBackStack = true;
                HideMenu(false);
                ShowViewModel(typeof(WorkListViewModel));
            }
            else
            {
                HideMenu(true);
            }
        }

        public void GoToServerWorkOrderList()
        {
            // Same pattern as the work order list above, for the server list.
            if (this.GetType() != typeof(ServerWorkListViewModel))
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
            // Same pattern, for the unassigned list.
            if (this.GetType() != typeof(UnassignedWorkListViewModel))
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
            // Same pattern, for pending rounds.
            if (this.GetType() != typeof(PendingRoundsViewModel))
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

        private void ShowWorkOrder(WorkOrderSummary wo)
        {
            ShowViewModel<WorkOrderSummaryViewModel>(GuidLaunchArg.Create("WOM_U_ROW_ID", wo.wom_u_row_id));
        }

        private void ShowMyWork()
        {
            // Same check as GoToMyWorkOrderList, but when this screen is already the work list it
            // calls HideMenu(false) instead of HideMenu(true).
            if (this.GetType() != typeof(WorkListViewModel))
            {
                DropThisFromBackStack = true;
                HideMenu(false);
                ShowViewModel(typeof(WorkListViewModel));
            }
            else
            {
                HideMenu(false);
            }
        }

        /// <summary>
        /// The user picks a flow by key: R shows a round picker, U shows an asset picker wizard, S
        /// shows a new scheduled work screen. A dismissed menu returns null and nothing happens; a
        /// key outside these three falls through the switch.
        /// </summary>
        private async void ShowAddNewWorkMenu()
        {
            var select = await Popups.ShowMenu(LanguageResources.WorkOrderAddTypeQuestion, new List<MenuItem>
                        {
                            new MenuItem{ Caption = LanguageResources.WorkOrderAddUnscheduledRound, Key = "R"},
                            new MenuItem{ Caption = LanguageResources.WorkOrderAddUnscheduled, Key = "U"},
                            new MenuItem{ Caption = LanguageResources.WorkOrderAddWorkRequest, Key = "S"}
                        });

            if (select != null)
            {
                switch (select.Key)
                {
                    case "R":
                        // The round and unscheduled flows both pass the current time as START_WORK
                        // and WIZARD as true. The scheduled flow passes only its NEW_WORK_TYPE.
                        ShowViewModel<RoundPickerViewModel>(
                            DateLaunchArg.Create("START_WORK", DateTime.Now),
                            BoolLaunchArg.Create("WIZARD", true),
                            StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_ROUND"));
                        break;
                    case "U":
                        ShowViewModel<AssetPickerWizardViewModel>(
                            DateLaunchArg.Create("START_WORK", DateTime.Now),
                            BoolLaunchArg.Create("WIZARD", true),
                            StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_UNSCHEDULED"));
                        break;
                    case "S":
                        ShowViewModel<NewScheduledWorkViewModel>(
                            StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_SCHEDULED"));
                        break;
                }
            }
        }

        public void ShowNewScheduledWork()
        {
            // Opens the same screen with the same argument as the S choice in the add-new-work
            // menu, without asking first.
            ShowViewModel<NewScheduledWorkViewModel>(
                StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_SCHEDULED"));
        }

        public void ShowNewUnscheduledWork()
        {
            // Opens the same screen with the same arguments as the U choice, taking the time at
            // the moment of the call.
            ShowViewModel<AssetPickerWizardViewModel>(
                DateLaunchArg.Create("START_WORK", DateTime.Now),
                BoolLaunchArg.Create("WIZARD", true),
                StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_UNSCHEDULED"));
        }

        /// <summary>
        /// Steps run in this order: the connectivity check, the outbox count, and then
        /// confirmation. Any pending outbox item (a count of 1 or more) shows a message and stops
        /// before the confirm dialog. The login screen is shown only after LogoutUser has been
        /// awaited inside PerformNetworkOperation.
        /// </summary>
        public async  void Logout()
        {
            if (!ZenleLin.Core.DeviceServices.Services.Networking.IsConnected)
            {
                Popups.ShowNetworkErrorMessage();
                return;
            }

            // Ask on Logout if there are Items in Outbox
            int itemsInOutBox = await OutboxService.Instance.GetOutboxCount();
            if (itemsInOutBox > 0)
            {
                await ZenleLin.Core.DeviceServices.Services.PopupDialog.ShowPopupAsync(LanguageResources.LeftMenuLogoutMessageItemsInOutbox);
                return;
            }
            // If no Items in Outbox
            else if (await ZenleLin.Core.DeviceServices.Services.PopupDialog.Confirm(ZenleLin.Core.AppServices.Services.AppInfo.LeaveAppMessage))
            {
                await PerformNetworkOperation(async () =>
                {
                    await AppCtx.LogoutUser();

                    ShowViewModel<LoginViewModel>();
                });
            }
        }

        private async void ScanAssetNow()
        {
            // The three empty strings fill the scanner's middle parameters; the first and last
            // arguments carry the localized prompt texts.
            BarcodeResult result = await Popups.ShowScanner(
                LanguageResources.BarCodeStartScan,
                string.Empty, string.Empty, string.Empty, LanguageResources.BarCodeAutoScan);

            // A null result, a cancelled scan or a failed scan all end here without navigating.
            if (result == null || result.IsCancelled || result.IsUnable)
            {
                return;
            }

            // The scanned text is passed unchanged as the asset identifier.
            ShowViewModel<AssetSummaryViewModel>(StrLaunchArg.Create("ASSET_ID", result.Text));
        }

        /// <summary>
        /// Empty in this class, so FilterSelectedCommand has no effect unless a derived screen
        /// overrides it.
        /// </summary>
        protected virtual void FilterWorkOrderStatus(string woStatus)
        {
        }

        public void ShowView(LauncherItem view)
        {
            // The view model takes precedence: an item with both a resolved type and a command
            // string navigates and ignores the command.
            if(view.ViewModel != null)
            {
                ShowViewModel(view.ViewModel);
            }
            else if(!String.IsNullOrEmpty(view.Command))
            {
                InvokeCommandByName(view.Command);
            }
        }

        /// <summary>
        /// Each read of the property returns a new command object. The lambda passes the tapped
        /// LauncherItem to ShowView.
        /// </summary>
        public MvvmCross.Core.ViewModels.IMvxCommand LauncherItemSelectedCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand<LauncherItem>(
                        (item) =>
                        {
                            ShowView(item);
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand WorkOrderSelectedCommand
        {
            get
            {
                // Passes the selected summary to ShowWorkOrder, which sends its wom_u_row_id as
                // WOM_U_ROW_ID.
                return (new MvvmCross.Core.ViewModels.MvxCommand<WorkOrderSummary>(
                        (wos) =>
                        {
                            ShowWorkOrder(wos);
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand FilterSelectedCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand<string>(
                        (woStatus) =>
                        {
                            FilterWorkOrderStatus(woStatus);
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand ShowHelpCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            ShowAboutView();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand LogoutCommand
        {
            get
            {
                // Logout is async void, so the command returns as soon as the first await in
                // Logout yields.
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            Logout();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand ShowSyncDashboardCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            ShowSyncView();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand ShowMyWorkCommand
        {
            get
            {
                // Runs ShowMyWork, which also calls HideMenu(false) when this screen is already
                // the work list.
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            ShowMyWork();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand ChangeSitesCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            ChangeSites();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand MyWorkOrderListCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            GoToMyWorkOrderList();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand ServerWorkOrderListCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            GoToServerWorkOrderList();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand UnassignedWorkOrderCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            GoToUnassgnedWorkOrderList();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand AddNewWorkMenuCommand
        {
            get
            {
                // Opens the three-way choice menu, unlike AddWorkCommand and
                // AddUnscheduledWorkCommand below, which each go straight to one flow.
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            ShowAddNewWorkMenu();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand AddWorkCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            ShowNewScheduledWork();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand AddUnscheduledWorkCommand
        {
            get
            {
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            ShowNewUnscheduledWork();
                        }));
            }
        }

        public MvvmCross.Core.ViewModels.IMvxCommand ScanAssetCommand
        {
            get
            {
                // ScanAssetNow is async void, so the command returns while the scanner is still
                // open.
                return (new MvvmCross.Core.ViewModels.MvxCommand(
                        () =>
                        {
                            ScanAssetNow();
                        }));
            }
        }
    }
}
