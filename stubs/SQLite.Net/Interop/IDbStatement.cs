// Stand-in for SQLite.Net-PCL's SQLite.Net.Interop.IDbStatement: a prepared statement of sqlite-net-pcl.
namespace SQLite.Net.Interop
{
    public interface IDbStatement
    {
    }

    internal class DbStatement : IDbStatement
    {
        #region Constructors

        public DbStatement(SQLitePCL.sqlite3_stmt statement)
        {
            Statement = statement;
        }

        #endregion

        #region Properties

        public SQLitePCL.sqlite3_stmt Statement { get; private set; }

        #endregion
    }
}
