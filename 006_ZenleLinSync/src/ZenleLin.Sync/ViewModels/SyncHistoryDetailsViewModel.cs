/*
 * Shows the detail rows of one sync history entry: each time the view appears it reads the row id
 * passed at navigation, loads that entry's details from the system repository, then notifies
 * bindings and refreshes.
 */
using MvvmCross.Core.ViewModels;
using ZenleLin.Core;
using ZenleLin.Core.ViewModels;

using ZenleLin.Models.Sync;
using System.Collections.ObjectModel;

namespace ZenleLin.Sync.ViewModels
{

	public class SyncHistoryDetailsViewModel : QuaralinViewModel
    {
        private ObservableCollection<SyncHistoryDetail> _syncHistoryDetail; 

        public SyncHistoryDetailsViewModel()
        { }

        public ObservableCollection<SyncHistoryDetail> SyncHistoryDetailList
        {
            get
            {
                return _syncHistoryDetail;
            }
        }
          
        public async override void WillAppear()
        {
            base.WillAppear();

            // Same key SyncHistoryViewModel.ShowDetails sets, so renaming one breaks the other.
            int? selectedHistoryID = GetIntNavParam("snc_i_row_id");
                // Value throws if the parameter was absent and null came back.
                _syncHistoryDetail = await Repo.System.GetSyncHistoryDetailAsync(selectedHistoryID.Value);
            RaisePropertyChanged(() => SyncHistoryDetailList);


            await Refresh();
        }
      
    }
}
