/*
 * Describes the app's database connection. Most members are asynchronous CRUD, query and
 * table-management calls with optional cancellation, and a few are synchronous, such as Init,
 * Execute and DBLogError. Generic members require class, new() so an implementation can construct
 * row objects, and the raw SQL calls take their positional arguments as params arrays. Table and
 * RunInTransactionAsync expose SQLite.Net types directly, which ties callers to that library.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace ZenleLin.Core.Database
{
	public interface IDBAsyncConnection
	{
		Task<ICreateTableResult> CreateTablesAsync(params Type[] types);

		Task<int> DeleteAsync(object item, CancellationToken cancellationToken = default(CancellationToken));

		Task<int> ExecuteAsync(string query, params object[] args);

		Task<T> ExecuteScalarAsync<T> (string sql, params Object[] args);

		Task<int> DropTableAsync<T>(CancellationToken cancellationToken = default(CancellationToken)) where T : class, new();

		Task<T> FindAsync<T>(Expression<Func<T, bool>> predicate, CancellationToken cancellationToken = default(CancellationToken)) where T : class, new();

		Task<T> FindAsync<T>(object pk, CancellationToken cancellationToken = default(CancellationToken)) where T : class, new();

		Task<T> GetAsync<T>(Expression<Func<T, bool>> predicate, CancellationToken cancellationToken = default(CancellationToken)) where T : class, new();

		Task<T> GetAsync<T>(object pk, CancellationToken cancellationToken = default(CancellationToken)) where T : class, new();

        Task<List<T>> QueryAsync<T>(string sql, params object[] args) where T : class, new();

        Task QueryAsync(string sql, params object[] args);

        /// <summary>
        /// Returns the SQLite.Net library's own async query type, not IAsyncTableQuery, so callers
        /// chain that library's query API.
        /// </summary>
        SQLite.Net.Async.AsyncTableQuery<T> Table<T>() where T : class, new();

		Task<int> InsertAllAsync(
			IEnumerable items, CancellationToken cancellationToken = default(CancellationToken));

		Task<int> InsertAsync(object item, CancellationToken cancellationToken = default(CancellationToken));

		Task<int> UpdateAsync(object item, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// The action receives a synchronous SQLiteConnection, so each statement inside it runs on
        /// that one connection within the transaction.
        /// </summary>
        Task RunInTransactionAsync(Action<SQLite.Net.SQLiteConnection> action, CancellationToken cancellationToken = default(CancellationToken));

        void Init();

        void Execute (string query, params object[] args);

        void DBLogError(Exception ex);
    }
}
