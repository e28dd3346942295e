/*
 * Fetches a user's sites from a web service chosen by the running app type. Work request and
 * maintenance apps query the work orders service, inventory apps query a versioned inventory path,
 * and any other type gets null.
 */
using ZenleLin.Core.AppServices;
using static ZenleLin.Core.AppServices.Services;
using ZenleLin.Models.Common;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace ZenleLin.Core.Services
{
    public class Site
    {
        private const string TRWEBSERIVCES = @"trwebservices";

        public static async Task<ObservableCollection<SiteModel>> GetUserSites(Guid userId)
        {
            switch (AppInfo.AppType)
            {
                case AppTypes.WorkRequest:
                case AppTypes.Maintenance:
                    return await RestRequest.GetRequest<ObservableCollection<SiteModel>>(TRWEBSERIVCES, string.Format(@"/users/{0}/sites", userId), "workorders.svc");
                case AppTypes.Inventory:
                    return await RestRequest.GetRequest<ObservableCollection<SiteModel>>(TRWEBSERIVCES, string.Format(@"/v1/users/{0}/sites", userId), "Inventory.svc");
                default:
                    // Callers must handle null here, because no request is made for other app
                    // types.
                    return null;
            }
        }
    }
}
