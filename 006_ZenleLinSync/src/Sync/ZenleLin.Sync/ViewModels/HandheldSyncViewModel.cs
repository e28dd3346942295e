/*
 * Lists handheld sync sessions fetched from the server each time the view appears. Selecting a
 * session opens the detail view and passes the session's hhs_u_row_id as a Guid launch argument,
 * which HandheldSyncDetailsViewModel reads under the same key.
 */
using System;
using System.Collections.ObjectModel;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core;
using ZenleLin.Core.Resources;
using ZenleLin.Sync.Services;
using ZenleLin.Models.Sync;

namespace ZenleLin.Sync.ViewModels
{
    public class HandheldSyncViewModel : QuaralinViewModel
    {
        public HandheldSyncViewModel()
        {

        }
        public ObservableCollection<HandheldSyncSession> Items { get; private set; }

        public override async void DidAppear()
        {
            base.DidAppear();
            await this.PerformNetworkOperation(async () =>
            {
                this.Items = await Server.GetSyncSessions();
                this.RaisePropertyChanged(() => Items);
            });
        }

        public void ShowSession(HandheldSyncSession session)
        {
            this.ShowViewModel<HandheldSyncDetailsViewModel>(GuidLaunchArg.Create("hhs_u_row_id", session.hhs_u_row_id));
        }


        /// <summary>
        /// Each read of this property builds a new command, and the bound list supplies the tapped
        /// session as its parameter.
        /// </summary>
        public IMvxCommand SyncSessionSelectedCommand
        {
            get
            {
                return new MvxCommand<HandheldSyncSession>(session =>
                {
                    ShowSession(session);
                });
            }
        }
    }
}
