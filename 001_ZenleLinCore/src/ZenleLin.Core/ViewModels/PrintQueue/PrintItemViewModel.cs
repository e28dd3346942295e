/*
 * Backs the screen for a single print-queue record. The record is stored by Init, and every
 * command reads it. Its commands open the record's document URL, send the document to the platform
 * print service, or remove the record after the user confirms. Printing and removing both set the
 * record's status to "I" through the print-queue service and then close this screen.
 */
using System;
using System.Threading.Tasks;
using ZenleLin.Core.DeviceServices;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Core.Resources;
using ZenleLin.Models.Common;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace ZenleLin.Core.ViewModels.PrintQueue
{
    public class PrintItemViewModel : QuaralinViewModel
    {
        private ZenleLin.Models.Common.PrintQueue _queueItem;
        public PrintItemViewModel()
        {
        }

        /// <summary>
        /// Must run before any command, since ShowItem, PrintItem and RemoveItem all dereference
        /// _queueItem.
        /// </summary>
        public void Init(ZenleLin.Models.Common.PrintQueue queueItem)
        {
            _queueItem = queueItem;
        }

        public ZenleLin.Models.Common.PrintQueue QueueItem
        {
            get { return _queueItem; }
        }

        public async void ShowItem()
        {
            // OpenURL signals failure by returning false, and that is the only case that shows the
            // could-not-open popup.
            if (!Networking.OpenURL(_queueItem.prq_c_document_url))
                await Popups.ShowPopupAsync(LanguageResources.Print_CouldNotOpenDocument);
        }

        private async Task RemoveFromQueue()
        {
            // Runs inside PerformNetworkOperation. PrintItem and RemoveItem await it before
            // calling Close, so the status update is sent while this view model is still open.
            await PerformNetworkOperation(async () => await ZenleLin.Core.Services.PrintQueue.UpdatePrintQueueStatus(_queueItem.prq_u_row_id, "I"));
        }
        public async void PrintItem()
        {
            IPrintServices platformPrintServices;
            // When no IPrintServices is registered, TryResolve returns false and the user gets the
            // not-available popup instead.
            if (Mvx.TryResolve<IPrintServices>(out platformPrintServices))
            {
                var result =
                    await platformPrintServices.PrintRemoteDocument(_queueItem.prq_c_description,
                        _queueItem.prq_c_document_url);
                // A false result leaves the record queued and the screen open.
                if (result)
                {
                    await RemoveFromQueue();
                    Close(this);
                }
            }
            else
            {
                Popups.ShowPopup(LanguageResources.Print_NotAvailable);
            }
        }

        public async void RemoveItem()
        {
            // Declining the confirmation leaves the record untouched.
            var confirm = await Popups.Confirm(LanguageResources.Print_ConfirmRemove);

            if (confirm)
            {
                await RemoveFromQueue();
                Close(this);
            }
        }

        public IMvxCommand ShowItemCommand
        {
            get { return new MvxCommand(() => ShowItem()); }
        }
        public IMvxCommand PrintItemCommand
        {
            get { return new MvxCommand(PrintItem); }
        }
        public IMvxCommand RemoveCommand
        {
            get { return new MvxCommand(RemoveItem); }
        }
    }
}
