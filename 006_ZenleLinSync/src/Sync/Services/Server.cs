/*
 * Fetches either the current user's handheld sync sessions or the log of one session, each through
 * a GET request whose path fills a row id into the templates below.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenleLin.Core.Services;
using ZenleLin.Models.Sync;
using ZenleLin.Core.Models;

namespace ZenleLin.Sync.Services
{
	public class Server
	{
		public const string SvcGetSyncLog   = "/v1/sync/hhs/hhl/{0}";
		public const string SvcGetSyncSession   = "/v1/sync/hhs/usm/{0}";

		public Server ()
		{
		}

		public static async Task<ObservableCollection<HandheldSyncSession>> GetSyncSessions()
		{

			// The path uses the signed-in user's row id, so AppContext.Current.User must be set
			// before this call.
			var path = string.Format(SvcGetSyncSession, AppContext.Current.User.usm_u_row_id);
			var items = await RestRequest.GetRequest<ObservableCollection<HandheldSyncSession>>("TrWebServices", path, "QuaralinCore.svc");
			return items;
		}

		public static async Task<ObservableCollection<HandheldSyncLog>> GetSyncLog(System.Guid hhs_u_row_id)
		{

			var path = string.Format(SvcGetSyncLog, hhs_u_row_id);
			var items = await RestRequest.GetRequest<ObservableCollection<HandheldSyncLog>>("TrWebServices", path, "QuaralinCore.svc");
			return items;
		}


	}
}
