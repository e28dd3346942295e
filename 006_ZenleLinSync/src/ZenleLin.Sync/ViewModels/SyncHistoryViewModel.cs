/*
 * Lists past sync runs: Start loads the history from the system repository and raises a change
 * notification so the bound list reads the new collection, while the details command opens the
 * details view model for the chosen entry.
 */
using MvvmCross.Core.ViewModels;
using ZenleLin.Core;
using ZenleLin.Core.ViewModels;

using ZenleLin.Models.Sync;
using System.Collections.ObjectModel;

namespace ZenleLin.Sync.ViewModels
{

	public class SyncHistoryViewModel : QuaralinViewModel
	{
    private ObservableCollection<SyncHistory> _syncHistoryList;
     
        public SyncHistoryViewModel()
        { }

        public ObservableCollection<SyncHistory> SyncHistoryList
        {
            get
            {
                return _syncHistoryList;
            }
        }
        	
		public async override void Start()
		{
			base.Start();

            // The field is replaced rather than filled, so the notification below is required for
            // bindings to see it.
            _syncHistoryList = await Repo.System.GetSyncHistoryAsync();
			RaisePropertyChanged(() => SyncHistoryList);
		}

        public void ShowDetails(SyncHistory history)
        {
            // Passes only the row id; the details view model reloads the rest.
            ShowViewModel<SyncHistoryDetailsViewModel>(new QuaralinViewModel.ILaunchArg[] { QuaralinViewModel.IntLaunchArg.Create("snc_i_row_id", history.snc_i_row_id) });
        }

        public IMvxCommand ShowDetailsCommand
        {
            get
            {
                // A new command object is built on every read of the property.
                return new MvxCommand<SyncHistory>((hist) => ShowDetails(hist));
            }
        }
    }
}
