using System;
using System.Collections.Generic;
using SQLite.Net;

namespace ZenleLin.Repository.Utils
{
    public static class SQLiteMigratorConnection
    {
        #region Fields

        private static readonly Dictionary<string, object> _locks = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        #endregion

        #region Methods

        /// <summary>
        /// The work as a transaction on the database file dbFile that runs while no other such transaction
        /// on the same file runs (hand it to Repo.Session.Execute).
        /// </summary>
        public static Action<SQLiteConnection> ThreadSafeAWCTransaction(string dbFile, Action<SQLiteConnection> work)
        {
            object fileLock;
            lock (_locks)
            {
                if (!_locks.TryGetValue(dbFile, out fileLock))
                {
                    fileLock = new object();
                    _locks[dbFile] = fileLock;
                }
            }

            return cn =>
            {
                lock (fileLock)
                {
                    work(cn);
                }
            };
        }

        #endregion
    }
}
