/*
 * Shows a single outbox entry. On appearing it loads the item by the "out_i_row_id" navigation
 * parameter, reports a problem and closes when no item is found, and then notifies bindings of the
 * item and its formatted date. Clearing asks for confirmation, deletes the entry by its row id and
 * closes the view.
 */
using ZenleLin.Core;
using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Sync;
using MvvmCross.Core.ViewModels;
using System;


namespace ZenleLin.Sync.ViewModels
{
    public class OutboxDetailViewModel : QuaralinViewModel
    {
        public OutboxDetailViewModel() : base() { }

        public Outbox OutboxItem { get; private set; }


        public override async void WillAppear()
        {
            base.WillAppear();
            OutboxItem = await Repo.Outbox.GetOutboxItem(this.GetIntNavParam("out_i_row_id").Value);

            if (OutboxItem == null)
            {
                await Popups.ShowPopupAsync("Could not open outbox item.");
                Close(this);
            }

            // DateDisplay is computed from OutboxItem, so it is raised as well whenever the item
            // is loaded.
            this.RaisePropertyChanged(() => OutboxItem);
            this.RaisePropertyChanged(() => DateDisplay);
        }

        public string DateDisplay
        {
            get
            {
                // Bindings can read this before WillAppear has loaded the item, and they get empty
                // text until then.
                if (OutboxItem == null)
                    return String.Empty;

                // Parsing and formatting both use the current culture, and any stamp that fails to
                // parse is shown as "-".
                try
                {
                    DateTime result = DateTime.Parse(OutboxItem.out_d_date_stamp);
                    return result.ToString();
                }
                catch (Exception)
                {
                    return "-";
                }
            }
        }

        public async void ClearOutboxItem()
        {
            if (await Popups.Confirm(LanguageResources.Sync_Outbox_Clear_ConfimOne))
            {
                await Repo.Outbox.ClearItem((long)OutboxItem.out_i_row_id);
            }

            // The view closes whether or not the user confirmed.
            Close(this);
        }

        public IMvxCommand ClearOutboxItemCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ClearOutboxItem();
                });
            }
        }

    }
}
