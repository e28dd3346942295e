// Stand-in for SQLite.Net-PCL's SQLite.Net.Interop.ISQLitePlatform: the platform gives the native SQLite calls.
namespace SQLite.Net.Interop
{
    public interface ISQLitePlatform
    {
        /// <summary>
        /// SQLite.Net-PCL's interface also has ReflectionService, VolatileService and
        /// StopwatchFactory; this stub has none of them.
        /// </summary>
        SQLiteApi SQLiteApi { get; }
    }
}
