// Stand-in for SQLite.Net-PCL's SQLite.Net.SQLiteConnection, handed on to a sqlite-net-pcl connection.
using SQLite.Net.Interop;

namespace SQLite.Net
{
    public class SQLiteConnection
    {
        #region Fields

        private readonly global::SQLite.SQLiteConnection _connection;

        #endregion

        #region Constructors

        /// <summary>
        /// SQLite.Net-PCL's constructor opens the database from a path; this one only wraps an
        /// already opened sqlite-net-pcl connection.
        /// </summary>
        public SQLiteConnection(ISQLitePlatform sqlitePlatform, global::SQLite.SQLiteConnection connection)
        {
            Platform = sqlitePlatform;
            _connection = connection;
        }

        #endregion

        #region Properties

        public ISQLitePlatform Platform { get; private set; }

        public SQLitePCL.sqlite3 Handle
        {
            get { return _connection.Handle; }
        }

        #endregion

        #region Methods

        public int Execute(string query, params object[] args)
        {
            return _connection.Execute(query, args);
        }

        public int Insert(object obj)
        {
            return _connection.Insert(obj);
        }

        public global::SQLite.SQLiteCommand CreateCommand(string cmdText, params object[] args)
        {
            return _connection.CreateCommand(cmdText, args);
        }

        #endregion
    }
}
