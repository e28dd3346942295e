/*
 * Builds a searchable screen that lists work orders for one asset, with a message section and an
 * asset header above the list. Every element is bound to an AssetWorkListViewModel through
 * MvvmCross bindings. CreateBindings uses the button field set in SetOptions and the elements
 * built in CreateForm, so both must run before it. The list and the asset header share the
 * WorkListVisible flag, so they show and hide together, while the message section has its own
 * flag.
 */
using MvvmCross.Binding.BindingContext;
using ZenleLin.Core.Elements;
using ZenleLin.Core.AppServices;
using ZenleLin.Models.Work;
using EvteDex.WorkRequest.Forms.Work.ListRows;
using EvteDex.WorkRequest.ViewModels.Work;
using EvteDex.WorkRequest.Resources;


namespace EvteDex.WorkRequest.Forms.Work
{
    public class AssetWorkListForm : QuaralinForm
    {
        /// <summary>
        /// Rows are drawn with ServerWorkItemListRow, and the items come from the view model's
        /// WorkOrderList through a binding.
        /// </summary>
        private IQuaralinList<WorkOrderMaster> _workList;
        private IQuaralinSection _messageSection;
        private IQuaralinStringElement _message;
        private IQuaralinSection _assetSection;
        private IQuaralinStringElement _assetString;

        private IQuaralinTopNavButton _addNewWorkButton;

        public AssetWorkListForm()
        {
        }

        public override void SetOptions()
        {
            base.SetOptions();

            SupportBackArrow = true;
            HasSyncStatus = true;
            IsSearchableList = true;
            SearchWatermark = "Search...";
            IsFilterable = false;

            // The button is kept in a field so CreateBindings can attach AddNewWorkMenuCommand to
            // its tap.
            _addNewWorkButton = AddRightTopIconButton(StyleManager.Instance.PlusIcon);
        }

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement(null);

            _workList = ElementFactory.CreateList<WorkOrderMaster, ServerWorkItemListRow>();

            // The value starts as null and is filled later by the Message binding.
            _message = ElementFactory.CreateStringElement(LanguageResources.CommonStatus, null);

            _assetSection = ElementFactory.CreateSection(null);
            // The caption and value both start as null, and the AssetId and AssetDescription
            // bindings fill them.
            _assetString = ElementFactory.CreateStringElement(null, null);
            _assetSection.Add(_assetString);

            _message.ShouldWrap = true;
            _message.AutoHide = true;
            _messageSection = ElementFactory.CreateSection(null);
            _messageSection.Add(_message);

            // The message section is added before the asset section, and the work list is added
            // separately through AddQuaralinListElement.
            Root.Add(_messageSection);
            Root.Add(_assetSection);

            AddQuaralinListElement(_workList);
        }

        public override void CreateBindings()
        {
            CreateBinding(_workList).For(sl => sl.DataSource).To((AssetWorkListViewModel vm) => vm.WorkOrderList).Apply();
            CreateBinding(_workList).For(sl => sl.IsVisible).To((AssetWorkListViewModel vm) => vm.WorkListVisible).Apply();
            CreateBinding(_workList).For(sl => sl.ItemSelectedCommand).To((AssetWorkListViewModel vm) => vm.WorkOrderSelectedComamnd).Apply();

            CreateBinding(_messageSection).For(sl => sl.IsVisible).To((AssetWorkListViewModel vm) => vm.MessageVisible).Apply();
            CreateBinding(_message).For(sl => sl.Value).To((AssetWorkListViewModel vm) => vm.Message).Apply();

            CreateBinding(this).For(sl => sl.FormTitle).To((AssetWorkListViewModel vm) => vm.Title).Apply();
            CreateBinding(_assetString).For(sl => sl.Caption).To((AssetWorkListViewModel vm) => vm.AssetId).Apply();
            CreateBinding(_assetString).For(sl => sl.Value).To((AssetWorkListViewModel vm) => vm.AssetDescription).Apply();
            // This uses the same flag as the list's visibility, so the header is hidden whenever
            // the list is.
            CreateBinding(_assetSection).For(sl => sl.IsVisible).To((AssetWorkListViewModel vm) => vm.WorkListVisible).Apply();

            CreateBinding(SyncStatusElement).For(sl => sl.SyncInProcess).To((AssetWorkListViewModel vm) => vm.SyncInProgress).Apply();
            CreateBinding(SyncStatusElement).For(sl => sl.SyncNowCommand).To((AssetWorkListViewModel vm) => vm.SyncNowCommand).Apply();

            CreateBinding(FilterButton).For(sl => sl.TapCommand).To((AssetWorkListViewModel vm) => vm.SelectFiltersCommand).Apply();
            CreateBinding(FilterButton).For(sl => sl.ButtonText).To((AssetWorkListViewModel vm) => vm.FilterButtonText).Apply();

            CreateBinding(_addNewWorkButton).For(sl => sl.TapCommand).To((AssetWorkListViewModel vm) => vm.AddNewWorkMenuCommand).Apply();

            // Search input, enabled by IsSearchableList in SetOptions, is handed to the view
            // model's SearchNowCommand.
            CreateBinding(this).For(sl => sl.SearchCommand).To((AssetWorkListViewModel vm) => vm.SearchNowCommand).Apply();
        }

        /// <summary>
        /// Returns a fixed resource string, while FormTitle is also bound to the view model's Title
        /// in CreateBindings.
        /// </summary>
        public override string GetFormTitle()
        {
            return LanguageResources.WorkListFormTitle;
        }
    }
}
