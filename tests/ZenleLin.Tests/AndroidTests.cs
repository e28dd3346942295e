/*
 * Brings up the app's Android side with its own MvxAndroidSetup subclass, which registers the
 * app's views container, presenter and entry binding, and shows its forms on the Android.StandIn
 * device layer. The test thread acts as the UI thread: after each action MainThread.RunPending
 * runs the work queued on it, and Screen records activities, taps, external requests and print
 * jobs. Screen is reset before and after each test. Views walks a window's view tree so that tests
 * can find elements by type. Script talks to the automation server over TCP while pumping the UI
 * loop. Dispose removes the UI dispatcher so other tests in the collection don't post to it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Plugins.Messenger;
using Xunit;
using ZenleLin.Core.Android.AppServices;
using ZenleLin.Core.Android.Binders;
using ZenleLin.Core.Android.Controls;
using ZenleLin.Core.Android.Database;
using ZenleLin.Core.Android.DeviceServices;
using ZenleLin.Core.Android.Elements;
using ZenleLin.Core.Android.Views;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.Forms;
using ZenleLin.Core.Models;
using ZenleLin.Core.Resources;
using IAutomationServer = ZenleLin.Core.TestAutomation.IAutomationServer;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Common;
using ZenleLin.Models.Work;
using EvteDex.WorkRequest.Forms.Work.ListRows;
using AppContext = ZenleLin.Core.Models.AppContext;
using Fake = ZenleLin.Tests.CoreTests.Fake;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The Android screens of 001's forms on the device stand-in: the app's setup, presenter, views container,
    /// element factory and bindings, with the UI loop pumped after each action.
    /// </summary>
    [Collection("Mvx")]
    public class AndroidTests : IDisposable
    {
        #region Setup

        /// <summary>
        /// The app's setup as Setup.cs does it, with the device services the screens do not use for real as doubles.
        /// </summary>
        private class AppSetup : MvxAndroidSetup
        {
            /// <summary>
            /// Filled in by CreateApp and read by tests to see which popups were shown.
            /// </summary>
            public Fake Popups;

            public AppSetup()
                : base(Application.Context)
            {
            }

            /// <summary>
            /// Services are registered before App is built; the fakes whose answers no test sets
            /// are discarded.
            /// </summary>
            protected override IMvxApplication CreateApp()
            {
                Mvx.RegisterSingleton<IPopupDialog>(Fake.Of<IPopupDialog>(out Popups));
                Fake appInfo;
                Mvx.RegisterSingleton<IAppInfo>(Fake.Of<IAppInfo>(out appInfo));
                appInfo.Answers["GetVersion"] = (m, a) => new Version(3, 0, 9);
                Mvx.RegisterSingleton<IStorage>(Fake.Of<IStorage>(out _));
                Mvx.RegisterSingleton<IDeviceInfo>(Fake.Of<IDeviceInfo>(out _));
                Mvx.RegisterSingleton<IResourceLookup>(Fake.Of<IResourceLookup>(out _));
                Mvx.RegisterSingleton<IUsage>(new NoUsage());
                Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
                Mvx.RegisterSingleton<IElementFactory>(new ElementFactory());
                Mvx.RegisterSingleton<ICameraBarcodeScanner>(new BarcodeScanner());
                // A type registration, so each resolve builds a new EULATextControl.
                Mvx.RegisterType<IEULAText, EULATextControl>();
                return new App();
            }

            /// <summary>
            /// Only these three view models have forms here; Show works only for them.
            /// </summary>
            protected override IMvxAndroidViewsContainer CreateViewsContainer(Context applicationContext)
            {
                var container = new QuaralinAndroidViewsContainer(applicationContext);
                container.Add<EULAViewModel, QuaralinDialogViewController>(typeof(EULAForm));
                container.Add<ActivationViewModel, QuaralinDialogViewController>(typeof(ActivationForm));
                container.Add<LoginViewModel, QuaralinDialogViewController>(typeof(LoginForm));
                return container;
            }

            protected override IMvxAndroidViewPresenter CreateViewPresenter()
            {
                return new QuaralinAndroidViewPresenter();
            }

            protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
            {
                // The base factories are registered first, then the one that binds the entry
                // element's "Value".
                base.FillTargetFactories(registry);
                registry.RegisterFactory(new MvxCustomBindingFactory<QuaralinEntryElement>("Value", view => new QuaralinEntryElementValueBinder(view)));
            }
        }

        /// <summary>
        /// Built when the test instance is built, before the constructor body resets Screen and
        /// runs Initialize.
        /// </summary>
        private readonly AppSetup _setup = new AppSetup();

        public AndroidTests()
        {
            Screen.Reset();
            // the test's thread is the UI thread
            MainThread.RunPending();
            // Initialize calls the overrides above; it runs after the UI loop has been pumped once
            // on this thread.
            _setup.Initialize();
            // Blocks on the test thread; GetResult rethrows the original exception rather than an
            // AggregateException.
            AppContext.InitAsync().GetAwaiter().GetResult();
        }

        public void Dispose()
        {
            Screen.Reset();
            // the other tests of the collection run without a UI loop
            Mvx.RegisterSingleton((IMvxMainThreadDispatcher)null);
        }

        /// <summary>
        /// Navigates to a view model as the view models do, and runs the UI loop.
        /// </summary>
        private static QuaralinDialogViewController Show<TViewModel>() where TViewModel : IMvxViewModel
        {
            // Navigates through the registered dispatcher as a view model would; the activity
            // exists only after the UI loop has run.
            Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(new MvxViewModelRequest { ViewModelType = typeof(TViewModel) });
            MainThread.RunPending();
            return (QuaralinDialogViewController)Screen.CurrentActivity;
        }

        /// <summary>
        /// Depth first, with each view before its children, so document order matches on-screen
        /// order; the first entry found is the user id field.
        /// </summary>
        private static IEnumerable<View> Views(View view)
        {
            yield return view;
            var group = view as ViewGroup;
            for (var i = 0; group != null && i < group.ChildCount; i++)
            {
                foreach (var child in Views(group.GetChildAt(i)))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// A tester's script sent to the automation server, the UI loop run until its reply holds the expected text (at most 10 s).
        /// </summary>
        private static string Script(TcpClient tester, string script, string expected)
        {
            var stream = tester.GetStream();
            var bytes = Encoding.UTF8.GetBytes(script);
            // The script is sent whole before any reply is read.
            stream.Write(bytes, 0, bytes.Length);
            var reply = new StringBuilder();
            var buffer = new byte[1024];
            var clock = System.Diagnostics.Stopwatch.StartNew();
            // Returns whatever arrived, even if the expected text never came, so the caller's
            // assert reports the mismatch.
            while (!reply.ToString().Contains(expected) && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                // This thread is the UI thread, so the loop is pumped on every pass alongside
                // reading.
                MainThread.RunPending();
                // Reads only what has already arrived, so the loop never blocks on the socket and
                // keeps pumping.
                while (stream.DataAvailable)
                {
                    reply.Append(Encoding.UTF8.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length)));
                }
                System.Threading.Thread.Sleep(5);
            }
            return reply.ToString();
        }

        #endregion

        #region Tests

        [Fact]
        public void LoginScreenShowsTheFormsElementsAndTypingReachesTheViewModel()
        {
            var screen = Show<LoginViewModel>();

            Assert.IsType<LoginForm>(screen.CurrentForm);
            var login = Assert.IsType<LoginViewModel>(screen.ViewModel);
            var entries = Views(screen.Window.DecorView).OfType<QuaralinEntryElement>().ToList();
            Assert.Equal(new[] { LanguageResources.Login_UserID, LanguageResources.Login_Password }, entries.Select(e => e.Caption));
            // Only the second entry masks its text.
            Assert.Equal(new[] { false, true }, entries.Select(e => e.IsPassword));
            var buttons = Views(screen.Window.DecorView).OfType<QuaralinButtonElement>();
            Assert.Equal(new[] { LanguageResources.Login_Login_Btn, LanguageResources.Login_About }, buttons.Select(b => b.Caption));

            var userId = Views(entries[0]).OfType<EditText>().Single();
            // The tap comes before the text is set, as a user would do it.
            Screen.Tap(userId);
            userId.Text = "jdoe";
            // Running the loop lets the binding carry the typed text to the view model.
            MainThread.RunPending();

            Assert.Equal("jdoe", login.AuthorizationModel.UserId);
        }

        [Fact]
        public void AcceptingTheEulaOpensActivationInPlaceOfTheEula()
        {
            var eula = Show<EULAViewModel>();
            Assert.IsType<EULAForm>(eula.CurrentForm);

            // The EULA form has exactly one button, which accepts.
            Screen.Tap(Views(eula.Window.DecorView).OfType<QuaralinButtonElement>().Single());
            MainThread.RunPending();

            // Screen.Activities holds only the activation screen: the EULA is finishing, not
            // stacked beneath it.
            var activation = Assert.IsType<QuaralinDialogViewController>(Assert.Single(Screen.Activities));
            Assert.IsType<ActivationForm>(activation.CurrentForm);
            Assert.IsType<ActivationViewModel>(activation.ViewModel);
            Assert.True(eula.IsFinishing);
            Assert.Same(activation, Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity);
        }

        [Fact]
        public void TheCameraScannerHandsTheScannedCodeToTheScreenThatAsked()
        {
            var activation = Show<ActivationViewModel>();
            var scanQr = Views(activation.Window.DecorView).OfType<TextView>().Single(t => t.Text == LanguageResources.Activation_ScanQR_Btn);

            // Posted so that the tap, and the scan it starts, run on the UI loop.
            MainThread.Post(() => Screen.Tap(scanQr));
            MainThread.RunPending();
            var scanner = Screen.ExternalRequests.Single(r => r.Intent.Action == BarcodeScanner.SCAN_ACTION);
            // Answers the scanner's intent with text that is not a site code.
            scanner.Answer(Result.Ok, new Intent().PutExtra(BarcodeScanner.SCAN_RESULT, "NOT-A-SITE-CODE"));
            MainThread.RunPending();

            // The message is the second argument of ShowPopup: "Invalid Barcode " followed by the
            // scanned text.
            Assert.Equal("Invalid Barcode NOT-A-SITE-CODE", _setup.Popups.Call("ShowPopup")[1]);
            Assert.Same(activation, Screen.CurrentActivity);
        }

        [Fact]
        public void ATestScriptSentToTheAutomationServerSetsValuesAndRunsCommandsOnTheCurrentScreen()
        {
            var server = new AutomationServer();
            Mvx.RegisterSingleton<IAutomationServer>(server);
            server.StartListening();
            Show<EULAViewModel>();
            try
            {
                // The port is the part of the server's address after the last ':'.
                using (var tester = new TcpClient("127.0.0.1", int.Parse(server.IPAddress.Split(':').Last())))
                {
                    // Each statement ends with ';', and "SUCCESS" in the reply marks the end of
                    // the script.
                    Assert.Contains("OK - execute AcceptCommand", Script(tester, "execute AcceptCommand;\r\n", "SUCCESS"));
                    var activation = Assert.IsType<ActivationViewModel>(((QuaralinDialogViewController)Screen.CurrentActivity).ViewModel);

                    // A property path and value are set, then "refresh" updates the screen from
                    // the view model.
                    Script(tester, "ActivationModel.CustomerId=EVTEDEX;\r\nrefresh;\r\n", "OK - Refreshed Screen");
                    Assert.Equal("EVTEDEX", activation.ActivationModel.CustomerId);
                    Assert.Contains("EVTEDEX", Views(Screen.CurrentActivity.Window.DecorView).OfType<EditText>().Select(e => e.Text));

                    // An unknown command name is reported rather than run.
                    Assert.Contains("Invalid Command Property: NoSuchCommand", Script(tester, "execute NoSuchCommand;", "Invalid Command"));
                }
            }
            finally
            {
                server.StopListening();
            }
        }

        [Fact]
        public async Task AnExceptionTheAppDoesNotCatchIsWrittenToTheAuditTrailAndShown()
        {
            // the phone's storage: the app's database is in its personal folder
            var home = Path.Combine(Path.GetTempPath(), "zenlelin-crash-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            var savedHome = Environment.GetEnvironmentVariable("HOME");
            Environment.SetEnvironmentVariable("HOME", home);
            try
            {
                Mvx.RegisterSingleton<IDBAsyncConnection>(new DBAsyncConnection());
                // Only the audit table is created, because that is the one the handler writes to.
                await Db.Connection.CreateTablesAsync(typeof(AuditTrail));
                Exception crash;
                // Throwing and catching gives the exception a stack trace to compare with.
                try
                {
                    throw new InvalidOperationException("The pump is on fire");
                }
                catch (Exception e)
                {
                    crash = e;
                }

                // the handler Setup puts on AppDomain.UnhandledException
                typeof(EvteDex.WorkRequest.Android.Setup).GetMethod("CurrentDomain_UnhandledException", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(RuntimeHelpers.GetUninitializedObject(typeof(EvteDex.WorkRequest.Android.Setup)), new object[] { AppDomain.CurrentDomain, new UnhandledExceptionEventArgs(crash, true) });

                // what the audit trail screen lists
                var row = Assert.Single(await Db.Connection.QueryAsync<AuditTrail>("select * from AuditTrail order by aud_d_create_date desc"));
                // The row keeps "Unhandled Exception" as its description, the message as its type
                // and the stack trace as its notes.
                Assert.Equal(new[] { "Unhandled Exception", "The pump is on fire", crash.StackTrace }, new[] { row.aud_c_description, row.aud_c_type, row.aud_c_notes });
                // The popup shows the message, a space, then the stack trace.
                Assert.Equal("The pump is on fire " + crash.StackTrace, _setup.Popups.Call("ShowPopup")[0]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("HOME", savedHome);
                // Pooled connections are dropped before the folder is deleted so that no file
                // stays open.
                SQLite.SQLiteAsyncConnection.ResetPool();
                Directory.Delete(home, true);
            }
        }

        [Fact]
        public void ANoteRowsDeleteButtonHandsItsNoteToTheList()
        {
            // List rows resolve these when they build their content.
            Mvx.RegisterType<ZenleLin.Core.Rows.IQuaralinContentContainer, QuaralinContentContainer>();
            Mvx.RegisterSingleton<IQuaralinControlFactory>(new QuaralinControlFactory());
            var kept = new WorkOrderActivity { woa_u_row_id = Guid.NewGuid(), woa_c_activity_details = "Belt tracked", woa_c_create_user = "jsmith" };
            var gone = new WorkOrderActivity { woa_u_row_id = Guid.NewGuid(), woa_c_activity_details = "Belt greased", woa_c_create_user = "jsmith" };
            var notes = new ElementFactory().CreateList<WorkOrderActivity, NotesListRow>();
            WorkOrderActivity deleted = null;
            // The command stores the item of the row whose button was clicked.
            notes.ButtonClickedCommand = new MvxCommand<ClickInfo<WorkOrderActivity>>(click => deleted = click.SelectedItem);
            notes.DataSource = new ObservableCollection<WorkOrderActivity> { kept, gone };
            // Running the loop builds the rows from the data source.
            MainThread.RunPending();

            // The second row's button belongs to the second note.
            Views((View)notes).OfType<QuaralinButton>().ElementAt(1).PerformClick();

            Assert.Same(gone, deleted);
        }

        [Fact]
        public void APickOfTheFirstEntryOfAPickerWithNothingChosenIsTaken()
        {
            var options = new List<SelectableOption> { new SelectableOption { Display = "High" }, new SelectableOption { Display = "Low" } };
            var priority = new QuaralinSelectableOptionsElement { DataSource = options };
            MainThread.RunPending();
            // Setting the data source alone leaves nothing chosen.
            Assert.Null(priority.Value);

            // what the drop-down does when its first entry is tapped
            priority._listItems.SetSelection(0);
            MainThread.RunPending();
            Assert.Same(options[0], priority.Value);
        }

        [Fact]
        public void ThePicturePickedInTheGalleryComesBackAndACancelledGalleryGivesNone()
        {
            Show<LoginViewModel>();
            var imaging = new Imaging();
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "zenlelin-picked-" + Guid.NewGuid() + ".png");
            // A few bytes the test can compare after the round trip.
            System.IO.File.WriteAllBytes(file, new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' });

            var picked = imaging.GetPicture(ImagesPickerSource.Library);
            MainThread.RunPending();
            // The gallery intent is answered with a file URI to that file.
            Screen.ExternalRequests.Single(r => r.Intent.Action == Intent.ActionGetContent).Answer(Result.Ok, new Intent { Data = global::Android.Net.Uri.Parse("file://" + file) });
            // Waits up to about two seconds, pumping the loop while the picture is read.
            for (var i = 0; i < 200 && !picked.IsCompleted; i++)
            {
                MainThread.RunPending();
                System.Threading.Thread.Sleep(10);
            }
            System.IO.File.Delete(file);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, picked.Result.GetBytes());

            var cancelled = imaging.GetPicture(ImagesPickerSource.Library);
            MainThread.RunPending();
            // Back closes the gallery with no result, and the task completes with null.
            Screen.PressBack();
            MainThread.RunPending();
            Assert.Null(cancelled.Result);
        }

        [Fact]
        public void ATimerStartedTicksAfterItsIntervalNotAtOnce()
        {
            var ticks = 0;
            // 300 ms, so a check at 100 ms can see whether it ticked at once.
            var timer = new ZenleLin.Core.Android.DeviceServices.Timer { Interval = TimeSpan.FromMilliseconds(300) };
            timer.Elapsed += (sender, e) => System.Threading.Interlocked.Increment(ref ticks);

            timer.Start();
            System.Threading.Thread.Sleep(100);
            Assert.Equal(0, ticks);
            // Waits up to about three seconds more for the first tick.
            for (var i = 0; i < 300 && ticks == 0; i++)
            {
                System.Threading.Thread.Sleep(10);
            }
            timer.Dispose();
            Assert.NotEqual(0, ticks);
        }

        #endregion
    }
}
