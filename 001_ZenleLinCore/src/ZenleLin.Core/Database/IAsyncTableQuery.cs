/*
 * Describes a composable asynchronous query over one table. Where, OrderBy, OrderByDescending,
 * Skip and Take each return a query so calls can be chained, and only the Task-returning members
 * produce a count, a single element or the row list.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;


namespace ZenleLin.Core.Database
{
    public interface IAsyncTableQuery<T> where T:class
    {
        Task<int> CountAsync();

        Task<T> ElementAtAsync(int index);

        Task<T> FirstAsync();

        Task<T> FirstOrDefaultAsync();

        IAsyncTableQuery<T> OrderBy<U>(Expression<Func<T, U>> orderExpr);
        IAsyncTableQuery<T> OrderByDescending<U>(Expression<Func<T, U>> orderExpr);

        IAsyncTableQuery<T> Skip(int n);
        IAsyncTableQuery<T> Take(int n);

        Task<List<T>> ToListAsync();

        IAsyncTableQuery<T> Where(Expression<Func<T, bool>> predExpr);
    }
}
