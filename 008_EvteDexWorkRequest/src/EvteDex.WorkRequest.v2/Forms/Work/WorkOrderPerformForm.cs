/*
 * Builds a work-order screen and wires it to WorkOrderPerformViewModel. CreateForm creates every
 * element into fields and attaches them to Root in three sections: inspections, actions (time,
 * notes, parts) and the generated work-order count. CreateBindings then links those same fields to
 * the view model. Taps run view-model commands, and the displayed values and visibility come from
 * view-model properties. CreateForm must therefore run before CreateBindings, or the bindings get
 * null elements.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Work;
using EvteDex.WorkRequest.Forms.Inspections.ListRows;

namespace EvteDex.WorkRequest.Forms.Work
{
	public class WorkOrderPerformForm: QuaralinForm
	{
	    /// <summary>
	    /// Each row is drawn by InspectionSummaryListRow; both its rows and its selection command
	    /// come from the view model.
	    /// </summary>
	    private IQuaralinMiniList<InspectionSummary> _inspections;
        private IQuaralinSection _inspectionSection;

		/// <summary>
		/// The three nav elements work two ways: tapping runs a view-model command, and their Value
		/// shows the matching count.
		/// </summary>
		private IQuaralinNavElement _generalNotes;
		private IQuaralinNavElement _partsNeeded;
		private IQuaralinNavElement _partsUsed;
        private IQuaralinTimePickerElement _timePicker;
        private IQuaralinStringElement _workOrdersGenerated;

		/// <summary>
		/// Labelled with the stop text, yet tapping it runs the view model's DoneCommand.
		/// </summary>
		private IQuaralinTopNavButton _done;

		public WorkOrderPerformForm ()
		{
		}

        public override void SetOptions()
        {
            // The base call comes first so the flag is set on top of whatever the base options
            // apply.
            base.SetOptions();
            HasSyncStatus = true;
        }

        public override void CreateForm()
        {
            // Root is rebuilt here, so every section below must be added again after it.
            Root = ElementFactory.CreateRootElement();
            //inspections
            _inspectionSection = ElementFactory.CreateSection(LanguageResources.Inspections);
            // The element is held separately from its section because visibility binds to the
            // section while data binds to the list.
            _inspections = ElementFactory.CreateMiniList<InspectionSummary, InspectionSummaryListRow>();
            _inspectionSection.Add(_inspections);
            Root.Add(_inspectionSection);

            //actions
		    var wrActions = ElementFactory.CreateSection(LanguageResources.CommonAction);
            _timePicker = ElementFactory.CreateTimePicker(LanguageResources.WorkOrderSelectTimeWorked);
            // Its Value is bound to TimeWorked, which is how the entered time reaches the view
            // model.
            _timePicker.TimePickerMode = TimePickerMode.Time;
		    _generalNotes = ElementFactory.CreateNavElement(LanguageResources.WorkOrderNotes);
		    _generalNotes.Alignment = AlignmentTypes.Left;
            _partsNeeded = ElementFactory.CreateNavElement(LanguageResources.WorkOrderPartsNeeded);
            _partsNeeded.Alignment = AlignmentTypes.Left;
            _partsUsed = ElementFactory.CreateNavElement(LanguageResources.WorkOrderPartsUsed);
		    _partsUsed.Alignment = AlignmentTypes.Left;
		    wrActions.Add(_timePicker);
		    wrActions.Add(_generalNotes);
		    wrActions.Add(_partsNeeded);
		    wrActions.Add(_partsUsed);
            Root.Add(wrActions);

            // This section has an empty title and holds only the generated work-order count.
            var work = ElementFactory.CreateSection(string.Empty);
            _workOrdersGenerated = ElementFactory.CreateStringElement(LanguageResources.WorkOrdersGenerated);
		    _workOrdersGenerated.Orientation = OrientationTypes.Container;
		    _workOrdersGenerated.Alignment = AlignmentTypes.Left;
		    work.Add(_workOrdersGenerated);
		    Root.Add(work);

			_done = AddRightTopTextButton (LanguageResources.CommonStop);
		}

		/// <summary>
		/// Every binding uses the fields filled by CreateForm; each .Apply() call commits its
		/// binding.
		/// </summary>
		public override void CreateBindings()
		{
            //Add Note click
		    CreateBinding(_generalNotes).For(c => c.TapCommand).To<WorkOrderPerformViewModel>(vm => vm.AddNoteCommand).Apply();
            //Add Parts Needed click
            CreateBinding(_partsNeeded).For(c => c.TapCommand).To<WorkOrderPerformViewModel>(vm => vm.AddPartsNeededCommand).Apply();
            //Add Parts Used click
            CreateBinding(_partsUsed).For(c => c.TapCommand).To<WorkOrderPerformViewModel>(vm => vm.AddPartsUsedCommand).Apply();

		    //Inspections is visible
            CreateBinding(_inspectionSection).For(c => c.IsVisible).To<WorkOrderPerformViewModel>(vm => vm.InspectionSectionVisible).Apply();
            //Inspections are loaded
            CreateBinding(_inspections).For(c => c.DataSource).To<WorkOrderPerformViewModel>(vm => vm.Inspections).Apply();
            //show the inspection when it is clicked on
            CreateBinding(_inspections).For(c => c.ItemSelectedCommand).To<WorkOrderPerformViewModel>(vm => vm.ShowInspectionCommand).Apply();

            //Get back the user time input
            CreateBinding(_timePicker).For(c => c.Value).To<WorkOrderPerformViewModel>(vm => vm.TimeWorked).Apply();
            //update note count
            CreateBinding(_generalNotes).For(c => c.Value).To<WorkOrderPerformViewModel>(vm => vm.NotesCount).Apply();
            //Update parts needed
            CreateBinding(_partsNeeded).For(c => c.Value).To<WorkOrderPerformViewModel>(vm => vm.PartsNeededCount).Apply();
            //Update parts used
            CreateBinding(_partsUsed).For(c => c.Value).To<WorkOrderPerformViewModel>(vm => vm.PartsUsedCount).Apply();
            //update WOs generated
            CreateBinding(_workOrdersGenerated).For(c => c.Value).To<WorkOrderPerformViewModel>(vm => vm.GeneratedWOCount).Apply();


		    CreateBinding(_done).For(c => c.TapCommand).To<WorkOrderPerformViewModel>(vm => vm.DoneCommand).Apply();
			
			// SyncStatusElement is not created in this class; it gets the sync-in-progress flag
			// and a sync-now command.
			CreateBinding (SyncStatusElement).For (c => c.SyncInProcess).To<WorkOrderPerformViewModel> (vm => vm.SyncInProgress).Apply();
			CreateBinding (SyncStatusElement).For (c => c.SyncNowCommand).To<WorkOrderPerformViewModel> (vm => vm.SyncNowCommand).Apply();
		}

        public override string GetFormTitle()
        {
            // The resource name is used exactly as it is spelled.
            return LanguageResources.WorkPeform_FormName;
        }
	}
}
