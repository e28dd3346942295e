/*
 * Lists the pending outbox entries obtained from OutboxService and reloads them each time the view
 * appears. Clearing all entries goes ahead only when the list holds items and the user confirms,
 * after which the list is fetched again and bindings are notified. Selecting an entry opens
 * OutboxDetailViewModel with the entry's out_i_row_id as an int launch argument.
 */
using System.Collections.ObjectModel;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core;
using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Sync;
using ZenleLin.Sync.Services;

namespace ZenleLin.Sync.ViewModels
{
    public class OutboxViewModel : QuaralinViewModel
    {
        /// <summary>
        /// Stays null until WillAppear first loads the list, and the property that exposes it is
        /// read-only, so each change is followed by an explicit property-changed raise.
        /// </summary>
        private ObservableCollection<Outbox> _outboxList = null;

        public OutboxViewModel() : base() { }

        public ObservableCollection<Outbox> OutboxList
        {
            get { return _outboxList; }
        }

        public async override void WillAppear()
        {
            base.WillAppear();

            _outboxList = await OutboxService.Instance.GetOutboxAsync();
            this.RaisePropertyChanged(() => OutboxList);
        }

        public async void ClearOutbox()
        {
            // A null or empty list skips the confirmation prompt entirely.
            if (_outboxList != null && _outboxList.Count > 0)
            {
                if (await Popups.Confirm(LanguageResources.Sync_Outbox_Clear_ConfimAll))
                {
                    Repo.Outbox.Clear();
                    _outboxList = await OutboxService.Instance.GetOutboxAsync();
                    this.RaisePropertyChanged(() => OutboxList);
                }
            }
        }

        public void ShowOutboxItem(Outbox outboxItem)
        {
            this.ShowViewModel<OutboxDetailViewModel>(IntLaunchArg.Create("out_i_row_id", outboxItem.out_i_row_id));
        }


        public IMvxCommand ClearOutboxCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ClearOutbox();
                });
            }
        }


        public IMvxCommand ShowOutboxItemCommand
        {
            get
            {
                return new MvxCommand<Outbox>(outboxItem =>
                {
                    ShowOutboxItem(outboxItem);
                });
            }
        }


    }
}
