/*
 * Builds a searchable, filterable list screen of work order summaries and connects it to
 * WorkListViewModel through MvvmCross bindings. SetOptions sets the header icons, pull-to-refresh,
 * search and filter text. CreateForm builds a root holding a centered "no results" section plus
 * the list. CreateBindings then binds those elements, the two top buttons, the filter and the sync
 * status element to view-model properties and commands; it uses the fields CreateForm assigns, so
 * it relies on CreateForm having run first.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Elements;
using ZenleLin.Models.Work;
using MvvmCross.Binding.BindingContext;

namespace EvteDex.WorkRequest.Forms.Work
{
    public class WorkListForm : MaintenanceForm
    {
        /// <summary>
        /// Filled by binding SegmentedDataSource to the view model's segmented, filtered work order
        /// collection rather than by setting rows here.
        /// </summary>
        IQuaralinList<WorkOrderSummary> _workOrderList;
        IQuaralinTopNavButton _addNewWork;
        IQuaralinTopNavButton _scanAsset;
        IQuaralinSection _noResultsSection;
        IQuaralinStringElement _noResultsMessage;

        public WorkListForm()
            : base()
        { }

        public override void SetOptions()
        {
            HasSyncStatus = true;

            // These icon buttons get no action here; their TapCommand is bound in CreateBindings.
            _addNewWork = AddRightTopIconButton(StyleManager.Instance.PlusIcon);
            _scanAsset = AddRightTopIconButton(StyleManager.Instance.QRCodeIcon);

            ShouldPullDownRefresh = true;
            HasPrimaryFilterNav = true;

            FilterCaption = Resources.LanguageResources.CommonFilter;
            IsSearchableList = true;
            SearchWatermark = Resources.LanguageResources.CommonSearch;
            FilterDefaultValueText = Resources.LanguageResources.WorkOrderFilterAll;
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement(null);

            _workOrderList = ElementFactory.CreateList<WorkOrderSummary, ListRows.WorkItemListRow>();

            _noResultsSection = ElementFactory.CreateSection(null);
            _noResultsMessage = ElementFactory.CreateStringElement(Resources.LanguageResources.CommonNoResults, null);
            _noResultsMessage.Orientation = OrientationTypes.Center;
            _noResultsSection.Add(_noResultsMessage);

            // The no-results section goes into Root directly, while the list is added through
            // AddQuaralinListElement.
            Root.Add(_noResultsSection);
            AddQuaralinListElement(_workOrderList);
        }

        public override void CreateBindings()
        {
            base.CreateBindings();

            var set = this.CreateBindingSet<WorkListForm, ViewModels.Work.WorkListViewModel>();

            // Filter choices flow in through FilterDataSource, and the user's pick flows back
            // through FilterOptionChangedCommand below.
            set.Bind(this)
                .For(f => f.FilterDataSource)
                .To(vm => vm.FilterOptions)
                .Apply();

            set.Bind(_workOrderList)
                .For(l => l.SegmentedDataSource)
                .To(vm => vm.SegmentedFilteredWorkOrderList)
                .Apply();

            set.Bind(_workOrderList)
                .For(l => l.ItemSelectedCommand)
                .To(vm => vm.WorkOrderSelectedCommand)
                .Apply();

            // ResultsVisible and NoResultsVisible are separate view-model flags; nothing here
            // keeps them opposite, so the view model decides which of the list and message show.
            set.Bind(_workOrderList)
                .For(l => l.IsVisible)
                .To(vm => vm.ResultsVisible)
                .Apply();

            set.Bind(_noResultsSection)
                .For(l => l.IsVisible)
                .To(vm => vm.NoResultsVisible)
                .Apply();

            set.Bind(_addNewWork)
                .For(x => x.TapCommand)
                .To(vm => vm.AddNewWorkMenuCommand)
                .Apply();

            set.Bind(_scanAsset)
                .For(x => x.TapCommand)
                .To(vm => vm.ScanAssetCommand)
                .Apply();

            set.Bind(this)
                .For(f => f.FilterOptionChangedCommand)
                .To(vm => vm.FilterSelected)
                .Apply();

            #region BindSyncVariables

            // SyncStatusElement comes from the base form; its in-progress state and sync-now
            // action are both driven by the view model.
            set.Bind(SyncStatusElement)
                .For(x => x.SyncInProcess)
                .To(vm => vm.SyncInProgress)
                .Apply();

            set.Bind(SyncStatusElement)
                .For(x => x.SyncNowCommand)
                .To(vm => vm.SyncNowCommand)
                .Apply();

            #endregion
        }

        public override string GetFormTitle()
        {
            // The title is a localized resource string, not fixed text.
            return Resources.LanguageResources.WorkListFormTitleWR;
        }
    }
}
