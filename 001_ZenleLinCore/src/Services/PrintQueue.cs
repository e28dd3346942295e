/*
 * Wraps the trwebservices print queue calls: listing a user's queue entries, with or without a
 * status filter, and setting an entry's status. Row ids and status values are formatted straight
 * into the URL path. All calls go through RestRequest.GetRequest.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using ZenleLin.Models.Common;

namespace ZenleLin.Core.Services
{
    public class PrintQueue
    {
        private const string TRWEBSERIVCES = "trwebservices";

        public PrintQueue()
        {
        }

        public static async Task<List<ZenleLin.Models.Common.PrintQueue>> 
                                    GetPrintQueueForUserAndStatus(Guid usm_u_row_id, string status)
        {
            // For example, status "printed" gives "printqueue/usm/{guid}/printed", with the Guid
            // in its default hyphenated form; the status is not escaped.
            string apiName = string.Format("printqueue/usm/{0}/{1}", usm_u_row_id, status);

            var results =
                await RestRequest.GetRequest<List<ZenleLin.Models.Common.PrintQueue>>(TRWEBSERIVCES, apiName);

            return results;
        }

        public static async Task<List<ZenleLin.Models.Common.PrintQueue>> GetPrintQueueForUser(Guid usm_u_row_id)
        {
            string apiName = string.Format("printqueue/usm/{0}", usm_u_row_id);

            var results = 
                await RestRequest.GetRequest<List<ZenleLin.Models.Common.PrintQueue>>(TRWEBSERIVCES, apiName);

            return results;
        }

        public static async Task UpdatePrintQueueStatus(Guid prq_u_row_id, string newStatus)
        {
            // The new status travels as a path segment of a GET request, and the returned list is
            // not used.
            string apiName = string.Format("printqueue/status/{0}/{1}", prq_u_row_id, newStatus);

            var results =
                await RestRequest.GetRequest<List<ZenleLin.Models.Common.PrintQueue>>(TRWEBSERIVCES, apiName);
        }

        public static Task<bool> DownloadDocument(string url, string localPath)
        {
            var tcs = new TaskCompletionSource<bool>();
            Task.Run(() => {
                tcs.SetResult(true);
            });

            return tcs.Task;
        }
    }
}
