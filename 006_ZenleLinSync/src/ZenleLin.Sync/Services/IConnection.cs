/*
 * Contract for a disposable connection that opens, runs non-query commands, manages a transaction
 * and closes.
 */
using System;

using ZenleLin.Models.Sync;

namespace ZenleLin.Sync.Services
{
    public interface IConnection : IDisposable
    {

        void Open();

        void BeginTransaction();

        void CommitTransaction();

        void ExecuteNonQuery(string qry);

        void RollbackTransaction();

        void Close();


    }
}
