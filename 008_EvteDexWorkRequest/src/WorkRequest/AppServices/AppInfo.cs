/*
 * Describes the work request app to the shared app services: which view models open the home and
 * sync screens, its version, build and database numbers, its name and key, the resource types for
 * its text, and the model types that get database tables. Every member returns a fixed value, so
 * none depends on call order or shared state.
 */
using System;
using System.Collections.Generic;
using ZenleLin.Core.AppServices;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Common;
using ZenleLin.Models.Inspections;
using ZenleLin.Models.Rounds;
using ZenleLin.Models.Work;
using EvteDex.WorkRequest.ViewModels.Work;
using EvteDex.WorkRequest.Resources;
using ZenleLin.Sync.ViewModels;
using ZenleLin.Models.Sync;



namespace EvteDex.WorkRequest.AppServices
{
    public class AppInfo : IAppInfo
    {
        public AppInfo()
        {
        }

        public AppTypes AppType => AppTypes.EvteDex;

        public Type GetHomeViewModelType()
        {
            return typeof(ServerWorkListViewModel);
        }

        public Type GetSyncViewModelType()
        {
            return typeof(SyncDashboardViewModel);
        }

        public Version GetVersion()
        {
            // The version and the build number below are kept apart, so raising one does not
            // change the other.
            return new Version(3, 0, 9, 0);
        }

        public string GetAppName()
        {
            return "Work Request";
        }

        public string GetAppKey()
        {
            return "MobileWorkRequest";
        }

        public string LeaveAppMessage => LanguageResources.LeftMenuConfirmLogoutMessage;

        public string GetBuildNumber()
        {
            return "203";
        }

        public int GetDBVersion()
        {
            // This is a fixed number that nothing here ties to the table list, so editing that
            // list leaves it unchanged.
            return 9;
        }

        public bool RequiresDatabase => true;

        public List<Type> GetLanguageResourcesTypes()
        {
            // Two types share the name LanguageResources: the first is the core library's, and the
            // unqualified second one resolves through the usings to this app's own resources.
            return new List<Type>
            {
                typeof(ZenleLin.Core.Resources.LanguageResources),
                typeof(LanguageResources)
            };
        }

        public List<Type> GetTypesForDBTables()
        {
            // A new list is built on each call, so a caller that edits it does not affect later
            // calls; each entry names a model type that gets a database table.
            return new List<Type>
            {
                typeof(RoundMaster),
                typeof(RoundDetail),
                typeof(RoundAssetsAllowed),
                typeof(RoundHistoryMaster),
                typeof(RoundHistoryDetail),
                typeof(WorkOrderMaster),
                typeof(WorkOrderDetail),
                typeof(WorkClassificationMaster),
                typeof(WorkOrderDetailWithInspection),
                typeof(SiteMaster),
                typeof(AssetMaster),
                typeof(AssetWorkOrderHistory),
                typeof(SafetyGroupJoin),
                typeof(SafetyGroupMaster),
                typeof(LocationMaster),
                typeof(CodeTableMaster),
                typeof(SecurityPermissions),
                typeof(UserMaster),
                typeof(InspectionDetail),
                typeof(InspectionSection),
                typeof(InspectionQuestionMaster),
                typeof(InspectionQuestionAnswerMaster),
                typeof(InspectionMaster),
                typeof(InspectionHistoryMaster),
                typeof(InspectionHistoryDetail),
                typeof(InspectionHistoryAnswer),
                typeof(SystemActivityLog),
                typeof(WorkOrderActivity),
                typeof(AuditTrail),
                typeof(AuditTrailDetail),
                typeof(SyncHistory),
                typeof(SyncHistoryDetail),
                typeof(Outbox),
                typeof(MobileAppMaster),
                typeof(MobileAppModule),
                typeof(MobileAppFeature),
                typeof(TranslationObjects)
            };
        }

        public string GetSyncAction()
        {
            return "sync";
        }

        public bool SkipAuth => false;

        public Type GetViewModelType(string viewModel)
        {
            // Returns null for every name, so no view model is looked up by name here.
            return null;
        }

    }
}
