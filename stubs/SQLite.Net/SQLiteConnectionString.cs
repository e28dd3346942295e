// Stand-in for SQLite.Net-PCL's SQLite.Net.SQLiteConnectionString, a sqlite-net-pcl connection string.
namespace SQLite.Net
{
    public class SQLiteConnectionString : global::SQLite.SQLiteConnectionString
    {
        #region Constructors

        public SQLiteConnectionString(string databasePath, bool storeDateTimeAsTicks)
            : base(databasePath, storeDateTimeAsTicks)
        {
        }

        #endregion
    }
}
