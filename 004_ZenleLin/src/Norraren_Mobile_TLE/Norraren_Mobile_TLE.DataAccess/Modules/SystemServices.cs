/*
 * Reads and writes the local database tables for sync history, audit trails, translation labels
 * and the system activity log, and queues activity log records in the outbox. Most methods use the
 * shared Db.Connection. The save methods take an optional connection and fall back to
 * Db.Connection when none is given. New activity log records take their user, site and device
 * fields from AppContext.Current, so that context and its User must be set before any logging
 * call. AddActivityLogEntry saves a record and then queues it, while the exception and data-error
 * methods only queue. AddAppCrashException writes its outbox row directly with one synchronous SQL
 * insert.
 */
using ZenleLin.Core;
using ZenleLin.Core.AppServices;
using static ZenleLin.Core.AppServices.Services;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Core.Models;
using ZenleLin.Models.Common;
using ZenleLin.Models.Sync;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace ZenleLin.Repository.Modules
{
    public partial class SystemServices : ISystemDataServices
    {
        #region GetSyncHistoryAsync

        /// <summary>
        /// Get the sync history used on the Sync History screen
        /// Datasource: INTERNAL
        /// </summary>
        /// <returns></returns>
        public async Task<ObservableCollection<ZenleLin.Models.Sync.SyncHistory>> GetSyncHistoryAsync()
        {
            ObservableCollection<ZenleLin.Models.Sync.SyncHistory> retval;

            // The query result is passed through an identity projection and copied into an
            // ObservableCollection, newest sync start first.
            retval = (
                from r in await Db.Connection.QueryAsync<ZenleLin.Models.Sync.SyncHistory>(
                    @"select * from SyncHistory order by snc_d_start desc"
                    )
                select r).ToObservableCollection();

            return retval;
        }

        #endregion

        #region GetTranslationObjects

        /// <summary>
        /// Get the translation objects (labels) for all pages
        /// Datasource: LOCAL
        /// </summary>
        /// <returns></returns>
        public  async Task<ObservableCollection<ZenleLin.Models.Common.TranslationObjects>> GetTranslationObjects()
        {
            ObservableCollection<ZenleLin.Models.Common.TranslationObjects> retval;

            // There is no where clause and no order by, so the rows come back in whatever order
            // the database returns them.
            retval = (
                from r in await Db.Connection.QueryAsync<ZenleLin.Models.Common.TranslationObjects>(@"select * from TranslationObjects")
                select r).ToObservableCollection();

            return retval;
        }

        #endregion

        #region GetSyncHistoryDetailAsync

        /// <summary>
        /// Get the list of details (grid 2), for a Sync History
        /// Datasource: INTERNAL
        /// </summary>
        /// <param name="snc_i_row_id"></param>
        /// <returns></returns>
        public async Task<ObservableCollection<ZenleLin.Models.Sync.SyncHistoryDetail>> GetSyncHistoryDetailAsync(int snc_i_row_id)
        {
            ObservableCollection<ZenleLin.Models.Sync.SyncHistoryDetail> retval;

            // Only details whose snd_i_snc_i_row_id equals the given parent id are returned,
            // ordered by their own row id. AddSyncHistoryDetail sets this same column when it
            // creates a detail.
            retval = (
                from r in  await Db.Connection.QueryAsync<ZenleLin.Models.Sync.SyncHistoryDetail>(
                    @"select * from SyncHistoryDetail where snd_i_snc_i_row_id = ? order by snd_i_row_id",
                    snc_i_row_id)
                select r).ToObservableCollection();

            return retval;
        }
        #endregion

        #region GetAuditTrailAsync

        /// <summary>
        /// Get the Audit Trail records for Audit Trail screen
        /// Datasource: INTERNAL
        /// </summary>
        /// <returns></returns>
        public async Task<ObservableCollection<ZenleLin.Models.Common.AuditTrail>> GetAuditTrailAsync()
        {
            ObservableCollection<ZenleLin.Models.Common.AuditTrail> retval;

            // All audit trail rows are returned, newest creation date first.
            retval = (
                from r in await Db.Connection.QueryAsync<ZenleLin.Models.Common.AuditTrail>("select * from AuditTrail order by aud_d_create_date desc")
                select r).ToObservableCollection();

            return retval;
        }
        #endregion

        #region GetAuditTrailItemAsync

        /// <summary>
        /// Get an Audit Trail item (grid grid1 top record)
        /// Datasource: INTERNAL
        /// </summary>
        /// <param name="aud_i_row_id"></param>
        /// <returns></returns>
        public async Task<ZenleLin.Models.Common.AuditTrail> GetAuditTrailItemAsync(int aud_i_row_id)
        {
            ZenleLin.Models.Common.AuditTrail retval;

            // FirstOrDefault returns the default value when no row has this id, so callers must
            // handle an empty result.
            retval = (await Db.Connection.QueryAsync<ZenleLin.Models.Common.AuditTrail>("select * from AuditTrail where aud_i_row_id = ?", aud_i_row_id)).FirstOrDefault();

            return retval;
        }

        #endregion

        #region GetAuditTrailDetailAsync

        /// <summary>
        /// Get the detail records for an Audit Trail
        /// Datsource: INTERNAL
        /// </summary>
        /// <param name="aud_i_row_id"></param>
        /// <returns></returns>
        public async Task<ObservableCollection<ZenleLin.Models.Common.AuditTrailDetail>> GetAuditTrailDetailAsync(int aud_i_row_id)
        {
            ObservableCollection<ZenleLin.Models.Common.AuditTrailDetail> retval;

            // The detail rows for one audit trail are returned in ascending date stamp order.
            retval = (
                from r in  await Db.Connection.QueryAsync<ZenleLin.Models.Common.AuditTrailDetail>("select * from AuditTrailDetail where atd_i_aud_i_row_id = ? order by atd_d_date_stamp", aud_i_row_id)
                select r).ToObservableCollection();

            return retval;
        }
        #endregion

        #region SaveSAL

        /// <summary>
        /// Save a SystemActivityLog entry
        /// Datasource: LOCAL
        /// </summary>
        /// <param name="sal"></param>
        /// <returns></returns>
        public async Task<int> SaveSALAsync(ZenleLin.Models.Common.SystemActivityLog sal, IDBAsyncConnection cn = null)
        {
            int retval;

            // A caller can pass its own connection so the write runs on it; otherwise the shared
            // Db.Connection is used.
            if (cn == null)
                cn = Db.Connection;

            // An empty Guid marks an unsaved record: a new Guid is assigned and the row is
            // inserted. Any non-empty id goes to UpdateAsync, so a row whose id was assigned
            // before its first save is updated rather than inserted. The return value is whatever
            // count InsertAsync or UpdateAsync reports.
            if (sal.sal_u_row_id == System.Guid.Empty)
            {
                sal.sal_u_row_id = System.Guid.NewGuid();
                retval = await cn.InsertAsync(sal);
            }
            else
                retval = await cn.UpdateAsync(sal);


            return retval;
        }
        #endregion

        #region AddExceptionAsync

        /// <summary>
        /// Add an Exception entry to the System Activity Log and the outbox
        /// Datasource: LOCAL
        /// </summary>
        /// <param name="message"></param>
        /// <param name="details"></param>
        /// <param name="ex"></param>
        /// <returns></returns>
        public async Task AddExceptionAsync(string message, string details, Exception ex = null)
        {
            // Major and minor print as plain numbers and build is padded to two digits; for
            // example 3, 2 and 7 give "3.2.07".
            string versionName = string.Format("{0}.{1:0}.{2:00}",
                    AppInfo.GetVersion().Major,
                    AppInfo.GetVersion().Minor,
                    AppInfo.GetVersion().Build);

            // AppContext.Current.User is dereferenced here, so this throws if no user is set. The
            // details text is the version line, the device name line, the message, a blank line,
            // and then the details.
            var sal = new ZenleLin.Models.Common.SystemActivityLog
            {
                sal_u_row_id = Guid.NewGuid(),
                sal_d_create_date = DateTime.Now.ToDBFormat(),
                sal_c_create_user = AppContext.Current.User.UserName,
                sal_u_usm_u_row_id = AppContext.Current.User.usm_u_row_id,
                sal_u_sim_u_row_id = AppContext.Current.sim_u_row_id,
                sal_u_hhm_c_deviceid = AppContext.Current.DeviceId,
                sal_c_activity_type = "DIAG",
                sal_c_activity_details = string.Format("App Version: {0}\r\nDevice Name: {1}\r\n{2}\r\n\r\n{3}",
                    versionName, DeviceInfo.GetDeviceName(), message, details),
                sal_c_activity_source = "I",
            };

            // When an exception is given, its message and stack trace are appended after blank
            // lines.
            if (ex != null)
                sal.sal_c_activity_details = sal.sal_c_activity_details + "\r\n\r\n" + ex.Message + "\r\n\r\n" + ex.StackTrace;

            // No SaveSALAsync call is made here, so the record goes only through
            // Repo.Outbox.AddForInsert, with true as the third argument where AddActivityLogEntry
            // passes false.
            await Repo.Outbox.AddForInsert(0, sal, true);
        }

        #endregion
        #region AddDataErrorAsync

        /// <summary>
        /// Add an Exception entry to the System Activity Log and the outbox
        /// Datasource: LOCAL
        /// Type: HH_INVALID_DATA
        /// </summary>
        /// <param name="message"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        public async Task AddDataErrorAsync(string message, string details, Exception ex = null)
        {
            // This builds the same record as AddExceptionAsync, except that the activity type is
            // HH_INVALID_DATA.
            string versionName = string.Format("{0}.{1:0}.{2:00}",
                    AppInfo.GetVersion().Major,
                    AppInfo.GetVersion().Minor,
                    AppInfo.GetVersion().Build);

            // As in AddExceptionAsync, AppContext.Current.User must be non-null.
            var sal = new ZenleLin.Models.Common.SystemActivityLog
            {
                sal_u_row_id = Guid.NewGuid(),
                sal_d_create_date = DateTime.Now.ToDBFormat(),
                sal_c_create_user = AppContext.Current.User.UserName,
                sal_u_usm_u_row_id = AppContext.Current.User.usm_u_row_id,
                sal_u_sim_u_row_id = AppContext.Current.sim_u_row_id,
                sal_u_hhm_c_deviceid = AppContext.Current.DeviceId,
                sal_c_activity_type = "HH_INVALID_DATA",
                sal_c_activity_details = string.Format("App Version: {0}\r\nDevice Name: {1}\r\n{2}\r\n\r\n{3}",
                    versionName, DeviceInfo.GetDeviceName(), message, details),
                sal_c_activity_source = "I",
            };

            if (ex != null)
                sal.sal_c_activity_details += "\r\n\r\n" + ex.Message + "\r\n\r\n" + ex.StackTrace;

            // The record is queued in the outbox only, with the same arguments that
            // AddExceptionAsync uses.
            await Repo.Outbox.AddForInsert(0, sal, true);
        }

        #endregion

        #region AddAppCrashException
        /// <summary>
        /// Record an app crash
        /// </summary>
        /// <param name="ex"></param>
        public void AddAppCrashException(string message, Exception ex)
        {
            // This passes the shared Db.Connection and the exception to the connection overload.
            AddAppCrashException(Db.Connection, ex);
        }
        #endregion
        #region AddAppCrashException
        /// <summary>
        /// Record an app crash
        /// </summary>
        /// <param name="ex"></param>
        public void AddAppCrashException(IDBAsyncConnection cn, Exception ex)
        {
            // This overload is synchronous and never awaits. The details hold the version and the
            // exception text but no device name, and they differ in format from the other log
            // methods.
            string versionName = string.Format("{0}.{1:0}.{2:00}",
                    AppInfo.GetVersion().Major,
                    AppInfo.GetVersion().Minor,
                    AppInfo.GetVersion().Build);

            var sal = new ZenleLin.Models.Common.SystemActivityLog
            {
                sal_u_row_id = Guid.NewGuid(),
                sal_d_create_date = DateTime.Now.ToDBFormat(),
                sal_c_create_user = AppContext.Current.User.UserName,
                sal_u_usm_u_row_id = AppContext.Current.User.usm_u_row_id,
                sal_u_sim_u_row_id = AppContext.Current.sim_u_row_id,
                sal_u_hhm_c_deviceid = AppContext.Current.DeviceId,
                sal_c_activity_type = "APPCRASH",
                sal_c_activity_details = "App Version: " + versionName + "\r\n" + ex.Message + "\r\n\r\n" + ex.StackTrace,
                sal_c_activity_source = "I",
            };

            // Every column is fixed except two placeholders, the date stamp and the payload. The
            // transaction id is the all-zero Guid, the counts are 0, the description is
            // 'SystemActivityLog', the entity code is 'sal', the status is 'New' and the action is
            // 'insert'. No row is written to SystemActivityLog itself.
            string cmd = @"insert into Outbox(out_u_transaction_id,out_i_transaction_record_count, out_i_aud_i_row_id, out_c_description, out_c_service_name,  out_c_entity_tla, out_i_retry_count, out_d_date_stamp,  out_c_status, out_c_action, out_c_notes, out_c_payload)
                                     values('00000000-0000-0000-0000-000000000000', 0, 0,
                                            'SystemActivityLog','',
                                            'sal',0,?,
                                            'New', 'insert','Queued For Upload',
                                            ?)";

            // The arguments bind to the two placeholders in order: the current time in database
            // format, then the record serialized to JSON by Newtonsoft.
            cn.Execute(cmd, DateTime.Now.ToDBFormat(), JsonConvert.SerializeObject(sal));
        }
        #endregion

        #region AddLocalAuditTrailDetail
        /// <summary>
        /// Insert an AuditTrailDetail entry
        /// Datasource: INTERNAL
        /// </summary>
        /// <param name="atd"></param>
        /// <param name="cn"></param>
        /// <returns></returns>
        public async Task<int> SaveLocalAuditTrailDetailAsync(ZenleLin.Models.Common.AuditTrailDetail atd, IDBAsyncConnection cn = null)
        {
            int retval;

            // The passed connection is used if there is one; otherwise the shared connection is
            // used.
            if (cn == null)
                cn = Db.Connection;

            // This always inserts; there is no update path here, unlike SaveLocalAuditTrailAsync.
            retval = await cn.InsertAsync(atd);

            return retval;
        }
        #endregion

        #region AddLocalAuditTrail
        /// <summary>
        /// Add or update an AuditTrail entry
        /// Datasource: INTERNAL
        /// </summary>
        /// <param name="aud"></param>
        /// <param name="cn"></param>
        /// <returns></returns>
        public async Task<int> SaveLocalAuditTrailAsync(ZenleLin.Models.Common.AuditTrail aud, IDBAsyncConnection cn = null)
        {
            int retval;

            if (cn == null)
                cn = Db.Connection;

            // A row id of 0 is treated as a new row and inserted; any other value updates the
            // existing row.
            if (aud.aud_i_row_id == 0)
                retval = await cn.InsertAsync(aud);
            else
                retval = await cn.UpdateAsync(aud);

            return retval;
        }
        #endregion

        #region GetSALListAsync
        /// <summary>
        /// Get the list of system log (MLB) SystemActivityLog entries
        /// Datasource: LOCAL
        /// </summary>
        /// <returns></returns>
        public async Task<List<ZenleLin.Models.Common.SystemActivityLog>> GetSALListAsync()
        {
            List<ZenleLin.Models.Common.SystemActivityLog> retval;

            // Only 'MLB' rows are returned, the code that ResolveActivityType gives
            // SALTypes.SystemLog. The match ignores case and rows come oldest first, as a List
            // rather than an ObservableCollection.
            retval = await Db.Connection.QueryAsync<ZenleLin.Models.Common.SystemActivityLog>(@"select * from SystemActivityLog where sal_c_activity_type = 'MLB' collate nocase order by sal_d_create_date");

            return retval;
        }
        #endregion

        #region AddActivityLogEntry
        /// <summary>
        /// Add a diagnostic entry
        /// </summary>
        /// <param name="activityType"></param>
        /// <param name="sal_c_activity_details"></param>
        /// <returns></returns>
        public async Task<ZenleLin.Models.Common.SystemActivityLog> AddActivityLogEntry(SystemServices.SALTypes activityType, string sal_c_activity_details)
        {
            // sal_u_row_id is left unset, so it is Guid.Empty when SaveSALAsync runs.
            var sal = new ZenleLin.Models.Common.SystemActivityLog
            {
                sal_d_create_date = DateTime.Now.ToDBFormat(),
                sal_c_create_user = AppContext.Current.User.UserName,
                sal_u_usm_u_row_id = AppContext.Current.User.usm_u_row_id,
                sal_u_sim_u_row_id = AppContext.Current.sim_u_row_id,
                sal_u_hhm_c_deviceid = AppContext.Current.DeviceId,
                sal_c_activity_type = ResolveActivityType(activityType),
                sal_c_activity_details = sal_c_activity_details,
                sal_c_activity_source = "I"
            };

            // SaveSALAsync sees the empty id, assigns a new Guid and inserts. Because this happens
            // before the outbox call, the queued record carries that generated id.
            await Repo.System.SaveSALAsync(sal);
            // The record is then queued with false as the third argument, unlike the true used by
            // the exception and data-error methods.
            await Repo.Outbox.AddForInsert(0, sal, false);
            // The returned record has the id assigned during the save.
            return sal;
        }
        #endregion

        #region ResolveActivityType
        /// <summary>
        /// This maps a SALTypes value to the short code stored in sal_c_activity_type.
        /// </summary>
        private string ResolveActivityType(SALTypes activityType)
        {
            string retval;

            // For example, PageView gives "PV" and SystemLog gives "MLB". AppNav, RoundAssetAdded,
            // General, WorkOrderTimedComplete and any undefined value fall through to "?".
            switch (activityType)
            {
                case SALTypes.Exception:
                    retval = "DIAG";
                    break;

                case SALTypes.RoundBegin:
                    retval = "RB";
                    break;

                case SALTypes.SyncBegin:
                    retval = "SB";
                    break;

                case SALTypes.WorkOrderBegin:
                    retval = "WB";
                    break;

                case SALTypes.WorkOrderFinish:
                    retval = "WF";
                    break;

                case SALTypes.PageView:
                    retval = "PV";
                    break;

                case SALTypes.SystemLog:
                    retval = "MLB";
                    break;

                default:
                    retval = "?";
                    break;
            }

            return retval;
        }
        #endregion
        #region AddPageView
        /// <summary>
        /// Log a page view
        /// </summary>
        /// <param name="viewModelName"></param>
        public async void AddPageView(string viewModelName)
        {
            // The method is async void, so callers cannot await it, and the empty catch discards
            // every failure, including a null viewModelName. The SiteSelected state also passes
            // the check below.
            try
            {
                // Only insert into SAL if app state is normal or appnav
                // Don't send up splash screen hits
                if (viewModelName.Contains("SplashViewModel") ||
                    (AppContext.Current.State != AppContext.AppStates.Normal &&
                     AppContext.Current.State != AppContext.AppStates.SiteSelected &&
                     AppContext.Current.State != AppContext.AppStates.AppNav))
                {
                    // do nothing
                }
                else
                {
                    // The logged details text is the view model name itself.
                    var sal = await AddActivityLogEntry(SystemServices.SALTypes.PageView, viewModelName);
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region SaveSyncHistory
        /// <summary>
        /// Save a SyncHistory entry
        /// </summary>
        /// <param name="syncHistory"></param>
        /// <returns></returns>
        public async Task SaveSyncHistory(ZenleLin.Models.Sync.SyncHistory syncHistory)
        {
            // A row id of 0 means the entry is inserted; any other value updates it.
            if (syncHistory.snc_i_row_id == 0)
                await Db.Connection.InsertAsync(syncHistory);
            else
                await Db.Connection.UpdateAsync(syncHistory);
        }
        #endregion
        #region AddSyncHistoryDetail
        /// <summary>
        /// Add a syncHistoryDetail
        /// </summary>
        /// <param name="snc_i_row_id"></param>
        /// <param name="description"></param>
        /// <param name="notes"></param>
        /// <param name="durationSeconds"></param>
        /// <returns></returns>
        public async Task AddSyncHistoryDetail(int snc_i_row_id, string description, string notes, float durationSeconds)
        {
            // The detail is linked to its parent through snd_i_snc_i_row_id, the column that
            // GetSyncHistoryDetailAsync filters on.
            var syncHistoryDetail = new ZenleLin.Models.Sync.SyncHistoryDetail
            {
                snd_i_snc_i_row_id = snc_i_row_id,
                snd_c_description = description,
                snd_c_notes = notes,
                snd_f_duration_seconds = durationSeconds
            };

            // It is always inserted on the shared connection.
            await Db.Connection.InsertAsync(syncHistoryDetail);
        }
        #endregion
        #region ClearSyncHistory
        /// <summary>
        /// This empties both sync history tables.
        /// </summary>
        public async Task ClearSyncHistory()
        {
            // The two deletes run as separate statements with no transaction around them. If the
            // second one fails, the parent rows are already gone.
            await Db.Connection.ExecuteAsync("delete from SyncHistory");
            await Db.Connection.ExecuteAsync("delete from SyncHistoryDetail");
        }
        #endregion

        #region GetLastSuccessfulSyncAsync
        /// <summary>
        /// Gets the last successful sync entry
        /// </summary>
        /// <returns></returns>
        public async Task<ZenleLin.Models.Sync.SyncHistory> GetLastSuccessfulSyncAsync()
        {
            ZenleLin.Models.Sync.SyncHistory retval;

            // The status match ignores case, the row with the latest end time wins, and limit 1
            // returns at most one row.
            var results = await Db.Connection.QueryAsync<ZenleLin.Models.Sync.SyncHistory>("select * from SyncHistory where snc_c_status = 'Success' collate nocase order by snc_d_end desc limit 1");
            // The result is the default value when no successful sync exists.
            retval = results.FirstOrDefault();

            return retval;
        }
        #endregion
        #region GetMostRecentSyncAsync
        /// <summary>
        /// Gets the most recent sync entry
        /// </summary>
        /// <returns></returns>
        public async Task<ZenleLin.Models.Sync.SyncHistory> GetMostRecentSyncAsync()
        {
            ZenleLin.Models.Sync.SyncHistory retval;

            // Any status qualifies here. Ordering is by end time, whereas GetSyncHistoryAsync
            // orders by start time.
            var results = await Db.Connection.QueryAsync<ZenleLin.Models.Sync.SyncHistory>("select * from SyncHistory order by snc_d_end desc limit 1");
            // The result is the default value when the table is empty.
            retval = results.FirstOrDefault();

            return retval;
        }
        #endregion

        #region SALTypes
        /// <summary>
        /// The values are set explicitly from 0 to 10. Only seven of them have codes in
        /// ResolveActivityType; the rest resolve to "?".
        /// </summary>
        public enum SALTypes
        {
            Exception = 0,
            SyncBegin = 1,
            RoundBegin = 2,
            WorkOrderBegin = 3,
            WorkOrderFinish = 4,
            PageView = 5,
            SystemLog = 6,
            AppNav = 7,
            RoundAssetAdded = 8,
            General = 9,
            WorkOrderTimedComplete = 10,
        }
        #endregion
    }
}
