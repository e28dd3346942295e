/*
 * Drives the Work Request view models through a sign-in and a full sync against the in-process
 * server. Each test calls SignedInAndSynced, loads a screen's view model with MvxViewModelLoader,
 * acts through its commands and properties, then checks what the screen shows or what the server's
 * DataStore holds. Navigation is observed through the ShowViewModel calls the dispatcher double
 * records: Navigated waits for one, and Opened loads the screen from the latest request, as the
 * presenter would. Many commands finish their work asynchronously, so the tests wait with Until on
 * a visible condition before asserting. The store's tables are read while holding its SyncRoot
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Assets;
using EvteDex.WorkRequest.ViewModels.Work;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Xunit;
using ZenleLin.Core;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Models;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Common;
using ZenleLin.Models.Work;
using ZenleLin.Sync.Services;
using ZenleLinServer;
using AppContext = ZenleLin.Core.Models.AppContext;
using static ZenleLin.Tests.CoreTests;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The Work Request screens (008) that talk to the server: the server work list and its filter, the work order
    /// summary, a new request, unassigned work, my work and the asset screens, after the device signed in to the
    /// server stand-in and synced.
    /// </summary>
    public partial class SyncTests
    {
        #region Setup

        /// <summary>Signed in and synced, with the network up and popups that answer yes (the class's own).</summary>
        private async Task<DataStore> SignedInAndSynced()
        {
            // SignIn returns the server's data store, kept so tests can check uploaded changes
            // directly.
            var store = await SignIn();
            Fake networking;
            Mvx.RegisterSingleton<INetworking>(Fake.Of<INetworking>(out networking));
            // The networking double reports a connection, so the sync that follows runs online.
            networking.Values["IsConnected"] = true;
            // SyncNowAsync(true) must report success; every test starts from the data synced down
            // from the server.
            Assert.True(await Sync20.Instance.SyncNowAsync(true));
            return store;
        }

        private MvxViewModelRequest LastRequest
        {
            get { return (MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0]; }
        }

        /// <summary>Waits for a screen to ask for T (async void commands navigate when their work is done).</summary>
        private Task Navigated<T>()
        {
            // Only the most recent ShowViewModel request counts: the wait ends when that request
            // is for T, so an earlier navigation to T does not satisfy it once something else has
            // been shown since.
            return Until(() => _dispatcher.Calls.Where(c => c.Key == "ShowViewModel").Select(c => ((MvxViewModelRequest)c.Value[0]).ViewModelType).LastOrDefault() == typeof(T));
        }

        /// <summary>The screen the last navigation asked for, loaded as the presenter loads it.</summary>
        private T Opened<T>() where T : IMvxViewModel
        {
            // Fails at once if the last navigation went to another screen, before trying to load
            // it as T.
            Assert.Equal(typeof(T), LastRequest.ViewModelType);
            // MvxViewModelLoader builds the view model and hands it the request's parameters, the
            // way the presenter does.
            return (T)new MvxViewModelLoader().LoadViewModel(LastRequest);
        }

        private static T Load<T>() where T : IMvxViewModel
        {
            // A request with no parameters, for screens opened without navigation arguments.
            return (T)new MvxViewModelLoader().LoadViewModel(new MvxViewModelRequest { ViewModelType = typeof(T) });
        }

        private static IEnumerable<string> Descriptions(List<SegmentedList<WorkOrderMaster>> list)
        {
            // Flattens the sections in order, so an order check covers both the section order and
            // the item order within each section.
            return list.SelectMany(s => s.Items).Select(w => w.wom_c_description);
        }

        #endregion

        #region Work Request

        [Fact]
        public async Task TheServerWorkListShowsTheOpenRequestsNewestFirstAndItsSearchAndFilterNarrowIt()
        {
            await SignedInAndSynced();
            var list = Load<ServerWorkListViewModel>();

            await list.RefreshList();
            Assert.Equal(new[] { "Air handler making grinding noise", "Flickering lights in break room", "Boiler pressure relief valve weeping", "Conveyor belt tracking off", "Hand wash sink clogged on line 1" },
                Descriptions(list.WorkOrderList));
            // The first section's caption is the creation date, in the current culture's short
            // date form; the newest request was created yesterday.
            Assert.Equal(string.Format("{0}: {1:d}", LanguageResources.WorkOrderCreated, DateTime.Today.AddDays(-1)), list.WorkOrderList[0].Caption);

            list.SearchBarTextChanged("boiler");
            // The search text is followed by a refresh before the list is checked.
            await list.RefreshList();
            Assert.Equal(new[] { "Boiler pressure relief valve weeping" }, Descriptions(list.WorkOrderList));

            // the filter screen: my requests of normal priority, any status
            var filter = Load<WorkListFilterViewModel>();
            // The filter screen fills its choices asynchronously. Waiting for a selected status
            // means the choices below are set on a loaded screen.
            await Until(() => filter.SelectedStatus != null);
            filter.MyRequestsOnly = true;
            filter.SelectedPriorty = filter.PriorityOptions.Single(p => p.StrValue == WorkListFilterViewModel.PRIORITY_NORMAL);
            filter.SelectedStatus = filter.StatusList.Single(s => s.StrValue == WorkListFilterViewModel.STATUS_ALL);
            filter.SearchNowCommand.Execute();
            // The test waits for the ChangePresentation call SearchNowCommand makes, then
            // refreshes the list with an empty search so only the filter narrows it.
            await Until(() => _dispatcher.Calls.Any(c => c.Key == "ChangePresentation"));
            list.SearchBarTextChanged(string.Empty);
            await list.RefreshList();
            Assert.Equal(new[] { "Flickering lights in break room", "Breaker 12 trips" }, Descriptions(list.WorkOrderList));
            // The button shows the number of filters in effect, 2 for these choices.
            Assert.Equal("Filters (2)", list.FilterButtonText);
        }

        [Fact]
        public async Task AWorkRequestOfTheListOpensItsSummaryWithItsAssetLocationPhotosAndNotes()
        {
            await SignedInAndSynced();
            var list = Load<ServerWorkListViewModel>();
            await list.RefreshList();

            // Work order 1002 is picked by number. The command navigates only when its work is
            // done, hence the wait for the navigation.
            list.WorkOrderSelectedComamnd.Execute(list.WorkOrderList.SelectMany(s => s.Items).Single(w => w.wom_i_workordernum == 1002));
            await Navigated<WorkOrderSummaryViewModel>();
            var summary = Opened<WorkOrderSummaryViewModel>();
            // The summary loads its work order asynchronously. DidAppear is called once the asset
            // is loaded, then the notes count is awaited.
            await Until(() => summary.WorkOrderMaster?.ASM != null);
            summary.DidAppear();
            await Until(() => summary.NotesCount != "(0)");

            var wom = summary.WorkOrderMaster;
            // Compared as one array so a mismatch shows every field. The create date is three days
            // back in short-date form, with two notes and no photos.
            Assert.Equal(new object[] { 1002, "Boiler pressure relief valve weeping", "BLR-01", "Boiler Room", DateTime.Today.AddDays(-3).ToString("d"), "(2)", "(0)" },
                new object[] { wom.wom_i_workordernum, wom.wom_c_description, wom.ASM.asm_c_asset_id, wom.LOM.lom_c_description, summary.CreateDate, summary.NotesCount, summary.PhotoCount });
        }

        [Fact]
        public async Task ANewWorkRequestIsUploadedBySaveAndComesBackNumberedOnTheServerList()
        {
            var store = await SignedInAndSynced();
            // GetKVPAsync returns the call's second argument as the stored value, so each setting
            // the new-request screen reads comes back as that argument.
            _storage.Answers["GetKVPAsync"] = (m, a) => a[1];
            var boilerRoom = (await Local<LocationMaster>("select * from LocationMaster where lom_c_description = 'Boiler Room'")).Single();
            // Opened from HomeViewModel with the launch arguments for a new scheduled request, the
            // way the home screen navigates to it.
            new HomeViewModel().ShowViewModel<NewScheduledWorkViewModel>(QuaralinViewModel.StrLaunchArg.Create(NewScheduledWorkViewModel.STR_NEW_WORK_TYPE, NewScheduledWorkViewModel.STR_NEW_WORK_SCHED));
            var request = Opened<NewScheduledWorkViewModel>();
            // The new order is ready once the signed-in user's email has been filled in as the
            // requester.
            await Until(() => request.NewWorkOrder?.wom_c_requester_email != null);

            // the signed-in user is the requester; a description and a location are all the user adds
            request.NewWorkOrder.wom_c_description = "Pump seal leaking";
            request.NewWorkOrder.wom_u_lom_u_row_id = boilerRoom.lom_u_row_id;
            request.SaveCommand.Execute();
            await Until(() => _dispatcher.Calls.Any(c => c.Key == "ChangePresentation"));

            // Save uploads at once, so nothing is left in the outbox for a later sync.
            Assert.Empty(await Repo.Outbox.GetOutboxForSyncAsync());
            var list = Load<ServerWorkListViewModel>();
            await list.RefreshList();
            // The first item of the first section is the newest request, which is the one just
            // uploaded.
            var uploaded = list.WorkOrderList.First().Items.First();
            Assert.Equal(new object[] { "Pump seal leaking", "John Smith", "john.smith@evtedex.test", "Boiler Room", "Not Reviewed" },
                new object[] { uploaded.wom_c_description, uploaded.wom_c_requester_name, uploaded.wom_c_requester_email, uploaded.lom_c_description, uploaded.wom_c_wo_status });
            lock (store.SyncRoot)
            {
                // The server gives the request its number, the highest wom_i_workordernum in its
                // store.
                Assert.Equal(store.Table("WorkOrderMaster").Max(w => w.Int("wom_i_workordernum")), uploaded.wom_i_workordernum);
            }
        }

        [Fact]
        public async Task UnassignedWorkIsAssignedToMeWithItsPriorityAndDueDateOnTheServer()
        {
            var store = await SignedInAndSynced();
            var list = Load<UnassignedWorkListViewModel>();
            await Until(() => list.FilteredUnassignedWorkOrders != null);
            // The list holds only orders with no assigned user.
            Assert.DoesNotContain(list.FilteredUnassignedWorkOrders, w => w.wom_u_usm_u_row_id.HasValue);

            list.WorkOrderSelectedCommand.Execute(list.FilteredUnassignedWorkOrders.Single(w => w.wom_i_workordernum == 1001));
            var detail = Opened<UnassignedWorkOrderDetailViewModel>();
            // Waits until the site's users are loaded; both the assign step and Done work from
            // this list.
            await Until(() => detail.UsersForSite != null && detail.UsersForSite.Count > 0);

            // nobody assigned: Done says so and nothing is sent
            detail.DoneCommand.Execute();
            // The popup double records the message as ShowPopup's first argument.
            Assert.Equal(LanguageResources.MessageAssignedUserRequired, (string)_popups.Call("ShowPopup")[0]);

            detail.SelectedPriority = detail.WorkOrderPriorities.Single(p => p.StrValue == "Normal");
            // ToDBFormat gives the text form the store keeps; the check below compares the parsed
            // date only.
            detail.WorkOrderMaster.wom_d_date_due = DateTime.Today.AddDays(4).ToDBFormat();
            detail.AssignToMeCommand.Execute();
            // AssignToMeCommand sets SelectedAssignToUser asynchronously; its display text is the
            // signed-in user's full name.
            await Until(() => detail.SelectedAssignToUser != null);
            Assert.Equal("John Smith", detail.SelectedAssignToUser.Display);
            detail.DoneCommand.Execute();
            await Until(() => _dispatcher.Calls.Any(c => c.Key == "ChangePresentation"));

            lock (store.SyncRoot)
            {
                // Work order 1001 is read back from the server's store: it holds the signed-in
                // user's id, priority Normal, and a due date four days ahead.
                var row = store.Table("WorkOrderMaster").Single(w => w.Int("wom_i_workordernum") == 1001);
                Assert.Equal(new object[] { AppContext.Current.User.usm_u_row_id, "Normal", DateTime.Today.AddDays(4) },
                    new object[] { row.Id("wom_u_usm_u_row_id"), row.Str("wom_c_priority"), DateTime.Parse(row.Str("wom_d_date_due")).Date });
            }
        }

        [Fact]
        public async Task MyWorkListsTheSyncedWorkByDueDateFiltersItAndOpensOne()
        {
            await SignedInAndSynced();
            var myWork = Load<WorkListViewModel>();
            // WillAppear starts the load, and ResultsVisible turns true once the list is ready.
            myWork.WillAppear();
            await Until(() => myWork.ResultsVisible);

            // Each caption ends in ": " followed by a due date. Parsing them all and comparing
            // them with their sorted order shows the sections run by ascending due date.
            var dueDates = myWork.SegmentedFilteredWorkOrderList.Select(s => DateTime.Parse(s.Caption.Substring(s.Caption.IndexOf(": ") + 2))).ToList();
            Assert.Equal(dueDates.OrderBy(d => d), dueDates);
            Assert.Equal(7, myWork.SegmentedFilteredWorkOrderList.Sum(s => s.Items.Count)); // the site's open work
            var valve = myWork.SegmentedFilteredWorkOrderList.SelectMany(s => s.Items).Single(w => w.wom_c_description == "Boiler pressure relief valve weeping");

            // PD keeps only past-due work. The wait ends once fewer than the seven orders remain,
            // and every due date left is before today.
            myWork.FilterSelected.Execute(myWork.FilterOptions.Single(o => o.StrValue == "PD"));
            await Until(() => myWork.SegmentedFilteredWorkOrderList.Sum(s => s.Items.Count) < 7);
            var late = myWork.SegmentedFilteredWorkOrderList.SelectMany(s => s.Items).ToList();
            Assert.All(late, w => Assert.True(DateTime.Parse(w.wom_d_date_due) < DateTime.Today));
            Assert.Contains(late, w => w.wom_c_description == "Hand wash sink clogged on line 1");

            myWork.WorkOrderSelectedCommand.Execute(late.First());
            // Selecting an order passes its row id to the summary as WOM_U_ROW_ID, read back here
            // from the loaded view model's navigation parameters.
            Assert.Equal(late.First().wom_u_row_id.ToString(), Opened<WorkOrderSummaryViewModel>().GetGuidNavParam(WorkOrderSummaryViewModel.WOM_U_ROW_ID).ToString());

            // one with notes: its screen appears while it still loads its work order, then counts them
            myWork.WorkOrderSelectedCommand.Execute(valve);
            var summary = Opened<WorkOrderSummaryViewModel>();
            summary.DidAppear();
            await Until(() => summary.NotesCount != "(0)");
            // NotesCount starts at "(0)", so it is read only after it changes.
            Assert.Equal("(2)", summary.NotesCount);
        }

        [Fact]
        public async Task AScannedAssetShowsItsSummaryItsDetailsFromTheServerAndItsOpenAndPastWork()
        {
            await SignedInAndSynced();
            // The scanner double returns a code ending in "|CMP-01", and the scan command looks
            // that asset up and opens its summary.
            _popups.Answers["ShowScanner"] = (m, a) => new BarcodeResult { Text = "http://127.0.0.1/asset|CMP-01" };
            Load<ServerWorkListViewModel>().ScanAssetCommand.Execute();
            await Navigated<AssetSummaryViewModel>();

            var summary = Opened<AssetSummaryViewModel>();
            // AssetDescription stays null until the summary has loaded the asset.
            await Until(() => summary.AssetDescription != null);
            Assert.Equal(new[] { "CMP-01", "Air Compressor 1", "Boiler Room" }, new[] { summary.AssetId, summary.AssetDescription, summary.AssetLocation });

            // the details: caption/value pairs the server computes for the asset
            summary.ShowAssetDetailsCommand.Execute();
            await Navigated<AssetDetailsViewModel>();
            var details = Opened<AssetDetailsViewModel>();
            details.DidAppear();
            await Until(() => details.ResultsVisible);
            // Captions become dictionary keys, so ToDictionary throws if any caption appears
            // twice.
            var pairs = details.CVPItemList.SelectMany(s => s.Items).ToDictionary(i => i.Caption, i => i.Value);
            Assert.Equal(new[] { "CMP-01", "Air Compressor 1" }, new[] { pairs["Asset ID"], pairs["Description"] });

            // its open work (none) and its history (the completed oil leak)
            foreach (var open in new[] { true, false })
            {
                (open ? summary.ShowOpenWorkCommand : summary.ShowWorkHistoryCommand).Execute();
                await Navigated<AssetWorkListViewModel>();
                var work = Opened<AssetWorkListViewModel>();
                // RefreshServerWorkList(false) fetches the asset's work from the server: the open
                // list is empty, and the history holds the one completed order.
                await work.RefreshServerWorkList(false);
                Assert.Equal(open ? new string[0] : new[] { "Compressor oil leak" }, work.WorkOrderList.Select(w => w.wom_c_description));
                // Both passes navigate to the same view model type. Without clearing, the second
                // pass's Navigated would end on the first pass's request, and Opened would reload
                // it.
                _dispatcher.Calls.Clear();
            }
        }

        #endregion
    }
}
