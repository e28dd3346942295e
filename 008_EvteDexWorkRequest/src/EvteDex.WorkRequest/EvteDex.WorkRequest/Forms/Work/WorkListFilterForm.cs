/*
 * Builds a filter screen for a work list, with one section holding an on/off toggle, three
 * selectable lists and an apply button, plus a cancel text button in the top bar. Each element is
 * bound to a property or command of WorkListFilterViewModel, which supplies the list options and
 * holds the selections. CreateBindings uses the fields that SetOptions and CreateForm assign, so
 * both must run before it.
 */
using EvteDex.WorkRequest.Resources;
using ZenleLin.Core.Elements;
using EvteDex.WorkRequest.ViewModels.Work;

namespace EvteDex.WorkRequest.Forms.Work
{
	public class WorkListFilterForm : QuaralinForm
	{
		private IQuaralinOnOffElement _myRequestsOnly;
		private IQuaralinSelectableOptionsElement _priorities;
		private IQuaralinSelectableOptionsElement _status;
		private IQuaralinSelectableOptionsElement _workType;
		private IQuaralinSelectableOptionsElement _dueDate;
		private IQuaralinButtonElement _applyFilters;
		private IQuaralinTopNavButton _cancel;

		public WorkListFilterForm () : base ()
		{ }

		public override void SetOptions ()
		{
			base.SetOptions ();

			// The cancel button lives in the top bar, not in the section. It gets its command in
			// CreateBindings, so this must run before that.
			_cancel = AddRightTopTextButton (LanguageResources.CommonCancel);
		}

		public override void CreateForm ()
		{
			// Assigning a new Root discards any earlier tree, so each call rebuilds every element
			// and reassigns the fields.
			Root = ElementFactory.CreateRootElement ();
			IQuaralinSection section = ElementFactory.CreateSection ();

			_myRequestsOnly = ElementFactory.CreateOnOffElement (LanguageResources.WorkOrderOnlyShowMyRequests);
			_priorities = ElementFactory.CreateSelectableList (LanguageResources.WorkOrderPriority);
			_status = ElementFactory.CreateSelectableList (LanguageResources.WorkOrderStatus);
			_dueDate = ElementFactory.CreateSelectableList (LanguageResources.WorkOrderDueDate);
			_applyFilters = ElementFactory.CreateButtonElement (LanguageResources.CommonApply);

			// The elements appear in the order they are added: toggle, priority, status, due date,
			// then the apply button.
			section.Add (_myRequestsOnly);
			section.Add (_priorities);
			section.Add (_status);
			section.Add (_dueDate);
			section.Add (_applyFilters);

			Root.Add (section);
		}

		public override void CreateBindings ()
		{
			CreateBinding (_myRequestsOnly).For (sl => sl.Value).To<WorkListFilterViewModel> (vm => vm.MyRequestsOnly).Apply ();
			// Each list gets two bindings. DataSource supplies the choices it shows, and Value
			// carries the chosen item, from separate view model properties.
			CreateBinding (_priorities).For (sl => sl.DataSource).To<WorkListFilterViewModel> (vm => vm.PriorityOptions).Apply ();
			CreateBinding (_priorities).For (sl => sl.Value).To<WorkListFilterViewModel> (vm => vm.SelectedPriorty).Apply ();
			CreateBinding (_status).For (sl => sl.DataSource).To<WorkListFilterViewModel> (vm => vm.StatusList).Apply ();
			CreateBinding (_status).For (sl => sl.Value).To<WorkListFilterViewModel> (vm => vm.SelectedStatus).Apply ();
			CreateBinding (_dueDate).For (sl => sl.DataSource).To<WorkListFilterViewModel> (vm => vm.DueDateOptions).Apply ();
			CreateBinding (_dueDate).For (sl => sl.Value).To<WorkListFilterViewModel> (vm => vm.SelectedDueDate).Apply ();
			// Tapping apply runs SearchNowCommand. The form reads no selections itself and leaves
			// them to the bindings.
			CreateBinding (_applyFilters).For (vm => vm.TapCommand).To<WorkListFilterViewModel> (vm => vm.SearchNowCommand).Apply ();
			CreateBinding (_cancel).For (b => b.TapCommand).To<WorkListFilterViewModel> (vm => vm.CloseCommand).Apply ();
		}

		public override string GetFormTitle ()
		{
			return LanguageResources.CommonFilter;
		}
	}
}
