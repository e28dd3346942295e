// Stand-in for SQLite.Net-PCL: the three names 001 needs before the full SQLite.Net stand-in lands
// (SQLiteConnection, Async.AsyncTableQuery<T>, namespace Interop). Minimal declarations, handed on
// to sqlite-net-pcl; to be replaced by the full stand-in.
namespace SQLite.Net
{
    public class SQLiteConnection : SQLite.SQLiteConnection
    {
        public SQLiteConnection(SQLite.SQLiteConnectionString connectionString)
            : base(connectionString)
        {
        }
    }
}

namespace SQLite.Net.Async
{
    public class AsyncTableQuery<T> : SQLite.AsyncTableQuery<T> where T : new()
    {
        public AsyncTableQuery(SQLite.TableQuery<T> innerQuery)
            : base(innerQuery)
        {
        }
    }
}

namespace SQLite.Net.Interop
{
    public interface IDbStatement
    {
    }
}
