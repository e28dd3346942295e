using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZenleLin.Core;
using ZenleLin.Core.Database;
using ZenleLin.Core.Models.Common;
using ZenleLin.Core.Utils;
using ZenleLin.Models.Sync;

namespace ZenleLin.Repository.Modules
{
    /// <summary>
    /// The sync's bookkeeping: its SyncHistory row and what it needs to know about the server.
    /// </summary>
    public partial class SystemServices
    {
        #region Fields

        /// <summary>Names of the sync tasks running now (picture uploads).</summary>
        public static readonly List<string> CurrentTasks = new List<string>();

        private static int _postSyncCounter;

        /// <summary>1 while a sync runs (from its start until it is counted as ended).</summary>
        private static int _syncRunning;

        #endregion

        #region Sync history

        /// <summary>
        /// Starts a sync: adds its SyncHistory row (Failed, with a client error stamp, until it ends well)
        /// and selects it with the last successful sync before it; no row (no Item) while another sync runs.
        /// </summary>
        public async Task<SelectFirstByQueryResult<SyncHistory>> AddInitialSyncHistory()
        {
            if (Interlocked.Exchange(ref _syncRunning, 1) == 1)
            {
                return new SelectFirstByQueryResult<SyncHistory>();
            }
            var now = DateTime.Now;
            var prior = await GetLastSuccessfulSyncAsync();
            var sync = new SyncHistory
            {
                snc_d_start = now,
                snc_d_end = now,
                snc_dt_server_time = now,
                snc_dt_client_error_stamp = now,
                snc_c_status = "Failed"
            };
            await Db.Connection.InsertAsync(sync);

            return new SelectFirstByQueryResult<SyncHistory> { Item = sync, Prior = prior };
        }

        /// <summary>
        /// Sets one column of a SyncHistory row, or adds the value to it when increment is set.
        /// </summary>
        public void UpdateSyncHistory(int snc_i_row_id, string column, object value, bool increment = false)
        {
            var sql = increment
                ? "update SyncHistory set \"{0}\" = ifnull(\"{0}\", 0) + ? where snc_i_row_id = ?"
                : "update SyncHistory set \"{0}\" = ? where snc_i_row_id = ?";

            Db.Connection.Execute(string.Format(sql, column.Replace("\"", "\"\"")), value, snc_i_row_id);
        }

        /// <summary>
        /// Ends a sync: its end time, rows and status, and a detail line with the notes and its duration.
        /// </summary>
        public async Task FinalizeSyncHistoryDetail(int snc_i_row_id, int rows, string notes, string status)
        {
            var sync = await Db.Connection.FindAsync<SyncHistory>(snc_i_row_id);
            if (sync == null)
            {
                return;
            }

            sync.snc_d_end = DateTime.Now;
            sync.snc_i_rows = rows;
            sync.snc_c_status = status;
            await Db.Connection.UpdateAsync(sync);
            await AddSyncHistoryDetail(snc_i_row_id, status, notes, (float)(sync.snc_d_end - sync.snc_d_start).TotalSeconds);
        }

        /// <summary>
        /// Notes in the sync's details the window of server data the sync asks for.
        /// </summary>
        public async Task SetDataTransmissionDateStampsProcessed(int snc_i_row_id, DateTime fromServerTimeUTC, DateTime toTimeUTC)
        {
            await AddSyncHistoryDetail(snc_i_row_id, "Data transmissions", string.Format("{0} to {1}", fromServerTimeUTC.ToDBFormat(), toTimeUTC.ToDBFormat()), 0);
        }

        /// <summary>
        /// Counts the syncs that ended since the app started; returns the count.
        /// </summary>
        public int IncrementPostSyncCounter(SyncHistory sync)
        {
            var count = Interlocked.Increment(ref _postSyncCounter);
            Interlocked.Exchange(ref _syncRunning, 0);
            Logger.Instance.LogDiagnostics("Sync {0} ended; {1} since the app started", sync.snc_i_row_id, count);
            return count;
        }

        #endregion

        #region Server

        /// <summary>
        /// The cell server the sync talks to: the server the device was activated on (null before activation).
        /// </summary>
        public Task<CellServer> GetCellServer()
        {
            var uri = AppContext.Current.BaseWebURI;

            return Task.FromResult(uri == null ? null : new CellServer { cse_c_name = (uri.Authority + uri.AbsolutePath).TrimEnd('/') });
        }

        /// <summary>
        /// The server's time (UTC) the local data is stamped with: that of the last successful sync (null before it).
        /// </summary>
        public async Task<ServerTime> GetServerTime()
        {
            var last = await GetLastSuccessfulSyncAsync();

            return last == null ? null : new ServerTime { sid_dt_installed_date_stamp = last.snc_dt_server_time };
        }

        /// <summary>
        /// The server data sequence the local data versions count in: the customer's (null before activation).
        /// </summary>
        public DataServerSequence GetDataServerSequence()
        {
            var customerId = AppContext.Current.CustomerId;

            return string.IsNullOrEmpty(customerId) ? null : new DataServerSequence { svr_c_sequence_name = customerId };
        }

        public class CellServer
        {
            public string cse_c_name { get; set; }
        }

        public class ServerTime
        {
            public DateTime sid_dt_installed_date_stamp { get; set; }
        }

        public class DataServerSequence
        {
            public string svr_c_sequence_name { get; set; }
        }

        #endregion
    }
}
