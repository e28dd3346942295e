/*
 * Shows the list of pending rounds. SetOptions turns on the sync status area and adds a plus
 * button at the top right. CreateForm builds the root and a list of RoundHistoryMasterSummary
 * items drawn by PendingRoundsListRow. CreateBindings then ties the list data, item selection, the
 * plus button and the sync status to PendingRoundsViewModel. The button and list must exist before
 * their bindings are made, so SetOptions and CreateForm must run first.
 */
using ZenleLin.Core;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Elements;
using ZenleLin.Models.Rounds.ReadOnlyViews;
using EvteDex.WorkRequest.Forms.Rounds.ListRows;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Rounds;

namespace EvteDex.WorkRequest.Forms.Rounds
{
    public class PendingRoundsForm : MaintenanceForm
    {
        private IQuaralinTopNavButton _addNewRound;
        private IQuaralinList<RoundHistoryMasterSummary> _roundList;

        public PendingRoundsForm()
        {

        }

        public override void SetOptions()
        {
            // Base options are applied first, and the sync status and button are then added on top
            // of them.
            base.SetOptions();

            HasSyncStatus = true;
            _addNewRound = AddRightTopImageButton("Plus");
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement(null);
            _roundList = ElementFactory.CreateList<RoundHistoryMasterSummary, PendingRoundsListRow>();
            AddQuaralinListElement(_roundList);
        }

        public override void CreateBindings()
        {

            // Base bindings are created before this form's own bindings.
            base.CreateBindings();
            CreateBinding(_roundList).For(sl => sl.DataSource).To<PendingRoundsViewModel>(vm => vm.RoundHistoryMasterSummaries).Apply();
            CreateBinding(_roundList).For(sl => sl.ItemSelectedCommand).To<PendingRoundsViewModel>(vm => vm.RoundSelectedCommand).Apply();
            CreateBinding(_addNewRound).For(sl => sl.TapCommand).To<PendingRoundsViewModel>(vm => vm.AddNewRoundCommand).Apply();

            // The sync status element shows the view model's progress flag and runs its sync-now
            // command.
            CreateBinding(SyncStatusElement).For(c => c.SyncInProcess).To<PendingRoundsViewModel>(vm => vm.SyncInProgress).Apply();
            CreateBinding(SyncStatusElement).For(c => c.SyncNowCommand).To<PendingRoundsViewModel>(vm => vm.SyncNowCommand).Apply();
        }

        public override string GetFormTitle()
        {
            return LanguageResources.RoundsOpen;
        }

    }
}
