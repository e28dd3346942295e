/*
 * Builds a searchable list screen of unassigned work orders, with a filter picker, a sync status
 * element and a centred no-results message. SetOptions turns on the filter and sync features,
 * CreateForm builds the elements, and CreateBindings connects them to UnassignedWorkListViewModel.
 * CreateBindings uses the section and list fields that CreateForm assigns, so it relies on
 * CreateForm having run first.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Models.Work;
using EvteDex.WorkRequest.Forms.Work.ListRows;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Work;

namespace EvteDex.WorkRequest.Forms.Work
{
    public class UnassignedWorkListForm : MaintenanceForm
    {
        private IQuaralinList<WorkOrderMaster> _workOrderList;

        /// <summary>
        /// The no-results section and the work order list are shown or hidden by separate
        /// view-model flags, so keeping them mutually exclusive is up to the view model.
        /// </summary>
        private IQuaralinSection _noResultsSection;
        private IQuaralinStringElement _noResultsMessage;

        public UnassignedWorkListForm()
        {
        }

        public override void SetOptions()
        {
            // The base call comes first, so the values assigned below are applied after anything
            // the base sets.
            base.SetOptions();
            FilterCaption = LanguageResources.CommonFilter;
            FilterDefaultValueText = LanguageResources.WorkOrderFilterAll;
            HasSyncStatus = true;
            HasPrimaryFilterNav = true;
        }

        public override void CreateForm()
        {
            IsSearchableList = true;
            SearchWatermark = LanguageResources.CommonSearch;
            SupportBackArrow = true;

            Root = ElementFactory.CreateRootElement();

            _noResultsSection = ElementFactory.CreateSection();
            _noResultsMessage = ElementFactory.CreateStringElement(LanguageResources.CommonNoResults);
            _noResultsMessage.Orientation = OrientationTypes.Center;
            _noResultsSection.Add(_noResultsMessage);
            Root.Add(_noResultsSection);

            // Each WorkOrderMaster in the data source is drawn by an UnassignedWorkItemListRow.
            _workOrderList = ElementFactory.CreateList<WorkOrderMaster, UnassignedWorkItemListRow>();
            AddQuaralinListElement(_workOrderList);
        }

        public override void CreateBindings()
        {
            base.CreateBindings();

            // The filter choice only reaches the list through the view model, which is expected to
            // update FilteredUnassignedWorkOrders when FilterSelected runs.
            this.CreateBinding<UnassignedWorkListForm>().For(c => c.FilterDataSource).To<UnassignedWorkListViewModel>(vm => vm.WorkOrderFilterOptions).Apply();
            this.CreateBinding<UnassignedWorkListForm>().For(c => c.FilterOptionChangedCommand).To<UnassignedWorkListViewModel>(vm => vm.FilterSelected).Apply();

            this.CreateBinding(_workOrderList).For(c => c.DataSource).To<UnassignedWorkListViewModel>(vm => vm.FilteredUnassignedWorkOrders).Apply();
            this.CreateBinding(_workOrderList).For(c => c.ItemSelectedCommand).To<UnassignedWorkListViewModel>(vm => vm.WorkOrderSelectedCommand).Apply();

            this.CreateBinding(SyncStatusElement).For(c => c.SyncInProcess).To<UnassignedWorkListViewModel>(vm => vm.SyncInProgress).Apply();
            this.CreateBinding(SyncStatusElement).For(c => c.SyncNowCommand).To<UnassignedWorkListViewModel>(vm => vm.SyncNowCommand).Apply();

            this.CreateBinding(_workOrderList).For(c => c.IsVisible).To<UnassignedWorkListViewModel>(vm => vm.ResultsVisible).Apply();
            this.CreateBinding(_noResultsSection).For(c => c.IsVisible).To<UnassignedWorkListViewModel>(vm => vm.NoResultsVisible).Apply();
        }

        public override string GetFormTitle()
        {
            return LanguageResources.UnassignedWorkFormName;
        }
    }
}
