/*
 * Checks the device's sync against a temporary SQLite file opened through the app's own
 * connection. It covers the binary download reader, the outbox queue, the audit trail and outbox
 * screens, and complete syncs through Sync20 against a server started in this process. Before each
 * test, InitializeAsync registers fakes in the static Mvx container, points Repo's static outbox
 * at OutboxService.Instance, seeds a stored app context and creates the tables; DisposeAsync
 * undoes this and deletes the files. Tests that need the server call SignIn first, which returns
 * the server's DataStore so a test can change server rows under its SyncRoot. View models fill
 * their lists asynchronously, so tests wait on them with Until before asserting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Xunit;
using ZenleLin.Core.Android.Database;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Models;
using ZenleLin.Core.Resources;
using ZenleLin.Core.Services;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Common;
using ZenleLin.Models.Inspections;
using ZenleLin.Models.Sync;
using ZenleLin.Models.Work;
using ZenleLin.Repository.Utils;
using ZenleLin.Sync.Services;
using ZenleLin.Sync.ViewModels;
using ZenleLinServer;
using static ZenleLin.Tests.CoreTests;
using AppContext = ZenleLin.Core.Models.AppContext;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The sync (006) on a temporary database through the app's connection: the download format, the outbox,
    /// the audit trail screens, and whole syncs through Sync20 against the server stand-in started in-process.
    /// </summary>
    [Collection("Mvx")]
    public partial class SyncTests : IAsyncLifetime
    {
        #region Setup

        /// <summary>
        /// Site row id written into AppContext.sim_u_row_id by SignIn; it is also the site given to
        /// local rows and to the round and inspection queries.
        /// </summary>
        private static readonly Guid _main = Guid.Parse("6513270e-269e-4d37-b2a7-4de452e6b438");
        /// <summary>
        /// Parent work order row id given to the notes that the sync tests upload.
        /// </summary>
        private static readonly Guid _wo1003 = Guid.Parse("6bf46c69-7d2c-4f82-aeea-cbe226e87555");

        /// <summary>
        /// A new Guid per test instance gives each test its own database file, so tests never share
        /// rows; DisposeAsync deletes it.
        /// </summary>
        private readonly string _databasePath = Path.Combine(Path.GetTempPath(), "zenlelin-sync-" + Guid.NewGuid() + ".sqlite");
        /// <summary>
        /// Backing store for the fake IStorage, mapping a key to JSON text. InitializeAsync seeds
        /// APP_CONTEXT here before AppContext.InitAsync reads it back.
        /// </summary>
        private readonly Dictionary<string, string> _stored = new Dictionary<string, string>();
        /// <summary>
        /// Every SyncStatusMessage published during the test, in order. Tests count these to know
        /// when a sync has ended and read the last one for the outcome.
        /// </summary>
        private readonly List<SyncStatusMessage> _statuses = new List<SyncStatusMessage>();
        /// <summary>The outbox service lives as long as the process, and with it its debounce timer: one double for all.</summary>
        private static readonly Fake _timer;
        /// <summary>
        /// The out argument fills _timer while this static initializer runs, so both fields are set
        /// together once per process. Because they outlive each test, InitializeAsync clears
        /// _timer's recorded calls so a test only sees its own.
        /// </summary>
        private static readonly ITimer _debounceTimer = Fake.Of<ITimer>(out _timer);

        /// <summary>
        /// Fakes kept so tests can add answers or read recorded calls. _storage gets a
        /// CreateLocalFile answer, _dispatcher records ShowViewModel requests, _errors records
        /// error logging, and _popups records Confirm prompts.
        /// </summary>
        private Fake _storage;
        private Fake _dispatcher;
        private Fake _errors;
        private Fake _popups;
        /// <summary>
        /// Repo's previous static outbox, saved by InitializeAsync and put back by DisposeAsync so
        /// later tests get the outbox they expect.
        /// </summary>
        private object _repoOutbox;
        /// <summary>
        /// Kept so DisposeAsync can unsubscribe. Holding the token also keeps the subscription
        /// alive, since MvvmCross messenger subscriptions are weak by default.
        /// </summary>
        private MvxSubscriptionToken _statusToken;
        /// <summary>
        /// Stays null unless the test called SignIn; DisposeAsync checks it before stopping
        /// anything.
        /// </summary>
        private WebApplication _server;
        private string _stateFolder;

        /// <summary>
        /// Registers every service again for each test, replacing earlier registrations in the
        /// shared container. The order of the last steps matters: the connection is registered
        /// before Db.Init, and APP_CONTEXT is stored before AppContext.InitAsync reads it through
        /// the fake IStorage.
        /// </summary>
        public async Task InitializeAsync()
        {
            Fake appInfo, device, timers, imaging;
            Mvx.RegisterSingleton<IStorage>(Fake.Of<IStorage>(out _storage));
            // SerializeAsync(key, value) keeps the value as JSON under key in _stored.
            _storage.Answers["SerializeAsync"] = (m, a) => _stored[(string)a[0]] = JsonConvert.SerializeObject(a[1]);
            // Reads the JSON back as the type inside the method's generic return type: for a
            // Task<AppContext> return, GetGenericArguments()[0] is AppContext. A key never stored
            // answers null.
            _storage.Answers["DeserializeAsync"] = (m, a) => _stored.ContainsKey((string)a[0])
                ? JsonConvert.DeserializeObject(_stored[(string)a[0]], m.ReturnType.GetGenericArguments()[0]) : null;
            Mvx.RegisterSingleton<IAppInfo>(Fake.Of<IAppInfo>(out appInfo));
            // Uses the same table list as the repository tests, so Db.Init creates the same schema
            // here.
            appInfo.Answers["GetTypesForDBTables"] = (m, a) => RepositoryTests.AppTables;
            appInfo.Answers["GetAppKey"] = (m, a) => "MobileWorkRequest";
            appInfo.Answers["GetBuildNumber"] = (m, a) => "203";
            appInfo.Answers["GetVersion"] = (m, a) => new Version(3, 0, 9);
            // The dashboard's first sync is expected to open this view model; the first-sync test
            // checks it.
            appInfo.Answers["GetHomeViewModelType"] = (m, a) => typeof(HomeViewModel);
            Mvx.RegisterSingleton<IDeviceInfo>(Fake.Of<IDeviceInfo>(out device));
            // Each getter answers "test-" plus its own method name; for example, GetDeviceName
            // answers "test-GetDeviceName".
            foreach (var name in new[] { "GetIPAddress", "GetDeviceOEM", "GetDeviceOS", "GetConnectionType", "GetDeviceVersion", "GetDeviceName", "GetDeviceUniqueID" })
            {
                device.Answers[name] = (m, a) => "test-" + m.Name;
            }
            device.Answers["GetDefaultLanguageCode"] = (m, a) => "en-US";
            Mvx.RegisterSingleton<ITimerManager>(Fake.Of<ITimerManager>(out timers));
            // Every timer the app asks for is the one static debounce timer, so the outbox
            // service's Start and Stop calls all land in _timer.
            timers.Answers["CreateTimer"] = (m, a) => _debounceTimer;
            Mvx.RegisterSingleton<IPopupDialog>(Fake.Of<IPopupDialog>(out _popups));
            // Every confirmation answers yes, so clear and resync commands go ahead; tests then
            // read the prompt text that was passed.
            _popups.Answers["Confirm"] = (m, a) => true;
            Mvx.RegisterSingleton<IImaging>(Fake.Of<IImaging>(out imaging));
            Mvx.RegisterSingleton<IMvxViewDispatcher>(Fake.Of<IMvxViewDispatcher>(out _dispatcher));
            Mvx.RegisterSingleton<ISystemDataServices>(Fake.Of<ISystemDataServices>(out _errors));
            Mvx.RegisterSingleton<IUsage>(new NoUsage());
            var messenger = new MvxMessengerHub();
            Mvx.RegisterSingleton<IMvxMessenger>(messenger);
            // Collects status messages into _statuses as they are published.
            _statusToken = messenger.Subscribe<SyncStatusMessage>(_statuses.Add);
            Mvx.RegisterSingleton<IDBAsyncConnection>(new DBAsyncConnection(_databasePath));

            // Repo takes its outbox once, when first touched: the real one here, the other tests' double back after
            var outbox = typeof(Repo).GetField("_outbox", BindingFlags.NonPublic | BindingFlags.Static);
            Mvx.RegisterSingleton<IOutboxService>((IOutboxService)typeof(RepositoryTests).GetField("_outboxService", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
            // The old value is read before SetValue overwrites it; swapping these two lines would
            // lose it.
            _repoOutbox = outbox.GetValue(null);
            outbox.SetValue(null, OutboxService.Instance);
            // Removes calls from earlier tests; the outbox test asserts on the last recorded call
            // and on there being none.
            _timer.Calls.Clear();

            // The app starts past the EULA with a new DeviceId, and SignIn sends that same
            // DeviceId when it activates.
            _stored["APP_CONTEXT"] = JsonConvert.SerializeObject(new AppContext { State = AppContext.AppStates.AcceptedEULA, DeviceId = Guid.NewGuid() });
            await AppContext.InitAsync();
            // Creates the tables from GetTypesForDBTables in this test's temporary file.
            await Db.Init();
        }

        public async Task DisposeAsync()
        {
            // Restores the outbox that InitializeAsync replaced, for the tests that run after this
            // one.
            typeof(Repo).GetField("_outbox", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, _repoOutbox);
            Mvx.Resolve<IMvxMessenger>().Unsubscribe<SyncStatusMessage>(_statusToken);
            // Only tests that called SignIn have a server and a state folder; the folder is
            // deleted after the server is stopped and disposed.
            if (_server != null)
            {
                await _server.StopAsync();
                await _server.DisposeAsync();
                Directory.Delete(_stateFolder, true);
            }
            // Releases sqlite-net's pooled connections to the file before it is deleted.
            SQLite.SQLiteAsyncConnection.ResetPool();
            File.Delete(_databasePath);
        }

        /// <summary>
        /// The server stand-in on a fresh state folder; the device activated for MAIN, jsmith logged in and MAIN picked.
        /// </summary>
        private async Task<DataStore> SignIn()
        {
            // A fresh folder on each call, so server state never carries over between tests.
            _stateFolder = Path.Combine(Path.GetTempPath(), "zenlelin-tests", Guid.NewGuid().ToString("N"));
            _server = await Program.StartAsync(0, _stateFolder);
            var activation = await Activation.Activate(new ActivationModel.Request
            {
                SiteURL = _server.Urls.First().TrimEnd('/'), CustomerId = "EVTEDEX", SiteID = "MAIN", SitePIN = "1234",
                DeviceId = AppContext.Current.DeviceId, AppName = "MobileWorkRequest", LanguageCode = "en-US"
            });
            Assert.NotEqual(Guid.Empty, activation.ActivationGuid);
            Assert.True((await Authorization.Authorize("jsmith", "welcome1")).Authorized);
            // Sets the site directly in AppContext instead of going through the site selection
            // screen, leaving the app in the state a sync needs.
            AppContext.Current.sim_u_row_id = _main;
            AppContext.Current.SiteId = "MAIN";
            AppContext.Current.State = AppContext.AppStates.SiteSelected;
            // The DataStore comes from the server's own service provider, so edits made to it
            // under SyncRoot are what the next sync sees.
            return _server.Services.GetRequiredService<DataStore>();
        }

        /// <summary>
        /// Runs raw SQL on the app's connection and maps each row to T by column name.
        /// </summary>
        private static async Task<List<T>> Local<T>(string sql, params object[] args) where T : class, new()
        {
            return await Db.Connection.QueryAsync<T>(sql, args);
        }

        /// <summary>
        /// Polls every 10 ms for up to 20 seconds. It returns quietly on timeout, so the assertion
        /// after it is what reports a condition that never became true.
        /// </summary>
        private static async Task Until(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(20))
            {
                await Task.Delay(10);
            }
        }

        /// <summary>A table as the server writes it (Table.cs): header, typed columns, keys, then the rows.</summary>
        private static void WriteTable(BinaryWriter writer, string name, bool replaceAll, string[] columns, string[] keys, params object[][] rows)
        {
            writer.Write(name);
            writer.Write(replaceAll);
            writer.Write(rows.Length);
            writer.Write(columns.Length);
            foreach (var column in columns)
            {
                // column[0] is a char, so BinaryWriter writes it in the writer's encoding (UTF-8
                // here), not as a string.
                writer.Write(column[0]);
                // Substring(2) skips the type letter and the space; a spec without that shape
                // would produce a wrong name.
                writer.Write(column.Substring(2));
                writer.Write(true);
            }
            writer.Write(keys.Length);
            foreach (var key in keys)
            {
                writer.Write(key);
            }
            foreach (var row in rows)
            {
                foreach (var value in row)
                {
                    // A null value writes only this false flag and no payload.
                    writer.Write(value != null);
                    if (value is int)
                    {
                        writer.Write((int)value);
                    }
                    else if (value is double)
                    {
                        writer.Write((double)value);
                    }
                    else if (value != null)
                    {
                        writer.Write((string)value);
                    }
                }
            }
        }

        #endregion

        #region Download format

        /// <summary>
        /// Seeds local rows so a single stream can exercise each case: a row left untouched, a row
        /// sent again with changes, a row named by "$removerows", and a code table sent whole.
        /// </summary>
        [Fact]
        public async Task DeserializerCreatesFillsUpdatesAndDeletesLocalRows()
        {
            var kept = new LocationMaster { lom_u_row_id = Guid.NewGuid(), lom_c_description = "Dock", lom_c_id = "DOCK", lom_u_sim_u_row_id = _main };
            var changed = new LocationMaster { lom_u_row_id = Guid.NewGuid(), lom_c_description = "Roof", lom_c_id = "RF", lom_u_sim_u_row_id = _main };
            var removed = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_c_description = "Gone on the server" };
            await Db.Connection.InsertAllAsync(new object[] { kept, changed, removed });
            // A local code row that a whole-table send must wipe out.
            await Db.Connection.InsertAsync(new CodeTableMaster { ctm_u_row_id = Guid.NewGuid(), ctm_c_group = "Work_Type", ctm_c_id = "OLD" });

            var gauge = Guid.NewGuid().ToString();
            var stream = new MemoryStream();
            // leaveOpen is true so disposing the writer does not close the MemoryStream, which is
            // rewound and read below.
            using (var writer = new BinaryWriter(stream, System.Text.Encoding.UTF8, true))
            {
                // Stream header: 7.0 is read back as DataVersion and the date string as
                // ServerDateStamp; four WriteTable calls follow.
                writer.Write(7.0);
                writer.Write("2026-03-01T10:00:00.0000");
                writer.Write(4);
                WriteTable(writer, "$removerows", false, new[] { "S cTableName", "S cKeyFieldName", "S uRowID" }, new string[0],
                    new object[] { "WorkOrderMaster", "wom_u_row_id", removed.wom_u_row_id.ToString() });
                // The second reading has only its key, to check that absent values are stored as
                // NULL.
                WriteTable(writer, "GaugeReading", false, new[] { "G grd_u_row_id", "I grd_i_count", "N grd_f_value", "S grd_c_notes", "D grd_d_read" }, new[] { "grd_u_row_id" },
                    new object[] { gauge, 3, 12.5, "steady", "2026-03-01T09:00:00.0000" },
                    new object[] { Guid.NewGuid().ToString(), null, null, null, null });
                // The key is upper-cased on purpose, and lom_c_area is a column the local table
                // lacks.
                WriteTable(writer, "LocationMaster", false, new[] { "G lom_u_row_id", "S lom_c_description", "S lom_c_area" }, new[] { "lom_u_row_id" },
                    new object[] { changed.lom_u_row_id.ToString().ToUpper(), "Roof (north side)", "Outdoor" });
                // replaceAll is true, so the local CodeTableMaster rows are dropped before this
                // one row is loaded.
                WriteTable(writer, "CodeTableMaster", true, new[] { "G ctm_u_row_id", "S ctm_c_group", "S ctm_c_id", "I ctm_i_sort_order" }, new[] { "ctm_u_row_id" },
                    new object[] { Guid.NewGuid().ToString(), "Work_Type", "WR", 1 });
            }
            // Rewinds the stream so the deserializer reads from the first byte.
            stream.Position = 0;

            var deserializer = new Deserializer();
            // The deserializer writes through the connection handed to it inside a transaction
            // that Repo.Session runs on the app's database file.
            await Repo.Session.Execute(SQLiteMigratorConnection.ThreadSafeAWCTransaction(ZenleLin.Core.Constants.DATABASE_FILENAME,
                cn => deserializer.Deserialize(cn, new BinaryReader(stream))));

            Assert.Equal(4, deserializer.RowCount);
            Assert.Equal(7.0, deserializer.DataVersion);
            // The stamp is compared in UTC so the result does not depend on the machine's time
            // zone.
            Assert.Equal(new DateTime(2026, 3, 1, 10, 0, 0, DateTimeKind.Utc), deserializer.ServerDateStamp.ToUniversalTime());

            // a table the device did not have is created and filled, nulls kept
            var readings = await Db.Connection.QueryAsync<GaugeReading>("select * from GaugeReading order by grd_i_count desc");
            Assert.Equal(2, readings.Count);
            // The integer comes back as 3L because GaugeReading maps grd_i_count as long?.
            Assert.Equal(new object[] { gauge, 3L, 12.5, "steady", "2026-03-01T09:00:00.0000" },
                new object[] { readings[0].grd_u_row_id, readings[0].grd_i_count, readings[0].grd_f_value, readings[0].grd_c_notes, readings[0].grd_d_read });
            Assert.Null(readings[1].grd_c_notes);

            // a row sent again replaces the local one (keys match whatever their case); a new column is added
            var locations = await Local<LocationMaster>("select * from LocationMaster order by lom_c_description");
            Assert.Equal(new[] { "Dock", "Roof (north side)" }, locations.Select(l => l.lom_c_description));
            Assert.Equal("Outdoor", await Db.Connection.ExecuteScalarAsync<string>("select lom_c_area from LocationMaster where lom_c_description = 'Roof (north side)'"));

            // "$removerows" deletes and notes it in the audit trail; a table sent whole replaces the local one
            Assert.Empty(await Local<WorkOrderMaster>("select * from WorkOrderMaster"));
            // Exactly one audit row: the deletion of the WorkOrderMaster row.
            var audit = Assert.Single(await Repo.System.GetAuditTrailAsync());
            Assert.Equal(new[] { "Delete WorkOrderMaster From Server", "Completed", removed.wom_u_row_id.ToString() }, new[] { audit.aud_c_type, audit.aud_c_type_state, audit.aud_u_obj_row_id });
            Assert.Matches(@"^\d{4}-\d\d-\d\dT\d\d:\d\d:\d\d\.\d{4}$", audit.aud_d_create_date); // dated as the rows it is listed among
            Assert.Equal(new[] { "WR" }, (await Local<CodeTableMaster>("select * from CodeTableMaster")).Select(c => c.ctm_c_id));
        }

        /// <summary>
        /// Maps the GaugeReading table, which only the download creates. Every value property is
        /// nullable or a string so NULL columns read back as null.
        /// </summary>
        public class GaugeReading
        {
            public string grd_u_row_id { get; set; }
            public long? grd_i_count { get; set; }
            public double? grd_f_value { get; set; }
            public string grd_c_notes { get; set; }
            public string grd_d_read { get; set; }
        }

        #endregion

        #region Outbox

        /// <summary>
        /// The first AddForInsert call omits its last argument and the timer ends on Start. The two
        /// calls passing false add no timer calls at all, which is why _timer is cleared in
        /// between.
        /// </summary>
        [Fact]
        public async Task OutboxQueuesInsertsAndUpdatesForTheNextSync()
        {
            var note = new WorkOrderActivity { woa_u_row_id = Guid.NewGuid(), woa_c_activity_type = "WN", woa_c_activity_details = "Belt tension set" };
            var workOrder = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_c_wo_status = "In Progress" };

            await OutboxService.Instance.AddForInsert(5, note);
            Assert.Equal("Start", _timer.Calls.Last().Key);
            _timer.Calls.Clear();
            await OutboxService.Instance.AddForUpdate(0, workOrder, false);
            await OutboxService.Instance.AddForInsert(0, new SystemActivityLog { sal_u_row_id = Guid.NewGuid() }, false);
            Assert.Empty(_timer.Calls);

            var queued = await Repo.Outbox.GetOutboxForSyncAsync();
            Assert.Equal(new[] { "WorkOrderActivity insert", "WorkOrderMaster update", "SystemActivityLog insert" }, queued.Select(o => o.out_c_description + " " + o.out_c_action));
            Assert.All(queued, o => Assert.Equal("New", o.out_c_status));
            // The first argument given to AddForInsert, 5, is stored as the record's
            // out_i_aud_i_row_id.
            Assert.Equal(5, queued[0].out_i_aud_i_row_id);
            // The payload is the entity as JSON, so it deserializes back to an equal field value.
            Assert.Equal(note.woa_c_activity_details, JsonConvert.DeserializeObject<WorkOrderActivity>(queued[0].out_c_payload).woa_c_activity_details);
            Assert.Equal(workOrder.wom_u_row_id, JsonConvert.DeserializeObject<WorkOrderMaster>(queued[1].out_c_payload).wom_u_row_id);

            // the screens count what the user queued, not the activity log; the sync sends them all
            Assert.Equal(2, await Repo.Outbox.GetOutboxCount());
            Assert.Equal(2, (await Repo.Outbox.GetOutboxAsync()).Count);
            Assert.Equal(3, (await Repo.Outbox.GetOutboxForServiceAsync(o => string.IsNullOrEmpty(o.out_c_service_name))).Count());

            // a record the server took leaves; one it refused stays with its reason
            await Repo.Outbox.ProcessHandheldResponse(new HandheldResponse { out_i_row_id = queued[0].out_i_row_id, status = HandheldResponse.StatusTypes.Success });
            await Repo.Outbox.ProcessHandheldResponse(new HandheldResponse { out_i_row_id = queued[1].out_i_row_id, status = HandheldResponse.StatusTypes.Failed, notes = "No WorkOrderMaster to update." });
            var left = await Repo.Outbox.GetOutboxForSyncAsync();
            Assert.Equal(new[] { "WorkOrderMaster", "SystemActivityLog" }, left.Select(o => o.out_c_description));
            // One refusal sets the status to Failed and the retry count from 0 to 1; the server's
            // note ends out_c_notes.
            Assert.Equal(new object[] { "Failed", 1 }, new object[] { left[0].out_c_status, left[0].out_i_retry_count });
            Assert.EndsWith("No WorkOrderMaster to update.", left[0].out_c_notes);
        }

        #endregion

        #region Audit trail

        [Fact]
        public async Task AuditTrailScreensListTheSessionsAndTheirNotes()
        {
            // Two sessions a day apart, so the list's order can be checked as newest first.
            var older = new AuditTrail { aud_c_type = "WorkOrder", aud_c_description = "Work order 1003", aud_d_create_date = "2026-03-01T08:00:00.0000", aud_c_type_state = "Completed" };
            var newer = new AuditTrail { aud_c_type = "Round", aud_c_description = "Boiler Room Round", aud_d_create_date = "2026-03-02T08:00:00.0000", aud_c_type_state = "Open" };
            await Repo.System.SaveLocalAuditTrailAsync(older);
            await Repo.System.SaveLocalAuditTrailAsync(newer);
            // Details are inserted out of time order so the detail screen's sorting is visible.
            foreach (var note in new[] { "Opened 08:00", "Stopped 08:30", "Timer started 08:10" })
            {
                // The time is cut from the note's last five characters: "Stopped 08:30" becomes
                // "2026-03-01T08:30:00.0000".
                await Repo.System.SaveLocalAuditTrailDetailAsync(new AuditTrailDetail { atd_i_aud_i_row_id = older.aud_i_row_id, atd_c_notes = note, atd_d_date_stamp = "2026-03-01T" + note.Substring(note.Length - 5) + ":00.0000" });
            }
            // The newer session's only note has no date stamp.
            await Repo.System.SaveLocalAuditTrailDetailAsync(new AuditTrailDetail { atd_i_aud_i_row_id = newer.aud_i_row_id, atd_c_notes = "Scanned BLR-01" });

            var list = (AuditTrailViewModel)new MvxViewModelLoader().LoadViewModel(new MvxViewModelRequest { ViewModelType = typeof(AuditTrailViewModel) });
            // The list fills asynchronously after loading; the test waits for it to be non-null.
            await Until(() => list.AuditTrailList != null);
            Assert.Equal(new[] { "Boiler Room Round", "Work order 1003" }, list.AuditTrailList.Select(a => a.aud_c_description));

            // Index 1 is the older session because the list is newest first.
            list.ShowAuditTrailDetailCommand.Execute(list.AuditTrailList[1]);
            // The detail view model is not opened directly: the request recorded by the fake
            // dispatcher's ShowViewModel is loaded instead, which checks what the command
            // navigates to.
            var request = (MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0];
            Assert.Equal(typeof(AuditTrailDetailViewModel), request.ViewModelType);
            var details = (AuditTrailDetailViewModel)new MvxViewModelLoader().LoadViewModel(request);
            details.WillAppear();
            await Until(() => details.AuditDetailTrailList != null);
            // Ordered by date stamp, "Timer started 08:10" lands between the other two, unlike the
            // insert order.
            Assert.Equal(new[] { "Opened 08:00", "Timer started 08:10", "Stopped 08:30" }, details.AuditDetailTrailList.Select(d => d.atd_c_notes));
        }

        [Fact]
        public async Task OutboxScreensShowWhatWaitsAndClearOneOrAll()
        {
            var note = new WorkOrderActivity { woa_u_row_id = Guid.NewGuid(), woa_c_activity_type = "WN" };
            // The same three kinds of record as the outbox test, added through Repo.Outbox with
            // false as the last argument.
            await Repo.Outbox.AddForInsert(0, note, false);
            await Repo.Outbox.AddForUpdate(0, new WorkOrderMaster { wom_u_row_id = Guid.NewGuid() }, false);
            await Repo.Outbox.AddForInsert(0, new SystemActivityLog { sal_u_row_id = Guid.NewGuid() }, false);

            var list = (OutboxViewModel)new MvxViewModelLoader().LoadViewModel(new MvxViewModelRequest { ViewModelType = typeof(OutboxViewModel) });
            list.WillAppear();
            await Until(() => list.OutboxList != null);
            // The screen lists two records, without the activity log row; OrderBy removes any
            // dependence on the screen's order.
            Assert.Equal(new[] { "WorkOrderActivity", "WorkOrderMaster" }, list.OutboxList.Select(o => o.out_c_description).OrderBy(d => d));

            // one item: its details, then cleared after the user confirms
            list.ShowOutboxItemCommand.Execute(list.OutboxList.Single(o => o.out_c_description == "WorkOrderActivity"));
            var request = (MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0];
            var detail = (OutboxDetailViewModel)new MvxViewModelLoader().LoadViewModel(request);
            detail.WillAppear();
            await Until(() => detail.OutboxItem != null);
            // A new record shows status New and retry count 0.
            Assert.Equal(new object[] { "WorkOrderActivity", "New", 0 }, new object[] { detail.OutboxItem.out_c_description, detail.OutboxItem.out_c_status, detail.OutboxItem.out_i_retry_count });
            detail.ClearOutboxItemCommand.Execute(null);
            // The delete runs asynchronously after the confirmation, so the count is polled until
            // it falls from 2 to 1.
            await Until(() => Repo.Outbox.GetOutboxCount().Result == 1);
            Assert.Equal(LanguageResources.Sync_Outbox_Clear_ConfimOne, _popups.Call("Confirm")[0]);

            // all of them, the activity log too
            list.WillAppear();
            await Until(() => list.OutboxList.Count == 1);
            list.ClearOutboxCommand.Execute(null);
            await Until(() => list.OutboxList.Count == 0);
            // Clear-all asks with a different message than clearing one item.
            Assert.Equal(LanguageResources.Sync_Outbox_Clear_ConfimAll, _popups.Call("Confirm")[0]);
            // The sync query is empty, so the hidden activity log row was cleared too.
            Assert.Empty(await Repo.Outbox.GetOutboxForSyncAsync());
        }

        #endregion

        #region Sync with the server

        [Fact]
        public async Task FirstSyncFromTheDashboardFillsTheDatabaseAndOpensHome()
        {
            // Reads the server's version before syncing; the download should leave the device on
            // that version.
            var store = await SignIn();
            var serverVersion = store.DataVersion;

            var dashboard = (SyncDashboardViewModel)new MvxViewModelLoader().LoadViewModel(new MvxViewModelRequest
            {
                ViewModelType = typeof(SyncDashboardViewModel),
                ParameterValues = new Dictionary<string, string> { { "mode", "initialsync" } }
            });
            var refreshed = 0;
            // An empty or null property name signals that the whole view model changed; the test
            // waits for two such notifications before checking results.
            dashboard.PropertyChanged += (sender, e) => refreshed += string.IsNullOrEmpty(e.PropertyName) ? 1 : 0;
            dashboard.DidAppear();
            await Until(() => refreshed == 2);

            Assert.Equal(typeof(HomeViewModel), ((MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0]).ViewModelType);
            // No error or exception was logged through ISystemDataServices during the sync.
            Assert.DoesNotContain(_errors.Calls, c => c.Key == "AddDataErrorAsync" || c.Key == "AddExceptionAsync");
            // A successful sync publishes exactly one status message, Complete.
            Assert.Equal(SyncStatusMessage.StatusTypes.Complete, Assert.Single(_statuses).Status);

            // the site's plant: its assets, locations and open work orders (not the completed 1005 nor the closed 1006), the inspections with every question and
            // answer, the round, the menu; users without their passwords
            Assert.Equal(new[] { "AHU-01", "BLR-01", "CMP-01", "CNV-01", "LGT-01" }, (await Local<AssetMaster>("select * from AssetMaster order by asm_c_asset_id")).Select(a => a.asm_c_asset_id));
            Assert.Equal(4, (await Local<LocationMaster>("select * from LocationMaster")).Count);
            Assert.Equal(new[] { 1001, 1002, 1003, 1004, 1007, 1008, 1009 }, (await Local<WorkOrderMaster>("select * from WorkOrderMaster order by wom_i_workordernum")).Select(w => w.wom_i_workordernum));
            // Every question type the server sends, compared in ordinal order so upper-case
            // sorting follows character codes.
            Assert.Equal(new[] { "D", "F", "FI", "M", "N", "O", "PH", "R", "S", "SI", "T", "Y" },
                (await Local<InspectionQuestionMaster>("select * from InspectionQuestionMaster")).Select(q => q.iqt_c_type).Distinct().OrderBy(t => t, StringComparer.Ordinal));
            Assert.Equal(new[] { "Boiler Safety Inspection", "Daily Equipment Check" }, (await Repo.Inspections.GetInspectionMasterListAsync(_main)).Select(i => i.inm_c_description));
            Assert.Equal(3, await Repo.Rounds.GetAssetCountFromRound((await Repo.Rounds.GetRoundMastersAsync(_main)).Single().rom_u_row_id));
            Assert.Contains("ServerWorkOrderListCommand", (await AppMenu.Instance.LoadMenu()).Modules.Select(m => m.mad_c_command));
            // Users are downloaded, but their password column is always empty on the device.
            Assert.All(await Local<UserMaster>("select * from UserMaster"), u => Assert.Null(u.usm_c_password));

            // one successful sync with its steps, after the full data set was downloaded once
            var sync = Assert.Single(await Repo.System.GetSyncHistoryAsync());
            Assert.Equal("Success", sync.snc_c_status);
            Assert.Null(sync.snc_dt_client_error_stamp);
            // The first sync counts the full download, well over 100 rows.
            Assert.True(sync.snc_i_rows > 100);
            Assert.Equal(serverVersion, AppContext.Current.LocalDataVersion);
            // The history keeps the data version as an int, so the server's version is cast to
            // match.
            Assert.Equal((int)serverVersion, sync.snc_i_dataserver_version);
            Assert.Equal(new[] { "Data transmissions", "Sync", "Finalize uploads", "Picture Uploads", "Success" },
                (await Repo.System.GetSyncHistoryDetailAsync(sync.snc_i_row_id)).Select(d => d.snd_c_description));
        }

        [Fact]
        public async Task ASecondSyncUploadsTheOutboxAndBringsOnlyTheChanges()
        {
            var store = await SignIn();
            // The full first sync (argument true) runs before the device changes, and its data
            // version is kept for the check at the end.
            Assert.True(await Sync20.Instance.SyncNowAsync(true));
            var version = AppContext.Current.LocalDataVersion;

            // on the device: a photo, a note to upload, an update the server cannot take, a local edit of a server row
            var photo = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 1, 2, 3 };
            var photoId = Guid.NewGuid();
            // the photo is kept in the phone's personal folder, read back by the image helper the app's setup loads
            var home = Path.Combine(Path.GetTempPath(), "zenlelin-phone-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            var savedHome = Environment.GetEnvironmentVariable("HOME");
            // HOME points at the temporary folder only for the image upload and sync; the finally
            // block restores it and deletes the folder even when the sync throws.
            Environment.SetEnvironmentVariable("HOME", home);
            // The app creates its local image file at the repository's image path, filled in with
            // the first argument.
            _storage.Answers["CreateLocalFile"] = (m, a) => File.Create(string.Format(Repo.ImageRepo.LocalImagePathFormatter, a[0]));
            Mvx.RegisterSingleton<IMvxPluginManager>(new MvxPluginManager());
            ((MvxAndroidSetup)RuntimeHelpers.GetUninitializedObject(typeof(EvteDex.WorkRequest.Android.Setup))).LoadPlugins(Mvx.Resolve<IMvxPluginManager>());
            // Queues the photo under the "woa" folder with photoId, the name the server stores it
            // under.
            await Repo.Outbox.AddImageUplaod(0, "woa", photoId, photo);
            var note = new WorkOrderActivity { woa_u_row_id = Guid.NewGuid(), woa_u_wom_u_row_id = _wo1003, woa_c_activity_type = "WN", woa_c_activity_details = "Belt tracking adjusted", woa_d_create_date = "2026-03-02T10:00:00.0000" };
            // The note is inserted locally as well as queued, as the app would do.
            await Db.Connection.InsertAsync(note);
            await Repo.Outbox.AddForInsert(0, note, false);
            // Update of a work order row id the server does not have, so the server refuses it.
            await Repo.Outbox.AddForUpdate(0, new WorkOrderMaster { wom_u_row_id = Guid.NewGuid() }, false);
            // Edits a server row only on the device, to show that a later incremental sync does
            // not overwrite it.
            await Db.Connection.ExecuteAsync("update AssetMaster set asm_c_description = 'Edited here' where asm_c_asset_id = 'AHU-01'");

            // on the server: a location renamed, an asset removed
            lock (store.SyncRoot)
            {
                store.Table("LocationMaster").Single(l => l.Matches("lom_c_id", "LINE1"))["lom_c_description"] = "Production Line 1 (east)";
                store.Save("LocationMaster");
                store.Table("AssetMaster").RemoveAll(a => a.Matches("asm_c_asset_id", "LGT-01"));
                store.Save("AssetMaster");
            }

            try
            {
                Assert.True(await Sync20.Instance.SyncNowAsync());
            }
            finally
            {
                Environment.SetEnvironmentVariable("HOME", savedHome);
                Directory.Delete(home, true);
            }

            // the server holds the note; the refused update stays queued with the server's reason
            lock (store.SyncRoot)
            {
                Assert.Equal("Belt tracking adjusted", store.Table("WorkOrderActivity").Single(a => a.Is("woa_u_row_id", note.woa_u_row_id)).Str("woa_c_activity_details"));
            }
            // Only the refused update stays queued: the note and the photo record were accepted
            // and removed.
            var left = Assert.Single(await Repo.Outbox.GetOutboxForSyncAsync());
            Assert.Equal(new object[] { "WorkOrderMaster", "Failed", 1 }, new object[] { left.out_c_description, left.out_c_status, left.out_i_retry_count });
            Assert.Contains("No WorkOrderMaster", left.out_c_notes);

            // the photo went up from the file the outbox kept
            Assert.Equal(photo, File.ReadAllBytes(Path.Combine(_stateFolder, "images", "woa", photoId.ToString())));

            // the server logged both syncs for the user (the app's server log)
            var sessions = await Server.GetSyncSessions();
            Assert.Equal(new[] { "Success", "Success" }, sessions.Select(x => x.hhs_c_status));
            Assert.Equal(new[] { "1 records taken, 1 refused", "3 tables, 3 rows changed since the last sync" },
                (await Server.GetSyncLog(sessions.First().hhs_u_row_id)).Select(l => l.hhl_c_logdetails));

            // only the changes came down: the renamed location, the removed asset; the local edit stands
            Assert.Equal("Production Line 1 (east)", (await Local<LocationMaster>("select * from LocationMaster where lom_c_id = 'LINE1'")).Single().lom_c_description);
            // LGT-01, removed on the server, is also gone locally.
            Assert.Equal(new[] { "AHU-01", "BLR-01", "CMP-01", "CNV-01" }, (await Local<AssetMaster>("select * from AssetMaster order by asm_c_asset_id")).Select(a => a.asm_c_asset_id));
            Assert.Equal("Edited here", (await Local<AssetMaster>("select * from AssetMaster where asm_c_asset_id = 'AHU-01'")).Single().asm_c_description);
            Assert.Contains(await Repo.System.GetAuditTrailAsync(), a => a.aud_c_type == "Delete AssetMaster From Server");

            // no second download; both syncs succeeded
            Assert.Equal(version, AppContext.Current.LocalDataVersion);
            Assert.Equal(new[] { "Success", "Success" }, (await Repo.System.GetSyncHistoryAsync()).Select(s => s.snc_c_status));
            Assert.Equal(new[] { SyncStatusMessage.StatusTypes.Complete, SyncStatusMessage.StatusTypes.Complete }, _statuses.Select(s => s.Status));
        }

        [Fact]
        public async Task WorkCompletedOnThePhoneOrClosedOnTheServerLeavesThePhoneAndItsRoundCanStartAgain()
        {
            var store = await SignIn();
            Assert.True(await Sync20.Instance.SyncNowAsync(true));
            // The site has a single round; its work order exists after the first sync.
            var round = (await Repo.Rounds.GetRoundMastersAsync(_main)).Single();
            var roundWork = await Repo.Rounds.GetExistingWOMForRound(round.rom_u_row_id);
            Assert.NotNull(roundWork);

            // the round's work order completed on the phone (as the round's Stop does it); 1003 closed on the server
            await Repo.Work.SetWorkOrderMasterStatus(roundWork.Value, "Completed", "C");
            await Repo.Work.DeleteWOMAsync(roundWork.Value);
            lock (store.SyncRoot)
            {
                // 1003 is closed on the server only; the phone learns of it through the sync.
                store.Table("WorkOrderMaster").Single(w => w.Int("wom_i_workordernum") == 1003)["wom_c_wo_status"] = "Closed";
                store.Save("WorkOrderMaster");
            }

            Assert.True(await Sync20.Instance.SyncNowAsync());

            lock (store.SyncRoot)
            {
                // The phone's completion reached the server's row as handheld status "C".
                Assert.Equal("C", store.Table("WorkOrderMaster").Single(w => w.Is("wom_u_row_id", roundWork)).Str("wom_c_hh_wo_status"));
            }
            // Against the seven after the first sync, 1003 and 1009 are gone, and the round has no
            // work order, so it can start again.
            Assert.Equal(new[] { 1001, 1002, 1004, 1007, 1008 }, (await Local<WorkOrderMaster>("select * from WorkOrderMaster order by wom_i_workordernum")).Select(w => w.wom_i_workordernum));
            Assert.Null(await Repo.Rounds.GetExistingWOMForRound(round.rom_u_row_id));
        }

        [Fact]
        public async Task TwoSyncsAskedForAtOnceRunOneAfterTheOtherNeverTogether()
        {
            await SignIn();

            // the second sync is asked for while the first runs: it starts none and says it is complete
            var first = Sync20.Instance.SyncNowAsync(true);
            // The overlapping request returns true without running; the history holds one sync,
            // not two.
            Assert.True(await Sync20.Instance.SyncNowAsync(true));
            Assert.True(await first);
            Assert.Equal(new[] { "Success" }, (await Repo.System.GetSyncHistoryAsync()).Select(s => s.snc_c_status));

            // once it ended, the next one runs
            Assert.True(await Sync20.Instance.SyncNowAsync());
            Assert.Equal(new[] { "Success", "Success" }, (await Repo.System.GetSyncHistoryAsync()).Select(s => s.snc_c_status));
        }

        [Fact]
        public async Task ClearAndResyncDropsTheOutboxAndDownloadsTheSiteAgain()
        {
            var store = await SignIn();
            Assert.True(await Sync20.Instance.SyncNowAsync(true));
            // A note queued but never sent, plus a changed asset and an extra local location, all
            // of which the resync must discard.
            var note = new WorkOrderActivity { woa_u_row_id = Guid.NewGuid(), woa_u_wom_u_row_id = _wo1003, woa_c_activity_type = "WN", woa_c_activity_details = "Never sent" };
            await Repo.Outbox.AddForInsert(0, note, false);
            await Db.Connection.ExecuteAsync("update AssetMaster set asm_c_description = 'Edited here' where asm_c_asset_id = 'AHU-01'");
            await Db.Connection.InsertAsync(new LocationMaster { lom_u_row_id = Guid.NewGuid(), lom_c_id = "JUNK", lom_u_sim_u_row_id = _main });

            var dashboard = (SyncDashboardViewModel)new MvxViewModelLoader().LoadViewModel(new MvxViewModelRequest { ViewModelType = typeof(SyncDashboardViewModel) });
            // The dashboard is loaded without a mode, so only the clear command starts a sync.
            dashboard.ClearStorageCommand.Execute(null);
            // Two status messages: the first sync's and the resync's.
            await Until(() => _statuses.Count == 2);

            // the user was warned of the outbox; what waited there is gone, not sent
            Assert.Equal(LanguageResources.Sync_AreYouSureOutboxNotEmpty, _popups.Call("Confirm")[0]);
            Assert.Empty(await Repo.Outbox.GetOutboxForSyncAsync());
            lock (store.SyncRoot)
            {
                // The dropped note never reached the server.
                Assert.DoesNotContain(store.Table("WorkOrderActivity"), a => a.Is("woa_u_row_id", note.woa_u_row_id));
            }

            // the site's data came down whole again: local edits and rows replaced
            Assert.Equal("Air Handling Unit 1", (await Local<AssetMaster>("select * from AssetMaster where asm_c_asset_id = 'AHU-01'")).Single().asm_c_description);
            Assert.Equal(4, (await Local<LocationMaster>("select * from LocationMaster")).Count);
            Assert.Equal(new[] { "Success", "Success" }, (await Repo.System.GetSyncHistoryAsync()).Select(s => s.snc_c_status));
        }

        [Fact]
        public async Task ASyncWithTheServerDownFailsAndKeepsTheOutbox()
        {
            await SignIn();
            Assert.True(await Sync20.Instance.SyncNowAsync(true));
            await Repo.Outbox.AddForInsert(0, new WorkOrderActivity { woa_u_row_id = Guid.NewGuid(), woa_c_activity_type = "WN" }, false);
            // Only stopped, not disposed; DisposeAsync still deletes the state folder.
            await _server.StopAsync();

            // Sync now: a failed sync, the outbox waits for the next one
            Assert.True(await Sync20.Instance.SyncNowAsync());
            Assert.Equal("Failed", (await Repo.System.GetSyncHistoryAsync()).First().snc_c_status);
            Assert.Equal(SyncStatusMessage.StatusTypes.Error, _statuses.Last().Status);
            Assert.Equal("New", Assert.Single(await Repo.Outbox.GetOutboxForSyncAsync()).out_c_status);

            // a full sync cannot download the site's data: it fails too, the local data stays
            Assert.True(await Sync20.Instance.SyncNowAsync(true));
            // History is newest first: two failures after the first success.
            Assert.Equal(new[] { "Failed", "Failed", "Success" }, (await Repo.System.GetSyncHistoryAsync()).Select(s => s.snc_c_status));
            // The failed full sync did not clear local data: all five assets remain.
            Assert.Equal(5, (await Local<AssetMaster>("select * from AssetMaster")).Count);
        }

        [Fact]
        public async Task ASyncTheServerRefusesKeepsItsReasonAndChangesNothing()
        {
            var store = await SignIn();
            Assert.True(await Sync20.Instance.SyncNowAsync(true));
            lock (store.SyncRoot)
            {
                // An asset removed on the server, whose deletion must not reach the device when
                // the sync is refused.
                store.Table("AssetMaster").RemoveAll(a => a.Matches("asm_c_asset_id", "LGT-01"));
                store.Save("AssetMaster");
            }
            // Changes the saved password so the server refuses the sync credentials.
            AppContext.Current.User.Password = "not-the-password";

            Assert.True(await Sync20.Instance.SyncNowAsync());

            var refused = (await Repo.System.GetSyncHistoryAsync()).First();
            // The history row's header holds the server's refusal message.
            Assert.Equal(new[] { "Failed", "The user id or password is not valid." }, new[] { refused.snc_c_status, refused.header });
            Assert.NotNull(refused.snc_dt_client_error_stamp);
            Assert.Equal(SyncStatusMessage.StatusTypes.Error, _statuses.Last().Status);
            // Five assets remain, so the server's removal of LGT-01 was not applied.
            Assert.Equal(5, (await Local<AssetMaster>("select * from AssetMaster")).Count);
        }

        #endregion

        #region Menu

        /// <summary>
        /// The left menu's logout counts the outbox through the outbox service, hence here with the sync's set-up.
        /// </summary>
        [Fact]
        public async Task MenuSwitchesSitesAndLogsOutOnlyWithAnEmptyOutbox()
        {
            var store = await SignIn();
            Fake network;
            // The logout path checks connectivity; the fake reports connected through its Values
            // entry.
            Mvx.RegisterSingleton<INetworking>(Fake.Of<INetworking>(out network));
            network.Values["IsConnected"] = true;
            // The resolved dialog is the fake object registered in InitializeAsync, so its
            // recorded calls can be read.
            var popups = (Fake)(object)Mvx.Resolve<IPopupDialog>();
            var menu = new EvteDex.WorkRequest.ViewModels.MaintenanceViewModel();

            // Switch sites: the site list, with a way back
            menu.ChangeSitesCommand.Execute();
            var sites = (ZenleLin.Core.ViewModels.SiteSelectionViewModel)new MvxViewModelLoader().LoadViewModel((MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0]);
            Assert.True(sites.IsBackButtonVisible);
            // The site list is opened with the site-switcher navigation parameter set to true.
            Assert.True(sites.GetBoolNavParam(ZenleLin.Core.ViewModels.SiteSelectionViewModel.SITE_SWITCHER).Value);

            // work waiting for upload: the user is asked to sync first and stays
            await Db.Connection.InsertAsync(new Outbox { out_c_description = "WorkOrderMaster", out_u_transaction_id = Guid.NewGuid() });
            menu.LogoutCommand.Execute();
            // The popup is shown asynchronously; the test waits for it before reading its text.
            await Until(() => popups.Calls.Any(c => c.Key == "ShowPopupAsync"));
            Assert.Equal(EvteDex.WorkRequest.Resources.LanguageResources.LeftMenuLogoutMessageItemsInOutbox, popups.Call("ShowPopupAsync")[0]);
            // The state stays SiteSelected, so the user remains signed in.
            Assert.Equal(AppContext.AppStates.SiteSelected, AppContext.Current.State);

            // nothing waiting: confirmed, the server forgets the user on this device and the login shows
            await Db.Connection.ExecuteAsync("delete from Outbox");
            menu.LogoutCommand.Execute();
            // Until does not fail on timeout, so the assertion below checks the request again.
            await Until(() => ((MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0]).ViewModelType == typeof(ZenleLin.Core.ViewModels.LoginViewModel));
            Assert.Equal(typeof(ZenleLin.Core.ViewModels.LoginViewModel), ((MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0]).ViewModelType);
            // Logout returns the app to Activated with an empty user name.
            Assert.Equal(AppContext.AppStates.Activated, AppContext.Current.State);
            Assert.Equal(string.Empty, AppContext.Current.User.UserName);
            lock (store.SyncRoot)
            {
                // The server's HandHeldMaster row for this activation no longer names a user.
                Assert.Null(store.Table("HandHeldMaster").Single(d => d.Is("hhm_u_activationid", AppContext.Current.ActivationGuid)).Str("usm_u_row_id"));
            }
        }

        #endregion
    }
}
