// Stand-in for SQLite.Net-PCL's native SQLite calls (ISQLitePlatform.SQLiteApi), handed on to sqlite-net-pcl's SQLite3.
using System;
using SQLite3 = global::SQLite.SQLite3;

namespace SQLite.Net.Interop
{
    public class SQLiteApi
    {
        #region Methods

        public IDbStatement Prepare2(SQLitePCL.sqlite3 db, string query)
        {
            return new DbStatement(SQLite3.Prepare2(db, query));
        }

        public int BindParameterIndex(IDbStatement stmt, string paramName)
        {
            return SQLite3.BindParameterIndex(StatementOf(stmt), paramName);
        }

        public int BindNull(IDbStatement stmt, int index)
        {
            return SQLite3.BindNull(StatementOf(stmt), index);
        }

        public int BindInt(IDbStatement stmt, int index, int val)
        {
            return SQLite3.BindInt(StatementOf(stmt), index, val);
        }

        public int BindDouble(IDbStatement stmt, int index, double val)
        {
            return SQLite3.BindDouble(StatementOf(stmt), index, val);
        }

        public int BindText16(IDbStatement stmt, int index, string val, int n, IntPtr free)
        {
            return SQLite3.BindText(StatementOf(stmt), index, val, n, free);
        }

        /// <summary>
        /// A row step returns SQLite's 100, named Result.Row in SQLite.Net-PCL but absent from this
        /// stub's Result, so it matches neither OK nor Done.
        /// </summary>
        public Result Step(IDbStatement stmt)
        {
            return (Result)SQLite3.Step(StatementOf(stmt));
        }

        public Result Reset(IDbStatement stmt)
        {
            return (Result)SQLite3.Reset(StatementOf(stmt));
        }

        public Result Finalize(IDbStatement stmt)
        {
            return (Result)SQLite3.Finalize(StatementOf(stmt));
        }

        private static SQLitePCL.sqlite3_stmt StatementOf(IDbStatement stmt)
        {
            return ((DbStatement)stmt).Statement;
        }

        #endregion
    }
}
