/*
 * Describes a disposable local database. It offers scalar reads with nullable results, insert,
 * update, delete and Guid-keyed reads of entities, raw execution, cursor-style result sets and
 * manual transactions. Each write defaults pushToServer to true, so a caller must opt out
 * explicitly.
 */
using System;
using System.Threading.Tasks;

namespace ZenleLin.Core.DeviceServices
{
	public interface IDatabase : IDisposable
	{
		Task<int?> GetIntScaler(String query, params Object[] args);

		Task<string> GetStringScaler(String query, params Object[] args);

		Task<Guid?> GetGuidScaler(String query, params Object[] args);

		Task Insert<T>(T entity, bool pushToServer = true);

		Task Update<T>(T entity, bool pushToServer = true);

		Task<T> Read<T>(Guid key);

		Task Delete<T>(T entity, bool pushToServer = true);

        Task Open();

        Task Close();

        Task Exec(String query, params object[] args);

        Task<IDbResultSet> GetResultSet(String query, params object[] args);

		Task BeginTransaction();

		Task CommitTransition();

		Task RollbackTranstion();
	}
}
