/*
 * Drives a sync screen. Each time it appears, it reads the last successful sync and the outbox
 * count, formats two labels and raises property changes for the view. If no sync has succeeded
 * yet, or the screen was opened in initial-sync mode, appearing starts a full sync automatically.
 * After a completed sync that wrote history, initial-sync mode moves on to the home view model.
 * Refresh and SyncNow call each other, but SyncNow refreshes with false, so it cannot start
 * another sync.
 */
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core;
using ZenleLin.Sync.Services;
using System;

using ZenleLin.Models.Sync;
using static ZenleLin.Core.AppServices.Services;
using static ZenleLin.Core.DeviceServices.Services;
using ZenleLin.Core.Resources;

namespace ZenleLin.Sync.ViewModels
{
    public class SyncDashboardViewModel : QuaralinViewModel
    {
		private string _lastRefreshed;
		private string _outboxLabel;
        /// <summary>
        /// Set only from the bundle's "mode" entry; it stays false when the key or the bundle is
        /// missing.
        /// </summary>
        private bool _transitionToHomeAfterSync;

		public SyncDashboardViewModel()
		{
		}

	    public override void Start()
		{
			base.Start();
		}

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);
            if (parameters != null && parameters.Data != null && parameters.Data.Keys.Contains("mode"))
            {
                // The comparison ignores case, so "InitialSync" gives true; any other mode gives
                // false.
                _transitionToHomeAfterSync = (parameters.Data["mode"].ToLower() == "initialsync");
            }
        }

        /// <summary>
        /// Async void, so callers do not wait for it. Both labels are assigned before the single
        /// RaiseAllPropertiesChanged call.
        /// </summary>
        private async void Refresh(bool autoSyncIfNeccessary)
        {
            SyncHistory lastSync = await Repo.System.GetLastSuccessfulSyncAsync();
            // In initial-sync mode the stored history is ignored. The label reads as never synced,
            // and the back button is not made visible here.
            if (lastSync == null || _transitionToHomeAfterSync)
            {
                _lastRefreshed = LanguageResources.Sync_NeverSync;

                if (autoSyncIfNeccessary)
                    SyncNow(true); //automatically do this...
            }
            else
            {
                IsBackButtonVisible = true;
                _lastRefreshed = lastSync.ShortDateDisplay;
            }

            int outboxCount = await OutboxService.Instance.GetOutboxCount();
            if (outboxCount == 0)
                _outboxLabel = LanguageResources.Sync_OutboxEmpty;
            else
                _outboxLabel = string.Format("{0} ({1})", LanguageResources.Sync_Outbox, outboxCount);

            RaiseAllPropertiesChanged();
        }

		public override void DidAppear()
		{
			base.DidAppear();
			Refresh(true);
		}

        public async void SyncNow(bool fullSync)
        {
            bool syncCompleted = false;

            // The returned flag is read as network availability. syncCompleted stays false unless
            // SyncNowAsync returns true inside the lambda.
            bool isNetworkAvailable = await PerformNetworkOperation(async () =>
                                     {
                                         PopupDialog.ShowBusyCursor(LanguageResources.Sync_SyncNow);
                                         syncCompleted = await Sync20.Instance.SyncNowAsync(fullSync);
                                         PopupDialog.HideBusyCursor();
                                     });

            // History is read again after the sync, since a missing record means no sync has ever
            // succeeded.
            bool historyGotWritten = (await Repo.System.GetLastSuccessfulSyncAsync() != null);

            // Leaves only when all four conditions hold; otherwise the user stays here and sees
            // refreshed labels.
            if (isNetworkAvailable && _transitionToHomeAfterSync && historyGotWritten && syncCompleted)
            {
                DropThisFromBackStack = true; //so that when the back button is hit on the home page... this screen doesnt happen again
                ShowViewModel(AppInfo.GetHomeViewModelType());
            }

			
			// Passing false keeps this refresh from starting another sync.
			Refresh(false);

        }
			
		public IMvxCommand ClearStorageCommand
		{
			get 
			{
				// Each read of a command property builds a new command instance.
				return new MvxCommand (() => ClearAndResync());
			}
		}

		public IMvxCommand SyncNowPressedCommand
		{
			get 
			{
                // The manual button runs a non-full sync, unlike the automatic and
                // clear-and-resync paths.
                return new MvxCommand (() => SyncNow(false));
			}
		}

		public IMvxCommand ShowSyncHistoryCommand
		{
			get 
			{
				return new MvxCommand (() => ShowSyncHistory());
			}
		}

        public IMvxCommand ShowOutboxCommand
        {
            get
            {
                return new MvxCommand(() => ShowOutbox());
            }
        }

		public IMvxCommand ShowAuditTrailCommand
		{
			get 
			{
				return new MvxCommand (() => ShowAuditTrail());
			}
		}
		
		public IMvxCommand ShowServerLogCommand
		{
			get 
			{
				return new MvxCommand (() => ShowServerLog());
			}
		}

        public void ShowSyncHistory()
        {
            ShowViewModel<SyncHistoryViewModel>();
        }

        public void ShowOutbox()
        {
            ShowViewModel<OutboxViewModel>();
        }

		public void ShowAuditTrail()
		{
			ShowViewModel<AuditTrailViewModel>();
		}
		public void ShowServerLog()
		{
            ShowViewModel<HandheldSyncViewModel>();
		}

        public string LastRefreshed
        {
            get
            {
                return _lastRefreshed;
            }
        }

        public string OutboxLabel
        {
            get
            {
                return _outboxLabel;
            }
        }

        public async void ClearAndResync()
        {
            int outboxCount = await OutboxService.Instance.GetOutboxCount();
            // The stronger warning is shown when unsent outbox items would be lost.
            string key = outboxCount > 0 ? LanguageResources.Sync_AreYouSureOutboxNotEmpty : LanguageResources.Sync_AreYouSure;

            if (await Popups.Confirm(key))
            {
                await OutboxService.Instance.Clear(); // the full sync's download replaces the local data; what waited in the outbox goes with it
                SyncNow(true);
            }
        }

    }
}
