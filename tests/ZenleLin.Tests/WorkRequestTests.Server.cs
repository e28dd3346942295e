/*
 * Tests run Work Request screens against a server started in this process by Program.StartAsync.
 * OnServer gives each test a new state folder and a new device id, activates that device over
 * HTTP, and points AppContext at the server with the site and sign-in set. It then passes the
 * server's DataStore to the test body and, in finally, disposes the server and deletes the folder.
 * One test reads asset details. Two read the translation report, in Spanish with an export to the
 * server and in English with nothing left untranslated. The translation tests restore the shared
 * language state in their own finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Assets;
using EvteDex.WorkRequest.ViewModels.Translations;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using MvvmCross.Platform;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Utils;
using ZenleLin.Core.ViewModels;
using ZenleLinServer;
using AppContext = ZenleLin.Core.Models.AppContext;
using Fake = ZenleLin.Tests.CoreTests.Fake;

namespace ZenleLin.Tests
{
    /// <summary>
    /// Work Request screens that ask the server stand-in (in-process, on a free port, fresh data) as jsmith at MAIN.
    /// </summary>
    public partial class WorkRequestTests
    {
        #region Setup

        /// <summary>
        /// Runs a test with the server started, the device activated on it for MAIN and jsmith signed in.
        /// </summary>
        private async Task OnServer(Func<DataStore, Task> test)
        {
            // Each run gets its own folder under the temp path, so runs do not share server state.
            var stateFolder = Path.Combine(Path.GetTempPath(), "zenlelin-tests", Guid.NewGuid().ToString("N"));
            // Port 0 lets the operating system choose a free port, and the bound address is read
            // back from server.Urls.
            var server = await Program.StartAsync(0, stateFolder);
            try
            {
                var url = server.Urls.First();
                var deviceId = Guid.NewGuid();
                JObject activation;
                using (var http = new HttpClient())
                {
                    // The activation reply supplies the ActivationGuid that the app context needs
                    // below.
                    var body = new JObject { ["CustomerId"] = "EVTEDEX", ["SiteID"] = "MAIN", ["SitePIN"] = "1234", ["DeviceId"] = deviceId };
                    var reply = await http.PostAsync(url + "/trwebservices/QuaralinCore.svc/device/activate", new StringContent(body.ToString(), Encoding.UTF8, "application/json"));
                    activation = JObject.Parse(await reply.Content.ReadAsStringAsync());
                }
                Mvx.RegisterSingleton<IDeviceInfo>(Fake.Of<IDeviceInfo>(out _));
                var context = AppContext.Current;
                context.BaseWebURI = new Uri(url + "/");
                context.CustomerId = "EVTEDEX";
                context.SiteId = "MAIN";
                context.sim_u_row_id = Guid.Parse("6513270e-269e-4d37-b2a7-4de452e6b438");
                context.DeviceId = deviceId;
                // The explicit cast converts the JToken to a Guid and throws if the reply has no
                // usable ActivationGuid.
                context.ActivationGuid = (Guid)activation["ActivationGuid"];
                context.User.UserName = "jsmith";
                context.User.Password = "welcome1";
                // The DataStore comes from the server's own service provider, so tests can inspect
                // the tables the server writes.
                await test(server.Services.GetRequiredService<DataStore>());
            }
            finally
            {
                // The server is disposed before its state folder is deleted, and both steps run
                // even when the test throws.
                await server.DisposeAsync();
                Directory.Delete(stateFolder, true);
            }
        }

        #endregion

        #region Tests

        [Fact]
        public async Task AssetDetailsShowTheServersCaptionValuePairsForTheAsset()
        {
            await OnServer(async store =>
            {
                // The launch argument under ASM_U_ROW_ID is the asset id text "BLR-01", not a row
                // Guid.
                var details = Load<AssetDetailsViewModel>(Opening<AssetDetailsViewModel>(QuaralinViewModel.StrLaunchArg.Create(AssetSummaryViewModel.ASM_U_ROW_ID, "BLR-01")));
                details.DidAppear();
                // ResultsVisible becomes true once the server's reply has been shown.
                await Until(() => details.ResultsVisible);

                // The section captions are checked in the order the server returns them.
                Assert.Equal(new[] { "General", "Manufacturer", "Safety", "Specifications" }, details.CVPItemList.Select(s => s.Caption));
                var general = details.CVPItemList[0].Items;
                // Only the first two items of the first section are checked, each as caption and
                // value joined by a colon.
                Assert.Equal(new[] { "Asset ID:BLR-01", "Description:Steam Boiler 1" }, general.Take(2).Select(i => i.Caption + ":" + i.Value));
            });
        }

        [Fact]
        public async Task TheTranslationReportCountsTheStringsTranslatedIntoTheLanguageAndExportsTheOthers()
        {
            await OnServer(async store =>
            {
                var spanish = (await LanguageManager.Instance.GetLanguagesAsync()).Single(l => l.lam_c_lang_id == "ES");
                // The Spanish strings are loaded from the server before the language code is
                // switched.
                await LanguageManager.Instance.PopulateFromServiceAsync(spanish);
                // AppContext.Current and LanguageManager.Instance are shared, so the language is
                // set back in finally for the tests that follow.
                AppContext.Current.LanguageCode = "ES";
                try
                {
                    var report = Load<TranslationExceptionReportViewModel>();
                    report.DidAppear();
                    await Until(() => report.FromToText != null);

                    Assert.Equal("English to Español", report.FromToText);
                    // Segment 0 holds the strings not translated and segment 1 those translated.
                    var notTranslated = report.SegmentedTranslationList[0];
                    var translated = report.SegmentedTranslationList[1];
                    // Every LanguageResources property falls in exactly one of the two segments,
                    // so their sizes add up to the property count.
                    Assert.Equal(typeof(LanguageResources).GetProperties().Length, notTranslated.Items.Count + translated.Items.Count);
                    // The translated segment shows its size in parentheses, for example "(12)" for
                    // twelve items.
                    Assert.Equal(string.Format("({0})", translated.Items.Count), translated.CaptionRight);
                    Assert.Contains(translated.Items, t => t.Tag == "LeftMenuAbout" && t.TranslatedVersion == "Acerca de");
                    Assert.Contains(notTranslated.Items, t => t.Tag == "CommonRetry" && t.TranslatedVersion == string.Empty);

                    // Export sends the strings not translated to the server as phrases to translate
                    report.ExportCommand.Execute(null);
                    // The export reaches the server asynchronously, so the test polls the server
                    // table and holds store.SyncRoot while reading it.
                    await Until(() =>
                    {
                        lock (store.SyncRoot)
                        {
                            // "Retry" is the phrase checked for; its tag, CommonRetry, sits among
                            // the untranslated strings above.
                            return store.Table("TranslationPhrases").Any(p => p.Str("trp_c_description") == "Retry");
                        }
                    });
                }
                finally
                {
                    AppContext.Current.LanguageCode = "ENG";
                    await LanguageManager.Instance.PopulateFromServiceAsync(null);
                }
            });
        }

        [Fact]
        public async Task TheTranslationReportInEnglishReadsEnglishToEnglishWithNothingNotTranslated()
        {
            await OnServer(async store =>
            {
                // the language code as the Language screen keeps it for the server's English
                var english = (await LanguageManager.Instance.GetLanguagesAsync()).Single(l => l.lam_c_description == "English");
                // In English the report should read English to English and list no untranslated
                // strings.
                AppContext.Current.LanguageCode = english.lam_c_lang_id.ToUpper();
                try
                {
                    var report = Load<TranslationExceptionReportViewModel>();
                    report.DidAppear();
                    await Until(() => report.FromToText != null);

                    Assert.Equal("English to English", report.FromToText);
                    // Segment 0 is the untranslated segment.
                    Assert.Empty(report.SegmentedTranslationList[0].Items);
                }
                finally
                {
                    AppContext.Current.LanguageCode = "ENG";
                }
            });
        }

        #endregion
    }
}
