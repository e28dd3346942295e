/*
 * Holds the shared screen state for creating a new work order of one of three kinds: scheduled
 * request, unscheduled work or unscheduled round. The kind is chosen by the NEW_WORK_TYPE
 * navigation parameter. Start builds a fresh WorkOrderMaster with a new id, fixed defaults and the
 * current user's details, and sets which sections and pickers are shown for that kind. Each picker
 * command queues a callback on the picker view model's static queue and then navigates to the
 * picker; the callback writes the chosen asset, inspection or round back here. Subclasses
 * implement SaveWorkOrder and may extend Validate, and DidAppear refreshes the photo count shown
 * next to the photos command.
 */
using System;
using System.Collections.Generic;


using ZenleLin.Models;

using ZenleLin.Core.Models;
using ZenleLin.Core;

using ZenleLin.Core.ViewModels;
using ZenleLin.Core.DeviceServices;
using System.Linq.Expressions;
using ZenleLin.Models.Work;
using ZenleLin.Services;
using EvteDex.WorkRequest.ViewModels.Rounds;
using EvteDex.WorkRequest.Resources;
using static ZenleLin.Core.Common;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Inspections;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using EvteDex.WorkRequest.ViewModels.Misc;
using EvteDex.WorkRequest.ViewModels.Assets;
using EvteDex.WorkRequest.ViewModels.Inspections;
using EvteDex.WorkRequest.ViewModels.Work;
using MvvmCross.Core.ViewModels;

namespace EvteDex.WorkRequest
{
    public abstract class NewWorkOrderBaseViewModel : QuaralinViewModel
    {
        #region Fields
        /// <summary>
        /// Stays null until Start runs, and is replaced only there. Other code reaches it through
        /// the read-only NewWorkOrder property and changes its fields directly.
        /// </summary>
        WorkOrderMaster _newWorkOrder;
        int _photoCount;
        /// <summary>
        /// Starts true, and only the round kind turns it off in Start.
        /// </summary>
        bool _locationPickerVisible = true;

        /// <summary>
        /// The chosen inspection id is kept here, not on the work order, so a subclass must read it
        /// when saving.
        /// </summary>
        protected Guid? _inm_u_row_id;
        #endregion

        #region Constructors
        protected NewWorkOrderBaseViewModel()
        {
        }
        #endregion

        #region ViewModel Properties

        #endregion

        #region Properties
        /// <summary>
        /// Writes to the work order's fields raise no change notice, so methods that edit it, like
        /// SetAsset, raise one for NewWorkOrder themselves.
        /// </summary>
        public WorkOrderMaster NewWorkOrder
        {
            get { return _newWorkOrder; }
        }

        bool _assetPickerVisible;
        public bool AssetPickerVisible
        {
            get { return _assetPickerVisible; }
            set { Set(ref _assetPickerVisible, value); }
        }

        public bool LocationPickerVisible
        {
            get { return _locationPickerVisible; }
            set { Set(ref _locationPickerVisible, value); }
        }

        bool _inspectionPickerVisible;
        public bool InspectionPickerVisible
        {
            get { return _inspectionPickerVisible; }
            set { Set(ref _inspectionPickerVisible, value); }
        }

        bool _roundPickerVisible;
        public bool RoundPickerVisible
        {
            get { return _roundPickerVisible; }
            set { Set(ref _roundPickerVisible, value); }
        }

        string _siteName;
        public string SiteName
        {
            get { return _siteName; }
            set { Set(ref _siteName, value); }
        }


        bool _hasOptionsSection;
        public bool HasOptionsSection
        {
            get { return _hasOptionsSection; }
            set { Set(ref _hasOptionsSection, value); }
        }

        bool _hasRequesterSection;
        public bool HasRequesterSection
        {
            get { return _hasRequesterSection; }
            set { Set(ref _hasRequesterSection, value); }
        }


        string _roundName;
        public string RoundName
        {
            get { return _roundName; }
            set { Set(ref _roundName, value); }
        }

        string _assetDescription;
        public string AssetDescription
        {
            get { return _assetDescription; }
            set { Set(ref _assetDescription, value); }
        }

        string _inspectionName;
        public string InspectionName
        {
            get
            {
                return _inspectionName;
            }
            set
            {
                Set(ref _inspectionName, value);
            }
        }
        #endregion


        #region Command Handling
        /// <summary>
        /// Copies the asset's location id as well as its own id, so picking an asset also meets the
        /// location rule in Validate.
        /// </summary>
        public void SetAsset(AssetMaster asm)
        {
            NewWorkOrder.wom_u_asm_u_row_id = asm.asm_u_row_id;
            AssetDescription = asm.asm_c_description;
            NewWorkOrder.wom_u_lom_u_row_id = asm.asm_u_lom_u_row_id;
            RaisePropertyChanged(() => NewWorkOrder);
        }

