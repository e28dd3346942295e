/*
 * Shows the log entries of one handheld sync session. They are fetched from the server each time
 * the view appears, using the "hhs_u_row_id" Guid that the session list passes when it navigates
 * here.
 */
using System;
using System.Collections.ObjectModel;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core;
using ZenleLin.Sync.Services;
using ZenleLin.Models.Sync;

namespace ZenleLin.Sync.ViewModels
{
    public class HandheldSyncDetailsViewModel : QuaralinViewModel
    {
        public HandheldSyncDetailsViewModel()
        {

        }

        public ObservableCollection<HandheldSyncLog> Items { get; private set; }

        public override async void DidAppear()
        {
            base.DidAppear();
            await this.PerformNetworkOperation(async () =>
            {
                Guid id = this.GetGuidNavParam("hhs_u_row_id").Value;
                this.Items = await Server.GetSyncLog(id);
                // Items is replaced rather than filled, so bindings are told about the change
                // explicitly.
                this.RaisePropertyChanged(() => Items);
            });
        }

    }
}
