/*
 * Builds a form that shows an unassigned work order and lets the user set its priority, due date
 * and assignee. SetOptions adds the Done and Cancel top buttons and turns on sync status,
 * CreateForm builds the root with four sections, and CreateBindings ties every element to an
 * UnassignedWorkOrderDetailViewModel. The element fields are shared state: SetOptions and
 * CreateForm create them, and CreateBindings only reads them. Both setup methods therefore need to
 * have run before CreateBindings, or the bindings would target null elements. Most fields are
 * shown read-only, while the status, due date, priority and assignee are bound so the view model
 * can receive the user's changes.
 */
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Work;
using ZenleLin.Core.Elements;
using System.Linq.Expressions;
using ZenleLin.Core.Models;
using ZenleLin.Models.Work;
using ZenleLin.Core.ViewModels;

namespace EvteDex.WorkRequest.Forms.Work
{
	public class UnassignedWorkForm : QuaralinForm
	{
		//Top Navigation Elements
		private IQuaralinTopNavButton _doneButton;
		/// <summary>
		/// Both top buttons are created in SetOptions, not CreateForm, and CreateBindings wires
		/// their TapCommand to DoneCommand and CancelCommand.
		/// </summary>
		private IQuaralinTopNavButton _cancelButton;

		//Work Order Info Section and Elements
		private IQuaralinStringElement _wodescription;
		/// <summary>
		/// Work order info elements; CreateBindings fills them from vm.WorkOrderMaster.
		/// </summary>
		private IQuaralinStringElement _details;
		private IQuaralinStringElement _workordernumber;
		private IQuaralinStringElement _workordertype;
		private IQuaralinStringElement _workorderstatus;
		private IQuaralinStringElement _location;

		//Asset Info
		private IQuaralinSection _assetSection;
		/// <summary>
		/// Asset elements read from vm.WorkOrderMaster.ASM. The whole _assetSection is shown or
		/// hidden through its binding to HasAsset.
		/// </summary>
		private IQuaralinStringElement _assetid;
		private IQuaralinStringElement _assetdescription;
		private IQuaralinStringElement _assettype;
		private IQuaralinStringElement _assetpointtype;
		private IQuaralinStringElement _assetspecifications;
		private IQuaralinStringElement _assetmanufacturer;
		private IQuaralinStringElement _assetmodel;

		//Work Order Options Section and Elements
		private IQuaralinSection _optionsSection;
		/// <summary>
		/// The priority and assignee lists each take two bindings: DataSource supplies the choices
		/// and Value holds the selection.
		/// </summary>
		private IQuaralinSelectableOptionsElement _prioritySelection;
		private IQuaralinDatePickerElement _dueDateSelection;

		//Assigned To  Section and Elements
		private IQuaralinSection _assignedToSection;
		private IQuaralinSelectableOptionsElement _userPicker;

		/// <summary>
		/// Tapping this button runs the view model's AssignToMeCommand.
		/// </summary>
		private IQuaralinButtonElement _assignToMeButton;

		/// <summary>
		/// Creates no elements, so every element field stays null until SetOptions and CreateForm
		/// run.
		/// </summary>
		public UnassignedWorkForm()
		{

		}

		public override void SetOptions()
		{
			// The base options are applied first, and then the two text buttons are added to the
			// right and left of the top bar.
			base.SetOptions();
			_doneButton = AddRightTopTextButton(LanguageResources.CommonDone);
			_cancelButton = AddLeftTopTextButton(LanguageResources.CommonCancel);
			// Turns on the form's sync status. CreateBindings binds SyncStatusElement's
			// SyncInProcess and SyncNowCommand to the view model.
			HasSyncStatus = true;
		}
	