        public void SetInspection(InspectionSummary inspectionSummary)
        {
            _inm_u_row_id = inspectionSummary.inm_u_row_id;
            InspectionName = inspectionSummary.inm_c_description;
        }

        /// <summary>
        /// If the round already has a work order, opens that order's summary and drops this screen
        /// from the back stack; RoundExists must then come with a wom_u_row_id, since .Value throws
        /// on null. Otherwise it records the round's name and id on the new order.
        /// </summary>
        public void SetRound(SelectRoundResult result)
        {
            if (result.RoundExists)
            {
                DropThisFromBackStack = true;
                ShowViewModel<WorkOrderSummaryViewModel>(QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", result.wom_u_row_id.Value));
            }
            else
            {
                RoundName = result.rom.rom_c_description;
                NewWorkOrder.wom_u_rom_u_row_id = result.rom.rom_u_row_id;
            }
        }

        public void SelectRound()
        {
            // The callback is queued before navigating, so it is already in place when the picker
            // opens.
            RoundPickerViewModel.RoundSelectedAction.Enqueue(SetRound);
            ShowViewModel<RoundPickerViewModel>();
        }

        public void SelectInspection()
        {
            EvteDex.WorkRequest.ViewModels.Inspections.InspectionPickerViewModel.InspectionSelectedAction.Enqueue(SetInspection);
            ShowViewModel<EvteDex.WorkRequest.ViewModels.Inspections.InspectionPickerViewModel>();
        }

        public void SelectAsset()
        {
            AssetPickerWizardViewModel.AssetSelectedAction.Enqueue( SetAsset );
            ShowViewModel<AssetPickerWizardViewModel>();
        }

        public void Cancel()
        {
            Close(this);
        }

        /// <summary>
        /// Null until Start reads the navigation parameter. FormName then gives the round title for
        /// the round kind and for any missing or unknown kind.
        /// </summary>
        string _workType;
        public string FormName
        {
            get
            {
                switch (_workType)
                {
                    case STR_NEW_WORK_SCHED:
                        return LanguageResources.NewRequestNewRequest;
                    case STR_NEW_WORK_UNSCHED:
                        return LanguageResources.NewRequestUnscheduledWork;
                    default:
                        return LanguageResources.WorkOrderAddUnscheduledRound;
                }
            }
        }

        #region Save Methods

        /// <summary>
        /// Runs from SaveCommand; each subclass decides how to validate and store NewWorkOrder.
        /// </summary>
        abstract protected void SaveWorkOrder();

        /// <summary>
        /// Returns an empty list when the order is valid. A description is always required. Except
        /// for rounds, one of three things must also be set: a location id, the problem location
        /// text or the location description. For example, a scheduled order with a description and
        /// only problem location text passes, while a round with no description gets exactly one
        /// error.
        /// </summary>
        protected virtual List<ValidationError> Validate()
        {
            var errors = new List<ValidationError>();

            if (String.IsNullOrEmpty(_newWorkOrder.wom_c_description))
            {
                errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Error, LanguageResources.ValidationDescriptionRequired));
            }

