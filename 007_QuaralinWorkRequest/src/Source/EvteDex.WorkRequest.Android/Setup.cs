/*
 * Wires the Android app into MvvmCross through overrides that the MvxAndroidSetup base calls
 * during startup. CreateApp fills the Mvx container with device, database, messaging, control and
 * usage services, then initialises Sync20 and returns the core App. CreateViewsContainer maps each
 * view model to the shared QuaralinDialogViewController and the form type it hosts. View models
 * and controls later resolve these registrations through Mvx. An unhandled exception is written as
 * a row to the AuditTrail table in a local SQLite file and then shown in a popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Android.Content;
using EvteDex.WorkRequest.Controls;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Droid.Platform;
using ZenleLin.Core.Android.AppServices;
using ZenleLin.Core.Android.Controls;
using ZenleLin.Core.Android.DeviceServices;
using MvvmCross.Droid.Views;
using ZenleLin.Core.Forms;
using ZenleLin.Core.ViewModels;
using EvteDex.WorkRequest.Forms.Inspections;
using EvteDex.WorkRequest.Forms.Rounds;
using EvteDex.WorkRequest.Forms.Translations;
using EvteDex.WorkRequest.ViewModels.Inspections;
using EvteDex.WorkRequest.ViewModels.Rounds;
using EvteDex.WorkRequest.ViewModels.Translations;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Rows;
using ZenleLin.Core.Database;
using ZenleLin.Sync.ViewModels;
using ZenleLin.Sync.Forms;
using ZenleLin.Sync.Services;
using ZenleLin.Models.Sync;
using ZenleLin.Models.Utils;
using System.Net.Security;
using Mindscape.Raygun4Net;
using ZenleLin.Sync;
using Android.App;
using ZenleLin.Core.Android.Models;
using ZenleLin.Core.Models;
using EvteDex.WorkRequest.ViewModels.Work;
using EvteDex.WorkRequest.Forms.Work;
using ZenleLin.Core.Utils;
using EvteDex.WorkRequest.ViewModels.Assets;
using EvteDex.WorkRequest.Forms.Assets;
using EvteDex.WorkRequest.Forms.Work.Notes;
using EvteDex.WorkRequest.ViewModels.Work.Notes;
using EvteDex.WorkRequest.ViewModels.Misc;
using EvteDex.WorkRequest.Forms.Misc;
using ZenleLin.Core.Models;
using ZenleLin.Core.Android.Models;
namespace EvteDex.WorkRequest.Android
{
    /// <summary>
    /// Each override returns or registers one piece of the app's infrastructure when MvvmCross asks
    /// for it.
    /// </summary>
    public class Setup : MvxAndroidSetup
    {
        public Setup(Context applicationContext) : base(applicationContext)
        {
        }

        /// <summary>
        /// Builds the core App only after the container is filled, because view models resolve
        /// their services through Mvx. Sync20 is initialised last, once every service exists.
        /// </summary>
        protected override MvvmCross.Core.ViewModels.IMvxApplication CreateApp()
        {
            // Server certificates are accepted only when SslPolicyErrors is None. A name mismatch,
            // a broken chain or a missing certificate therefore fails HTTPS requests that go
            // through ServicePointManager.
            ServicePointManager.ServerCertificateValidationCallback =
                (System.Net.Security.RemoteCertificateValidationCallback)
                ((srvr, cert, chain, errors) => errors == SslPolicyErrors.None);

            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.Elements.IElementFactory>(new ElementFactory());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.AppServices.IAppInfo>(new EvteDex.WorkRequest.AppServices.AppInfo());
            // Registers the application-wide Context rather than an activity, so anything that
            // resolves Context gets one that outlives any single screen.
            MvvmCross.Platform.Mvx.RegisterSingleton((Context)Application.Context);
            // One scanner object serves both scanner interfaces, so state set through
            // IBarcodeScanner is the same object seen by callers of ICameraBarcodeScanner.
            var scanner = new BarcodeScanner();
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.IBarcodeScanner>(scanner);
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.ICameraBarcodeScanner>(scanner);
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.IDeviceInfo>(new DeviceInfo());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.IImaging>(new Imaging());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.INetworking>(new Networking());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.IPopupDialog>(new PopupDialog());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.IPrintServices>(new PrintServices());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.IStorage>(new Storage());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.ITimer>(new Timer());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.Android.AppServices.IResourceLookup>(new EvteDex.WorkRequest.Android.AppServices.ResourceLookup());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.Database.IDBAsyncConnection>(new ZenleLin.Core.Android.Database.DBAsyncConnection());
            // A single hub is registered, so every publisher and subscriber that resolves
            // IMvxMessenger goes through the same instance.
            MvvmCross.Platform.Mvx.RegisterSingleton<MvvmCross.Plugins.Messenger.IMvxMessenger>(new MvvmCross.Plugins.Messenger.MvxMessengerHub());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.DeviceServices.ITimerManager>(new TimerManager());
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.TestAutomation.IAutomationServer>(new AutomationServer());
            // Listening on the static AutomationServer.Instance begins as part of app creation.
            ZenleLin.Core.TestAutomation.AutomationServer.Instance.StartListening();
            // LanguageManager and OutboxService are registered as their existing static instances.
            // Code that uses Instance directly and code that resolves through Mvx share one
            // object.
            MvvmCross.Platform.Mvx.RegisterSingleton<ILanguageManager>(LanguageManager.Instance);
            MvvmCross.Platform.Mvx.RegisterSingleton<IOutboxService>(OutboxService.Instance);

            // RegisterType rather than RegisterSingleton means each resolve of this interface and
            // of the control interfaces below builds a new instance.
            MvvmCross.Platform.Mvx.RegisterType<IQuaralinPicture, QuaralinPicture>();

            MvvmCross.Platform.Mvx.RegisterType<IQuaralinContentContainer, ZenleLin.Core.Android.Controls.QuaralinContentContainer>();

            // The control factory, unlike the controls around it, is one shared instance.
            MvvmCross.Platform.Mvx.RegisterSingleton<ZenleLin.Core.Controls.IQuaralinControlFactory>(new QuaralinControlFactory());
            MvvmCross.Platform.Mvx.RegisterType<ZenleLin.Core.Controls.IEULAText, EULATextControl>();

            MvvmCross.Platform.Mvx.RegisterType<IInspectionStatusSection, EvteDex.WorkRequest.Android.Controls.InspectionStatusSection>();
            MvvmCross.Platform.Mvx.RegisterType<IQuestionHeader, EvteDex.WorkRequest.Android.Controls.QuestionHeaderView>();
            MvvmCross.Platform.Mvx.RegisterType<IQuestionMenu, EvteDex.WorkRequest.Android.Controls.QuestionMenuView>();
            MvvmCross.Platform.Mvx.RegisterType<IInspectionQuestion, EvteDex.WorkRequest.Android.Controls.InspectionQuestion>();

            // Hooked before App and Sync20 are created, so an exception that escapes those later
            // startup steps reaches the handler below.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            MvvmCross.Platform.Mvx.RegisterSingleton<IUsage>(new Raygun());
            var app = new ZenleLin.Core.AppServices.App();

            // Runs after every registration above, so any service it resolves from Mvx is already
            // present.
            Sync20.Instance.Init();
            return app;
        }

        /// <summary>
        /// Opens its own SQLite connection to db.sqlite in the Personal folder instead of resolving
        /// IDBAsyncConnection, writes one audit row, then shows a popup.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            System.Exception ex = e.ExceptionObject as Exception;

            var DBPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "db.sqlite");
            var db = new SQLite.Net.SQLiteConnectionWithLock(
              new SQLite.Net.Platform.XamarinAndroid.SQLitePlatformAndroid(),
             new SQLite.Net.SQLiteConnectionString(DBPath, false));


            // The five positional parameters map in order: the description gets "Unhandled
            // Exception", the type gets the message, both dates get the current local time, and
            // the notes get the stack trace.
            string insertSQL = @"insert into AuditTrail (aud_c_description, aud_c_type, aud_d_create_date, aud_d_updated_date, aud_c_notes)
                                           values (?, ?, ?, ?, ?)";
            db.Execute(insertSQL, "Unhandled Exception", ex.Message, DateTime.Now, DateTime.Now, ex.StackTrace);

            // The popup comes after the insert, so the audit row is already written even if
            // showing the dialog fails.
            MvvmCross.Platform.Mvx.Resolve<ZenleLin.Core.DeviceServices.IPopupDialog>().ShowPopup(ex.Message + " " + ex.StackTrace);
        }


        /// <summary>
        /// Requests to show view models are handled by QuaralinAndroidViewPresenter.
        /// </summary>
        protected override IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new QuaralinAndroidViewPresenter();
        }

        /// <summary>
        /// Keeps the base MvvmCross targets. It then adds one so that a "Value" binding on
        /// QuaralinEntryElement goes through QuaralinEntryElementValueBinder, which receives the
        /// element as its view.
        /// </summary>
        protected override void FillTargetFactories(MvvmCross.Binding.Bindings.Target.Construction.IMvxTargetBindingFactoryRegistry registry)
        {
            base.FillTargetFactories(registry);

            registry.RegisterFactory(new MvxCustomBindingFactory<ZenleLin.Core.Android.Elements.QuaralinEntryElement>("Value", view => new ZenleLin.Core.Android.Binders.QuaralinEntryElementValueBinder(view)));

        }

        /// <summary>
        /// Each Add pairs a view model with QuaralinDialogViewController and a form type, so every
        /// screen listed here uses the same activity class and differs only by form. The container
        /// is built from Application.Context, not from the applicationContext argument.
        /// </summary>
        protected override IMvxAndroidViewsContainer CreateViewsContainer(Context applicationContext)
        {
            var container = new ZenleLin.Core.Android.AppServices.QuaralinAndroidViewsContainer(global::Android.App.Application.Context);

            container.Add<SplashViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(SplashForm));
            container.Add<EULAViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(EULAForm));
            container.Add<ActivationViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(ActivationForm));
            container.Add<LoginViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(LoginForm));
            container.Add<SiteSelectionViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(SiteSelectionForm));
            container.Add<LocationSelectionViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(LocationSelectionForm));
            container.Add<AssetPickerViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(AssetPickerForm));
            container.Add<AssetPickerWizardViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(AssetPickerWizardForm));
            container.Add<AboutViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(AboutForm));
            container.Add<LanguageViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(LanguageForm));
            container.Add<ZenleLin.Core.ViewModels.PrintQueue.PrintQueueViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(ZenleLin.Core.Forms.PrintQueue.PrintQueueForm));
            container.Add<ZenleLin.Core.ViewModels.PrintQueue.PrintQueueHistoryViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(ZenleLin.Core.Forms.PrintQueue.PrintQueueHistoryForm));
            container.Add<ZenleLin.Core.ViewModels.PrintQueue.PrintItemViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(ZenleLin.Core.Forms.PrintQueue.PrintItemForm));
            container.Add<SyncHistoryViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(SyncHistoryForm));
            container.Add<SyncHistoryDetailsViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(SyncHistoryDetailsForm));
            container.Add<SyncDashboardViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(SyncDashboardForm));
            container.Add<OutboxViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(OutboxForm));
            container.Add<OutboxDetailViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(OutboxDetailForm));
            container.Add<HandheldSyncViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(HandheldSyncForm));
            container.Add<HandheldSyncDetailsViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(HandheldSyncDetailsForm));
            container.Add<AuditTrailDetailViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(AuditTrailDetailForm));
            container.Add<AuditTrailViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(AuditTrailForm));

            container.Add<UnassignedWorkOrderDetailViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(UnassignedWorkForm));
            container.Add<UnassignedWorkListViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(UnassignedWorkListForm));

            container.Add<PendingRoundsViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(PendingRoundsForm));
            container.Add<RoundDetailViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(RoundDetailForm));
            container.Add<RoundPickerViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(RoundPickerForm));

            container.Add<WorkListViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(WorkListForm));
            container.Add<WorkOrderSummaryViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(WorkOrderSummaryForm));
            container.Add<WorkOrderPerformViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(WorkOrderPerformForm));
            container.Add<NewUnscheduledWorkViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(NewWorkOrderForm));
            // NewUnscheduledWorkViewModel and NewScheduledWorkViewModel both map to
            // NewWorkOrderForm, so one form type serves two view models.
            container.Add<NewScheduledWorkViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(NewWorkOrderForm));

            container.Add<LotoViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(EvteDex.WorkRequest.Forms.Work.LotoForm));

            container.Add<OpenInspectionsViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(OpenInspectionsForm));
            // InspectionViewModel opens InspectionFormV2.
            container.Add<InspectionViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(InspectionFormV2));
            container.Add<InspectionPickerViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(InspectionPickerForm));

            container.Add<NotesEditViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(NotesEditForm));
            container.Add<NotesListViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(NotesListForm));

            container.Add<ServerWorkListViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(ServerWorkListForm));
            container.Add<EvteDex.WorkRequest.ViewModels.HomeViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(EvteDex.WorkRequest.Forms.HomeForm));
            container.Add<AssetWorkListViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(AssetWorkListForm));
            container.Add<WorkListFilterViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(WorkListFilterForm));
            container.Add<TranslationExceptionReportViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(TranslationExceptionReportForm));
            container.Add<AssetSummaryViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(AssetSummaryForm));
            container.Add<AssetDetailsViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(AssetDetailsForm));
            container.Add<PhotosViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(PhotosForm));
            container.Add<PhotoViewerViewModel, ZenleLin.Core.Android.Views.QuaralinDialogViewController>(typeof(PhotoViewerForm));

            // The same container object is registered under both interfaces, so view lookup and
            // view model request translation read the same mappings.
            MvvmCross.Platform.Mvx.RegisterSingleton<IMvxAndroidViewsContainer>(container);
            MvvmCross.Platform.Mvx.RegisterSingleton<IMvxAndroidViewModelRequestTranslator>(container);


            // ISystemDataServices is registered here from ZenleLin.Repo.System rather than in
            // CreateApp.
            MvvmCross.Platform.Mvx.RegisterSingleton<ISystemDataServices>(ZenleLin.Repo.System);
            return container;
        }

        public override void LoadPlugins(MvvmCross.Platform.Plugins.IMvxPluginManager pluginManager)
        {
            // The Messenger plugin is marked loaded before the base loader runs. IMvxMessenger
            // itself was already registered as a hub in CreateApp.
            MvvmCross.Plugins.Messenger.PluginLoader.Instance.EnsureLoaded();
            base.LoadPlugins(pluginManager);
        }

        /// <summary>
        /// View model types are searched in the base assemblies, the Sync library assembly and the
        /// WorkRequest assembly. Each of the last two is located through one known type it
        /// contains.
        /// </summary>
        protected override IEnumerable<System.Reflection.Assembly> GetViewModelAssemblies()
        {
            var assemblies = new List<System.Reflection.Assembly>() { };

            assemblies.AddRange(base.GetViewModelAssemblies());
            assemblies.Add(typeof(ZenleLin.Sync.ViewModels.SyncDashboardViewModel).Assembly);
            assemblies.Add(typeof(EvteDex.WorkRequest.ViewModels.Work.ServerWorkListViewModel).Assembly);

            return assemblies.ToArray();
        }
    }
}
