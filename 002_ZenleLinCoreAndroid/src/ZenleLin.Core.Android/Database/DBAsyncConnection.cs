/*
 * Puts IDBAsyncConnection over one SQLite async connection. Almost every method passes its
 * arguments straight to that connection and returns its task, so ordering, threading and errors
 * are the library's. Init fetches the underlying connection only once. CreateTablesAsync is the
 * only method that reshapes a result, copying it into a type-to-int dictionary.
 * RunInTransactionAsync reaches the synchronous connection through a wrapper built with the
 * Android platform object, and Execute reaches it under the connection's lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using ZenleLin.Core.Database;
using ZenleLin.Core.Utils;

namespace ZenleLin.Core.Android.Database
{
    /// <summary>
    /// The app's database: one SQLite file in the personal folder, dates stored as text.
    /// </summary>
    public class DBAsyncConnection : IDBAsyncConnection
    {
        #region Fields

        const string DATABASE_FILENAME = "db.sqlite";

        /// <summary>
        /// The single connection that every method uses; it is created in the constructor and never
        /// replaced.
        /// </summary>
        private readonly SQLite.SQLiteAsyncConnection _connection;
        /// <summary>
        /// Used only to wrap the raw connection that RunInTransactionAsync hands to its action.
        /// </summary>
        private readonly SQLite.Net.Platform.XamarinAndroid.SQLitePlatformAndroid _platform = new SQLite.Net.Platform.XamarinAndroid.SQLitePlatformAndroid();
        /// <summary>
        /// Lets Init fetch the connection only the first time; nothing else reads or clears it.
        /// </summary>
        private bool _isOpen;

        #endregion

        #region Constructors

        /// <summary>
        /// With no path given, the file is db.sqlite directly in the personal folder, so every
        /// default instance uses the same file.
        /// </summary>
        public DBAsyncConnection()
            : this(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), DATABASE_FILENAME))
        {
        }

        public DBAsyncConnection(string databasePath)
        {
            _connection = new SQLite.SQLiteAsyncConnection(new SQLite.Net.SQLiteConnectionString(databasePath, false));
        }

        #endregion

        #region IDBAsyncConnection

        /// <summary>
        /// A second call does nothing, because _isOpen is already true.
        /// </summary>
        public void Init()
        {
            if (!_isOpen)
            {
                _connection.GetConnection();
                _isOpen = true;
            }
        }

        public async Task<ICreateTableResult> CreateTablesAsync(params Type[] types)
        {
            // CreateFlags.None keeps the table shape to what the model attributes say, such as
            // PrimaryKey. Each type's outcome is cast to its int value, so callers need no
            // reference to the SQLite library.
            var created = await _connection.CreateTablesAsync(SQLite.CreateFlags.None, types);
            var result = new CreateTablesResult();
            foreach (var item in created.Results)
            {
                result.Results.Add(item.Key, (int)item.Value);
            }
            return result;
        }

        public Task<int> DeleteAsync(object item, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _connection.DeleteAsync(item);
        }

        public Task<int> ExecuteAsync(string query, params object[] args)
        {
            return _connection.ExecuteAsync(query, args);
        }

        public Task<T> ExecuteScalarAsync<T>(string sql, params object[] args)
        {
            return _connection.ExecuteScalarAsync<T>(sql, args);
        }

        public Task<int> DropTableAsync<T>(CancellationToken cancellationToken = default(CancellationToken)) where T : class, new()
        {
            return _connection.DropTableAsync<T>();
        }

        public Task<T> FindAsync<T>(Expression<Func<T, bool>> predicate, CancellationToken cancellationToken = default(CancellationToken)) where T : class, new()
        {
            return _connection.FindAsync(predicate);
        }

        public Task<T> FindAsync<T>(object pk, CancellationToken cancellationToken = default(CancellationToken)) where T : class, new()
        {
            return _connection.FindAsync<T>(pk);
        }

        public Task<T> GetAsync<T>(Expression<Func<T, bool>> predicate, CancellationToken cancellationToken = default(CancellationToken)) where T : class, new()
        {
            return _connection.GetAsync(predicate);
        }

        public Task<T> GetAsync<T>(object pk, CancellationToken cancellationToken = default(CancellationToken)) where T : class, new()
        {
            return _connection.GetAsync<T>(pk);
        }

        public Task<List<T>> QueryAsync<T>(string sql, params object[] args) where T : class, new()
        {
            return _connection.QueryAsync<T>(sql, args);
        }

        /// <summary>
        /// Runs the statement through ExecuteAsync, so no rows are mapped and the affected-row
        /// count is not passed on to the caller.
        /// </summary>
        public Task QueryAsync(string sql, params object[] args)
        {
            return _connection.ExecuteAsync(sql, args);
        }

        public SQLite.Net.Async.AsyncTableQuery<T> Table<T>() where T : class, new()
        {
            return new SQLite.Net.Async.AsyncTableQuery<T>(_connection.Table<T>());
        }

        public Task<int> InsertAllAsync(IEnumerable items, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The true argument asks the library to insert all the items inside one transaction.
            return _connection.InsertAllAsync(items, true);
        }

        public Task<int> InsertAsync(object item, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _connection.InsertAsync(item);
        }

        public Task<int> UpdateAsync(object item, CancellationToken cancellationToken = default(CancellationToken))
        {
            return _connection.UpdateAsync(item);
        }

        public Task RunInTransactionAsync(Action<SQLite.Net.SQLiteConnection> action, CancellationToken cancellationToken = default(CancellationToken))
        {
            // The library hands the action a raw connection. It is wrapped in a SQLiteConnection
            // with _platform so the caller's action gets the usual synchronous API inside the
            // transaction.
            return _connection.RunInTransactionAsync(cn => action(new SQLite.Net.SQLiteConnection(_platform, cn)));
        }

        public void Execute(string query, params object[] args)
        {
            // Synchronous: the call blocks the calling thread. Holding the connection's lock keeps
            // it from running at the same moment as queued async work on the same connection.
            var cn = _connection.GetConnection();
            using (cn.Lock())
            {
                cn.Execute(query, args);
            }
        }

        public void DBLogError(Exception ex)
        {
            Logger.Instance.LogError(ex);
        }

        #endregion

        #region CreateTablesResult

        /// <summary>
        /// What CreateTablesAsync returns. Results starts empty, so a call with no types gives an
        /// empty dictionary.
        /// </summary>
        private class CreateTablesResult : ICreateTableResult
        {
            public CreateTablesResult()
            {
                Results = new Dictionary<Type, int>();
            }

            public Dictionary<Type, int> Results { get; private set; }
        }

        #endregion
    }
}
