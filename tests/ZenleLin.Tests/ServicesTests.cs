/*
 * Calls the client web services (ImageServices, InventoryServices, Testing) against
 * ZenleLinServer.Program, run in-process with its state in a folder for each test. InitializeAsync
 * starts the server and registers storage and device-info doubles in the Mvx container. Each test
 * then calls SignIn, which activates a new device id over HTTP, stores an app context holding the
 * server's URL, the returned ActivationGuid and a user, and loads it with AppContext.InitAsync.
 * SignIn must run before any service call, because the calls depend on that loaded context, and an
 * unknown activation is refused. DisposeAsync disposes the server, then removes its state folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using MvvmCross.Platform;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Services;
using ZenleLin.Core.Models;
using ZenleLin.Repository.Modules;
using ZenleLin.Services.Images;
using AppContext = ZenleLin.Core.Models.AppContext;
using Fake = ZenleLin.Tests.CoreTests.Fake;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The web services of 005 against the server stand-in, started in-process on a free port.
    /// </summary>
    [Collection("Mvx")]
    public class ServicesTests : IAsyncLifetime
    {
        #region Setup

        /// <summary>
        /// Each test gets its own state folder, so changes made on the server by one test, such as
        /// a released transaction or a stored result, never reach another.
        /// </summary>
        private readonly string _stateFolder = Path.Combine(Path.GetTempPath(), "zenlelin-services-" + Guid.NewGuid());
        private readonly Dictionary<string, string> _stored = new Dictionary<string, string>();
        private readonly HttpClient _http = new HttpClient();
        private WebApplication _server;
        private string _url;

        public async Task InitializeAsync()
        {
            // Port 0 lets the server choose a free port; _url takes the first address it listens
            // on, port included.
            _server = await ZenleLinServer.Program.StartAsync(0, _stateFolder);
            _url = _server.Urls.First();

            Fake storage;
            Mvx.RegisterSingleton<IStorage>(Fake.Of<IStorage>(out storage));
            // DeserializeAsync returns the JSON stored under the key, parsed as the T of the
            // method's Task<T> return type, or null when the key is absent.
            storage.Answers["DeserializeAsync"] = (m, a) => _stored.ContainsKey((string)a[0])
                ? JsonConvert.DeserializeObject(_stored[(string)a[0]], m.ReturnType.GetGenericArguments()[0]) : null;
            Mvx.RegisterSingleton<IDeviceInfo>(Fake.Of<IDeviceInfo>(out _));
        }

        public async Task DisposeAsync()
        {
            await _server.DisposeAsync();
            _http.Dispose();
            // The server is disposed first; Directory.Delete with true also removes the files
            // inside the folder.
            Directory.Delete(_stateFolder, true);
        }

        /// <summary>
        /// The device is activated on the server for a site and the user is signed in.
        /// </summary>
        private async Task SignIn(string userName, string password)
        {
            // A fresh device id for every sign-in, so each test activates a device the server has
            // not seen before.
            var deviceId = Guid.NewGuid();
            var body = JsonConvert.SerializeObject(new { CustomerId = "EVTEDEX", SiteID = "MAIN", SitePIN = "1234", DeviceId = deviceId });
            var reply = await _http.PostAsync(_url + "/trwebservices/QuaralinCore.svc/device/activate", new StringContent(body, Encoding.UTF8, "application/json"));
            // Only ActivationGuid is taken from the reply, and it must go into the stored context:
            // the inventory test shows that a context with another guid is refused.
            var activation = JObject.Parse(await reply.Content.ReadAsStringAsync());

            _stored["APP_CONTEXT"] = JsonConvert.SerializeObject(new AppContext
            {
                State = AppContext.AppStates.SiteSelected,
                BaseWebURI = new Uri(_url + "/"),
                CustomerId = "EVTEDEX",
                DeviceId = deviceId,
                ActivationGuid = (Guid)activation["ActivationGuid"]
            });
            _stored["APP_CONTEXT_USER"] = JsonConvert.SerializeObject(new QuaralinUserModel { UserName = userName, Password = password });
            // Loads the two stored entries through the storage double into AppContext.Current, the
            // context the service calls run under.
            await AppContext.InitAsync();
        }

        /// <summary>
        /// Builds an IQuaralinPicture double whose GetBytes returns the given bytes, so uploads
        /// send them and downloads are compared by them.
        /// </summary>
        private static IQuaralinPicture Picture(byte[] bytes)
        {
            Fake picture;
            var result = Fake.Of<IQuaralinPicture>(out picture);
            picture.Answers["GetBytes"] = (m, a) => bytes;
            return result;
        }

        #endregion

        #region Tests

        [Fact]
        public async Task PhotosAreUploadedToTheServerAndDownloadedFromIt()
        {
            Fake imaging, usage;
            Mvx.RegisterSingleton<IImaging>(Fake.Of<IImaging>(out imaging));
            Mvx.RegisterSingleton<IUsage>(Fake.Of<IUsage>(out usage));
            // the device's imaging service downloads what it is asked for
            imaging.Answers["DownloadImageFromUrl"] = (m, a) => Picture(_http.GetByteArrayAsync((string)a[0]).GetAwaiter().GetResult());
            await SignIn("jsmith", "welcome1");
            var activityId = Guid.NewGuid();
            var bytes = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 1, 2, 3 };

            Assert.True(await ImageServices.UploadImage(Picture(bytes), "woa", activityId));

            Assert.Equal(bytes, (await ImageServices.DownloadImage("woa", activityId)).GetBytes());
            // The thumbnail request returns the same bytes as the full image here.
            Assert.Equal(bytes, (await ImageServices.DownloadThumbnailAsync("woa", activityId, true)).GetBytes());

            // the server cannot be reached: the upload reports it and logs the error
            await _server.StopAsync();
            Assert.False(await ImageServices.UploadImage(Picture(bytes), "woa", Guid.NewGuid()));
            Assert.StartsWith("UPLOAD IMAGE -> " + _url, (string)usage.Call("LogException")[0]);
        }

        [Fact]
        public async Task InventoryTransactionsAreAnsweredByTheEisServiceFromItsData()
        {
            await SignIn("jsmith", "welcome1");
            // SiteId is set on the already loaded context; the inventory queries below are for the
            // MAIN site.
            AppContext.Current.SiteId = "MAIN";
            var inventory = new InventoryServices();

            var held = Assert.Single(await inventory.GetOpenTransactionsOnHold());
            Assert.Equal(new[] { "5001", "NORTH", "On Hold" }, new[] { held.TCH_c_TranNum, held.cSiteTo, held.cStatus });
            // nTotalSerials counts the serials on the transaction, and both are listed by the next
            // call in the order the server returns them.
            Assert.Equal(2, held.nTotalSerials);
            Assert.Equal(new[] { "VFD-1001", "PMP-3001" }, (await inventory.GetSerialNumberForTransactions("5001")).Select(s => s.tcd_c_serial));
            var failed = Assert.Single(await inventory.GetOpenTransactionsHavingExceptions());
            var exceptions = await inventory.GetExceptionDetails(failed.TCH_c_TranNum, failed.TCH_c_TranType);
            // Each exception is shown as serial:result, with the result codes compared exactly as
            // returned.
            Assert.Equal(new[] { "MTR-2002:WL", "MTR-9999:NF" }, exceptions.Select(e => e.serial + ":" + e.result));

            // released once: it goes in for processing and is no longer on hold
            Assert.True((await inventory.ReleaseTransaction("5001")).Success);
            Assert.Empty(await inventory.GetOpenTransactionsOnHold());
            Assert.Equal(new[] { "5001", "5003" }, (await inventory.GetOpenTransactionsInProcess()).Select(t => t.TCH_c_TranNum).OrderBy(n => n));
            // A second release of the same number fails with a message instead of succeeding
            // again.
            var again = await inventory.ReleaseTransaction("5001");
            Assert.False(again.Success);
            Assert.Equal("Transaction 5001 is already in process.", again.Message);

            // The serial lookup ignores case: "vfd-1001" finds VFD-1001.
            var serial = Assert.Single(await inventory.GetDetailsBySerial("vfd-1001"));
            Assert.Equal(new[] { "VFD-1001", "VFD-5HP", "MAIN", "Available", "MAC Address", "00:1D:9C:10:01:01" },
                new[] { serial.ism_c_Serial, serial.iim_c_Model, serial.cCurrentSiteID, serial.cStatus, serial.iim_c_Address1Caption, serial.cAddress1 });

            // a device the server did not activate is refused
            AppContext.Current.ActivationGuid = Guid.NewGuid();
            var refused = await Assert.ThrowsAsync<Exception>(() => inventory.GetDetailsBySerial("VFD-1001"));
            Assert.Equal("This device is not activated.", refused.Message);
        }

        [Fact]
        public async Task TestScriptsComeFromTheServerAndTheirResultsAreStoredThere()
        {
            await SignIn("jsmith", "welcome1");

            // GetTests returns the server's scripts in a fixed order; the first script starts by
            // setting the user id to the signed-in user name.
            var tests = await Testing.GetTests();
            Assert.Equal(new[] { "Log in as jsmith", "Wrong password is refused", "Back home and refresh" }, tests.Select(t => t.tsa_c_name));
            Assert.StartsWith("AuthorizationModel.UserId=jsmith;", tests[0].tsa_c_script);

            // Only tests[1] is changed and sent. UpdateTest returns the stored row as JSON, and a
            // fresh GetTests shows that only that row's status changed.
            tests[1].tsa_c_status = "Pass";
            tests[1].tsa_c_last_mod_user = "jsmith";
            Assert.Equal("Pass", (string)JObject.Parse(await Testing.UpdateTest(tests[1]))["tsa_c_status"]);
            Assert.Equal(new[] { "New", "Pass", "New" }, (await Testing.GetTests()).Select(t => t.tsa_c_status));
        }

        #endregion
    }
}
