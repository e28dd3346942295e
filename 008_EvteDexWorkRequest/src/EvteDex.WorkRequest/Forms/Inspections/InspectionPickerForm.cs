/*
 * Shows a searchable list of inspection summaries that has a back arrow and a top-right skip
 * button, and binds the list and the button to InspectionPickerViewModel. SetOptions creates the
 * skip button, CreateForm builds the list, and CreateBindings then connects both to the view
 * model. So SetOptions and CreateForm must both run before CreateBindings.
 */
using ZenleLin.Core;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Controls;
using ZenleLin.Core.Elements;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using EvteDex.WorkRequest.Forms.Inspections.ListRows;
using EvteDex.WorkRequest.ViewModels.Inspections;

namespace EvteDex.WorkRequest.Forms.Inspections
{
	public class InspectionPickerForm : QuaralinForm
	{
		private IQuaralinList<InspectionSummary> _openInspectionsList;
		private IQuaralinTopNavButton _skipButton;

		public InspectionPickerForm()
		{
		}

		public override void SetOptions()
		{
			base.SetOptions();
			IsSearchableList = true;
			SupportBackArrow = true;
			SearchWatermark = Resources.LanguageResources.CommonSearch;
			// The skip button is created during option setup, so _skipButton stays null until
			// SetOptions has run.
			_skipButton = AddRightTopTextButton(Resources.LanguageResources.CommonSkip);
		}

        public override void CreateForm()
        {
            Root = ElementFactory.CreateRootElement();
            // Each InspectionSummary item in the list is drawn by an InspectionPickerListRow.
            _openInspectionsList = ElementFactory.CreateList<InspectionSummary, InspectionPickerListRow>();
            AddQuaralinListElement(_openInspectionsList);
        }

        public override void CreateBindings()
        {
            // The view model supplies the rows, and the view model's command receives the selected
            // inspection.
            CreateBinding(_openInspectionsList).For(sl => sl.DataSource)
                .To<InspectionPickerViewModel>(vm => vm.Inspections).Apply();
            CreateBinding(_openInspectionsList).For(sl => sl.ItemSelectedCommand)
                .To<InspectionPickerViewModel>(vm => vm.InspectionSelectedCommand).Apply();
            // The view model decides whether skip is offered, and its SkipCommand handles the tap.
            CreateBinding(_skipButton).For(c => c.IsVisible).To<InspectionPickerViewModel>(vm => vm.SkipVisible).Apply();
            CreateBinding(_skipButton).For(c => c.TapCommand).To<InspectionPickerViewModel>(vm => vm.SkipCommand).Apply();
        }

		public override string GetFormTitle()
		{
			return Resources.LanguageResources.Inspections;
		}
	}
}
