/*
 * Lists the current user's print-queue records and navigates either to one record's detail screen
 * or to the history list.
 */
using System;
using System.Collections.ObjectModel;
using ZenleLin.Core.Services;
using MvvmCross.Core.ViewModels;

namespace ZenleLin.Core.ViewModels.PrintQueue
{
    public class PrintQueueViewModel : QuaralinViewModel
    {
        private ObservableCollection<ZenleLin.Models.Common.PrintQueue> _printQueueItems;
        public PrintQueueViewModel()
        {
        }

        /// <summary>
        /// Fetches afresh each time the screen appears, so a record printed or removed on the
        /// detail screen is reflected when the user comes back.
        /// </summary>
        public override async void DidAppear()
        {
            base.DidAppear(); 
            await PerformNetworkOperation(async () =>
            {
                // This query takes only the user id, while the history screen also passes status
                // "I". The collection is replaced as a whole, and PrintQueueItems has no setter,
                // so the property change is raised by hand.
                _printQueueItems = (await ZenleLin.Core.Services.PrintQueue.GetPrintQueueForUser(AppCtx.User.usm_u_row_id)).ToObservableCollection();
                RaisePropertyChanged(() => PrintQueueItems);
            });
        }

        public void ShowItem(ZenleLin.Models.Common.PrintQueue item)
        {
            ShowViewModel<PrintItemViewModel>(item);
        }
        public void ShowPrintHistory()
        {
            ShowViewModel<PrintQueueHistoryViewModel>();
        }

        public ObservableCollection<ZenleLin.Models.Common.PrintQueue> PrintQueueItems
        {
            get { return _printQueueItems; }
        }

        public IMvxCommand ShowPrintHistoryCommand
        {
            get { return new MvxCommand(() => ShowPrintHistory()); }
        }
        public IMvxCommand ShowPrintQueueItemCommand
        {
            // The parameter is the record chosen in the bound list, and it is handed on as the
            // navigation parameter for PrintItemViewModel.
            get { return new MvxCommand<ZenleLin.Models.Common.PrintQueue>(item => ShowItem(item)); }
        }
    }
}
