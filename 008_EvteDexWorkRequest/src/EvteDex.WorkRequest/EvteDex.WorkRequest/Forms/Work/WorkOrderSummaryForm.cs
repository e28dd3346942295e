/*
 * Builds a read-only work order summary screen and wires it to WorkOrderSummaryViewModel.
 * CreateForm creates three sections under Root: work order info, options with photo and note
 * entries, and asset. It also adds a top-right Start button. CreateBindings then links each
 * element's value, visibility or tap command to view-model properties. The bindings use the
 * element fields that CreateForm assigns, so CreateForm has to run before CreateBindings, or the
 * bindings would get null elements.
 */
using ZenleLin.Core.Elements;
using ZenleLin.Repository;
using EvteDex.WorkRequest.ViewModels.Work;
using EvteDex.WorkRequest.Forms;
using EvteDex.WorkRequest.Controls;
using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.Forms.Work
{
    /// <summary>
    /// Overrides the QuaralinForm hooks SetOptions, CreateForm, CreateBindings and GetFormTitle.
    /// The form keeps no data of its own; everything it shows comes through bindings.
    /// </summary>
    public class WorkOrderSummaryForm : QuaralinForm
    {
        /// <summary>
        /// Element fields are kept at class level because CreateForm creates them and
        /// CreateBindings later binds to them.
        /// </summary>
        IQuaralinStringElement _wodescription;
        IQuaralinStringElement _details;
        IQuaralinStringElement _workordernumber;
        IQuaralinStringElement _workordertype;
        IQuaralinStringElement _workorderstatus;
        IQuaralinStringElement _workorderclassification;
        IQuaralinStringElement _location;
        IQuaralinStringElement _readOnlyPriority;
        IQuaralinStringElement _readOnlyDueDate;
        /// <summary>
        /// Unlike the other elements, this button is not added to a section; AddRightTopTextButton
        /// returns it in CreateForm.
        /// </summary>
        IQuaralinTopNavButton _startWorkButton;

        /// <summary>
        /// Tapping this entry runs the photo command, and its value shows the photo count.
        /// </summary>
        IQuaralinNavElement _showPhotosButton;

        IQuaralinStringElement _assetid;
        IQuaralinStringElement _workCreateDate;
        IQuaralinStringElement _assetdescription;
        IQuaralinStringElement _assettype;
        IQuaralinStringElement _assetpointtype;
        IQuaralinStringElement _assetspecifications;
        IQuaralinStringElement _assetmanufacturer;
        IQuaralinStringElement _assetmodel;
        IQuaralinNavElement _generalNotes;

        /// <summary>
        /// The asset section is a field, unlike the other two sections, because CreateBindings
        /// binds its visibility.
        /// </summary>
        IQuaralinSection _assetSection;

        IWorkRequestHeader _workRequestHeader;
        IQuaralinSection _optionsSection;
        public WorkOrderSummaryForm()
            : base()
        {
            
        }
        #region Setup Methods

        public override void SetOptions()
        {
            // HasSyncStatus is turned on here, and CreateBindings binds SyncStatusElement to the
            // view model's sync state and sync command.
            SupportBackArrow = true;
            HasSyncStatus = true;
        }

        public override void CreateForm()
        {
         

            #region Root
            // Root has to exist before any section is added to it further down.
            Root = ElementFactory.CreateRootElement();
            #endregion

            #region WO Information Section
            // This section is a local because nothing binds to the section itself, only to its
            // elements.
            var recordInfoSection = ElementFactory.CreateSection(LanguageResources.WorkOrderSectionWorkOrderInfo);


            // Short fields use vertical orientation and right alignment. Description and details
            // instead wrap, because they can hold longer text.
            _workordernumber = ElementFactory.CreateStringElement(LanguageResources.WorkOrderNumber);
            _workordernumber.Orientation = OrientationTypes.Vertical;
            _workordernumber.Alignment = AlignmentTypes.Right;

            _workordertype = ElementFactory.CreateStringElement(LanguageResources.WorkOrderType);
            _workordertype.Alignment = AlignmentTypes.Right;
            _workordertype.Orientation = OrientationTypes.Vertical;
            _workCreateDate = ElementFactory.CreateStringElement(LanguageResources.WorkOrderCreated);
            _workCreateDate.Alignment = AlignmentTypes.Right;
            _workCreateDate.Orientation = OrientationTypes.Vertical;


            // Due date and priority use AutoHide and have no IsVisible binding. Description,
            // number, type, status and classification get their visibility from Has… flags bound
            // in CreateBindings.
            _readOnlyDueDate = ElementFactory.CreateStringElement(LanguageResources.WorkOrderDueDate);
            _readOnlyDueDate.AutoHide = true;
            _readOnlyDueDate.Alignment = AlignmentTypes.Right;
            _readOnlyDueDate.Orientation = OrientationTypes.Vertical;

            _wodescription = ElementFactory.CreateStringElement(LanguageResources.WorkOrderDescription);
            _wodescription.ShouldWrap = true;

            _details = ElementFactory.CreateStringElement(LanguageResources.WorkOrderDetails);
            _details.ShouldWrap = true;

            // Location also uses AutoHide instead of a visibility binding.
            _location = ElementFactory.CreateStringElement(LanguageResources.WorkOrderLocation);
            _location.AutoHide = true;

            // The notes entry is built here but goes into the options section, not the info
            // section.
            _generalNotes = ElementFactory.CreateNavElement(LanguageResources.WorkOrderNotes);
            _generalNotes.Alignment = AlignmentTypes.Right;

            _workorderstatus = ElementFactory.CreateStringElement(LanguageResources.WorkOrderStatus);
            _workorderstatus.Orientation = OrientationTypes.Vertical;
            _workorderstatus.Alignment = AlignmentTypes.Right;

            _workorderclassification = ElementFactory.CreateStringElement(LanguageResources.WorkOrderClassification);
            _workorderclassification.Orientation = OrientationTypes.Vertical;
            _readOnlyPriority = ElementFactory.CreateStringElement(LanguageResources.WorkOrderPriority);
            _readOnlyPriority.AutoHide = true;
            _readOnlyPriority.Orientation = OrientationTypes.Vertical;
            _readOnlyPriority.Alignment = AlignmentTypes.Right;


            // The photos entry is created with the info fields but is only added to the options
            // section below.
            _showPhotosButton = ElementFactory.CreateNavElement(LanguageResources.CommonPhotos);
            _showPhotosButton.Alignment = AlignmentTypes.Right;
            // The creation date is added first, ahead of the number, even though it was created
            // after the type.
            recordInfoSection.Add(_workCreateDate);

            recordInfoSection.Add(_workordernumber);
            recordInfoSection.Add(_workordertype);
            recordInfoSection.Add(_workorderstatus);
            recordInfoSection.Add(_workorderclassification);
            recordInfoSection.Add(_readOnlyPriority);
            recordInfoSection.Add(_readOnlyDueDate);
            recordInfoSection.Add(_wodescription);
            recordInfoSection.Add(_details);
            recordInfoSection.Add(_location);


            Root.Add(recordInfoSection);
            #endregion

            #region Options Section
            // The options section holds only the photos and notes navigation entries.
            var optionsSection = ElementFactory.CreateSection(LanguageResources.WorkOrderSectionOptions);

            optionsSection.Add(_showPhotosButton);
            optionsSection.Add(_generalNotes);
            Root.Add(optionsSection);
            #endregion

            #region Asset Section

            // Every asset element below is bound to WorkOrderMaster.ASM. The whole section's
            // visibility follows HasAsset, so hiding the section hides all of them together.
            _assetSection = ElementFactory.CreateSection(LanguageResources.Asset);

            _assetid = ElementFactory.CreateStringElement(LanguageResources.AssetId);
            _assetid.Orientation = OrientationTypes.Vertical;
            _assetid.Alignment = AlignmentTypes.Right;

            _assetdescription = ElementFactory.CreateStringElement(LanguageResources.AssetDescription);
            // Every asset field except the asset ID uses AutoHide. The ID is shown whenever the
            // section is visible.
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

            Root.Add(_assetSection);
            #endregion

            // The returned button is kept so that CreateBindings can attach StartWorkCommand to
            // its tap.
            _startWorkButton = AddRightTopTextButton(LanguageResources.CommonStart);
        }

        public override void CreateBindings()
        {
            // The creation date comes from the view model's CreateDate. The other info fields read
            // through WorkOrderMaster.
            CreateBinding<IQuaralinStringElement>(_workCreateDate).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.CreateDate).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_wodescription).For(c => c.Value).To<WorkOrderSummaryViewModel>(x => x.WorkOrderMaster.wom_c_description).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_details).For(c => c.Value).To<WorkOrderSummaryViewModel>(x => x.WorkOrderMaster.wom_c_details).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_workordernumber).For(c => c.Value).To<WorkOrderSummaryViewModel>(x => x.WorkOrderMaster.cWorkOrderNumber).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_workordertype).For(c => c.Value).To<WorkOrderSummaryViewModel>(x => x.WorkOrderMaster.cWorkOrderType).OneWay().Apply();
            // Unlike the other info fields, status is bound TwoWay.
            CreateBinding<IQuaralinStringElement>(_workorderstatus).For(c => c.Value).To<WorkOrderSummaryViewModel>(x => x.WorkOrderMaster.wom_c_wo_status).TwoWay().Apply();
            CreateBinding<IQuaralinStringElement>(_workorderclassification).For(c => c.Value).To<WorkOrderSummaryViewModel>(x => x.WorkOrderMaster.cWorkOrderClassificationDescription).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_readOnlyPriority).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.wom_c_priority).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_readOnlyDueDate).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.cWorkOrderDueDate).OneWay().Apply();

            // This one binding controls the visibility of the entire asset section, not of a
            // single element.
            CreateBinding<IQuaralinSection>(_assetSection).For(c => c.IsVisible).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.HasAsset).OneWay().Apply();
            // These asset bindings read through WorkOrderMaster.ASM. Whenever the section is
            // shown, these values come from that asset record.
            CreateBinding<IQuaralinStringElement>(_assetid).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.ASM.asm_c_asset_id).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_assetdescription).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.ASM.asm_c_description).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_assettype).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.ASM.ast_c_description).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_assetpointtype).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.ASM.ptm_c_description).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_assetspecifications).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.ASM.cEquipmentSpecifications).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_assetmanufacturer).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.ASM.cManufacturer).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_assetmodel).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.ASM.cModel).OneWay().Apply();

            // This binding names no OneWay or TwoWay mode, so it uses the binding API's default
            // mode.
            CreateBinding<IQuaralinStringElement>(_location).For(c => c.Value).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.LocationDescription).Apply();
            // An element can take several bindings on different properties. Description, number,
            // type, status and classification each have one for Value above and one for IsVisible
            // here.
            CreateBinding<IQuaralinStringElement>(_wodescription).For(c => c.IsVisible).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.HasDescription).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_workordernumber).For(c => c.IsVisible).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.HasWorkOrderNumber).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_workordertype).For(c => c.IsVisible).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.HasWorkType).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_workorderstatus).For(c => c.IsVisible).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.HasStatus).OneWay().Apply();
            CreateBinding<IQuaralinStringElement>(_workorderclassification).For(c => c.IsVisible).To<WorkOrderSummaryViewModel>(vm => vm.WorkOrderMaster.HasClassification).OneWay().Apply();

            // Each navigation entry gets two bindings: one shows a count as its value, and the
            // other runs a command on tap. Here they are PhotoCount and ShowPhotosCommand.
            CreateBinding<IQuaralinNavElement>(_showPhotosButton).For(e => e.Value).To<WorkOrderSummaryViewModel>(vm => vm.PhotoCount).Apply();
            CreateBinding<IQuaralinNavElement>(_showPhotosButton).For(e => e.TapCommand).To<WorkOrderSummaryViewModel>(vm => vm.ShowPhotosCommand).Apply();

            // SyncStatusElement is inherited from the base form. Its progress state and sync-now
            // command come from the view model.
            CreateBinding<IQuaralinSyncStatusElement>(SyncStatusElement).For(e => e.SyncInProcess).To<WorkOrderSummaryViewModel>(vm => vm.SyncInProgress).OneWay().Apply();
            CreateBinding<IQuaralinSyncStatusElement>(SyncStatusElement).For(e => e.SyncNowCommand).To<WorkOrderSummaryViewModel>(vm => vm.SyncNowCommand).OneWay().Apply();

            // The notes entry shows NotesCount and runs AddNoteCommand when tapped.
            CreateBinding<IQuaralinNavElement>(_generalNotes).For(e => e.Value).To<WorkOrderSummaryViewModel>(vm => vm.NotesCount).Apply();
            CreateBinding<IQuaralinNavElement>(_generalNotes).For(e => e.TapCommand).To<WorkOrderSummaryViewModel>(vm => vm.AddNoteCommand).Apply();
            // This wires the top-right Start button created at the end of CreateForm.
            CreateBinding<IQuaralinTopNavButton>(_startWorkButton).For(e => e.TapCommand).To<WorkOrderSummaryViewModel>(vm => vm.StartWorkCommand).Apply();


        }
        #endregion

        #region Implmentation of abstract methods

              

        /// <summary>
        /// The title comes from the WorkRequestDetails language resource.
        /// </summary>
        public override string GetFormTitle()
        {
            return LanguageResources.WorkRequestDetails;
        }

       

        #endregion
    }
}
