/*
 * Defines the kinds of app the core knows and the contract each app supplies: its sync action,
 * view model types, version and build data, database version and tables, language resource types,
 * and whether to skip auth.
 */
using System;
using System.Collections.Generic;
using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;

namespace ZenleLin.Core.AppServices
{
    public enum AppTypes
    {
        Inventory,
        Maintenance,
        WorkRequest,
        Other,
        /// <summary>
        /// EvteDex is an alias of WorkRequest, so both have the value 2 and compare equal.
        /// </summary>
        EvteDex = WorkRequest
    }
    public interface IAppInfo
    {
        AppTypes AppType { get; }
        string GetSyncAction();
        Type GetHomeViewModelType();
        Type GetSyncViewModelType();
        Version GetVersion();
        string GetAppName();
        string GetAppKey();
        string LeaveAppMessage { get; }
        string GetBuildNumber();
        int GetDBVersion();
        bool RequiresDatabase { get; }
        List<Type> GetTypesForDBTables();
        List<Type> GetLanguageResourcesTypes();
        bool SkipAuth { get; }
        Type GetViewModelType(string viewModel);
    }
}
