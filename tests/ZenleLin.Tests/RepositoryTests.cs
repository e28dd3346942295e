/*
 * Runs the repository against a real SQLite file: each test gets its own temporary database, a
 * storage double that keeps serialized values in a dictionary, an app-info double that hands
 * Db.Init the table list, and a shared outbox double whose recorded calls show what was queued.
 * InitializeAsync must run before any Repo call. It registers these services with Mvx, stores the
 * signed-in context and user, loads them through AppContext.InitAsync and only then builds the
 * tables. Each test inserts its rows, calls one repository module and checks the rows, order and
 * outbox traffic that come back. DisposeAsync drops pooled connections before deleting the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Platform;
using Newtonsoft.Json;
using Xunit;
using ZenleLin.Core.Android.Database;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Models;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Common;
using ZenleLin.Models.Inspections;
using ZenleLin.Models.Inventory;
using ZenleLin.Models.Rounds;
using ZenleLin.Models.Sync;
using ZenleLin.Models.Work;
using ZenleLin.Repository.Modules;
using AppContext = ZenleLin.Core.Models.AppContext;
using Fake = ZenleLin.Tests.CoreTests.Fake;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The repository (Repo and its modules) on a temporary SQLite file through the app's database connection,
    /// its tables created by Db.Init from the app's table list.
    /// </summary>
    [Collection("Mvx")]
    public class RepositoryTests : IAsyncLifetime
    {
        #region Setup

        /// <summary>The Work Request app's tables (its AppInfo.GetTypesForDBTables).</summary>
        public static readonly List<Type> AppTables = new List<Type>
        {
            typeof(RoundMaster), typeof(RoundDetail), typeof(RoundAssetsAllowed), typeof(RoundHistoryMaster), typeof(RoundHistoryDetail),
            typeof(WorkOrderMaster), typeof(WorkOrderDetail), typeof(WorkClassificationMaster), typeof(WorkOrderDetailWithInspection),
            typeof(SiteMaster), typeof(AssetMaster), typeof(AssetWorkOrderHistory), typeof(SafetyGroupJoin), typeof(SafetyGroupMaster),
            typeof(LocationMaster), typeof(CodeTableMaster), typeof(SecurityPermissions), typeof(UserMaster), typeof(InspectionDetail),
            typeof(InspectionSection), typeof(InspectionQuestionMaster), typeof(InspectionQuestionAnswerMaster), typeof(InspectionMaster),
            typeof(InspectionHistoryMaster), typeof(InspectionHistoryDetail), typeof(InspectionHistoryAnswer), typeof(SystemActivityLog),
            typeof(WorkOrderActivity), typeof(AuditTrail), typeof(AuditTrailDetail), typeof(SyncHistory), typeof(SyncHistoryDetail),
            typeof(Outbox), typeof(MobileAppMaster), typeof(MobileAppModule), typeof(MobileAppFeature), typeof(TranslationObjects)
        };

        /// <summary>Repo resolves the outbox once, when it is first touched: one double for every test.</summary>
        private static readonly Fake _outbox;
        /// <summary>
        /// Static, so every test instance shares one double; the out parameter hands back its
        /// Answers and Calls, and because _outbox is assigned inside this initializer, it is set
        /// before any instance exists.
        /// </summary>
        private static readonly IOutboxService _outboxService = Fake.Of<IOutboxService>(out _outbox);

        /// <summary>
        /// A new Guid in the name gives each test instance its own database file, so rows inserted
        /// by one test never show up in another.
        /// </summary>
        private readonly string _databasePath = Path.Combine(Path.GetTempPath(), "zenlelin-repo-" + Guid.NewGuid() + ".sqlite");
        /// <summary>
        /// Backing store of the IStorage double, from key to JSON text: SerializeAsync fills it,
        /// DeserializeAsync reads it, and set-up seeds the signed-in context here directly.
        /// </summary>
        private readonly Dictionary<string, string> _stored = new Dictionary<string, string>();
        /// <summary>
        /// _site is the signed-in site written into APP_CONTEXT; _otherSite is used only for rows
        /// that the site-scoped queries are expected to leave out.
        /// </summary>
        private readonly Guid _site = Guid.NewGuid();
        private readonly Guid _otherSite = Guid.NewGuid();

        /// <summary>The outbox double and the signed-in site, for the tests that reuse this set-up.</summary>
        internal static Fake Outbox
        {
            get { return _outbox; }
        }

        internal Guid Site
        {
            get { return _site; }
        }

        /// <summary>
        /// xUnit calls this before each test. Storage and app info must be registered before
        /// AppContext.InitAsync and Db.Init read them, and the APP_CONTEXT entries must be in
        /// _stored before InitAsync deserializes them.
        /// </summary>
        public async Task InitializeAsync()
        {
            Fake storage, appInfo;
            Mvx.RegisterSingleton<IStorage>(Fake.Of<IStorage>(out storage));
            // The first argument is the key and the second the value; the value is kept as JSON,
            // so reading it back builds a new object rather than handing out the one stored.
            storage.Answers["SerializeAsync"] = (m, a) => _stored[(string)a[0]] = JsonConvert.SerializeObject(a[1]);
            // The type to build is the first generic argument of the called method's return type;
            // a key never stored answers null.
            storage.Answers["DeserializeAsync"] = (m, a) => _stored.ContainsKey((string)a[0])
                ? JsonConvert.DeserializeObject(_stored[(string)a[0]], m.ReturnType.GetGenericArguments()[0]) : null;
            Mvx.RegisterSingleton<IAppInfo>(Fake.Of<IAppInfo>(out appInfo));
            // Db.Init gets its tables from this answer, so a type missing from AppTables has no
            // table unless a test creates it, as the inventory test does.
            appInfo.Answers["GetTypesForDBTables"] = (m, a) => AppTables;
            // A real connection on the temporary file, so the SQL the repository builds is
            // actually run by SQLite.
            Mvx.RegisterSingleton<IDBAsyncConnection>(new DBAsyncConnection(_databasePath));
            Mvx.RegisterSingleton<IOutboxService>(_outboxService);
            // The double outlives each test, so its recorded calls are cleared here; otherwise
            // assertions on outbox calls would also see those of earlier tests.
            _outbox.Calls.Clear();

            // The signed-in context names _site as its site; the site-scoped queries in the tests
            // below are expected to return rows of _site only.
            _stored["APP_CONTEXT"] = JsonConvert.SerializeObject(new AppContext { State = AppContext.AppStates.SiteSelected, DeviceId = Guid.NewGuid(), sim_u_row_id = _site });
            // The signed-in user; its user name is what a new round history is expected to carry
            // as its creating user.
            _stored["APP_CONTEXT_USER"] = JsonConvert.SerializeObject(new QuaralinUserModel { UserName = "jsmith", usm_u_row_id = Guid.NewGuid() });
            await AppContext.InitAsync();
            await Db.Init();
        }

        /// <summary>
        /// The pooled connections keep the file open, so they are reset first; deleting an open
        /// file can fail.
        /// </summary>
        public Task DisposeAsync()
        {
            SQLite.SQLiteAsyncConnection.ResetPool();
            File.Delete(_databasePath);
            return Task.CompletedTask;
        }

        /// <summary>
        /// A due date as text at midnight, days from today: Day(3) is three days ahead, Day(-5)
        /// five days back. The year-first, fixed-width format makes text order match date order.
        /// </summary>
        private static string Day(int days)
        {
            return DateTime.Today.AddDays(days).ToString("yyyy-MM-ddTHH:mm:ss.ffff");
        }

        /// <summary>
        /// Inserts the rows one by one in the given order, each awaited; the connection picks the
        /// table from each row's type, so that type's table must already exist.
        /// </summary>
        internal static async Task Insert(params object[] rows)
        {
            foreach (var row in rows)
            {
                await Db.Connection.InsertAsync(row);
            }
        }

        #endregion

        #region Tests

        [Fact]
        public async Task WorkOrdersAreListedBySiteSearchAndFilter()
        {
            // Rows on _site are linked three ways: leak through the pump asset, door through the
            // dock location, and late by typed text. later has none of these, and elsewhere is on
            // the other site.
            var pump = new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_description = "Pump 3", lom_c_description = "Boiler room", asm_u_sim_u_row_id = _site };
            var dock = new LocationMaster { lom_u_row_id = Guid.NewGuid(), lom_c_description = "Loading dock", lom_u_sim_u_row_id = _site, lom_c_id = "LD" };
            var leak = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_u_sim_u_row_id = _site, wom_i_workordernum = 1, wom_c_description = "Pump leak", wom_c_work_type = "CM", wom_c_wo_status = "In Progress", wom_d_date_due = Day(0), wom_u_asm_u_row_id = pump.asm_u_row_id };
            var door = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_u_sim_u_row_id = _site, wom_i_workordernum = 2, wom_c_description = "Dock door", wom_c_work_type = "PM", wom_c_wo_status = "Open", wom_d_date_due = Day(3), wom_u_lom_u_row_id = dock.lom_u_row_id };
            var late = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_u_sim_u_row_id = _site, wom_i_workordernum = 3, wom_c_description = "Filters", wom_c_work_type = "CM", wom_c_wo_status = "Open", wom_d_date_due = Day(-5), wom_c_problem_location = "Roof" };
            var later = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_u_sim_u_row_id = _site, wom_i_workordernum = 4, wom_c_description = "Paint", wom_c_work_type = "PM", wom_c_wo_status = "Open", wom_d_date_due = Day(20) };
            var elsewhere = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_u_sim_u_row_id = _otherSite, wom_i_workordernum = 5, wom_c_description = "Pump swap", wom_c_work_type = "CM", wom_d_date_due = Day(0) };
            await Insert(pump, dock, leak, door, late, later, elsewhere);

            // the site's work, newest number first, with the location of its asset, its location or as typed
            var all = await Repo.Work.GetWorkOrderSummary();
            // Numbers 4, 3, 2, 1 in that order; number 5 is left out because it belongs to
            // _otherSite.
            Assert.Equal(new[] { later, late, door, leak }.Select(w => w.wom_u_row_id), all.Select(w => w.wom_u_row_id));
            // Trace: later has no asset, location or typed text, so it gives null; late gives its
            // typed Roof; door takes the dock's description; leak takes the pump row's own
            // lom_c_description.
            Assert.Equal(new[] { null, "Roof", "Loading dock", "Boiler room" }, all.Select(w => w.Location));

            // search by description; filters: due in 7 days, past due, in progress, today, a work type, all
            Assert.Equal(new[] { leak.wom_u_row_id }, (await Repo.Work.GetWorkOrderSummary("pump")).Select(w => w.wom_u_row_id));
            // The search for pump above finds Pump leak despite the case and skips Pump swap on
            // the other site. Each filter below runs with an empty search text and returns
            // descriptions in the summary's order.
            Func<string, Task<IEnumerable<string>>> filtered = async f => (await Repo.Work.GetWorkOrderSummary(string.Empty, f)).Select(w => w.wom_c_description);
            // leak is due today (0) and door in 3 days, so both fall within 7 days; late at -5 and
            // later at 20 do not.
            Assert.Equal(new[] { "Dock door", "Pump leak" }, await filtered("D7"));
            // Only late's due date, five days back, lies before today.
            Assert.Equal(new[] { "Filters" }, await filtered("PD"));
            // Only leak has the status In Progress.
            Assert.Equal(new[] { "Pump leak" }, await filtered("IP"));
            // Only leak is due today on _site; elsewhere is also due today but on the other site.
            Assert.Equal(new[] { "Pump leak" }, await filtered("TW"));
            // PM selects by work type, giving later (number 4) before door (number 2).
            Assert.Equal(new[] { "Paint", "Dock door" }, await filtered("PM"));
            // Every row of _site comes back, whatever its date, status or type.
            Assert.Equal(4, (await filtered("A")).Count());

            // one work order with its asset and location
            var opened = await Repo.Work.GetWorkOrderMaster(door.wom_u_row_id);
            // door has a location and no asset, so LOM is filled and ASM stays null.
            Assert.Equal("Loading dock", opened.LOM.lom_c_description);
            Assert.Null(opened.ASM);
            Assert.Equal("Pump 3", (await Repo.Work.GetWorkOrderMaster(leak.wom_u_row_id)).ASM.asm_c_description);
            // An unknown row id gives null rather than throwing.
            Assert.Null(await Repo.Work.GetWorkOrderMaster(Guid.NewGuid()));
        }

        [Fact]
        public async Task AssetsAreFoundBySiteAndSearchKey()
        {
            var boiler2 = new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_description = "Boiler 2", asm_c_asset_id = "B-2", asm_u_sim_u_row_id = _site };
            // Boiler 9 shares the asset id B-2 but is on the other site, and Boiler 0 has no site,
            // so both must stay out of every result below.
            await Insert(
                new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_description = "Boiler 1", asm_c_asset_id = "B-1", asm_u_sim_u_row_id = _site },
                new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_description = "Air handler", asm_c_asset_id = "AH-1", asm_u_sim_u_row_id = _site },
                boiler2,
                new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_description = "Boiler 9", asm_c_asset_id = "B-2", asm_u_sim_u_row_id = _otherSite },
                new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_description = "Boiler 0", asm_c_asset_id = "B-0" });

            // Ordered by description: Air handler before Boiler 1 and Boiler 2, although Boiler 1
            // was inserted first.
            Assert.Equal(new[] { "Air handler", "Boiler 1", "Boiler 2" }, (await Repo.Asset.GetAssetsForSiteAsync(_site)).Select(a => a.asm_c_description));
            // Boiler 9 and Boiler 0 match the key too but are not on _site.
            Assert.Equal(new[] { "Boiler 1", "Boiler 2" }, (await Repo.Asset.GetAssetsForSiteBySearchKeyAsync(_site, "Boiler")).Select(a => a.asm_c_description));
            Assert.Empty(await Repo.Asset.GetAssetsForSiteBySearchKeyAsync(_site, "Chiller"));

            // a scanned asset id, in any case, on the site only
            Assert.Equal(boiler2.asm_u_row_id, (await Repo.Asset.GetAssetAsyncByAssetIdSiteId(_site, "b-2")).asm_u_row_id);
            // B-0 exists but on no site, so the lookup on _site returns null.
            Assert.Null(await Repo.Asset.GetAssetAsyncByAssetIdSiteId(_site, "B-0"));
            Assert.Equal("Boiler 2", (await Repo.Asset.GetAssetAsync(boiler2.asm_u_row_id)).asm_c_description);
        }

        [Fact]
        public async Task LocationsAreListedByDescriptionAndFoundByRowIdOrCode()
        {
            var roof = new LocationMaster { lom_u_row_id = Guid.NewGuid(), lom_c_description = "Roof", lom_c_id = "R-1", lom_u_sim_u_row_id = _site };
            await Insert(roof, new LocationMaster { lom_u_row_id = Guid.NewGuid(), lom_c_description = "Basement", lom_c_id = "B-1", lom_u_sim_u_row_id = _site });

            // Roof was inserted first, yet Basement comes first: the list is ordered by
            // description.
            Assert.Equal(new[] { "Basement", "Roof" }, (await Repo.Location.GetLocationsAsync()).Select(l => l.lom_c_description));
            Assert.Equal("Roof", (await Repo.Location.GetLocationAsync(roof.lom_u_row_id)).lom_c_description);
            // GetLocationStringAsync finds the row by its code lom_c_id, not by description.
            Assert.Equal(roof.lom_u_row_id, (await Repo.Location.GetLocationStringAsync("R-1")).lom_u_row_id);
            Assert.Null(await Repo.Location.GetLocationStringAsync("X-9"));
        }

        [Fact]
        public async Task InventoryItemsAreListedAllOrByTheirDescription()
        {
            // The inventory types are not in AppTables, so this test creates their tables before
            // inserting.
            await Db.Connection.CreateTablesAsync(typeof(InventorySerialMaster), typeof(InventoryItemMaster));
            // The status row that both serials point at through ism_u_ctm_u_row_id_ism_status.
            var available = new CodeTableMaster { ctm_u_row_id = Guid.NewGuid(), ctm_c_description = "Available" };
            var drive = new InventoryItemMaster { iim_u_row_id = Guid.NewGuid(), iim_c_description = "Variable Frequency Drive", iim_c_fcstname = "Drive" };
            var motor = new InventoryItemMaster { iim_u_row_id = Guid.NewGuid(), iim_c_description = "Electric Motor", iim_c_fcstname = "Motor" };
            await Insert(available, drive, motor,
                new InventorySerialMaster { ism_u_row_id = Guid.NewGuid(), ism_u_iim_u_row_id = drive.iim_u_row_id, ism_u_ctm_u_row_id_ism_status = available.ctm_u_row_id },
                new InventorySerialMaster { ism_u_row_id = Guid.NewGuid(), ism_u_iim_u_row_id = motor.iim_u_row_id, ism_u_ctm_u_row_id_ism_status = available.ctm_u_row_id });

            // A null search returns both items, each with the iim_c_fcstname of its item as
            // DeviceType; the order is not checked.
            Assert.Equal(new[] { "Drive", "Motor" }, (await Repo.Inventory.GetAllInventoryItems(null)).Select(i => i.DeviceType).OrderBy(t => t));
            // The lower-case text motor selects only the Electric Motor item.
            Assert.Equal(new[] { "Motor" }, (await Repo.Inventory.GetAllInventoryItems("motor")).Select(i => i.DeviceType));
        }

        [Fact]
        public async Task SyncHistoryKeepsEachRunWithItsSteps()
        {
            // Neither row has an id yet; snc_i_row_id is read from the objects after saving, so
            // the save sets it.
            var first = new SyncHistory { snc_d_start = DateTime.Now.AddHours(-2), snc_d_end = DateTime.Now.AddHours(-2), snc_c_status = "Success" };
            var failed = new SyncHistory { snc_d_start = DateTime.Now.AddHours(-1), snc_d_end = DateTime.Now.AddHours(-1), snc_c_status = "Running" };
            await Repo.System.SaveSyncHistory(first);
            await Repo.System.SaveSyncHistory(failed);
            failed.snc_c_status = "Failed";
            // Saving the same object again after its status changed keeps one row, as the two-run
            // list below shows.
            await Repo.System.SaveSyncHistory(failed);
            await Repo.System.AddSyncHistoryDetail(failed.snc_i_row_id, "Download", "12 rows", 1.5f);
            // A step with a zero duration is accepted.
            await Repo.System.AddSyncHistoryDetail(failed.snc_i_row_id, "Upload", "Client ABORT", 0);
            await Repo.System.AddSyncHistoryDetail(first.snc_i_row_id, "Download", "3 rows", 1);

            // Newest start first: failed began an hour ago, first two hours ago; failed shows its
            // updated status.
            Assert.Equal(new[] { "Failed", "Success" }, (await Repo.System.GetSyncHistoryAsync()).Select(s => s.snc_c_status));
            Assert.Equal(new[] { "Download", "Upload" }, (await Repo.System.GetSyncHistoryDetailAsync(failed.snc_i_row_id)).Select(d => d.snd_c_description));
            // The last successful run skips the newer failed one.
            Assert.Equal(first.snc_i_row_id, (await Repo.System.GetLastSuccessfulSyncAsync()).snc_i_row_id);
            // The most recent run is chosen by time alone, whatever its status.
            Assert.Equal(failed.snc_i_row_id, (await Repo.System.GetMostRecentSyncAsync()).snc_i_row_id);

            // Clearing removes the runs and their steps alike.
            await Repo.System.ClearSyncHistory();
            Assert.Empty(await Repo.System.GetSyncHistoryAsync());
            Assert.Empty(await Repo.System.GetSyncHistoryDetailAsync(failed.snc_i_row_id));
        }

        [Fact]
        public async Task AuditTrailRecordsASessionAndItsNotes()
        {
            var workOrder = Guid.NewGuid();
            await Repo.AuditTrail.BeginAsync(AuditTrailService.EntityTypes.WorkOrder, workOrder, "Work order 12", "Opened");
            await Repo.AuditTrail.AddNote(workOrder, "Timer started");
            // A note for an object with no open session is not recorded: the session below holds
            // only its own four notes.
            await Repo.AuditTrail.AddNote(Guid.NewGuid(), "not in a session");
            // Finishing with true gives the state Completed and adds the note End Session
            // Completed.
            await Repo.AuditTrail.FinishSessionAsync(workOrder, true, "Stopped");

            var trail = Assert.Single(await Repo.System.GetAuditTrailAsync());
            // The object id is stored as the Guid's string form.
            Assert.Equal(new[] { "WorkOrder", "Work order 12", "Completed", workOrder.ToString() }, new[] { trail.aud_c_type, trail.aud_c_description, trail.aud_c_type_state, trail.aud_u_obj_row_id });
            Assert.Equal(new[] { "Opened", "Timer started", "Stopped", "End Session Completed" },
                (await Repo.System.GetAuditTrailDetailAsync(trail.aud_i_row_id)).Select(d => d.atd_c_notes));
            // Once finished, no session is held for the work order, so the lookup returns -1.
            Assert.Equal(-1, Repo.AuditTrail.GetAuditTrailId(workOrder));
        }

        [Fact]
        public async Task ANewRoundHistoryHasAnUnscannedDetailForEachPointAndIsQueued()
        {
            var round = new RoundMaster { rom_u_row_id = Guid.NewGuid(), rom_u_sim_u_row_id = _site, rom_c_description = "Boiler round", nPointCount = 2 };
            var pump = new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_description = "Pump 3", asm_u_sim_u_row_id = _site };
            var fan = new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_description = "Fan 1", asm_u_sim_u_row_id = _site };
            // The fan's detail is inserted first with sort order 2, the pump's second with sort
            // order 1.
            await Insert(round, pump, fan,
                new RoundDetail { rod_u_row_id = Guid.NewGuid(), rod_u_rom_u_row_id = round.rom_u_row_id, rod_u_asm_u_row_id = fan.asm_u_row_id, rod_i_sort_order = 2, id = 1 },
                new RoundDetail { rod_u_row_id = Guid.NewGuid(), rod_u_rom_u_row_id = round.rom_u_row_id, rod_u_asm_u_row_id = pump.asm_u_row_id, rod_i_sort_order = 1, id = 2 });
            var workOrder = Guid.NewGuid();

            var rhm = await Repo.Rounds.CreateOrGetRHM(workOrder, round.rom_u_row_id);

            // Points come back by rod_i_sort_order, pump then fan, not in insert order.
            Assert.Equal(new[] { "Pump 3", "Fan 1" }, (await Repo.Rounds.GetRoundHistoryDetailsForDisplayAsync(rhm.rhm_u_row_id)).Select(d => d.asm_c_description));
            // Both points of a new history start unscanned.
            Assert.Equal(2, await Repo.Rounds.GetUnscannedRoundCount(rhm.rhm_u_row_id));
            Assert.Equal("jsmith", (await Repo.Rounds.GetRoundHistoryMasterAsync(rhm.rhm_u_row_id)).rhm_c_create_user);
            // A second call for the same work order and round returns the existing history instead
            // of making another.
            Assert.Equal(rhm.rhm_u_row_id, (await Repo.Rounds.CreateOrGetRHM(workOrder, round.rom_u_row_id)).rhm_u_row_id);
            // One insert for the master and one per point, three in all; the second call queued
            // none. Value[1] is the queued row.
            Assert.Equal(new[] { "RoundHistoryMaster", "RoundHistoryDetail", "RoundHistoryDetail" },
                _outbox.Calls.Where(c => c.Key == "AddForInsert").Select(c => c.Value[1].GetType().Name));
        }

        [Fact]
        public async Task ARoundPointWithNoInspectionIsNoInspectionLeftToDo()
        {
            // an off-round point is added with an empty inspection id
            var rhm = Guid.NewGuid();
            // One point has an inspection id; the off-round point has none.
            await Insert(new RoundHistoryDetail { rhd_u_row_id = Guid.NewGuid(), rhd_u_rhm_u_row_id = rhm, rhd_u_inm_u_row_id = Guid.NewGuid() },
                new RoundHistoryDetail { rhd_u_row_id = Guid.NewGuid(), rhd_u_rhm_u_row_id = rhm, rhd_c_offround = "O" });

            // Only the point with an inspection counts as left to answer, so 1, not 2.
            Assert.Equal(1, await Repo.Inspections.GetNonAnsweredInspectionCountForRound(rhm));
        }

        [Fact]
        public async Task WorkOrderNotesFromTheServerReplaceThoseOfTheirType()
        {
            var workOrder = Guid.NewGuid();
            // Each call builds a new WN activity with its own row id for the same work order.
            Func<string, WorkOrderActivity> note = text => new WorkOrderActivity { woa_u_row_id = Guid.NewGuid(), woa_u_wom_u_row_id = workOrder, woa_c_activity_type = "WN", woa_c_activity_details = text };
            var photo = new WorkOrderActivity { woa_u_row_id = Guid.NewGuid(), woa_u_wom_u_row_id = workOrder, woa_c_activity_type = "PH" };
            await Insert(note("old"), photo);

            // The server's list replaces the WN rows of this work order, so the old note is gone
            // afterwards.
            await Repo.Work.RefreshWOAList("WN", workOrder, new List<WorkOrderActivity> { note("first"), note("second") });

            Assert.Equal(new[] { "first", "second" }, (await Repo.Work.GetNotesForWOAsync(workOrder)).Select(n => n.woa_c_activity_details).OrderBy(t => t));
            // The PH photo is not touched by a refresh of WN notes.
            Assert.Equal(photo.woa_u_row_id, Assert.Single(await Repo.Work.GetPhotosForWorkOrderAsync(workOrder)).woa_u_row_id);
        }

        #endregion
    }
}
