/*
 * Lists pending round history summaries and navigates from them. Each time the view appears, the
 * list is fetched again from the repository and swapped in, with a change notification to refresh
 * bindings. Selecting a summary opens its detail with the round and work order ids, and the add
 * command opens the round picker as a wizard starting now.
 */
using System;
using System.Collections.ObjectModel;
using ZenleLin;
using ZenleLin.Core;
using static ZenleLin.Core.ViewModels.QuaralinViewModel;
using ZenleLin.Models.Rounds.ReadOnlyViews;
using ZenleLin.Repository;
using MvvmCross.Core.ViewModels;


namespace EvteDex.WorkRequest.ViewModels.Rounds
{
    public class PendingRoundsViewModel : MaintenanceViewModel
    {
        /// <summary>
        /// Null until the first load in DidAppear finishes.
        /// </summary>
        private ObservableCollection<RoundHistoryMasterSummary> _roundHistoryMasterSummaries;
        public PendingRoundsViewModel()
            : base()
        {
        }

        public ObservableCollection<RoundHistoryMasterSummary> RoundHistoryMasterSummaries
        {
            get { return _roundHistoryMasterSummaries; }
        }

        private void ShowRound(RoundHistoryMasterSummary roundMasterSummary)
        {
            // Guid.Parse throws a FormatException when the stored work order id string is not a
            // valid GUID.
            ShowViewModel<RoundDetailViewModel>(GuidLaunchArg.Create(RoundDetailViewModel.RHM_U_ROW_ID, roundMasterSummary.rhm_u_row_id),
                GuidLaunchArg.Create(RoundDetailViewModel.WOM_U_ROW_ID, Guid.Parse(roundMasterSummary.rhm_u_wom_u_row_id)));
        }

        private void ShowAddNewRound()
        {
            ShowViewModel<RoundPickerViewModel>(DateLaunchArg.Create("START_WORK", DateTime.Now), BoolLaunchArg.Create("WIZARD", true),
                StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_ROUND"));
        }


         public async override void DidAppear()
        {       
            base.DidAppear();
            // The collection is replaced, not updated, so the following notification is what
            // refreshes bindings.
            _roundHistoryMasterSummaries = (await Repo.Rounds.GetRoundHistoryMasterPending()).ToObservableCollection();
            RaisePropertyChanged(() => RoundHistoryMasterSummaries);
        }

        public IMvxCommand RoundSelectedCommand
        {
            get
            {
                return new MvxCommand<RoundHistoryMasterSummary>(wos =>
                {
                    ShowRound(wos);
                });
            }
        }

        public IMvxCommand AddNewRoundCommand
        {
            get
            {
                // The parameter is ignored; every invocation starts the same flow.
                return new MvxCommand<RoundHistoryMasterSummary>(wos =>
                {
                    ShowAddNewRound();
                });
            }
        }
        
        protected override bool CanNavigate()
        {
            return true;
        }
    }
}
