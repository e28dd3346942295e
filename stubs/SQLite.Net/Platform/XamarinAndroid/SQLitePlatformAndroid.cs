// Stand-in for SQLite.Net-PCL's SQLite.Net.Platform.XamarinAndroid.SQLitePlatformAndroid: its native calls are sqlite-net-pcl's.
using SQLite.Net.Interop;

namespace SQLite.Net.Platform.XamarinAndroid
{
    public class SQLitePlatformAndroid : ISQLitePlatform
    {
        #region Constructors

        public SQLitePlatformAndroid()
        {
            SQLiteApi = new SQLiteApi();
        }

        #endregion

        #region Properties

        public SQLiteApi SQLiteApi { get; private set; }

        #endregion
    }
}
