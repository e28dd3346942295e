/*
 * Keeps a local Outbox table of pending changes and image uploads, and starts a sync once activity
 * has been quiet for a while. Each Add method builds a row through CreateOutbox, stores the object
 * as a JSON payload, saves it through Save and usually restarts a five-second debounce timer. When
 * the timer fires it stops itself and calls Sync20.Instance.SyncNow15MinIntervalAsync. A
 * transaction is only a Guid stamped on rows: BeginTransaction hands one out, the AddToTransaction
 * methods tag rows with it, and EndTransaction writes the group size onto each tagged row.
 * ProcessHandheldResponse then deletes a row on success or records the failure on it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ZenleLin.Core;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Models.Sync;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenleLin.Sync.Services
{
    /// <summary>
    /// Used through the Instance singleton, so every caller shares the one debounce timer and
    /// restarts the same countdown.
    /// </summary>
    public class OutboxService : IOutboxService
    {
        private static OutboxService _instance;
        private ITimer _debounceTimer;

        private OutboxService()
        {
            // The timer is stopped straight after creation, so nothing fires until the first
            // queued item calls ToggleDebounceTimer.
            _debounceTimer = TimerManager.CreateTimer(TimeSpan.FromSeconds(5));
            _debounceTimer.Interval = TimeSpan.FromSeconds(5);
            _debounceTimer.Stop();
            _debounceTimer.Elapsed += _debounceTimer_Elapsed;
        }

        private void _debounceTimer_Elapsed(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per burst of activity; the next queued item
            // starts it again.
            _debounceTimer.Stop();
            
            // The returned task is not awaited, so the handler returns as soon as the sync has
            // been started.
            Sync20.Instance.SyncNow15MinIntervalAsync();
        }

        public static OutboxService Instance
        {
            get
            {
                // The instance is created on the first read of Instance, and that is when the
                // timer is built.
                if (_instance == null)
                {
                    _instance = new OutboxService();
                }
                return _instance;
            }
        }
        
        /// <summary>
        /// Rows whose description is SystemActivityLog, in any letter case, are not counted. Any
        /// database error gives 0, so a 0 result can mean either an empty outbox or a failed query.
        /// </summary>
        public async Task<int> GetOutboxCount()
        {
            var log				= Sync20.Instance;
            try
            {
                return await Db.Connection.ExecuteScalarAsync<int>("select count (out_i_row_id) from Outbox where not out_c_description = 'SystemActivityLog' collate nocase ");				
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns all items in the outbox
        /// </summary>
        /// <returns></returns>
        public async Task<ObservableCollection<Outbox>> GetOutboxAsync()
        {
            try
            {
                // Newest first, with SystemActivityLog rows left out; this is the view that lists
                // the queue.
                return (await Db.Connection.QueryAsync<Outbox>("select * from Outbox where not out_c_description = 'SystemActivityLog' collate nocase order by out_d_date_stamp desc")).ToObservableCollection();
            }
            catch (Exception ex)
            {
                throw;
            }			
        }
        /// <summary>
        /// Gets the items in the outbox queue, oldest first
        /// </summary>
        /// <returns></returns>
        public async Task<ObservableCollection<Outbox>> GetOutboxForSyncAsync()
        {
            try
            {
                // Unlike GetOutboxAsync this includes every row, SystemActivityLog and photo rows
                // too, in ascending date-stamp order, so uploads follow queue order.
                return (await Db.Connection.QueryAsync<Outbox>("select * from Outbox order by out_d_date_stamp asc")).ToObservableCollection();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Nothing is written here; the Guid only takes effect once it is stamped on rows and
        /// EndTransaction is called.
        /// </summary>
        public Guid BeginTransaction()
        {
            return Guid.NewGuid();
        }

        /// <summary>
        /// Every row starts with status New and a record count of 0, which EndTransaction later
        /// replaces for transaction rows. The description is the short runtime-free type name from
        /// typeof(T).Name.
        /// </summary>
        private Outbox CreateOutbox(int aud_i_row_id, string action, string entityName)
        {
            return new Outbox()
            {
                out_i_aud_i_row_id = aud_i_row_id,
                out_c_status = "New",
                out_c_action = action,
                out_c_notes = "Queued For Upload",
                out_c_description = entityName,
                out_i_transaction_record_count = 0,
                out_d_date_stamp = DateTime.Now.ToDBFormat()
            };
        }

        /// <summary>
        /// With autoPost false the row is stored but the timer is not restarted, so a caller can
        /// queue many rows and trigger the sync once itself.
        /// </summary>
        public async Task AddForInsert<T>(int aud_i_row_id, T obj, bool autoPost=true)
        {
            try
            {
                Outbox outboxItem = CreateOutbox(aud_i_row_id, "insert", typeof(T).Name);
                outboxItem.out_c_payload = JsonConvert.SerializeObject(obj);
                await Save(outboxItem);

                if (autoPost)
                    ToggleDebounceTimer();
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }

        /// <summary>
        /// Unlike AddForInsert this always restarts the timer; a sync can therefore begin before
        /// EndTransaction has set the record count.
        /// </summary>
        public async Task AddToTransactionForInsert<T>(int aud_i_row_id, Guid transactionId, T obj)
        {
            try
            {
                Outbox outboxItem = CreateOutbox(aud_i_row_id, "insert", typeof(T).Name);
                outboxItem.out_u_transaction_id = transactionId;            
                outboxItem.out_c_payload = JsonConvert.SerializeObject(obj);
                await Save(outboxItem);
                ToggleDebounceTimer();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        
        public async Task AddForUpdate<T>(int aud_i_row_id, T obj, bool autoPost=true)
        {
            try
            {
                Outbox outboxItem = CreateOutbox(aud_i_row_id, "update", typeof(T).Name);
                outboxItem.out_c_payload = JsonConvert.SerializeObject(obj);
                await Save(outboxItem);

                if (autoPost)
                    ToggleDebounceTimer();
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }

        /// <summary>
        /// The action string is stored as given, for actions other than insert, update and delete.
        /// </summary>
        public async Task AddForAction<T>(int aud_i_row_id, string action, T obj)
        {
            try
            {
                Outbox outboxItem = CreateOutbox(aud_i_row_id, action, typeof(T).Name);
                outboxItem.out_c_payload = JsonConvert.SerializeObject(obj);
                await Save(outboxItem);
                ToggleDebounceTimer();
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }
        
        public async Task AddToTransactionForUpdate<T>(int aud_i_row_id, Guid transactionId, T obj)
        {
            try
            {
                Outbox outboxItem = CreateOutbox(aud_i_row_id, "update", typeof(T).Name);
                
                outboxItem.out_u_transaction_id = transactionId;
                outboxItem.out_c_payload = JsonConvert.SerializeObject(obj);
                await Save(outboxItem);
                ToggleDebounceTimer();
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }

        public async Task AddForDelete<T>(int aud_i_row_id, T obj)
        {
            try
            {
                Outbox outboxItem = CreateOutbox(aud_i_row_id, "delete", typeof(T).Name);
                outboxItem.out_c_payload = JsonConvert.SerializeObject(obj);
                await Save(outboxItem);
                ToggleDebounceTimer();
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }

        public async Task<Outbox> GetOutboxItem(int out_i_row_id)
        {
            try
            {
                // Returns null when no row has that id; GetOutboxItemAsync runs the same query.
                return (await Db.Connection.QueryAsync<Outbox>("select * from outbox where out_i_row_id = ?", out_i_row_id)).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }

        public async Task AddToTransactionForDelete<T>(int aud_i_row_id, Guid transactionId, T obj)
        {
            try
            {
                Outbox outboxItem = CreateOutbox(aud_i_row_id, "delete", typeof(T).Name);
                
                outboxItem.out_u_transaction_id = transactionId;
                outboxItem.out_c_payload = JsonConvert.SerializeObject(obj);
                await Save(outboxItem);

                ToggleDebounceTimer();
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }

        public async Task EndTransaction(Guid transactionId)
        {
            try
            {
                // The subquery counts the rows carrying this transaction id and writes that number
                // onto each of them: three tagged rows each get 3. Rows tagged after this call
                // keep 0 until it is run again.
                string SQL = "\nUpdate Outbox\n   set out_i_transaction_record_count = (select count(out_i_row_id) from Outbox where out_u_transaction_id = ?)\n   where out_u_transaction_id = ?";
                // The same id fills both placeholders, one in the subquery and one in the outer
                // filter.
                await Db.Connection.ExecuteAsync(SQL, transactionId, transactionId);
            }
            catch (Exception ex)
            {
                throw;
            }			            
        }

        public async Task<Outbox> GetOutboxItemAsync(int out_i_row_id)
        {
            try
            {
                return (await Db.Connection.QueryAsync<Outbox>("select * from Outbox where out_i_row_id = ?", out_i_row_id)).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public async Task ProcessHandheldResponse(HandheldResponse response)
        {
            // Only Success, Failed and RolledBack are handled; any other status leaves the row
            // unchanged.
            switch(response.status)
            {
                case HandheldResponse.StatusTypes.Success:
                    // Success, so delete the row from the outbox
                    await Db.Connection.ExecuteAsync("delete from Outbox where out_i_row_id = ?", response.out_i_row_id);
                    break;
                case HandheldResponse.StatusTypes.Failed:
                case HandheldResponse.StatusTypes.RolledBack:
                    // Issue, so update the outbox item reason
                    var outboxItem = await GetOutboxItemAsync(response.out_i_row_id);
                    // A row that has already been removed is skipped rather than recreated.
                    if (outboxItem != null)
                    {
                        outboxItem.out_i_retry_count++;
                        outboxItem.out_c_status = response.status.ToString();
                        // The notes grow with each failure: after one failure they read "Queued
                        // For Upload", a dashed separator line, then the response notes.
                        outboxItem.out_c_notes += "\r\n--------\r\n" + response.notes;
                        await Db.Connection.UpdateAsync(outboxItem);
                    }
                    break;
            }
        }
        
        public async Task Clear()
        {
            try
            {
                // This removes every row, photo rows included, but leaves any image files in local
                // storage.
                await Db.Connection.ExecuteAsync("delete from Outbox");
            }
            catch (Exception ex)
            {
                throw;
            }			
        }

        public async Task Save(Outbox outboxItem)
        {
            try
            {
                // A row id of 0 marks a row never stored, so it is inserted; any other id updates
                // the existing row by its key.
                if (outboxItem.out_i_row_id == 0)
                {
                    await Db.Connection.InsertAsync(outboxItem);
                }
                else
                {
                    await Db.Connection.UpdateAsync(outboxItem);
                }
            }
            catch (Exception ex)
            {
                throw;
            }			
        }

        public void ToggleDebounceTimer()
        {
            // Stop then Start restarts the five-second countdown. Items queued at 0 s and 3 s
            // therefore lead to one sync at about 8 s.
            _debounceTimer.Stop();
            _debounceTimer.Start();
        }

        public async Task ClearItem(long out_i_row_id)
        {
            try
            {
                await Db.Connection.ExecuteAsync("delete from Outbox where out_i_row_id = ?", out_i_row_id);
            }
            catch(Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the row by hand rather than through CreateOutbox, so the action stays unset and
        /// the service name is photo. It does not restart the debounce timer.
        /// </summary>
        public async Task AddImageUplaod(int aud_i_row_id, string objectType, Guid objectId, byte[] picture)
        {
            try
            {
                var outbox = new Outbox();
                outbox.out_i_aud_i_row_id = aud_i_row_id;
                outbox.out_c_status = "New";
                outbox.out_c_service_name = "photo";
                outbox.out_c_notes = "Queued For Upload";
                outbox.out_c_description = objectType;
                // For objectType "Job" the payload is "Job." followed by the Guid, and the same
                // string names the local file.
                outbox.out_c_payload = string.Format("{0}.{1}", objectType, objectId);  //full file name to be used as the key for the image
                outbox.out_i_transaction_record_count = 0;
                outbox.out_d_date_stamp = DateTime.Now.ToDBFormat();

                // The row is saved before the file is written, so if writing the file throws, the
                // row stays in the outbox.
                await Save(outbox);

                //save image into local storage
                using (var stream = await Storage.CreateLocalFile(outbox.out_c_payload))
                {
                    using (var writer = new BinaryWriter(stream))
                    {
                        // The raw picture bytes are written with no length prefix or other
                        // framing.
                        writer.Write(picture);
                    }
                }
            }
            catch(Exception ex)
            {
                throw;
            }
        }
        
        /// <summary>
        /// The items queued for one service (e.g. "photo"), oldest first.
        /// </summary>
        public async Task<IEnumerable<Outbox>> GetOutboxForServiceAsync(string service)
        {
            // The service name is matched without regard to case.
            return await Db.Connection.QueryAsync<Outbox>("select * from Outbox where out_c_service_name = ? collate nocase order by out_d_date_stamp asc", service);
        }

        /// <summary>
        /// The items the filter picks, oldest first.
        /// </summary>
        public async Task<IEnumerable<Outbox>> GetOutboxForServiceAsync(Func<Outbox, bool> filter)
        {
            // Loads every row in ascending date order, then applies the filter in memory.
            return (await GetOutboxForSyncAsync()).Where(filter).ToList();
        }

        public async Task DeleteItem(long id)
        {
            // Same effect as ClearItem.
            await ClearItem(id);
        }

        public async Task<Outbox> GetNextImageToUploadAsync()
        {
            try
            {
                // Returns the oldest photo row, or null when no image is waiting.
                return (await Db.Connection.QueryAsync<Outbox>("select * from Outbox where out_c_service_name = 'photo' collate nocase order by out_d_date_stamp asc")).FirstOrDefault();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        public async Task RemoveImageUpload(Outbox imageItem)
        {
            try
            {
                // Removes only the row; the image file named by its payload stays in local
                // storage.
                await ClearItem(imageItem.out_i_row_id);
            }
            catch(Exception ex)
            {
                throw;
            }
        }
    }
}
