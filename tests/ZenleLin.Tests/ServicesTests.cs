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
using ZenleLin.Core.Models;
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

        private readonly string _stateFolder = Path.Combine(Path.GetTempPath(), "zenlelin-services-" + Guid.NewGuid());
        private readonly Dictionary<string, string> _stored = new Dictionary<string, string>();
        private readonly HttpClient _http = new HttpClient();
        private WebApplication _server;
        private string _url;

        public async Task InitializeAsync()
        {
            _server = await ZenleLinServer.Program.StartAsync(0, _stateFolder);
            _url = _server.Urls.First();

            Fake storage;
            Mvx.RegisterSingleton<IStorage>(Fake.Of<IStorage>(out storage));
            storage.Answers["DeserializeAsync"] = (m, a) => _stored.ContainsKey((string)a[0])
                ? JsonConvert.DeserializeObject(_stored[(string)a[0]], m.ReturnType.GetGenericArguments()[0]) : null;
            Mvx.RegisterSingleton<IDeviceInfo>(Fake.Of<IDeviceInfo>(out _));
        }

        public async Task DisposeAsync()
        {
            await _server.DisposeAsync();
            _http.Dispose();
            Directory.Delete(_stateFolder, true);
        }

        /// <summary>
        /// The device is activated on the server for a site and the user is signed in.
        /// </summary>
        private async Task SignIn(string userName, string password)
        {
            var deviceId = Guid.NewGuid();
            var body = JsonConvert.SerializeObject(new { CustomerId = "EVTEDEX", SiteID = "MAIN", SitePIN = "1234", DeviceId = deviceId });
            var reply = await _http.PostAsync(_url + "/trwebservices/QuaralinCore.svc/device/activate", new StringContent(body, Encoding.UTF8, "application/json"));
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
            await AppContext.InitAsync();
        }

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
            Assert.Equal(bytes, (await ImageServices.DownloadThumbnailAsync("woa", activityId, true)).GetBytes());

            // the server cannot be reached: the upload reports it and logs the error
            await _server.StopAsync();
            Assert.False(await ImageServices.UploadImage(Picture(bytes), "woa", Guid.NewGuid()));
            Assert.StartsWith("UPLOAD IMAGE -> " + _url, (string)usage.Call("LogException")[0]);
        }

        #endregion
    }
}
