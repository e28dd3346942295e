/*
 * Shows a searchable, filterable list of server work orders with a status message above it, and
 * wires the top buttons, list, filter button, sync status and search to ServerWorkListViewModel
 * through MvvmCross bindings. SetOptions creates the two top-right icon buttons and sets the list
 * flags, and CreateForm builds the root with the message section and the list. CreateBindings then
 * binds those controls, so it depends on the fields that the other two methods assign.
 */
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Elements;
using ZenleLin.Models.Work;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using EvteDex.WorkRequest.Forms.Work.ListRows;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels;
using EvteDex.WorkRequest.ViewModels.Work;

namespace EvteDex.WorkRequest.Forms.Work
{
    public class ServerWorkListForm : MaintenanceForm
    {
        #region Private Fields

        /// <summary>
        /// Rows are WorkOrderMaster items drawn with ServerWorkItemListRow, as set up in
        /// CreateForm.
        /// </summary>
        private IQuaralinList<WorkOrderMaster> _workList;

        private IQuaralinSection _messageSection;
        private IQuaralinStringElement _message;
        private IQuaralinTopNavButton _addNewWorkButton;
        private IQuaralinTopNavButton _scanAsset;
        #endregion

        public ServerWorkListForm()
        {
        }

        #region Properties
        #endregion

        #region Public Methods

        public override void SetOptions()
        {
            base.SetOptions();
            // The plus button is added first and the QR code button second, and neither does
            // anything until CreateBindings binds its TapCommand.
            _addNewWorkButton = AddRightTopIconButton(StyleManager.Instance.PlusIcon);
            _scanAsset = AddRightTopIconButton(StyleManager.Instance.QRCodeIcon);
            HasSyncStatus = true;
            ShouldPullDownRefresh = true;
            IsSearchableList = true;
            IsFilterable = true;
            SearchWatermark = "Search...";
        }

        public override void CreateForm()
        {
            // The root has no caption, and the message section is added to it before the list, so
            // the message appears above the work orders.
            Root = ElementFactory.CreateRootElement(null);
            _workList = ElementFactory.CreateList<WorkOrderMaster, ServerWorkItemListRow>();

            _message = ElementFactory.CreateStringElement(LanguageResources.CommonStatus, null);
            _message.ShouldWrap = true;
            // Wrapping lets long status text span several lines, while showing or hiding the whole
            // section is bound to MessageVisible.
            _message.AutoHide = true;

            _messageSection = ElementFactory.CreateSection(null);
            _messageSection.Add(_message);

            Root.Add(_messageSection);
            AddQuaralinListElement(_workList);

        }

        public override void CreateBindings()
        {
            base.CreateBindings();

            CreateBinding(_scanAsset).For(sl => sl.TapCommand).To<WorkListViewModel>(vm => vm.ScanAssetCommand).Apply();

            // The list takes its data from WorkOrderList, and tapping a row runs
            // WorkOrderSelectedComamnd.
            CreateBinding(_workList).For(sl => sl.SegmentedDataSource).To<ServerWorkListViewModel>(vm => vm.WorkOrderList).Apply();
            CreateBinding(_workList).For(sl => sl.ItemSelectedCommand).To<ServerWorkListViewModel>(vm => vm.WorkOrderSelectedComamnd).Apply();

	        CreateBinding(_scanAsset).For(sl => sl.TapCommand).To<ServerWorkListViewModel>(vm => vm.ScanAssetCommand).Apply();

            CreateBinding(_messageSection).For(sl => sl.IsVisible).To<ServerWorkListViewModel>(vm => vm.MessageVisible).Apply();
            CreateBinding(_message).For(sl => sl.Value).To<ServerWorkListViewModel>(vm => vm.Message).Apply();

            CreateBinding(FilterButton).For(sl => sl.TapCommand).To<ServerWorkListViewModel>(vm => vm.SelectFiltersCommand).Apply();
            CreateBinding(FilterButton).For(sl => sl.ButtonText).To<ServerWorkListViewModel>(vm => vm.FilterButtonText).Apply();
            CreateBinding(FilterButton).For(sl => sl.TextColor).To<ServerWorkListViewModel>(vm => vm.FilterButtonTextColor).Apply();

            CreateBinding(SyncStatusElement).For(sl => sl.SyncInProcess).To<ServerWorkListViewModel>(vm => vm.SyncInProgress).Apply();
            CreateBinding(SyncStatusElement).For(sl => sl.SyncNowCommand).To<ServerWorkListViewModel>(vm => vm.SyncNowCommand).Apply();

            CreateBinding(_addNewWorkButton).For(sl => sl.TapCommand).To<ServerWorkListViewModel>(vm => vm.AddNewWorkMenuCommand).Apply();
            // The form itself is the binding target here, so a search entered on this searchable
            // list runs SearchNowCommand.
            CreateBinding(this).For(sl => sl.SearchCommand).To<ServerWorkListViewModel>(vm => vm.SearchNowCommand).Apply();


        }

        public override string GetFormTitle()
        {
            // The title text is read from LanguageResources.
            return LanguageResources.ServerWorkListFormTitle;
        }
        #endregion
    }
}
