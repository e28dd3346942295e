/*
 * Runs the account screens end to end. Each test builds its view models through the MvvmCross
 * loader, with popups, navigation, device info and error logging replaced by recording Fake
 * proxies, and lets them reach over HTTP a server that ServerFixture starts once for the class.
 * Storage is an in-memory dictionary of JSON text, so AppContext.InitAsync reads back whatever the
 * code under test last saved. Tests that touch the local database call OpenDatabase first, and
 * Dispose deletes that file afterwards. Work that commands start in the background is awaited by
 * polling the recorded calls with Shown or Until, each capped at ten seconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.StandIn;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.Messenger;
using Newtonsoft.Json;
using Xunit;
using ZenleLin.Core.Android.Database;
using ZenleLin.Core.Android.DeviceServices;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Resources;
using ZenleLin.Core.Utils;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.ViewModels.PrintQueue;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Common;
using ZenleLin.Models.Sync;
using ZenleLinServer;
using static ZenleLin.Tests.CoreTests;
using AppContext = ZenleLin.Core.Models.AppContext;

namespace ZenleLin.Tests
{
    /// <summary>
    /// Activation, login, site selection, about, language and print queue of 001 through its view models and
    /// services against the server stand-in started in-process on a free port of 127.0.0.1 with its seed data;
    /// the pickers and the screens that clear or keep local data on a temporary database.
    /// </summary>
    [Collection("Mvx")]
    public class AccountTests : IClassFixture<AccountTests.ServerFixture>, IDisposable
    {
        #region Server

        /// <summary>
        /// One server for the class, on a fresh state folder under the system temp folder.
        /// </summary>
        public class ServerFixture : IAsyncLifetime
        {
            /// <summary>
            /// A new Guid-named folder for each fixture, so no run reads another run's server
            /// state; DisposeAsync deletes it with everything under it.
            /// </summary>
            private string _stateFolder;

            public WebApplication App { get; private set; }

            public string Url { get; private set; }

            public DataStore Store
            {
                // Resolved from the running app's services on each access; the tests read its
                // tables only while holding Store.SyncRoot.
                get { return App.Services.GetRequiredService<DataStore>(); }
            }

            public async Task InitializeAsync()
            {
                _stateFolder = Path.Combine(Path.GetTempPath(), "zenlelin-tests", Guid.NewGuid().ToString("N"));
                // With port 0 the real address is known only after start, so Url is read from
                // App.Urls rather than built.
                App = await Program.StartAsync(0, _stateFolder);
                // The trailing slash is trimmed so Url + "/evtedex/" gets exactly one slash
                // between the host and the path.
                Url = App.Urls.First().TrimEnd('/');
            }

            public async Task DisposeAsync()
            {
                // The server is stopped and disposed before its state folder is deleted, so the
                // folder goes only after the app is done with it.
                await App.StopAsync();
                await App.DisposeAsync();
                Directory.Delete(_stateFolder, true);
            }
        }

        #endregion

        #region Setup

        /// <summary>
        /// Row id of the seeded user the login tests sign in as; the login test compares
        /// AppContext.Current.User.usm_u_row_id with it.
        /// </summary>
        private static readonly Guid _jsmith = Guid.Parse("36f675cc-81e7-4ef5-a8e2-5d940ed90475");

        private readonly ServerFixture _server;
        /// <summary>
        /// In-memory backing for the IStorage fake, mapping each key to JSON text. Each test
        /// instance gets its own, seeded with APP_CONTEXT in the constructor.
        /// </summary>
        private readonly Dictionary<string, string> _stored = new Dictionary<string, string>();
        /// <summary>
        /// Recording proxies kept so tests can set answers and read calls; _errors is the
        /// ISystemDataServices fake whose AddDataErrorAsync call the site test checks.
        /// </summary>
        private readonly Fake _popups;
        private readonly Fake _dispatcher;
        private readonly Fake _errors;
        private readonly Fake _device;
        /// <summary>
        /// Set only by OpenDatabase; while it is null, Dispose has no database file to remove.
        /// </summary>
        private string _databasePath;

        /// <summary>
        /// Registers as Mvx singletons all the services these view models resolve, replacing what
        /// an earlier test registered. The shared "Mvx" xUnit collection keeps such classes from
        /// running at the same time on the one container.
        /// </summary>
        public AccountTests(ServerFixture server)
        {
            _server = server;
            Fake storage, appInfo;
            Mvx.RegisterSingleton<IStorage>(Fake.Of<IStorage>(out storage));
            // Saving turns the object into JSON text, so what is read back later is a fresh
            // object, not the instance the code still holds.
            storage.Answers["SerializeAsync"] = (m, a) => _stored[(string)a[0]] = JsonConvert.SerializeObject(a[1]);
            // Deserializes to the T of the Task<T> the called method returns. An unknown key
            // answers null, which the Fake wraps as a completed Task with a null result.
            storage.Answers["DeserializeAsync"] = (m, a) => _stored.ContainsKey((string)a[0])
                ? JsonConvert.DeserializeObject(_stored[(string)a[0]], m.ReturnType.GetGenericArguments()[0]) : null;

            Mvx.RegisterSingleton<IAppInfo>(Fake.Of<IAppInfo>(out appInfo));
            appInfo.Answers["GetAppName"] = (m, a) => "Work Request";
            appInfo.Answers["GetAppKey"] = (m, a) => "MobileWorkRequest";
            appInfo.Answers["GetVersion"] = (m, a) => new Version(3, 0, 9);
            // Names starting with get_ are property getters; the Fake answers them from the same
            // table as methods.
            appInfo.Answers["get_AppType"] = (m, a) => AppTypes.EvteDex;
            appInfo.Answers["get_RequiresDatabase"] = (m, a) => true;
            appInfo.Answers["GetSyncViewModelType"] = (m, a) => typeof(SyncViewModel);
            // The table types are the same list RepositoryTests uses.
            appInfo.Answers["GetTypesForDBTables"] = (m, a) => RepositoryTests.AppTables;

            Mvx.RegisterSingleton<IPopupDialog>(Fake.Of<IPopupDialog>(out _popups));
            Mvx.RegisterSingleton<IMvxViewDispatcher>(Fake.Of<IMvxViewDispatcher>(out _dispatcher));
            Mvx.RegisterSingleton<IDeviceInfo>(Fake.Of<IDeviceInfo>(out _device));
            Mvx.RegisterSingleton<ISystemDataServices>(Fake.Of<ISystemDataServices>(out _errors));
            Mvx.RegisterSingleton<IUsage>(new NoUsage());
            Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            // A static setting, so it is set again in each test and a value an earlier test left
            // cannot carry over.
            SiteSelectionViewModel.SelectionMode = SiteSelectionModes.OnlineForUser;
            // Every test starts from a saved context past the EULA with a new device id, the state
            // from which the splash routes to activation (see SplashRoutesBySavedState).
            _stored["APP_CONTEXT"] = JsonConvert.SerializeObject(new AppContext { State = AppContext.AppStates.AcceptedEULA, DeviceId = Guid.NewGuid() });
            // Wait() because a constructor cannot await; AppContext.Current holds this context
            // before any test body runs.
            AppContext.InitAsync().Wait();
        }

        public void Dispose()
        {
            // the language test leaves no translations behind for the other tests
            LanguageManager.Instance.MobileTranslationValues.Clear();
            // Only tests that called OpenDatabase have a file; the connection pool is reset first
            // so pooled connections let go of it before it is deleted.
            if (_databasePath != null)
            {
                SQLite.SQLiteAsyncConnection.ResetPool();
                File.Delete(_databasePath);
            }
        }

        /// <summary>
        /// The app's database on a temporary file with the app's tables, for the screens that read or clear it.
        /// </summary>
        private async Task OpenDatabase()
        {
            // A new file on each call, so tests never share database contents.
            _databasePath = Path.Combine(Path.GetTempPath(), "zenlelin-account-" + Guid.NewGuid() + ".sqlite");
            // Registered as the IDBAsyncConnection singleton, then Db.Init is awaited; Dispose
            // later deletes this path.
            Mvx.RegisterSingleton<IDBAsyncConnection>(new DBAsyncConnection(_databasePath));
            await Db.Init();
        }

        private MvxViewModelRequest LastRequest
        {
            // The request of the latest ShowViewModel on the dispatcher fake; Last throws when
            // nothing was shown, which fails the test.
            get { return (MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0]; }
        }

        /// <summary>
        /// What the last popup said (ShowPopup(title, message) or ShowPopup(message)).
        /// </summary>
        private string LastPopup
        {
            // Takes the last argument of the latest ShowPopup, which is the message for both
            // overloads.
            get { return (string)_popups.Calls.Last(c => c.Key == "ShowPopup").Value.Last(); }
        }

        private static T Load<T>(MvxViewModelRequest request = null) where T : IMvxViewModel
        {
            // A fresh loader each time; passing a request taken from LastRequest carries its
            // parameters into the new view model.
            return (T)new MvxViewModelLoader().LoadViewModel(request ?? new MvxViewModelRequest { ViewModelType = typeof(T) });
        }

        /// <summary>
        /// Waits (at most 10 s) for the view model's background work to show something.
        /// </summary>
        private async Task Shown(string call)
        {
            var clock = Stopwatch.StartNew();
            // Looks for the call name on both fakes, so one helper serves popups and navigation.
            // It does not assert, so on timeout the caller's own asserts report the failure.
            while (!_popups.Calls.Concat(_dispatcher.Calls).Any(c => c.Key == call) && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                await Task.Delay(10);
            }
        }

        /// <summary>
        /// Waits (at most 10 s) for what a screen started without waiting (async void).
        /// </summary>
        private static async Task Until(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            // Unlike Shown, this checks once more after the loop and fails the test on timeout.
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                await Task.Delay(10);
            }
            Assert.True(done());
        }

        /// <summary>
        /// The activation screen filled in and Verify tapped.
        /// </summary>
        private async Task Activate(string customerId, string siteId, string pin)
        {
            var activation = Load<ActivationViewModel>();
            activation.ActivationModel.SiteURL = _server.Url;
            activation.ActivationModel.CustomerId = customerId;
            activation.ActivationModel.SiteID = siteId;
            activation.ActivationModel.SitePIN = pin;
            // Earlier popups are cleared so LastPopup reports this attempt; dispatcher calls are
            // kept, which lets the refusal test check that no attempt ever navigated.
            _popups.Calls.Clear();
            activation.ActivateCommand.Execute();
            // Returns on whichever comes first, a navigation on success or a popup on refusal; the
            // other poll runs on in the background until its own timeout.
            await Task.WhenAny(Shown("ShowViewModel"), Shown("ShowPopup"));
        }

        /// <summary>
        /// The device activated for MAIN, then the login screen filled in and Login tapped.
        /// </summary>
        private async Task LogIn(string userId, string password)
        {
            // Each login starts by activating for MAIN;
            // LoginRefusedShowsTheFailureAndForgetsThePassword shows the server refusing a login
            // from a device it does not know as activated.
            await Activate("EVTEDEX", "MAIN", "1234");
            // Cleared so Shown below waits for the login's result and not for the navigation to
            // login that activation already made.
            _dispatcher.Calls.Clear();
            _popups.Calls.Clear();
            var login = Load<LoginViewModel>();
            login.AuthorizationModel.UserId = userId;
            login.AuthorizationModel.Password = password;
            login.LoginCommand.Execute();
            await Task.WhenAny(Shown("ShowViewModel"), Shown("ShowPopup"));
        }

        #endregion

        #region Activation

        [Fact]
        public async Task ActivationWithTheRightPinRegistersTheDeviceAndOpensLogin()
        {
            await Activate("EVTEDEX", "MAIN", "1234");

            Assert.Equal(typeof(LoginViewModel), LastRequest.ViewModelType);
            var context = AppContext.Current;
            Assert.Equal(AppContext.AppStates.Activated, context.State);
            // For customer EVTEDEX the base address becomes the server URL followed by /evtedex/.
            Assert.Equal(new Uri(_server.Url + "/evtedex/"), context.BaseWebURI);
            // The server's row is found by the activation id the app received, and it must hold
            // the app's own device id, row id and site.
            lock (_server.Store.SyncRoot)
            {
                var device = _server.Store.Table("HandHeldMaster").Single(d => d.Is("hhm_u_activationid", context.ActivationGuid));
                Assert.Equal(context.DeviceId, device.Id("hhm_c_deviceID"));
                Assert.Equal(context.hhm_u_row_id, device.Id("hhm_u_row_id"));
                Assert.Equal("MAIN", device.Str("sim_c_site_id"));
            }
            // Reloading from storage proves the activation id was saved, not only held in memory.
            await AppContext.InitAsync();
            Assert.NotEqual(Guid.Empty, AppContext.Current.ActivationGuid);
            Assert.Equal(context.ActivationGuid, AppContext.Current.ActivationGuid);
        }

        [Fact]
        public async Task ActivationRefusedByTheServerShowsItsMessageAndStaysPut()
        {
            // a wrong PIN for a known customer (found through its vdir)
            await Activate("EVTEDEX", "MAIN", "4321");
            // The popup is the server's own text, naming the site.
            Assert.Equal("The PIN is not valid for site 'MAIN'.", LastPopup);

            // a customer with no vdir: the server's root answers
            await Activate("NOBODY", "MAIN", "1234");
            Assert.Equal("Unknown customer id 'NOBODY'.", LastPopup);

            // Neither attempt navigated, and the saved state and the empty activation id are still
            // what the constructor set up.
            Assert.DoesNotContain(_dispatcher.Calls, c => c.Key == "ShowViewModel");
            Assert.Equal(AppContext.AppStates.AcceptedEULA, AppContext.Current.State);
            Assert.Equal(Guid.Empty, AppContext.Current.ActivationGuid);
        }

        [Fact]
        public async Task ActivationFromAScannedSiteCodeFillsTheFieldsAndActivates()
        {
            Fake camera;
            Mvx.RegisterSingleton<ICameraBarcodeScanner>(Fake.Of<ICameraBarcodeScanner>(out camera));
            // The scanned text holds the server URL, customer, site, PIN and email separated by
            // '|'. The test checks that the site and email reach the model and that the device
            // activates for NORTH instead of MAIN.
            camera.Answers["ScanNow"] = (m, a) => new BarcodeResult { Text = _server.Url + "|EVTEDEX|NORTH|5678|pbrown@evtedex.example" };
            var activation = Load<ActivationViewModel>();

            // The following Shown waits for the navigation in case the activation this starts
            // finishes after the await.
            await activation.ScanQRCode();
            await Shown("ShowViewModel");

            Assert.Equal("NORTH", activation.ActivationModel.SiteID);
            Assert.Equal("pbrown@evtedex.example", activation.ActivationModel.Email);
            Assert.Equal(typeof(LoginViewModel), LastRequest.ViewModelType);
            lock (_server.Store.SyncRoot)
            {
                var device = _server.Store.Table("HandHeldMaster").Single(d => d.Is("hhm_u_activationid", AppContext.Current.ActivationGuid));
                Assert.Equal("NORTH", device.Str("sim_c_site_id"));
            }
        }

        #endregion

        #region Login

        [Fact]
        public async Task LoginWithTheRightPasswordOpensTheSiteList()
        {
            await LogIn("jsmith", "welcome1");

            Assert.Equal(typeof(SiteSelectionViewModel), LastRequest.ViewModelType);
            Assert.Equal(AppContext.AppStates.Authorized, AppContext.Current.State);
            Assert.Equal(_jsmith, AppContext.Current.User.usm_u_row_id);
            Assert.Equal("John Smith", AppContext.Current.User.FullName);
            Assert.Equal("john.smith@evtedex.test", AppContext.Current.User.Email);
        }

        [Fact]
        public async Task LoginRefusedShowsTheFailureAndForgetsThePassword()
        {
            // a wrong password: the server gives no message, the app says whose login failed
            await LogIn("jsmith", "welcome2");
            // The message is the failure resource, a space and the user id; the password is
            // cleared and the state stays Activated.
            Assert.Equal(LanguageResources.Common_LoginFailure + " jsmith", LastPopup);
            Assert.Null(AppContext.Current.User.Password);
            Assert.Equal(AppContext.AppStates.Activated, AppContext.Current.State);

            // the right password on a device the server does not know as activated: the server's message
            AppContext.Current.ActivationGuid = Guid.NewGuid();
            _popups.Calls.Clear();
            var login = Load<LoginViewModel>();
            login.AuthorizationModel.UserId = "jsmith";
            login.AuthorizationModel.Password = "welcome1";
            login.LoginCommand.Execute();
            await Shown("ShowPopup");
            Assert.Equal("This device is not activated; please activate it again.", LastPopup);
            Assert.DoesNotContain(_dispatcher.Calls, c => c.Key == "ShowViewModel");
            Assert.Equal(AppContext.AppStates.Activated, AppContext.Current.State);
        }

        [Fact]
        public async Task ForgotPasswordAsksTheServerToMailTheUser()
        {
            await Activate("EVTEDEX", "MAIN", "1234");
            var login = Load<LoginViewModel>();
            login.AuthorizationModel.UserId = "mjones";

            // Awaited, so both the popup and the server's reset row are in place on return.
            await login.ForgotPassword();

            Assert.Equal(LanguageResources.Login_SendingPassword, LastPopup);
            lock (_server.Store.SyncRoot)
            {
                // Last() takes the newest request, whatever rows came before; it holds the user
                // name and the address the server has for that user.
                var reset = _server.Store.Table("PasswordReset").Last();
                Assert.Equal("mjones", reset.Str("prr_c_user_name"));
                Assert.Equal("mary.jones@evtedex.test", reset.Str("prr_c_email"));
            }
        }

        #endregion

        #region Site selection

        [Fact]
        public async Task SiteListShowsTheUsersSitesAndPickingOneStartsTheFirstSync()
        {
            await LogIn("jsmith", "welcome1");
            // Loaded from the request login showed, so it gets the same parameters; the dispatcher
            // is cleared so later checks see only this screen's navigation.
            var sites = Load<SiteSelectionViewModel>(LastRequest);
            _dispatcher.Calls.Clear();

            sites.DidAppear();
            var clock = Stopwatch.StartNew();
            // DidAppear loads the list in the background; FilteredSites stays null until it
            // arrives.
            while (sites.FilteredSites == null && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                await Task.Delay(10);
            }

            // This user has two sites, MAIN listed before NORTH.
            Assert.Equal(new[] { "MAIN", "NORTH" }, sites.FilteredSites.Select(s => s.SiteId));
            // the search keeps the sites whose name or id holds the text
            sites.SearchBarTextChanged("warehouse");
            Assert.Equal(new[] { "NORTH" }, sites.FilteredSites.Select(s => s.SiteId));
            sites.SearchBarTextChanged("main");
            Assert.Equal(new[] { "MAIN" }, sites.FilteredSites.Select(s => s.SiteId));
            sites.SearchBarTextChanged(string.Empty);
            // With the search cleared both sites show again, so index 1 is NORTH.
            sites.SiteSelectedCommand.Execute(sites.FilteredSites[1]);
            await Shown("ShowViewModel");
            Assert.Equal(typeof(SyncViewModel), LastRequest.ViewModelType);
            // Picking a site goes to the sync screen with mode initialsync.
            Assert.Equal("initialsync", LastRequest.ParameterValues["mode"]);
            Assert.Equal(AppContext.AppStates.SiteSelected, AppContext.Current.State);
            Assert.Equal("NORTH", AppContext.Current.SiteId);
            Assert.Equal(Guid.Parse("d23f0824-128b-4f33-8c5c-7fd0a6a3a450"), AppContext.Current.sim_u_row_id);
        }

        [Fact]
        public async Task SiteListWithOneSitePicksItAndWithNoneSaysSo()
        {
            // a user with one site goes straight on to the first sync
            await LogIn("pbrown", "welcome3");
            // Kept because the dispatcher is cleared and the second load reuses this request.
            var request = LastRequest;
            _dispatcher.Calls.Clear();
            Load<SiteSelectionViewModel>(request).DidAppear();
            await Shown("ShowViewModel");
            Assert.Equal(typeof(SyncViewModel), LastRequest.ViewModelType);
            Assert.Equal("NORTH", AppContext.Current.SiteId);

            // credentials the server no longer takes: no sites come back
            AppContext.Current.State = AppContext.AppStates.Authorized;
            AppContext.Current.User.Password = "changed";
            _dispatcher.Calls.Clear();
            Load<SiteSelectionViewModel>(request).DidAppear();
            // After the popup the screen calls ChangePresentation instead of navigating, and
            // AddDataErrorAsync gets "NetworkError" as its first argument.
            await Shown("ChangePresentation");
            Assert.Equal(LanguageResources.Sites_NoSites, LastPopup);
            Assert.Equal("NetworkError", _errors.Call("AddDataErrorAsync")[0]);
            Assert.DoesNotContain(_dispatcher.Calls, c => c.Key == "ShowViewModel");
        }

        #endregion

        #region Pickers

        [Fact]
        public async Task PickersFindLocationsAndAssetsInTheDatabaseAndHandThePickBack()
        {
            // The rows are inserted straight into the temporary database; both pickers read them
            // from there.
            await OpenDatabase();
            var roof = new LocationMaster { lom_u_row_id = Guid.NewGuid(), lom_c_description = "Building A - Roof", lom_c_id = "BA-R" };
            var boiler = new LocationMaster { lom_u_row_id = Guid.NewGuid(), lom_c_description = "Boiler Room", lom_c_id = "BR" };
            var pump = new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_asset_id = "PMP-03", asm_c_description = "Pump 3" };
            var fan = new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_asset_id = "AHU-01", asm_c_description = "Air Handling Unit 1" };
            await RepositoryTests.Insert(roof, boiler, pump, fan);

            // locations: by name, searched by name or code; the pick goes to the screen that asked and the picker closes
            LocationMaster pickedLocation = null;
            // The callback is queued on the picker's static action queue before the picker loads,
            // and the pick is handed to it.
            LocationSelectionViewModel.LocationSelectedAction.Enqueue(location => pickedLocation = location);
            var locations = Load<LocationSelectionViewModel>();
            locations.DidAppear();
            await Until(() => locations.FilteredLocations != null);
            // Listed by description, so "Boiler Room" comes first although it was inserted second.
            Assert.Equal(new[] { "Boiler Room", "Building A - Roof" }, locations.FilteredLocations.Select(l => l.lom_c_description));
            // Lower-case "ba-r" finds the code BA-R, so the search ignores case and covers codes
            // as well as names.
            locations.SearchBarTextChanged("ba-r");
            locations.LocationSelectedCommand.Execute(Assert.Single(locations.FilteredLocations));
            Assert.Equal(roof.lom_u_row_id, pickedLocation.lom_u_row_id);
            // After the pick the picker closes itself through ChangePresentation.
            Assert.Equal("ChangePresentation", _dispatcher.Calls.Last().Key);

            // assets: searched, or scanned ("site|asset id"); a code of no asset says so
            AssetMaster pickedAsset = null;
            AssetPickerViewModel.AssetSelectedAction.Enqueue(asset => pickedAsset = asset);
            var assets = Load<AssetPickerViewModel>();
            assets.DidAppear();
            await Until(() => assets.FilteredAssets != null);
            assets.SearchBarTextChanged("pump");
            Assert.Equal(new[] { "PMP-03" }, assets.FilteredAssets.Select(a => a.asm_c_asset_id));
            // ShowScanner is answered by the popups fake, so ScanCommand gets this text as the
            // scanned code.
            _popups.Answers["ShowScanner"] = (m, a) => new BarcodeResult { Text = "XYZ-9" };
            assets.ScanCommand.Execute();
            await Shown("ShowPopupAsync");
            // XYZ-9 matches no asset; the first argument of ShowPopupAsync is the asset label, a
            // dash, the code and the no-match text.
            Assert.Equal(LanguageResources.Common_Asset + " - XYZ-9 " + LanguageResources.BarCodeNoMatch, _popups.Call("ShowPopupAsync")[0]);
            // Site and asset id; lower-case "ahu-01" still finds AHU-01, and the pick reaches the
            // queued action.
            _popups.Answers["ShowScanner"] = (m, a) => new BarcodeResult { Text = "MAIN|ahu-01" };
            assets.ScanCommand.Execute();
            await Until(() => pickedAsset != null);
            Assert.Equal(fan.asm_u_row_id, pickedAsset.asm_u_row_id);

            // what is typed before the list has loaded searches it once it has
            var earlyLocations = Load<LocationSelectionViewModel>();
            // The search is typed before DidAppear, so the filter has to be applied once the list
            // arrives.
            earlyLocations.SearchBarTextChanged("boiler");
            earlyLocations.DidAppear();
            await Until(() => earlyLocations.FilteredLocations != null);
            Assert.Equal(new[] { "Boiler Room" }, earlyLocations.FilteredLocations.Select(l => l.lom_c_description));
            var earlyAssets = Load<AssetPickerViewModel>();
            earlyAssets.SearchBarTextChanged("pump");
            earlyAssets.DidAppear();
            await Until(() => earlyAssets.FilteredAssets != null);
            Assert.Equal(new[] { "PMP-03" }, earlyAssets.FilteredAssets.Select(a => a.asm_c_asset_id));
        }

        #endregion

        #region About and language

        [Fact]
        public async Task AboutShowsTheDeviceFactsAndResetDeactivatesItOnTheServer()
        {
            await LogIn("jsmith", "welcome1");
            // Set directly because this test skips the site screen.
            AppContext.Current.SiteId = "MAIN";
            await OpenDatabase();
            // One queued outbox row, to tell when deactivation keeps or clears it.
            await RepositoryTests.Insert(new Outbox { out_c_description = "WorkOrderMaster", out_u_transaction_id = Guid.NewGuid() });
            // Confirm answers yes, so the deactivate prompt goes ahead.
            _popups.Answers["Confirm"] = (m, a) => true;
            _dispatcher.Calls.Clear();
            var about = Load<AboutViewModel>();

            // Version 3.0.9 from the appInfo fake shows as "3.0.09".
            Assert.Equal("3.0.09", about.VersionDisplay);
            Assert.Equal("jsmith - John Smith", about.FullName);
            Assert.Equal(_server.Url + "/evtedex/", about.CurrentWebAddress);
            Assert.Equal("MAIN", about.SiteId);
            Assert.Equal(AppContext.Current.DeviceId.ToString(), about.DeviceId);
            var activationGuid = AppContext.Current.ActivationGuid;

            // a device the server no longer knows is refused and keeps its outbox
            Action<string> activationStatus = status => { lock (_server.Store.SyncRoot) { _server.Store.Table("HandHeldMaster").Single(d => d.Is("hhm_u_activationid", activationGuid))["hhm_c_activation_status"] = status; } };
            activationStatus("D");
            about.DeactivateCommand.Execute();
            await Shown("ShowPopup");
            // Waiting on IsBusy makes the outbox count read only after the refused command has
            // finished.
            await Until(() => !about.IsBusy);
            Assert.Equal("This device is not activated.", LastPopup);
            Assert.Equal(1, await Db.Connection.ExecuteScalarAsync<int>("select count(*) from Outbox"));
            activationStatus("A");

            about.DeactivateCommand.Execute();
            await Shown("ShowViewModel");

            Assert.Equal(typeof(ActivationViewModel), LastRequest.ViewModelType);
            Assert.Equal(AppContext.AppStates.AcceptedEULA, AppContext.Current.State);
            Assert.Equal(Guid.Empty, AppContext.Current.ActivationGuid);
            lock (_server.Store.SyncRoot)
            {
                var device = _server.Store.Table("HandHeldMaster").Single(d => d.Is("hhm_u_activationid", activationGuid));
                Assert.Equal("D", device.Str("hhm_c_activation_status"));
            }
            // The outbox is emptied after the navigation, so it is polled rather than checked
            // once.
            await Until(() => Db.Connection.ExecuteScalarAsync<int>("select count(*) from Outbox").Result == 0);
        }

        [Fact]
        public async Task ResetStaysResetWhenItsLaterSaveLandsFirst()
        {
            // SerializeAsync is rewired: each write becomes a pending action on a stack, and its
            // Task completes only when that action runs.
            await LogIn("jsmith", "welcome1");
            // the storage lands the writes pending on it the latest first, once the UI loop has nothing left to run
            var writes = new Stack<Action>();
            ((Fake)(object)Mvx.Resolve<IStorage>()).Answers["SerializeAsync"] = (m, a) =>
            {
                var json = JsonConvert.SerializeObject(a[1]);
                var landed = new TaskCompletionSource<bool>();
                writes.Push(() => { _stored[(string)a[0]] = json; landed.SetResult(true); });
                return landed.Task;
            };
            Task reset = null;
            // Clear is started on the MainThread queue, as UI code would run it.
            MainThread.Post(() => reset = AppContext.Current.Clear());
            var clock = Stopwatch.StartNew();
            // Runs all queued main-thread work, and only when none is left lands the newest
            // pending write. A stack means that if Clear saves twice, the second save lands before
            // the first; the loop ends once Clear is done and no write is pending.
            while ((reset == null || !reset.IsCompleted || writes.Count > 0) && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                if (MainThread.RunPending() == 0 && writes.Count > 0)
                {
                    writes.Pop()();
                }
            }

            // the next start opens on Activation
            await AppContext.InitAsync();
            Assert.Equal(AppContext.AppStates.AcceptedEULA, AppContext.Current.State);
        }

        [Fact]
        public async Task ALanguagePickedIsDownloadedKeptAndUsedOnTheScreens()
        {
            await Activate("EVTEDEX", "MAIN", "1234");
            await OpenDatabase();
            // Device language "en" makes English the preselected option.
            _device.Answers["GetDefaultLanguageCode"] = (m, a) => "en";
            var language = Load<LanguageViewModel>();
            await Until(() => language.SelectedLanguage != null);
            // The three options come with their own display names.
            Assert.Equal(new[] { "English", "Espa\u00f1ol", "Fran\u00e7ais" }, language.LanguageOptions.Select(o => o.Display));
            Assert.Equal("English", language.SelectedLanguage.Display);

            language.SelectedLanguage = language.LanguageOptions[1];
            language.RefreshCommand.Execute();
            // The code is kept upper-case as "ES" once the download has run.
            await Until(() => AppContext.Current.LanguageCode == "ES");

            Assert.Equal("Acerca de", LanguageResources.About_Form_Title);
            // the next start reads them back from the database
            LanguageManager.Instance.MobileTranslationValues.Clear();
            await LanguageManager.Instance.PopulateFromDatabaseAsync();
            Assert.Equal("Acerca de", LanguageResources.About_Form_Title);
            Assert.Equal("Sitio", LanguageResources.About_SiteId);
        }

        #endregion

        #region Print queue

        [Fact]
        public async Task PrintQueueListsTheUsersDocumentsAndAPrintedOrRemovedOneGoesToTheHistory()
        {
            await LogIn("jsmith", "welcome1");
            _popups.Answers["Confirm"] = (m, a) => true;
            // Confirm answers yes for the remove prompt.
            var queue = Load<PrintQueueViewModel>();
            queue.DidAppear();
            await Until(() => queue.PrintQueueItems != null);
            // This user has two queued documents, in this order.
            Assert.Equal(new[] { "Work order 1003 job sheet", "Lockout procedure CNV-01" }, queue.PrintQueueItems.Select(p => p.prq_c_description));

            _dispatcher.Calls.Clear();
            queue.ShowPrintQueueItemCommand.Execute(queue.PrintQueueItems[1]);
            // Loaded from the request the queue showed, so it receives the queue entry as its
            // parameter.
            var item = Load<PrintItemViewModel>(LastRequest);
            // The document URL is made absolute against the customer's base address.
            Assert.Equal(_server.Url + "/evtedex/documents/loto-cnv-01.txt", item.QueueItem.prq_c_document_url);
            // no print service on this device: the screen says so
            item.PrintItemCommand.Execute();
            Assert.Equal(LanguageResources.Print_NotAvailable, LastPopup);
            // Removal is confirmed; the removed entry shows up in the history checked at the end.
            item.RemoveCommand.Execute();
            await Shown("ChangePresentation");

            // the device's print service: the document goes to the printer as a job named as the item
            Fake top;
            // A top-activity fake and the real PrintServices are registered, and Screen.Reset
            // empties Screen.PrintJobs so only this block's jobs are counted.
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(Fake.Of<IMvxAndroidCurrentTopActivity>(out top));
            top.Answers["get_Activity"] = (m, a) => new Android.App.Activity();
            Mvx.RegisterSingleton<IPrintServices>(new PrintServices());
            Screen.Reset();
            try
            {
                queue = Load<PrintQueueViewModel>();
                queue.DidAppear();
                await Until(() => queue.PrintQueueItems != null);
                // Only one entry is left, since the lockout procedure was removed above.
                Assert.Equal(new[] { "Work order 1003 job sheet" }, queue.PrintQueueItems.Select(p => p.prq_c_description));
                _dispatcher.Calls.Clear();
                queue.ShowPrintQueueItemCommand.Execute(queue.PrintQueueItems[0]);
                item = Load<PrintItemViewModel>(LastRequest);
                // a document the server does not serve gives no job
                Assert.False(await Mvx.Resolve<IPrintServices>().PrintRemoteDocument("Missing", item.QueueItem.prq_c_document_url + ".missing"));
                Assert.Empty(Screen.PrintJobs);

                item.PrintItemCommand.Execute();
                await Shown("ChangePresentation");
                var job = Assert.Single(Screen.PrintJobs);
                Assert.Equal("Work order 1003 job sheet", job.Name);
                // The job's size equals the size of the file in the server's documents folder.
                Assert.Equal(new FileInfo(_server.Store.FilePath("documents", "wo-1003-job-sheet.txt")).Length, job.DocumentSize);
            }
            finally
            {
                // Runs even when an assert fails, so later tests see no print service and no
                // leftover jobs.
                Mvx.RegisterSingleton((IPrintServices)null);
                Screen.Reset();
            }

            queue = Load<PrintQueueViewModel>();
            queue.DidAppear();
            await Until(() => queue.PrintQueueItems != null);
            // The printed entry has left the queue as well.
            Assert.Empty(queue.PrintQueueItems);
            var history = Load<PrintQueueHistoryViewModel>();
            history.DidAppear();
            await Until(() => history.PrintQueueItems != null);
            // The history holds the two entries handled here and a third, "Work order 1005 job
            // sheet", in this order.
            Assert.Equal(new[] { "Work order 1003 job sheet", "Lockout procedure CNV-01", "Work order 1005 job sheet" }, history.PrintQueueItems.Select(p => p.prq_c_description));
        }

        #endregion
    }
}
