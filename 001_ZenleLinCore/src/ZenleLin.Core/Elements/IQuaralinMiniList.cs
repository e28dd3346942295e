/*
 * Compact list element fed by an observable collection or by a database result set. It reports
 * selection through an event and a command, and reports image, button and toggle clicks through
 * commands that carry the item. CaptionProperty names a property as a string.
 */
using ZenleLin.Core.DeviceServices;
using MvvmCross.Core.ViewModels;
using ZenleLin.Models;
using System;
using System.Collections.ObjectModel;

namespace ZenleLin.Core.Elements
{
    public interface IQuaralinMiniList<T> : IQuaralinElement where T : IQuaralinModelBase
    {
        event EventHandler<T> ItemSelected;

        ObservableCollection<T> DataSource { get; set; }

        IDbResultSet DbDataSource { get; set; }

        MvxCommand<T> ItemSelectedCommand { get; set; }

        MvxCommand<ClickInfo<T>> ImageClickedCommand { get; set; }

        MvxCommand<ClickInfo<T>> ButtonClickedCommand { get; set; }

        MvxCommand<ToggleInfo<T>> ItemToggledCommand { get; set; }

        string CaptionProperty { get; set; }
    }
}
