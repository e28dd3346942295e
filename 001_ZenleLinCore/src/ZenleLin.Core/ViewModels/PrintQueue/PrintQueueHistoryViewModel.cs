/*
 * Lists the current user's print-queue records that have status "I", which is the status
 * PrintItemViewModel sets after printing or removing. Choosing a record opens its detail screen.
 */
using System;
using System.Collections.ObjectModel;
using ZenleLin.Core.Services;
using ZenleLin.Models.Common;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.ViewModels.PrintQueue
{
    public class PrintQueueHistoryViewModel : QuaralinViewModel
    {
        private ObservableCollection<ZenleLin.Models.Common.PrintQueue> _printQueueItems;
        public PrintQueueHistoryViewModel()
        {
        }

        /// <summary>
        /// Reloads on every appearance, so changes made on the detail screen show up when the user
        /// returns.
        /// </summary>
        public override async void DidAppear()
        {
            base.DidAppear(); 
            await PerformNetworkOperation(async () =>
            {
                // The collection is replaced rather than edited, so the explicit
                // RaisePropertyChanged is what lets bindings see it. PrintQueueItems stays null
                // until the first load finishes.
                _printQueueItems = (await ZenleLin.Core.Services.PrintQueue.GetPrintQueueForUserAndStatus(AppCtx.User.usm_u_row_id, "I")).ToObservableCollection();
                RaisePropertyChanged(() => PrintQueueItems);
            });
        }

        public void ShowItem(ZenleLin.Models.Common.PrintQueue item)
        {
            ShowViewModel<PrintItemViewModel>(item);
        }

        public ObservableCollection<ZenleLin.Models.Common.PrintQueue> PrintQueueItems
        {
            get { return _printQueueItems; }
        }

        public IMvxCommand ShowPrintQueueItemCommand
        {
            get { return new MvxCommand<ZenleLin.Models.Common.PrintQueue>(item => ShowItem(item)); }
        }
    }
}
