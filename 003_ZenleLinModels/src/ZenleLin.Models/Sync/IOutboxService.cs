/*
 * Declares the outbox. Callers can count, read, save and clear queued Outbox items. They can also
 * queue inserts, updates, deletes and actions of any model type, either one at a time or grouped
 * under a transaction id, and queue image uploads, each tagged with an audit row id.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace ZenleLin.Models.Sync
{
    /// <summary>
    /// The queue of changes waiting for upload to the server (Repo.Outbox).
    /// </summary>
    public interface IOutboxService
    {
        #region Queue

        Task<int> GetOutboxCount();

        Task<ObservableCollection<Outbox>> GetOutboxAsync();

        Task<ObservableCollection<Outbox>> GetOutboxForSyncAsync();

        Task<IEnumerable<Outbox>> GetOutboxForServiceAsync(string service);

        /// <summary>
        /// This overload selects items with a caller-supplied predicate instead of a service name.
        /// </summary>
        Task<IEnumerable<Outbox>> GetOutboxForServiceAsync(Func<Outbox, bool> filter);

        /// <summary>
        /// Both lookups take an int row id, while ClearItem and DeleteItem take a long.
        /// </summary>
        Task<Outbox> GetOutboxItem(int out_i_row_id);

        Task<Outbox> GetOutboxItemAsync(int out_i_row_id);

        Task Save(Outbox outboxItem);

        Task Clear();

        Task ClearItem(long out_i_row_id);

        Task DeleteItem(long id);

        void ToggleDebounceTimer();

        #endregion
        #region Changes

        /// <summary>
        /// The Guid returned is the transactionId that the AddToTransactionFor methods and
        /// EndTransaction take.
        /// </summary>
        Guid BeginTransaction();

        /// <summary>
        /// autoPost defaults to true; AddForAction, AddForDelete and the transaction forms take no
        /// such flag.
        /// </summary>
        Task AddForInsert<T>(int aud_i_row_id, T obj, bool autoPost = true);

        Task AddToTransactionForInsert<T>(int aud_i_row_id, Guid transactionId, T obj);

        Task AddForUpdate<T>(int aud_i_row_id, T obj, bool autoPost = true);

        Task AddForAction<T>(int aud_i_row_id, string action, T obj);

        Task AddToTransactionForUpdate<T>(int aud_i_row_id, Guid transactionId, T obj);

        Task AddForDelete<T>(int aud_i_row_id, T obj);

        Task AddToTransactionForDelete<T>(int aud_i_row_id, Guid transactionId, T obj);

        Task EndTransaction(Guid transactionId);

        Task ProcessHandheldResponse(HandheldResponse response);

        #endregion
        #region Images

        Task AddImageUplaod(int aud_i_row_id, string objectType, Guid objectId, byte[] picture);

        Task<Outbox> GetNextImageToUploadAsync();

        Task RemoveImageUpload(Outbox imageItem);

        #endregion
    }
}
