using System;
using System.Threading.Tasks;
using SQLite.Net;
using ZenleLin.Core.Database;

namespace ZenleLin.Repository.Modules
{
    public class SessionService
    {
        #region Execute

        /// <summary>
        /// Runs the work in one transaction on the app's database.
        /// </summary>
        public Task Execute(Action<SQLiteConnection> transaction)
        {
            return Db.Connection.RunInTransactionAsync(transaction);
        }

        #endregion
    }
}
