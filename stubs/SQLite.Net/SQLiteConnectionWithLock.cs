// Stand-in for SQLite.Net-PCL's SQLite.Net.SQLiteConnectionWithLock: opens a sqlite-net-pcl connection on its own.
using SQLite.Net.Interop;

namespace SQLite.Net
{
    /// <summary>
    /// This stub has no Lock(), unlike SQLite.Net-PCL's class, whose Lock() serializes access to
    /// the connection.
    /// </summary>
    public class SQLiteConnectionWithLock : SQLiteConnection
    {
        #region Constructors

        public SQLiteConnectionWithLock(ISQLitePlatform sqlitePlatform, SQLiteConnectionString connectionString)
            : base(sqlitePlatform, new global::SQLite.SQLiteConnectionWithLock(connectionString))
        {
        }

        #endregion
    }
}
