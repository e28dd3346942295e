/*
 * Builds a new work request screen from four sections (notes, details, requester, options) and
 * binds each element to work order view model properties and commands. SetOptions adds the Save
 * and Cancel top buttons and turns on the sync status display. CreateForm creates the elements and
 * keeps them in fields, and CreateBindings then wires those fields, so it depends on CreateForm
 * having run first. Bindings target three view model types (NewWorkOrderBaseViewModel,
 * NewUnscheduledWorkViewModel and NewScheduledWorkViewModel) against the same elements.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Work;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Work;

namespace EvteDex.WorkRequest.Forms.Work
{
    public class NewWorkOrderForm : QuaralinForm
    {
        /// <summary>
        /// Element fields are assigned in CreateForm and read in CreateBindings; if bindings ran
        /// before the form was built they would receive null elements.
        /// </summary>
        IQuaralinMultiLineEditElement _description;
        IQuaralinMultiLineEditElement _details;

        IQuaralinEntryElement _locationEntry;
        IQuaralinEntryElement _userName;
        IQuaralinEntryElement _phone;
        IQuaralinEntryElement _email;

        /// <summary>
        /// Read-only row showing the current site name; it is placed inside the details section
        /// rather than in a section of its own.
        /// </summary>
        IQuaralinStringElement _currentSite;

        IQuaralinLocationPickerElement _locationPicker;

        /// <summary>
        /// Navigation rows that show the chosen item's name as their value and run a select command
        /// when tapped.
        /// </summary>
        IQuaralinNavElement _assetPicker;
        IQuaralinNavElement _roundPicker;
        IQuaralinNavElement _inspectionPicker;

        IQuaralinSelectableOptionsElement _priorityPicker;
        IQuaralinSelectableOptionsElement _notificationPicker;

        IQuaralinDatePickerElement _dateNeeded;

        /// <summary>
        /// Top buttons are created in SetOptions, not CreateForm, and only get their tap commands
        /// in CreateBindings.
        /// </summary>
        IQuaralinTopNavButton _cancel;
        IQuaralinTopNavButton _save;

        /// <summary>
        /// These two sections are kept as fields, unlike the notes and details sections, because
        /// their visibility is bound to view model flags.
        /// </summary>
        IQuaralinSection _requesterSection;
        IQuaralinSection _optionsSection;

        IQuaralinNavElement _showPhotosButton;

        /// <summary>
        /// All setup happens in the SetOptions, CreateForm and CreateBindings overrides.
        /// </summary>
        public NewWorkOrderForm()
        {
        }

        public override void SetOptions()
        {
            // Base options are applied first, then this form adds its own buttons and flag.
            base.SetOptions();

            _save = AddRightTopTextButton(LanguageResources.CommonSave);
            _cancel = AddLeftTopTextButton(LanguageResources.CommonCancel);

            // Enables the sync status display whose SyncStatusElement is bound to sync progress
            // and a sync-now command at the end of CreateBindings.
            HasSyncStatus = true;
        }

        public override void CreateForm()
        {
            // The root and most sections get a null caption, so they show no heading.
            Root = ElementFactory.CreateRootElement(null);

            // Held only as a local, since nothing binds to the section itself.
            var _notesSection = ElementFactory.CreateSection(null);

            // The " *" suffix is appended to the label text to mark the field as required; no
            // check is made here.
            _description = ElementFactory.CreateMultiLineEditElement(LanguageResources.WorkOrderDescription + " *");
            _showPhotosButton = ElementFactory.CreateNavElement(LanguageResources.CommonPhotos);
            // The photos row is centered and later shows the photo count as its value.
            _showPhotosButton.Alignment = ZenleLin.Core.Elements.AlignmentTypes.Center;

            _notesSection.Add(_description);
            _notesSection.Add(_showPhotosButton);

            _currentSite = ElementFactory.CreateStringElement(LanguageResources.CommonSite);
            _currentSite.Orientation = OrientationTypes.Horizontal;
            _currentSite.Alignment = AlignmentTypes.Center;

            var _detailsSection = ElementFactory.CreateSection(null);

            _details = ElementFactory.CreateMultiLineEditElement(LanguageResources.WorkOrderWorkDetail);
            _locationPicker = ElementFactory.CreateLocationPickerElement(LanguageResources.WorkOrderLocation + " *");
            _locationEntry = ElementFactory.CreateEntryElement(LanguageResources.WorkOrderLocationDetails, LanguageResources.WorkOrderLocationDetailsWaterMark, null, false);
            _assetPicker = ElementFactory.CreateNavElement(LanguageResources.Asset);
            _roundPicker = ElementFactory.CreateNavElement(LanguageResources.Round);
            _inspectionPicker = ElementFactory.CreateNavElement(LanguageResources.Inspection);

            _detailsSection.Add(_details);
            // Add order sets display order: details, site, location picker, location details,
            // round, asset, inspection.
            _detailsSection.Add(_currentSite);
            _detailsSection.Add(_locationPicker);
            _detailsSection.Add(_locationEntry);
            _detailsSection.Add(_roundPicker);
            _detailsSection.Add(_assetPicker);
            _detailsSection.Add(_inspectionPicker);

            // Requester section
            _requesterSection = ElementFactory.CreateSection(LanguageResources.NewRequestRequester);
            // Each requester entry uses the same text, with the " *" suffix, for both its label
            // and its watermark.
            _userName = ElementFactory.CreateEntryElement(LanguageResources.NewRequestRequester + " *", LanguageResources.NewRequestRequester + " *", null, false);
            _phone = ElementFactory.CreateEntryElement(LanguageResources.NewWorkWMPhone + " *", LanguageResources.NewWorkWMPhone + " *", null, false);
            _email = ElementFactory.CreateEntryElement(LanguageResources.NewWorkWMEmailAddress + " *", LanguageResources.NewWorkWMEmailAddress + " *", null, false);

            _requesterSection.Add(_userName);
            _requesterSection.Add(_phone);
            _requesterSection.Add(_email);

            // The options section gets an empty string title, where the other untitled sections
            // pass null.
            _optionsSection = ElementFactory.CreateSection(string.Empty);

            // Both selectable lists start with no data source; their options and selection arrive
            // through bindings.
            _priorityPicker = ElementFactory.CreateSelectableList(LanguageResources.WorkOrderPriority, null);
            _notificationPicker = ElementFactory.CreateSelectableList(LanguageResources.WorkOrderNotification, null);
            _dateNeeded = ElementFactory.CreateDatePicker(LanguageResources.NewRequestDateNeeded + " *", false);

            _optionsSection.Add(_priorityPicker);
            _optionsSection.Add(_notificationPicker);
            _optionsSection.Add(_dateNeeded);

            // Sections are added in on-screen order, top to bottom.
            Root.Add(_notesSection);
            Root.Add(_detailsSection);
            Root.Add(_requesterSection);
            Root.Add(_optionsSection);

        }

        public override void CreateBindings()
        {
            // The photos row displays PhotoCount and opens the photos screen through
            // ShowPhotosCommand.
            CreateBinding(_showPhotosButton).For(c => c.Value).To<NewWorkOrderBaseViewModel>(vm => vm.PhotoCount).Apply();
            CreateBinding(_showPhotosButton).For(c => c.TapCommand).To<NewWorkOrderBaseViewModel>(vm => vm.ShowPhotosCommand).Apply();

            CreateBinding(_description).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.NewWorkOrder.wom_c_description).Apply();

            CreateBinding(_details).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.NewWorkOrder.wom_c_details).Apply();
            CreateBinding(_currentSite).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.SiteName).Apply();
            // The picker's lom_u_row_id is tied to the work order's wom_u_lom_u_row_id, so
            // choosing a location sets the order's location id.
            CreateBinding(_locationPicker).For(c => c.lom_u_row_id).To<NewWorkOrderBaseViewModel>(vm => vm.NewWorkOrder.wom_u_lom_u_row_id).Apply();
            CreateBinding(_locationEntry).For(c => c.Value).To<NewWorkOrderBaseViewModel>(vm => vm.NewWorkOrder.wom_c_problem_location).Apply();
            // The picker and the free-text location entry share LocationPickerVisible, so they
            // always show and hide together.
            CreateBinding(_locationPicker).For(c => c.IsVisible).To<NewWorkOrderBaseViewModel>(vm => vm.LocationPickerVisible).Apply();
            CreateBinding(_locationEntry).For(c => c.IsVisible).To<NewWorkOrderBaseViewModel>(vm => vm.LocationPickerVisible).Apply();
            // Asset, inspection and round rows each get three bindings: displayed name, tap
            // command and visibility.
            CreateBinding(_assetPicker).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.AssetDescription).Apply();
            CreateBinding(_assetPicker).For(c => c.TapCommand).To<NewUnscheduledWorkViewModel>(vm => vm.SelectAssetCommand).Apply();
            CreateBinding(_assetPicker).For(c => c.IsVisible).To<NewUnscheduledWorkViewModel>(vm => vm.AssetPickerVisible).Apply();
            CreateBinding(_inspectionPicker).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.InspectionName).Apply();
            CreateBinding(_inspectionPicker).For(c => c.TapCommand).To<NewUnscheduledWorkViewModel>(vm => vm.SelectInspectionCommand).Apply();
            CreateBinding(_inspectionPicker).For(c => c.IsVisible).To<NewUnscheduledWorkViewModel>(vm => vm.InspectionPickerVisible).Apply();
            CreateBinding(_roundPicker).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.RoundName).Apply();
            CreateBinding(_roundPicker).For(c => c.TapCommand).To<NewUnscheduledWorkViewModel>(vm => vm.SelectRoundCommand).Apply();
            CreateBinding(_roundPicker).For(c => c.IsVisible).To<NewUnscheduledWorkViewModel>(vm => vm.RoundPickerVisible).Apply();

            // The whole requester block, with its three required-looking entries, is hidden when
            // HasRequesterSection is false.
            CreateBinding(_requesterSection).For(c => c.IsVisible).To<NewWorkOrderBaseViewModel>(vm => vm.HasRequesterSection).Apply();
            CreateBinding(_userName).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.NewWorkOrder.wom_c_requester_name).Apply();
            CreateBinding(_phone).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.NewWorkOrder.wom_c_requester_phone).Apply();
            CreateBinding(_email).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.NewWorkOrder.wom_c_requester_email).Apply();

            CreateBinding(_optionsSection).For(c => c.IsVisible).To<NewWorkOrderBaseViewModel>(vm => vm.HasOptionsSection).Apply();
            // Priority and notification lists bind both their data source and the selected value,
            // so the selection must be one of the supplied options to show correctly.
            CreateBinding(_priorityPicker).For(c => c.DataSource).To<NewScheduledWorkViewModel>(vm => vm.WorkOrderPriorities).Apply();
            CreateBinding(_priorityPicker).For(c => c.Value).To<NewScheduledWorkViewModel>(vm => vm.SelectedPriority).Apply();
            CreateBinding(_notificationPicker).For(c => c.DataSource).To<NewScheduledWorkViewModel>(vm => vm.WorkOrderNotificationOptions).Apply();
            CreateBinding(_notificationPicker).For(c => c.Value).To<NewScheduledWorkViewModel>(vm => vm.SelectedNotification).Apply();
            // The date needed is written straight into the work order's wom_d_date_needed_by
            // field.
            CreateBinding(_dateNeeded).For(c => c.Value).To<NewUnscheduledWorkViewModel>(vm => vm.NewWorkOrder.wom_d_date_needed_by).Apply();

            // Save and Cancel only act through these view model commands; the form itself does no
            // saving.
            CreateBinding(_save).For(c => c.TapCommand).To<NewUnscheduledWorkViewModel>(vm => vm.SaveCommand).Apply();
            CreateBinding(_cancel).For(c => c.TapCommand).To<NewUnscheduledWorkViewModel>(vm => vm.CancelCommand).Apply();

            // Sync status shows SyncInProgress and runs SyncNowCommand on request.
            CreateBinding(SyncStatusElement).For(c => c.SyncInProcess).To<NewUnscheduledWorkViewModel>(vm => vm.SyncInProgress).Apply();
            CreateBinding(SyncStatusElement).For(c => c.SyncNowCommand).To<NewUnscheduledWorkViewModel>(vm => vm.SyncNowCommand).Apply();

            // The title is bound to the view model's FormName, while GetFormTitle below returns a
            // fixed resource string.
            CreateBinding(this).For(c => c.FormTitle).To<NewUnscheduledWorkViewModel>(vm => vm.FormName).Apply();
        }

        /// <summary>
        /// Returns the fixed "new request" text regardless of the view model state.
        /// </summary>
        public override string GetFormTitle()
        {
            return LanguageResources.NewRequest;
        }
    }
}