		public override void CreateForm()
		{
			// Assigns a new root each time it is called, so the sections below are only reached
			// from this root.
			Root = ElementFactory.CreateRootElement();

			//Create WO Section and field elements
			IQuaralinSection woSection = ElementFactory.CreateSection(LanguageResources.WorkOrderSectionWorkOrderInfo);
			_workordernumber = ElementFactory.CreateStringElement(LanguageResources.WorkOrderNumber);
			_workordertype = ElementFactory.CreateStringElement(LanguageResources.WorkOrderType);
			_wodescription = ElementFactory.CreateStringElement(LanguageResources.WorkOrderDescription);
			// Description, details and location are marked AutoHide. Number, type and status are
			// not. Only description and details also wrap long text.
			_wodescription.AutoHide = true;
			_wodescription.ShouldWrap = true;
			_details = ElementFactory.CreateStringElement(LanguageResources.WorkOrderDetails);
			_details.AutoHide = true;
			_details.ShouldWrap = true;
			_location = ElementFactory.CreateStringElement(LanguageResources.WorkOrderLocation);
			_location.AutoHide = true;
			_workorderstatus = ElementFactory.CreateStringElement(LanguageResources.WorkOrderStatus);

			// The elements are added in the order number, type, description, details, location,
			// status.
			woSection.Add(_workordernumber);
			woSection.Add(_workordertype);
			woSection.Add(_wodescription);
			woSection.Add(_details);
			woSection.Add(_location);
			woSection.Add(_workorderstatus);

			//Create Asset Section and field elements
			_assetSection = ElementFactory.CreateSection(LanguageResources.Asset);
			// Every asset field except the ID is marked AutoHide.
			_assetid = ElementFactory.CreateStringElement(LanguageResources.AssetId);
			_assetdescription = ElementFactory.CreateStringElement(LanguageResources.AssetDescription);
			_assetdescription.AutoHide = true;
			_assettype = ElementFactory.CreateStringElement(LanguageResources.AssetType);
			_assettype.AutoHide = true;
			_assetpointtype = ElementFactory.CreateStringElement(LanguageResources.AssetPointType);
			_assetpointtype.AutoHide = true;
			_assetspecifications = ElementFactory.CreateStringElement(LanguageResources.AssetSpecifications);
			_assetspecifications.AutoHide = true;
			_assetmanufacturer = ElementFactory.CreateStringElement(LanguageResources.AssetManufacturer);
			_assetmanufacturer.AutoHide = true;
			_assetmodel = ElementFactory.CreateStringElement(LanguageResources.AssetModel);
			_assetmodel.AutoHide = true;

			_assetSection.Add(_assetid);
			_assetSection.Add(_assetdescription);
			_assetSection.Add(_assettype);
			_assetSection.Add(_assetpointtype);
			_assetSection.Add(_assetspecifications);
			_assetSection.Add(_assetmanufacturer);
			_assetSection.Add(_assetmodel);

			//Create WO Options section and field elements
			_optionsSection = ElementFactory.CreateSection(LanguageResources.WorkOrderSectionOptions);
			_prioritySelection = ElementFactory.CreateSelectableList(LanguageResources.WorkOrderPriority);
			// Passes false as the date picker's second argument.
			_dueDateSelection = ElementFactory.CreateDatePicker(LanguageResources.WorkOrderDueDate, false);

			_optionsSection.Add(_prioritySelection);
			_optionsSection.Add(_dueDateSelection);

			//Create Assigned To section and field elements
			_assignedToSection = ElementFactory.CreateSection(LanguageResources.WorkAssignedTo);
			_assignToMeButton = ElementFactory.CreateButtonElement(LanguageResources.WorkAssignToMe);
			_userPicker = ElementFactory.CreateSelectableList(LanguageResources.WorkAssignedTo);
			// The Assign To Me button is added above the user picker in the same section.
			_assignedToSection.Add(_assignToMeButton);
			_assignedToSection.Add(_userPicker);


			// The sections are added in this order. woSection stays local because nothing binds to
			// it, while the other three are fields so that bindings or later code can reach them.
			Root.Add(woSection);
			Root.Add(_assetSection);
			Root.Add(_optionsSection);
			Root.Add (_assignedToSection);
		
		}

