// Stand-in for SQLite.Net-PCL's SQLite.Net.Async.AsyncTableQuery<T>, handed on to sqlite-net-pcl's AsyncTableQuery<T>.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SQLite.Net.Async
{
    /// <summary>
    /// This stub has only these four members, unlike SQLite.Net-PCL's query, which also has Take,
    /// Skip, CountAsync and more.
    /// </summary>
    public class AsyncTableQuery<T> where T : new()
    {
        #region Fields

        private readonly global::SQLite.AsyncTableQuery<T> _innerQuery;

        #endregion

        #region Constructors

        public AsyncTableQuery(global::SQLite.AsyncTableQuery<T> innerQuery)
        {
            _innerQuery = innerQuery;
        }

        #endregion

        #region Methods

        public AsyncTableQuery<T> Where(Expression<Func<T, bool>> predExpr)
        {
            return new AsyncTableQuery<T>(_innerQuery.Where(predExpr));
        }

        public AsyncTableQuery<T> OrderBy<U>(Expression<Func<T, U>> orderExpr)
        {
            return new AsyncTableQuery<T>(_innerQuery.OrderBy(orderExpr));
        }

        public Task<List<T>> ToListAsync()
        {
            return _innerQuery.ToListAsync();
        }

        public Task<T> FirstOrDefaultAsync()
        {
            return _innerQuery.FirstOrDefaultAsync();
        }

        #endregion
    }
}
