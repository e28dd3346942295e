/*
 * Runs a two-way data sync between the device and the server over HTTP. Init subscribes the
 * singleton to sync status messages, and a SyncingDatabase status starts SyncNowAsync.
 * SyncNowAsync opens a sync-history row, marks the transmission window for the requested action,
 * runs Sync and publishes a Complete or Error status. Sync makes sure a local database file exists
 * and sends legacy images. It then posts one binary request holding header fields, an auth token,
 * EIS records, the last server time, the data version and outbox requests. From the binary reply
 * it applies the data tables to SQLite under a shared mutex, then reads the upload results, drains
 * the picture outbox and records timings in sync history.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Net.Http;
using System.IO;
using ZenleLin.Core.Models;
using ZenleLin.Core;
using System.Net.Http.Headers;
using ZenleLin.Sync.Utils;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using ZenleLin.Core.Models.Common;
using ZenleLin.Models.Sync;
using ZenleLin.Models.Inventory;
using System.Threading.Tasks;
using ZenleLin.Core.Utils;
using Common = ZenleLin.Models.Common;
using ZenleLin.Sync.Models;
using ZenleLin.Sync.Services;
using AppServices = ZenleLin.Core.AppServices;
using DeviceServices = ZenleLin.Core.DeviceServices;

namespace ZenleLin.Sync.Services
{
    public partial class Sync20
    {
        /// <summary>
        /// First path segment of the service used by UploadImage, combined there as
        /// "{0}/DownloadDataService/".
        /// </summary>
        const string TRWEBSERIVCES = "trwebservices";

        /// <summary>
        /// Private so the only way to get an object is the Instance property; a new object starts
        /// in the Unknown state.
        /// </summary>
        private Sync20()
        {
            State = States.Unknown;
        }

        /// <summary>
        /// Lazily creates the single Sync20 on first read and returns that same object on every
        /// later read.
        /// </summary>
        public static Sync20 Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new Sync20();

                return _instance;
            }
        }

        /// <summary>
        /// Calling Init needs an instance, which only Instance can create, so _instance is already
        /// set here. MvxReference.Strong makes the messenger hold the handler strongly, so the
        /// singleton does not need another reference to keep receiving messages.
        /// </summary>
        public void Init()
        {
            var msg = Mvx.Resolve<IMvxMessenger>();

            msg.Subscribe<SyncStatusMessage>(_instance.SyncStatusMessageHandler, MvxReference.Strong, "SYNC20");
            
        }
        
        /// <summary>
        /// Lets the synchronous message handler start the async sync without waiting for it; the
        /// bool returned by SyncNowAsync is dropped.
        /// </summary>
        private async void SyncNow()
        {
            await SyncNowAsync();
        }

        /// <summary>
        /// Only SyncingDatabase starts a sync. The Complete and Error statuses that SyncNowAsync
        /// publishes match no case, so publishing them does not start another sync.
        /// </summary>
        public void SyncStatusMessageHandler(SyncStatusMessage msg)
        {
            switch (msg.Status)
            {
                case SyncStatusMessage.StatusTypes.SyncingDatabase:
                    SyncNow();
                    break;
            }
        }

        #region REST Communication Methods

        /// <summary>
        /// Adds identity, app, device and auth_token headers to the client's default headers. Add
        /// appends values, so calling this twice on the same client gives each header two values.
        /// </summary>
        private void AddHeaders(HttpClient client, string action)
        {
            string uid = AppContext.Current.User.usm_u_row_id.ToDBFormat();
            string row_id = AppContext.Current.sim_u_row_id.ToDBFormat();
            // A UTC time in database format; it is sent as a header and also forms the end of the
            // auth token, so each token is tied to this stamp.
            string device_date_stamp = ZenleLin.Core.ExtensionMethods.ToDBFormat(DateTime.Now.ToUniversalTime());
            
            client.DefaultRequestHeaders.Add("usm_u_row_id", uid);
            client.DefaultRequestHeaders.Add("hhm_u_activationid",  AppContext.Current.ActivationGuid.ToDBFormat());
            client.DefaultRequestHeaders.Add("hhm_c_deviceid", AppContext.Current.DeviceId.ToDBFormat());

			client.DefaultRequestHeaders.Add("sim_u_row_id", row_id);
            client.DefaultRequestHeaders.Add("device_date_stamp", device_date_stamp);
            client.DefaultRequestHeaders.Add("action", action);
            client.DefaultRequestHeaders.Add("customer_id", AppContext.Current.CustomerId);

            client.DefaultRequestHeaders.Add("app_build", AppServices.Services.AppInfo.GetBuildNumber());
            client.DefaultRequestHeaders.Add("app_version", AppServices.Services.AppInfo.GetVersion().ToString(3));
            
            client.DefaultRequestHeaders.Add("hhm_c_serialnumber",  DeviceServices.Services.DeviceInfo.GetDeviceUniqueID());
			client.DefaultRequestHeaders.Add("hhm_c_description", DeviceServices.Services.DeviceInfo.GetDeviceName());            
            client.DefaultRequestHeaders.Add("hhs_c_ip_address", DeviceServices.Services.DeviceInfo.GetIPAddress());

            client.DefaultRequestHeaders.Add("device_oem", DeviceServices.Services.DeviceInfo.GetDeviceOEM());
            client.DefaultRequestHeaders.Add("device_os", DeviceServices.Services.DeviceInfo.GetDeviceOS());
            client.DefaultRequestHeaders.Add("hhm_c_cultureinfo_id", DeviceServices.Services.DeviceInfo.GetDefaultLanguageCode());
            client.DefaultRequestHeaders.Add("device_os_version", DeviceServices.Services.DeviceInfo.GetDeviceVersion());
            client.DefaultRequestHeaders.Add("cConnectionType", DeviceServices.Services.DeviceInfo.GetConnectionType());

            // The token is Base64(MD5(uid + action + Base64(MD5(password)) + device_date_stamp)).
            // Sync builds the same token in the same order for the request body, so any change
            // must be made in both places.
            byte[] unhashedPWBytes = System.Text.Encoding.UTF8.GetBytes(AppContext.Current.User.Password);

            string hashedPW = System.Convert.ToBase64String(new MD5().Hash(unhashedPWBytes));
            string unhashedToken = uid  + action + hashedPW + device_date_stamp;

            byte[] unhashedBytes = System.Text.Encoding.UTF8.GetBytes(unhashedToken);

            string hashedBase64 = System.Convert.ToBase64String(new MD5().Hash(unhashedBytes));
            client.DefaultRequestHeaders.Add("auth_token", hashedBase64);
        }

        #endregion

        /// <summary>
        /// Process the server's responses to uploaded records
        /// </summary>
        /// <param name="thisSync"></param>
        /// <param name="reader"></param>
        private async Task ProcessUploadResults(SyncHistory thisSync, BinaryReader reader)
        {
            // Captured before reading, so the detail written at the end records how long the loop
            // took.
            var ServiceEndTime = DateTime.Now;
            // The reader must sit just after the data tables: an Int32 count comes first, then
            // that many HandheldResponse records. A count of zero skips the loop but still writes
            // a "Processed 0 records" detail.
            int rows = reader.ReadInt32();

            
            Logger.Instance.LogDiagnostics("Processing {0} results from server", rows);
            for (int i = 0; i < rows; i++)
            {
                var response = HandheldResponse.Deserialize(reader);
                // Every response goes to the outbox service, whatever its status.
                await OutboxService.Instance.ProcessHandheldResponse(response);

                // A successful transactiontempheader response also removes the local inventory
                // item whose key the server echoed back.
                if (response.status == HandheldResponse.StatusTypes.Success && response.table_name == "transactiontempheader")
                {
                    await Repo.Inventory.DeleteLocalInventoryItem(response.key);
                }

                Logger.Instance.LogDiagnostics("RESPONSE: {0} - Status: {1}", response.table_name, response.status);
            }

            await Repo.System.AddSyncHistoryDetail(thisSync.snc_i_row_id, "Finalize uploads", string.Format("Processed {0} records", rows), (float)(DateTime.Now - ServiceEndTime).TotalSeconds);
        }

        /// <summary>
        /// Exposes the same mutex that ProcessNewSyncData holds, so other code can keep its
        /// database writes from overlapping with applying sync data.
        /// </summary>
        public Mutex UpdateDBMutex
        {
            get
            {
                return _updateDBMutex;
            }
        } 

        /// <summary>
        /// Update the Database
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="cn"></param>
        private SyncResults ProcessNewSyncData(BinaryReader reader, SQLite.Net.SQLiteConnection cn)
        {
            // The Deserializer reads the reply's data tables from the reader into the given
            // connection while the mutex is held. It leaves the reader positioned at the upload
            // results, and it supplies the row count, data version and server stamp returned here.
            UpdateDBMutex.WaitOne();
            var deserializer = new Deserializer();
            deserializer.Deserialize(cn, reader);
            UpdateDBMutex.ReleaseMutex();

            return new SyncResults { Rows = deserializer.RowCount, DataVersion = deserializer.DataVersion, ServerTimeStamp = deserializer.ServerDateStamp };
        }

        /// <summary>
        /// Writes one TransactionTempHeader record for each outbox item whose service is
        /// "eistransactions". Items from other services, and ids whose header does not load as a
        /// TransactionTempHeader, add nothing. The caller writes the end marker afterwards.
        /// </summary>
        private async Task UploadEISTransactions(IEnumerable<Outbox> eisItems, BinaryWriter outputWriter)
        {
            foreach (var item in eisItems)
            {
                var itemID = Serializer.ParseOutbox(item);
                
                if (item.out_c_service_name == "eistransactions")
                {
                    var tth = await Repo.Inventory.GetTransactionHeaderForBatchUpload(itemID) as TransactionTempHeader;
                    if (tth != null)
                        tth.WriteRecord(outputWriter);
                }
            }
        }

        public bool SuspendTranslationRefresh
        {
            get
            {
                return _suspendTranslationRefresh;
            }
            set
            {
                _suspendTranslationRefresh = value;

            }
        }

        #region Upload Image

        /// <summary>
        /// Uploads one picture outbox item: its fields go in the query string and the image bytes
        /// in the body. It returns true when no cell server is configured, and false when the
        /// client cannot be built, the server answers with a non-success status, or an exception is
        /// thrown. The outbox row is deleted on success or on a 413 reply.
        /// </summary>
        public static async Task<bool> UploadImage(SyncHistory thisSync, Outbox pictureItem)
        {
            var startTimeStamp = DateTime.Now;
            var taskName = Common.EnumTask.GetItem(Common.EnumTask.PictureUploads);
            // Registers the picture-upload task name in CurrentTasks; the client-failure branch
            // removes it again.
            ZenleLin.Repository.Modules.SystemServices.CurrentTasks.Add(taskName);

            string srvc = string.Empty;

            srvc = string.Format("{0}/DownloadDataService/", TRWEBSERIVCES);

            var server = await Repo.System.GetCellServer();
            if (server == null)
                return true;

            string host = string.Format("http://{0}", server.cse_c_name);
            HttpClient client;
            try
            {
                client = Services.Rest.Instance.GetClient(host, srvc);
            }
            catch
            {
                ZenleLin.Repository.Modules.SystemServices.CurrentTasks.Remove(taskName);
                await Repo.System.AddSyncHistoryDetail(thisSync.snc_i_row_id, taskName, "Client ABORT", 0);
                return false;
            }

            await Repo.System.AddSyncHistoryDetail(thisSync.snc_i_row_id, taskName, string.Format("Uploading {0}", pictureItem.out_i_row_id), 0);

            // These property names are passed to GetSerializableProperties with the item, so they
            // stay out of the query string sent to picture.ashx.
            string[] propertiesToIgnore = new[] {
                "out_c_service_name",
                "obi_dt_insert_date",
                "obi_c_object_name",
                "obi_i_internal_id",
                "obi_dt_retry_send",
                "out_i_retry_count",
                "out_u_task_guid",
                "out_i_sync_order",
                "obi_dt_last_send",
                "obi_i_object_uri_port",
                "obi_i_object_size",
                "obi_c_object_uuid",
                "obi_i_send_fail_count",
                "obi_c_log_msg",
                "obi_c_user_data_1",
                "obi_c_user_data_2",
                "obi_c_user_data_3",
                "hhm_b_is_deleted",
                "hhm_c_deviceid",
				"id",
				"header"
            };

            PropertyInfo[] properties = GetSerializableProperties(propertiesToIgnore, pictureItem);
            string[] queryStrings = new string [properties.Length];
			for (int i = 0; i < properties.Length; i++)
			{
                var prop = properties[i];
                object val = prop.GetValue(pictureItem, null);
				// Dates are turned into the database text format so the query value does not
				// depend on the device culture.
				if (val is DateTime)
				{
					DateTime dtPropVal = (DateTime)val;

					val = ZenleLin.Core.ExtensionMethods.ToDBFormat(dtPropVal);
				}
                // Both name and value are escaped; for example a property out_c_payload holding "a
                // b.jpg" becomes "out_c_payload=a%20b.jpg", and a null value gives
                // "out_c_payload=".
                queryStrings[i] = string.Format("{0}={1}", Uri.EscapeDataString(prop.Name), val != null ? Uri.EscapeDataString(val.ToString()) : "");
			}

            string uri = string.Format("picture.ashx?{0}", string.Join("&", queryStrings));

            HttpResponseMessage response;

			var preq = Mvx.Resolve<IMvxImageHelper<string>>();
			// The item's payload is put into LocalImagePathFormatter to find the image file, which
			// is copied fully into memory before sending.
			Stream imageStream = await preq.GetImageStreamAsync(string.Format(Repo.ImageRepo.LocalImagePathFormatter, pictureItem.out_c_payload));

			MemoryStream ms = new MemoryStream();
			imageStream.CopyTo(ms);

			byte[] bytes = ms.ToArray();

            System.Net.Http.ByteArrayContent content = new System.Net.Http.ByteArrayContent(bytes, 0, bytes.Length);

      try {
				response = await Services.Rest.Instance.SubmitImage(host, srvc, uri, bytes);
        // A 413 reply means the server will never accept this file, so the item is removed from
        // the outbox instead of being left for another try.
        if (response.StatusCode == System.Net.HttpStatusCode.RequestEntityTooLarge)
        {
					// toss the too large file...
          await Repo.Outbox.DeleteItem(pictureItem.out_i_row_id);
				}

				// Recorded for every reply that arrives, successful or not; an exception skips it.
				await Repo.System.AddSyncHistoryDetail(thisSync.snc_i_row_id, "Picture Uploads", string.Format("Started {0}", ZenleLin.Core.ExtensionMethods.ToDBFormat(startTimeStamp)), 0);

				if (response.IsSuccessStatusCode)
				{
					await Repo.Outbox.DeleteItem(pictureItem.out_i_row_id);
					return true;
				}
				else
				{
					return false;
				}
			}  catch (Exception) {
        return false;
      }
		}

        #endregion

        #region Sync Methods

		private static Sync20 _instance = null;

        /// <summary>
        /// Asks the outbox for its next image and uploads it until the repository returns null; the
        /// result of each upload is not checked here.
        /// </summary>
        private async Task UploadImageCache(SyncHistory thisSync)
        {
            Outbox pictureItem;

            while (null != (pictureItem = await Repo.Outbox.GetNextImageToUploadAsync())){
                await UploadImage(thisSync, pictureItem);
			}
        }

        /// <summary>
        /// Runs one full request and reply exchange. It returns null when there is no server, the
        /// client fails, the reply version is wrong, a header is returned or the status is not
        /// handled, and SyncNowAsync reports all of these as Error. A failed database download
        /// returns an empty SyncResults, and a previous-error abort returns Rows = 0.
        /// </summary>
        private async Task<SyncResults> Sync(SyncHistory thisSync, SyncHistory previousSync, string srvc, string action)
        {

            // The file name is built from environment, customer id and user name, so each
            // combination gets its own local database.
            var dbFilename = String.Format(Core.Constants.DATABASE_FILENAME, AppContext.Current.Environment, AppContext.Current.CustomerId, AppContext.Current.User.UserName);
           
            var server = await Repo.System.GetCellServer();
            if (server == null)
                return null;

            var host = string.Format("http://{0}", server.cse_c_name);
            HttpClient client;
            try
            {
                client = Services.Rest.Instance.GetClient(host, srvc);
            }
            catch
            {
                await Repo.System.AddSyncHistoryDetail(thisSync.snc_i_row_id, NotificationType.FAIL_ON_SYNC, "Client ABORT", 0);
                return null;
            }

            
            // With no previous sync (first or full sync) dataserver stays 0, which forces a
            // download.
            int dataserver = 0;
            if (previousSync != null)
                dataserver = previousSync.snc_i_dataserver_version;

            bool downloaded;
            // For example, a previous version of 5 with a local version of 4.0 downloads the file,
            // while a local version of 5.0 uses the existing file.
            if (dataserver == 0 || (AppContext.Current.LocalDataVersion < (double)dataserver))
            {
                downloaded = await DATABASE.DownloadFile(dbFilename);
                if (downloaded == false)
                {
                    return new SyncResults();
                }
            }
            var dbConn = DATABASE.GetConnection(dbFilename);


            IEnumerable<Outbox> eisItems;

			eisItems = await Repo.Outbox.GetOutboxForServiceAsync(item => item.out_c_service_name == "eistransactions");
          

            // Aborts when EIS transactions are waiting, the previous sync has a service error
            // stamp and that sync stored no header. Rows = 0 is not null, so SyncNowAsync still
            // publishes Complete.
            if (eisItems.Count() != 0 && previousSync != null && !string.IsNullOrEmpty(previousSync.snc_dt_service_error_stamp.ToDBValue() as string) && StringHelper.IsBlank(previousSync.header))
            {
                Repo.System.AddSyncHistoryDetail(thisSync.snc_i_row_id, NotificationType.FAIL_ON_SYNC, "Prev Error", 0);
                await Repo.System.FinalizeSyncHistoryDetail(thisSync.snc_i_row_id, 0, "Prev Error", "abort");
                return new SyncResults() { Rows = 0 };
            }

            await Repo.System.AddSyncHistoryDetail(thisSync.snc_i_row_id, NotificationType.FAIL_ON_SYNC, "Started", 0);


            #region Legacy Image Uploads
            // Legacy "image" outbox items are read from ~/Images/ and sent one by one; each
            // success deletes its outbox row.
            var imageData = await Repo.Outbox.GetOutboxForServiceAsync("image");
            foreach (var image in imageData)
            {
                string path = string.Format("~/Images/{0}", image.out_c_payload);

                HttpResponseMessage ireply;

                var preq = Mvx.Resolve<IMvxImageHelper<string>>();
                Stream sr = await preq.GetImageStreamAsync(path);
                MemoryStream ms = new MemoryStream();
                sr.CopyTo(ms);

                byte[] bytes = ms.ToArray();

                System.Net.Http.ByteArrayContent content = new System.Net.Http.ByteArrayContent(bytes, 0, bytes.Length);

                long imageServerErrorStamp;

                // The previous error stamp is read as ticks. If the error is under ten minutes old
                // the loop stops and the rest wait for a later sync; for example, an error at
                // 12:00 UTC with the clock at 12:05 is later than 11:55, so it breaks.
                if (Int64.TryParse(previousSync != null ? previousSync.snc_dt_service_error_stamp.ToDBValue() as string : string.Empty, out imageServerErrorStamp))
                {
                    var errorTime = new DateTime(imageServerErrorStamp);
                    if (errorTime > DateTime.UtcNow.AddMinutes(-10))
                        break;

                    ireply = await Services.Rest.Instance.SyncLegacyImage(host, srvc, "image", content);

                }
                else
                {
                    // With no readable stamp, the previous sync row gets its service time and a
                    // log count of 1 before the image is sent by SubmitImage.
                    if (previousSync != null)
                    {
                        var endTime = DateTime.Now;

                        Repo.System.UpdateSyncHistory(previousSync.snc_i_row_id, "snc_f_service_time", ((float)(endTime - thisSync.snc_dt_server_time).TotalSeconds).ToDBValue(), true);
                        Repo.System.UpdateSyncHistory(previousSync.snc_i_row_id, "snc_i_transaction_log_count", 1.ToDBValue(), true);
                    }

                    ireply = await Services.Rest.Instance.SubmitImage(host, srvc, "image", content);
                }

                if (ireply.IsSuccessStatusCode)
                {
                    await Repo.Outbox.DeleteItem(image.out_i_row_id);
                }
            }


            // Runs whether or not there were images: the previous sync row gets seconds since this
            // sync's server time and a log count of 1.
            if (previousSync != null)
            {
                var endTime = DateTime.Now;
                Repo.System.UpdateSyncHistory(previousSync.snc_i_row_id, "snc_f_service_time", ((float)(endTime - thisSync.snc_dt_server_time).TotalSeconds).ToDBValue(), true);
                Repo.System.UpdateSyncHistory(previousSync.snc_i_row_id, "snc_i_transaction_log_count", 1.ToDBValue(), true);
            }
            #endregion



            SyncResults result = null;

            // The request body is a fixed sequence of BinaryWriter fields that the server reads in
            // the same order. Adding, removing or reordering a write breaks the format, and this
            // includes action, which is written at two positions.
            using (var outputStream = new MemoryStream())
            using (var outputWriter = new BinaryWriter(outputStream))
            {
                #region Header
                // The protocol version comes first; the reply is checked for the same Version20
                // value before anything else is read from it.
                outputWriter.Write((short)HandheldRequest.Versions.Version20);

                outputWriter.Write(DeviceServices.Services.DeviceInfo.GetDeviceUniqueID().ToDBFormat());

                outputWriter.Write(AppContext.Current.DeviceId.ToDBFormat());

                outputWriter.Write(action);

                string uid = AppContext.Current.User.usm_u_row_id.ToDBFormat();
                string row_id = AppContext.Current.sim_u_row_id.ToDBFormat();
                string device_date_stamp = ZenleLin.Core.ExtensionMethods.ToDBFormat(DateTime.Now.ToUniversalTime());

                outputWriter.Write(uid);
                outputWriter.Write(AppContext.Current.ActivationGuid.ToDBFormat());

                outputWriter.Write(row_id);
                outputWriter.Write(device_date_stamp);
                outputWriter.Write(action);
                outputWriter.Write(AppContext.Current.CustomerId);

                outputWriter.Write(AppServices.Services.AppInfo.GetBuildNumber());
                outputWriter.Write(AppServices.Services.AppInfo.GetVersion().ToString(3));

                outputWriter.Write(DeviceServices.Services.DeviceInfo.GetDeviceUniqueID());
                outputWriter.Write(DeviceServices.Services.DeviceInfo.GetDeviceName());
                outputWriter.Write(DeviceServices.Services.DeviceInfo.GetIPAddress());

                outputWriter.Write(DeviceServices.Services.DeviceInfo.GetDeviceOEM());
                outputWriter.Write(DeviceServices.Services.DeviceInfo.GetDeviceOS());
                outputWriter.Write(DeviceServices.Services.DeviceInfo.GetDefaultLanguageCode());
                outputWriter.Write(DeviceServices.Services.DeviceInfo.GetDeviceVersion());
                outputWriter.Write(DeviceServices.Services.DeviceInfo.GetConnectionType());

                // The same token recipe as AddHeaders, here written into the body instead of a
                // header.
                byte[] unhashedPWBytes = System.Text.Encoding.UTF8.GetBytes(AppContext.Current.User.Password);

                string hashedPW = System.Convert.ToBase64String(new MD5().Hash(unhashedPWBytes));
                string unhashedToken = uid  + action + hashedPW + device_date_stamp;

                byte[] unhashedBytes = System.Text.Encoding.UTF8.GetBytes(unhashedToken);

                string hashedBase64 = System.Convert.ToBase64String(new MD5().Hash(unhashedBytes));

                outputWriter.Write(hashedBase64);
                #endregion

                await UploadEISTransactions(eisItems, outputWriter);
                // The false written after the EIS records marks their end, so the server knows
                // where the next fields begin.
                outputWriter.Write(false); // request: end of the EIS records (Table.cs)

                var dataservers = Repo.System.GetDataServerSequence();
				// The last server time is null when there is no previous sync, which is the case
				// for a first or full sync.
				outputWriter.Write(previousSync != null ? previousSync.snc_dt_server_time : (DateTime?)null);
				outputWriter.Write(AppContext.Current.LocalDataVersion);
                outputWriter.Write(dataservers != null ? dataservers.svr_c_sequence_name : string.Empty);

                // Request: the outbox follows the data-server sequence name: Int32 count, then one HandheldRequest per row
                // (photos, images and EIS transactions go their own ways); the reply answers them after its data tables.
                var outboxItems = (await OutboxService.Instance.GetOutboxForSyncAsync()).Where(item => string.IsNullOrEmpty(item.out_c_service_name)).ToList();
                // Only items with no service name are counted here, and the Int32 count written
                // first must equal the number of requests that follow.
                outputWriter.Write(outboxItems.Count);
                outboxItems.ForEach(item => HandheldRequest.CreateForOutbox(item).Serialize(outputWriter));

                outputWriter.Flush();
                var reqBody = outputStream.ToArray();
                


                Stream inputStream;

                HttpResponseMessage response;
                response = await Services.Rest.Instance.SubmitData(host, srvc, "", reqBody);

                // OK, NoContent and NotModified are all read as a binary reply; any other status
                // ends the sync with null.
                switch (response.StatusCode)
                {
                    case System.Net.HttpStatusCode.OK:
                    case System.Net.HttpStatusCode.NoContent:
                    case System.Net.HttpStatusCode.NotModified:

                        inputStream = await response.Content.ReadAsStreamAsync();

                        BinaryReader reader = new BinaryReader(inputStream);
                        if (reader.ReadInt16() != (short)HandheldResponse.Versions.Version20)
                        {
                            return null;
                        }


                        // A non-empty header replaces the data. It is stored on this sync's
                        // history row, and because the abort check above only fires when the
                        // previous header is blank, storing it also lets the next sync go ahead
                        // past a previous error.
                        string hdr = reader.ReadString();

                        if (!string.IsNullOrEmpty(hdr))
                        {


                            Repo.System.UpdateSyncHistory(thisSync.snc_i_row_id, "header", hdr);

                            return null; // do not process priamry data
                        }

                        // The tables are applied in a transaction on this sync's database file,
                        // and result is set inside the callback. Upload results are read only
                        // afterwards because they follow the tables in the same stream.
                        await Repo.Session.Execute(ZenleLin.Repository.Utils.SQLiteMigratorConnection.ThreadSafeAWCTransaction(dbFilename, cn => {
                            result = ProcessNewSyncData(reader, cn);
                        }));
                        await ProcessUploadResults(thisSync, reader); // reply: the results of the uploaded outbox records follow the data tables
                        break;

                    default:
                        return null;

                }
            }

            try{
                await UploadImageCache(thisSync);
            }
            catch{
                // /image may not be supported on this server
            }

			// Only the handled-status branch reaches this point, and that branch sets result in
			// the transaction callback.
			var endTimeStamp = DateTime.Now;
            Repo.System.UpdateSyncHistory(thisSync.snc_i_row_id, "snc_dt_client_error_stamp", null);
			Repo.System.UpdateSyncHistory(thisSync.snc_i_row_id, "snc_i_start_data_version", AppContext.Current.LocalDataVersion.ToDBValue());
			Repo.System.UpdateSyncHistory(thisSync.snc_i_row_id, "snc_f_stop_data_version", result.DataVersion.ToDBValue());
			Repo.System.UpdateSyncHistory(thisSync.snc_i_row_id, "snc_dt_device_end_time", (DateTime.Now).ToDBValue());
			Repo.System.UpdateSyncHistory(thisSync.snc_i_row_id, "snc_dt_server_time", result.ServerTimeStamp.ToUniversalTime().ToDBValue());
			// Stored as a whole number and compared with LocalDataVersion by the next sync; for
			// example 5.7 is stored as 5.
			Repo.System.UpdateSyncHistory(thisSync.snc_i_row_id, "snc_i_dataserver_version", ((int)AppContext.Current.LocalDataVersion).ToDBValue());
			Repo.System.UpdateSyncHistory(thisSync.snc_i_row_id, "snc_i_transaction_log_count", result.Rows.ToDBValue());
			// Seconds from this sync's server time to the end stamp taken above.
			Repo.System.UpdateSyncHistory(thisSync.snc_i_row_id, "snc_f_service_time", ((float)(endTimeStamp - thisSync.snc_dt_server_time).TotalSeconds).ToDBValue());

			// Picture success is only recorded when no "photo" items remain in the outbox; site
			// images are preloaded and the menu reloaded after the history row is finalized.
			var currentSitePictures = await Repo.Pictures.GetSiteImages();
			var imagesleft = await Repo.Outbox.GetOutboxForServiceAsync("photo");
			if (imagesleft.Count() == 0)
				await Repo.System.AddSyncHistoryDetail(thisSync.snc_i_row_id, "Picture Uploads", "SUCCESS", 0);

			await Repo.ImageRepo.PreLoadImages(currentSitePictures);
            await Repo.System.FinalizeSyncHistoryDetail(thisSync.snc_i_row_id, result.Rows, "Complete", "Success");
            await AppServices.AppMenu.Instance.LoadMenu();
            
			return new SyncResults { Rows = result.Rows };
        }

        private bool _suspendTranslationRefresh; 

        /// <summary>
        /// Always returns true; the outcome is carried by the published SyncStatusMessage. When
        /// AddInitialSyncHistory gives no item, Complete with 0 rows is published and no exchange
        /// happens.
        /// </summary>
        public async Task<bool>  SyncNowAsync(bool fullSync = false, string action = "", bool updateSyncHistory = true, bool fifteenMinuteInterval = false)
        {
            SyncHistory thisSync = null;
            SelectFirstByQueryResult<SyncHistory> r = await Repo.System.AddInitialSyncHistory();
            

            var messenger = Mvx.Resolve<IMvxMessenger>();
            if (r.Item == null)
            {
                messenger.Publish(new SyncStatusMessage(this) { Status = SyncStatusMessage.StatusTypes.Complete, Message = "Complete", AdditionalInformation = 0 });
                return true;
            }

            thisSync = r.Item;
            var previouslastsnc = r.Prior;

            DateTime currentProcessingTimeStampUTC = DateTime.Now.ToUniversalTimeNoMs();

            var serverUTC = await Repo.System.GetServerTime();
            // Falls back to the device's UTC time without milliseconds when no server time is
            // stored.
            DateTime serverTimeStampUTC = serverUTC != null ? serverUTC.sid_dt_installed_date_stamp : currentProcessingTimeStampUTC;
           
            var serviceAction = action;


			// Cases match exact strings. sizeonly marks nothing, clean starts at the server time,
			// month starts one month earlier, and any other action, including "", starts at
			// midnight of the day before the server time.
			switch (serviceAction)
			{
				case "datarequest/sizeonly":
					break;

				case "/datarequest/clean":
					await Repo.System.SetDataTransmissionDateStampsProcessed(thisSync.snc_i_row_id, serverTimeStampUTC, currentProcessingTimeStampUTC);
					break;

				case "/datarequest/month":
					await Repo.System.SetDataTransmissionDateStampsProcessed(thisSync.snc_i_row_id, serverTimeStampUTC.AddMonths(-1), currentProcessingTimeStampUTC);
					break;

            default:
					await Repo.System.SetDataTransmissionDateStampsProcessed(thisSync.snc_i_row_id, serverTimeStampUTC.Date.AddDays(-1), currentProcessingTimeStampUTC);
					break;


			}

            var syncResults = await Sync(thisSync, fullSync ? null : previouslastsnc, "DownloadDataService", action); // a full sync builds on no previous one

            var updateTarget = Repo.System.IncrementPostSyncCounter(thisSync);

			SyncStatusMessage.StatusTypes result = SyncStatusMessage.StatusTypes.Complete;
            // Null means failure; otherwise the row count from Sync goes in AdditionalInformation.
            if (syncResults == null)
                result = SyncStatusMessage.StatusTypes.Error;
            
            messenger.Publish(new SyncStatusMessage(this) { Status = result, Message = "Complete", AdditionalInformation = syncResults != null ? syncResults.Rows : 0 });

            return true;

        }

        /// <summary>
        /// Fire-and-forget entry point that starts an incremental sync with an empty action.
        /// </summary>
        public async void SyncNow15MinIntervalAsync()
        {
            await SyncNowAsync(false, string.Empty, true, true);
        }

        /// <summary>
        /// Unnamed, so it only coordinates threads inside this process.
        /// </summary>
        private Mutex _updateDBMutex = new Mutex();

        /// <summary>
        /// Carries the row count, reply data version and server stamp from the deserializer back to
        /// Sync.
        /// </summary>
        public class SyncResults
        {
            public DateTime ServerTimeStamp { get; set; }
            public int Rows { get; set; }
            public double DataVersion { get; set; }
        }

        public enum States
        {
            Unknown,
            Syncing,
            DataReady
        }
        
        public States State { get; private set; }

        #endregion
    }
}
