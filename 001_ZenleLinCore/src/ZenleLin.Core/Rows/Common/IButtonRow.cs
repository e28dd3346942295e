/*
 * Extends the list row contract with a settable caption, for model types T that are classes with a
 * parameterless constructor.
 */
using MvvmCross.Binding.BindingContext;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models;
using Newtonsoft.Json;

namespace ZenleLin.Core.Rows.Common
{
    public interface IButtonRow<T> : IQuaralinListRow<T> where T : class, IQuaralinModelBase, new()
    {
        string Caption { get; set; }
    }
}