		public override string GetFormTitle()
		{
			return LanguageResources.WorkOrder;
		}


		public override void CreateBindings()
		{

			// The descriptive fields are bound OneWay, so edits on the form are never written back
			// to WorkOrderMaster.
			CreateBinding(_wodescription).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.wom_c_description).OneWay().Apply();
			CreateBinding(_details).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.wom_c_details).OneWay().Apply();
			CreateBinding(_workordernumber).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.cWorkOrderNumber).OneWay().Apply();
			CreateBinding(_workordertype).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.cWorkOrderType).OneWay().Apply();
			// The status is the one info field bound TwoWay, so a change here updates
			// wom_c_wo_status.
			CreateBinding(_workorderstatus).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.wom_c_wo_status).TwoWay().Apply();
			// Hides the entire asset section when the work order reports no asset, so the
			// ASM-based fields below are only seen when HasAsset is true.
			CreateBinding(_assetSection).For(c => c.IsVisible).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.HasAsset).OneWay().Apply();
			CreateBinding(_assetid).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.ASM.asm_c_asset_id).OneWay().Apply();
			CreateBinding(_assetdescription).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.ASM.asm_c_description).OneWay().Apply();
			CreateBinding(_assettype).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.ASM.ast_c_description).OneWay().Apply();
			CreateBinding(_assetpointtype).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.ASM.ptm_c_description).OneWay().Apply();
			CreateBinding(_assetspecifications).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.ASM.cEquipmentSpecifications).OneWay().Apply();
			CreateBinding(_assetmanufacturer).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.ASM.cManufacturer).OneWay().Apply();
			CreateBinding(_assetmodel).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.ASM.cModel).OneWay().Apply();
			// The due date is bound TwoWay, so a date chosen in the picker is written to
			// wom_d_date_due.
			CreateBinding(_dueDateSelection).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderMaster.wom_d_date_due).TwoWay().Apply();
			// The priority choices come one-way from WorkOrderPriorities. The chosen Value is
			// bound to SelectedPriority with no explicit mode, so the binding's default mode
			// applies.
			CreateBinding(_prioritySelection).For(c => c.DataSource).To((UnassignedWorkOrderDetailViewModel vm) => vm.WorkOrderPriorities).OneWay().Apply();
			CreateBinding(_prioritySelection).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.SelectedPriority).Apply();
			// The assignee list is built from UsersForSite, and the choice goes to
			// SelectedAssignToUser, again with the default mode.
			CreateBinding(_userPicker).For(c => c.DataSource).To((UnassignedWorkOrderDetailViewModel vm) => vm.UsersForSite).OneWay().Apply();
			CreateBinding(_userPicker).For(c => c.Value).To((UnassignedWorkOrderDetailViewModel vm) => vm.SelectedAssignToUser).Apply();
			// Each button's TapCommand is bound OneWay, so the view model supplies the command the
			// button runs.
			CreateBinding(_assignToMeButton).For(c => c.TapCommand).To((UnassignedWorkOrderDetailViewModel vm) => vm.AssignToMeCommand).OneWay().Apply();
			CreateBinding(_doneButton).For(c => c.TapCommand).To((UnassignedWorkOrderDetailViewModel vm) => vm.DoneCommand).OneWay().Apply();
			CreateBinding(_cancelButton).For(c => c.TapCommand).To((UnassignedWorkOrderDetailViewModel vm) => vm.CancelCommand).OneWay().Apply();

			// Feeds the sync progress flag and the sync-now command to the element enabled by
			// HasSyncStatus in SetOptions.
			CreateBinding(SyncStatusElement).For(s => s.SyncInProcess).To((UnassignedWorkOrderDetailViewModel vm) => vm.SyncInProgress).OneWay().Apply();
			CreateBinding(SyncStatusElement).For(s => s.SyncNowCommand).To((UnassignedWorkOrderDetailViewModel vm) => vm.SyncNowCommand).OneWay().Apply();
			
		}

	}
}
