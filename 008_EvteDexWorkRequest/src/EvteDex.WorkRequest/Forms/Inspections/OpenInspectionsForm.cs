/*
 * Shows the open inspections as a list of OpenInspectionListRow rows, with a plus button in the
 * top bar, and wires both to OpenInspectionsViewModel. CreateForm builds the root element, the
 * list and the button. CreateBindings then binds those same fields, so it relies on CreateForm
 * having run first.
 */
using ZenleLin.Core.Elements;
using MvvmCross.Platform.IoC;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using EvteDex.WorkRequest.ViewModels.Inspections;
using ZenleLin.Core.AppServices;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using EvteDex.WorkRequest.Forms.Inspections.ListRows;

namespace EvteDex.WorkRequest.Forms.Inspections
{
    public class OpenInspectionsForm : MaintenanceForm
    {
        IQuaralinTopNavButton _addInspection;
        IQuaralinList<InspectionSummary> _inspectionsList;

        public OpenInspectionsForm() : base()
        {
        }
        public override void SetOptions()
        {
            base.SetOptions();
            // Assigned after base.SetOptions, so this value wins over anything the base call sets.
            this.HasSyncStatus = true;
        }
        public override void CreateForm()
        {
            this.Root = this.ElementFactory.CreateRootElement(null);

            _inspectionsList = this.ElementFactory.CreateList<InspectionSummary,OpenInspectionListRow>();

            this.AddQuaralinListElement(_inspectionsList);

            _addInspection = this.AddRightTopImageButton("Plus");

        }

        public override void CreateBindings()
        {

            base.CreateBindings();
            
            // Tapping the plus button runs CreateNewInspectionCommand. Selecting a row runs
            // OpenInspectionCommand. The list's DataSource follows the view model's
            // OpenInspections collection.
            this.CreateBinding(_addInspection).For(sl => sl.TapCommand).To((OpenInspectionsViewModel vm) => vm.CreateNewInspectionCommand).Apply();
            this.CreateBinding(_inspectionsList).For(sl => sl.DataSource).To((OpenInspectionsViewModel vm) => vm.OpenInspections).Apply();

            this.CreateBinding(_inspectionsList).For(sl => sl.ItemSelectedCommand).To((OpenInspectionsViewModel vm) => vm.OpenInspectionCommand).Apply();

            // The sync status element shows SyncInProgress and triggers SyncNowCommand.
            this.CreateBinding(this.SyncStatusElement).For(c => c.SyncInProcess).To((OpenInspectionsViewModel vm) => vm.SyncInProgress).Apply();
            this.CreateBinding(this.SyncStatusElement).For(c => c.SyncNowCommand).To((OpenInspectionsViewModel vm) => vm.SyncNowCommand).Apply();
        }
        public override string GetFormTitle()
        {
            return global::EvteDex.WorkRequest.Resources.LanguageResources.InspectionsOpenInspections;
        }

    }
}