            if (_workType != STR_NEW_WORK_ROUND)
            {
                if (
                    !_newWorkOrder.wom_u_lom_u_row_id.HasValue
                    &&
                    String.IsNullOrEmpty(_newWorkOrder.wom_c_problem_location)
                    &&
                    String.IsNullOrEmpty(_newWorkOrder.LocationDescription)
                    )
                {
                    errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Error, LanguageResources.ValidationLocationOrDetailsIsRequired));
                }
            }

            return errors;
        }

        #endregion

        #region Navigation

        public override void Start()
        {
            base.Start();
            // The kind must be known before the switch below. A missing or unknown value skips
            // every case, leaving the visibility defaults and an unset work type while all the
            // other defaults are still applied.
            _workType = GetStringNavParam(STR_NEW_WORK_TYPE);

            _newWorkOrder = new WorkOrderMaster();
            switch (_workType)
            {
                case STR_NEW_WORK_SCHED:
                    HasOptionsSection = true;
                    HasRequesterSection = true;
                    AssetPickerVisible = true;
                    InspectionPickerVisible = false;
                    RoundPickerVisible = false;
                    LocationPickerVisible = true;
                    _newWorkOrder.wom_c_work_type = "WS";
                    break;

                // RoundPickerVisible is not set here and stays at its default of false.
                case STR_NEW_WORK_UNSCHED:
                    HasOptionsSection = false;
                    HasRequesterSection = false;
                    AssetPickerVisible = true;
                    InspectionPickerVisible = true;
                    LocationPickerVisible = true;
                    _newWorkOrder.wom_c_work_type = "WU";
                    break;

                // The asset and inspection pickers keep their default of false here.
                case STR_NEW_WORK_ROUND:
                    HasOptionsSection = false;
                    HasRequesterSection = false;
                    RoundPickerVisible = true;
                    LocationPickerVisible = false;
                    _newWorkOrder.wom_c_work_type = "RU";
                    break;
            }

            SiteName = AppCtx.SiteId;

            // The id is created now, before any save, so photos can be counted and attached to
            // this order while it is still being filled in.
            _newWorkOrder.wom_u_row_id = Guid.NewGuid();
            _newWorkOrder.wom_u_hhm_u_row_id = AppContext.Current.hhm_u_row_id;

            _newWorkOrder.wom_c_create_user = AppContext.Current.User.UserName;
            _newWorkOrder.wom_c_total_work_time = "0";
              _newWorkOrder.wom_u_sim_u_row_id = AppContext.Current.sim_u_row_id;


              _newWorkOrder.wom_c_wo_status = "Not Reviewed";
              _newWorkOrder.wom_c_priority = "Normal";
            _newWorkOrder.wom_c_status = "A";
            _newWorkOrder.wom_c_notification_option = "CO";

            _newWorkOrder.wom_c_hh_wo_status = "I";
            _newWorkOrder.wom_c_work_notes = String.Empty;
            _newWorkOrder.wom_c_cancel_reason = String.Empty;
            _newWorkOrder.wom_c_requester_name = AppContext.Current.User.FullName;
            _newWorkOrder.wom_c_requester_email = AppContext.Current.User.Email;
            _newWorkOrder.wom_c_requester_phone = AppContext.Current.User.Phone;

            _newWorkOrder.wom_c_create_user = AppContext.Current.User.UserName;
            _newWorkOrder.wom_c_last_mod_user = AppContext.Current.User.UserName;
            _newWorkOrder.wom_d_create_date = DateTime.Now.ToDBFormat();
            _newWorkOrder.wom_d_last_mod_date = DateTime.Now.ToDBFormat();
            _newWorkOrder.wom_c_notes_for_requester = string.Empty;

            _newWorkOrder.wom_i_activity_seconds_calculated = 0;
            _newWorkOrder.wom_i_activity_minutes = 0;

            // FormName has no setter and is computed from _workType, so its change notice is
            // raised here once _workType is known.
            RaisePropertyChanged(() => FormName);

            Redraw();
        }

        /// <summary>
        /// Runs on every appearance, so returning from the photos screen refreshes the count. If
        /// Start has not built an order, the count is zero.
        /// </summary>
        public override async void DidAppear()
        {
            base.DidAppear();
            if (NewWorkOrder != null)
            {
                _photoCount = await ZenleLin.Repo.Work.GetPhotoCountForWorkOrderAsync(NewWorkOrder.wom_u_row_id);
            }
            else
            {
                _photoCount = 0;
            }

            RaisePropertyChanged(() => PhotoCount);
        }

        #endregion
        #endregion

        #region Nav Constants
        public const string STR_START_WORK = "START_WORK";

        /// <summary>
        /// STR_NEW_WORK_TYPE is the parameter key, and the three constants after it are the values
        /// Start and FormName recognize.
        /// </summary>
        public const string STR_NEW_WORK_TYPE = "NEW_WORK_TYPE";
        public const string STR_NEW_WORK_SCHED = "NEW_WORK_SCHEDULED";
        public const string STR_NEW_WORK_ROUND = "NEW_WORK_ROUND";
        public const string STR_NEW_WORK_UNSCHED = "NEW_WORK_UNSCHEDULED";

        public const string INM_U_ROW_ID = "INM_U_ROW_ID";
        public const string ASM_U_ROW_ID = "ASM_U_ROW_ID";
        public const string ROM_U_ROW_ID = "ROM_U_ROW_ID";

        public const string WIZARD = "WIZARD";
        #endregion


        #region Commands
        /// <summary>
        /// Each read of a command property builds a new MvxCommand that calls the matching method.
        /// </summary>
        public IMvxCommand SaveCommand => new MvxCommand(() => SaveWorkOrder());

        public IMvxCommand CancelCommand => new MvxCommand(() => Cancel());

        public IMvxCommand SelectInspectionCommand => new MvxCommand(() => SelectInspection());


        public IMvxCommand SelectAssetCommand => new MvxCommand(() => SelectAsset());

        public IMvxCommand SelectRoundCommand => new MvxCommand(() => SelectRound());

        public IMvxCommand ShowPhotosCommand => new MvxCommand(() => ShowPhotos());

        /// <summary>
        /// Wraps the stored count in parentheses; for example, 3 photos gives "(3)".
        /// </summary>
        public string PhotoCount
        {
            get { return string.Format("({0})", _photoCount); }
        }

        /// <summary>
        /// Passes the work order id under WOM_U_ROW_ID, the same key SetRound uses for the summary
        /// screen.
        /// </summary>
        public void ShowPhotos()
        {
            ShowViewModel<EvteDex.WorkRequest.ViewModels.Misc.PhotosViewModel>(
                GuidLaunchArg.Create("WOM_U_ROW_ID", NewWorkOrder.wom_u_row_id));

        }

        #endregion
    }
}
