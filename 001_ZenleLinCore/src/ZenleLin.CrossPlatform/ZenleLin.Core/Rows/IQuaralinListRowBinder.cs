/*
 * Binds a model to its paired row; Row here and IQuaralinListRow.Binder refer to each other.
 */
using ZenleLin.Models;

namespace ZenleLin.Core.Rows
{
    public interface IQuaralinListRowBinder<T> where T : class, IQuaralinModelBase, new()
    {
        IQuaralinListRow<T> Row { get; set; }

        void Bind(T model);
    }
}
