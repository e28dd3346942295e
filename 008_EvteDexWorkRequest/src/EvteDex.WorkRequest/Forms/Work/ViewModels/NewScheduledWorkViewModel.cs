/*
 * Builds and submits a new work request. Start prefills requester email and phone from values
 * saved by earlier submissions, sets the work type, and, when an asset id arrives as a navigation
 * parameter, copies that asset's description and location. SaveWorkOrder runs Validate, queues the
 * order in the outbox, records an audit session, saves the entered email and phone as the next
 * defaults, adds a detail row when the base field _inm_u_row_id is set, flags the stored
 * work-order filter, syncs and closes. SelectedPriority and SelectedNotification map the order's
 * code strings to entries of the lazily built option lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.ViewModels;
using ZenleLin.Models;
using ZenleLin.Core.Models;
using static ZenleLin.Repo;
using ZenleLin.Models.Assets;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core;
using EvteDex.WorkRequest.Resources;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class NewScheduledWorkViewModel : NewWorkOrderBaseViewModel
    {
        /// <summary>
        /// Null until the first read of WorkOrderPriorities or WorkOrderNotificationOptions, which
        /// fill these once and reuse them.
        /// </summary>
        private List<SelectableOption> _woPriorities;
        private List<SelectableOption> _workOrderNotificationOptions;
        public NewScheduledWorkViewModel() : base()
        {

        }
        /// <summary>
        /// async void, so callers cannot await it; base.Start is called before NewWorkOrder is
        /// read, and the property change at the end is raised only after every await has finished.
        /// </summary>
        public async override void Start()
        {
            base.Start();
            var wom = this.NewWorkOrder;
            // Reads the values saved under these keys by SaveWorkOrder; the signed-in user's email
            // and phone are passed as the second argument.
            wom.wom_c_requester_email = await Services.Storage.GetKVPAsync("DEFAULT_WORK_EMAIL", AppContext.Current.User.Email);
            wom.wom_c_requester_phone = await Services.Storage.GetKVPAsync("DEFAULT_WORK_PHONE", AppContext.Current.User.Phone);
            this.NewWorkOrder.wom_c_requester_name = AppContext.Current.User.FullName;
            this.NewWorkOrder.wom_c_work_type = "WR"; // Work Request.
            // When the caller passed no asset id this is null, and the order gets neither an asset
            // nor a location preset.
            var asm = GetGuidNavParam("ASM_U_ROW_ID");
            if (asm != null)
            {
                this.NewWorkOrder.wom_u_asm_u_row_id = asm;
                //  Initialize the request with the location from the caller provided asset.
                var am = await ZenleLin.Repo.Asset.GetAssetAsync(asm.Value);      
                // If the lookup returns null, the asset id stays set on the order but the
                // description and location are left unchanged.
                if (am != null)
                {
                    this.AssetDescription = am.asm_c_description;
                    this.NewWorkOrder.wom_u_lom_u_row_id = am.asm_u_lom_u_row_id;
                }
            }

            RaisePropertyChanged(() => NewWorkOrder); // Refresh the screen.
        }

        /// <summary>
        /// Appends to the base class's errors. The email format is checked only when an email is
        /// present, so an empty email gives just the required-field error below, not two errors.
        /// </summary>
        protected override List<ValidationError> Validate()
        {
            List<ValidationError> Errors = base.Validate();

            if (!string.IsNullOrEmpty(NewWorkOrder.wom_c_requester_email) && !ValidateEmail(NewWorkOrder.wom_c_requester_email))
            {
                Errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Error, LanguageResources.ValidationInvalidEmailAddress));
            }

            if (string.IsNullOrEmpty(NewWorkOrder.wom_c_requester_name))
            {
                Errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Error, LanguageResources.ValidationNameIsRequired));
            }

            if (string.IsNullOrEmpty(NewWorkOrder.wom_c_requester_email))
            {
                Errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Error, LanguageResources.ValidationEmailIsRequired));
            }

            if (string.IsNullOrEmpty(NewWorkOrder.wom_c_requester_phone))
            {
                Errors.Add(ValidationError.Create(ValidationError.ErrorTypes.Error, LanguageResources.ValidationPhoneIsRequired));
            }

            return Errors;
        }

        /// <summary>
        /// The filter is read before validation; if any error is found the popup is shown and
        /// nothing is queued, audited or stored.
        /// </summary>
        protected async override void SaveWorkOrder()
        {
            var filter = await Services.Storage.DeserializeAsync<ZenleLin.Models.Work.WorkOrderFilter>("WORK_ORDER_FILTER");
            var errors = Validate();

            if (errors.Any())
            {
                Popups.ShowValidationErrors(errors);
                return;
            }

            // Uses an Outbox item to ensure assignment etc will be sent.
            await Outbox.AddForInsert(0, NewWorkOrder);
            // The audit session is keyed by the order's row id: it is opened, given a note, then
            // finished with true.
            await AuditTrail.BeginAsync(ZenleLin.Repository.Modules.AuditTrailService.EntityTypes.WorkOrder, NewWorkOrder.wom_u_row_id, NewWorkOrder.wom_c_description, "New Work Request.");
            await AuditTrail.AddNote(NewWorkOrder.wom_u_row_id, "Submitted New Work order to Server.");
            await AuditTrail.FinishSessionAsync(NewWorkOrder.wom_u_row_id, true); ;
            // Empty values are not stored, so a blank field never overwrites a previously saved
            // default that Start would prefill.
            if (!string.IsNullOrEmpty(NewWorkOrder.wom_c_requester_email))
            {
                await Services.Storage.StoreKVPAsync("DEFAULT_WORK_EMAIL", NewWorkOrder.wom_c_requester_email);
            }
            if (!string.IsNullOrEmpty(NewWorkOrder.wom_c_requester_phone))
            {
                await Services.Storage.StoreKVPAsync("DEFAULT_WORK_PHONE", NewWorkOrder.wom_c_requester_phone);
            }


            // Adds one detail row only when the base class has set _inm_u_row_id. It gets sort
            // order 1, status "A", the current user for both user fields, and local time from two
            // separate DateTime.Now calls for the two dates.
            if (_inm_u_row_id != null)
            {
                var wod = new ZenleLin.Models.Work.WorkOrderDetail();
                wod.wod_u_row_id = Guid.NewGuid();
                wod.wod_i_sort_order = 1;
                wod.wod_u_inm_u_row_id = _inm_u_row_id.Value;
                wod.wod_u_wom_u_row_id = this.NewWorkOrder.wom_u_row_id;
                wod.wod_d_create_date = DateTime.Now.ToDBFormat();
                wod.wod_d_last_mod_date = DateTime.Now.ToDBFormat();
                wod.wod_c_status = "A";
                wod.wod_c_create_user = AppContext.Current.User.UserName;
                wod.wod_c_last_mod_user = AppContext.Current.User.UserName;
                await ZenleLin.Repo.Work.InsertWorkOrderDetail(wod);
            }

            // A null filter is skipped here but still serialized back under the same key below.
            if (filter != null)
            {
                filter.refreshList = true;
            }
            await Services.Storage.SerializeAsync<ZenleLin.Models.Work.WorkOrderFilter>("WORK_ORDER_FILTER", filter);

            
            // Awaited before Close, so the screen stays open until the sync call returns.
            await ZenleLin.Sync.Services.Sync20.Instance.SyncNowAsync(false, string.Empty, true);

            Close(this);
        }

        /// <summary>
        /// Returns null when there is no order or when wom_c_priority matches no StrValue, for
        /// example when no priority has been chosen yet. The setter raises a change only when the
        /// new code differs from the stored one.
        /// </summary>
        public SelectableOption SelectedPriority
        {
            get {
                if (NewWorkOrder != null)
                {
                    var opt = WorkOrderPriorities.Where(wpr => wpr.StrValue == NewWorkOrder.wom_c_priority).FirstOrDefault();
                    return opt;
                }
                return null;
            }
            set
            {
                if (NewWorkOrder != null && NewWorkOrder.wom_c_priority != value.StrValue)
                {
                    NewWorkOrder.wom_c_priority = value.StrValue;
                    RaisePropertyChanged(() => this.SelectedPriority);
                }
            }
        }
        /// <summary>
        /// Same pattern as SelectedPriority, matching wom_c_notification_option against the
        /// notification option codes.
        /// </summary>
        public SelectableOption SelectedNotification
        {
            get
            {
                if (NewWorkOrder == null)
                {
                    return null;
                }
                var opt = WorkOrderNotificationOptions.Where(wpr => wpr.StrValue == NewWorkOrder.wom_c_notification_option).FirstOrDefault();
                return opt;
            }
            set
            {
                if (NewWorkOrder != null && NewWorkOrder.wom_c_notification_option != value.StrValue)
                {
                    NewWorkOrder.wom_c_notification_option = value.StrValue;
                    RaisePropertyChanged(() => this.SelectedNotification);
                }
            }
        }
        /// <summary>
        /// Four priorities built once. Only StrValue is compared and stored in wom_c_priority;
        /// Display is the localized label, and IntValue and GuidValue are left at zero and the
        /// default Guid.
        /// </summary>
        public List<SelectableOption> WorkOrderPriorities
        {
            get
            {
                if (_woPriorities == null)
                {
                    _woPriorities = new List<SelectableOption>();
                    _woPriorities.Add(new SelectableOption() { Display = LanguageResources.WorkOrderPriorityHigh, GuidValue = default(Guid), IntValue = 0, StrValue = "High" });
                    _woPriorities.Add(new SelectableOption() { Display = LanguageResources.WorkOrderPriorityNormal, GuidValue = default(Guid), IntValue = 0, StrValue = "Normal" });
                    _woPriorities.Add(new SelectableOption() { Display = LanguageResources.WorkOrderPriorityLifeSafety, GuidValue = default(Guid), IntValue = 0, StrValue = "Life Safety" });
                    _woPriorities.Add(new SelectableOption() { Display = LanguageResources.WorkOrderPriorityHealthInspector, GuidValue = default(Guid), IntValue = 0, StrValue = "Health Inspector" });
                }
                return _woPriorities;
            }
        }
        /// <summary>
        /// Four options built once. The two-letter StrValue codes are what SelectedNotification
        /// writes to wom_c_notification_option.
        /// </summary>
        public List<SelectableOption> WorkOrderNotificationOptions
        {
            get
            {
                if (_workOrderNotificationOptions == null)
                {
                    _workOrderNotificationOptions = new List<SelectableOption>();
                    _workOrderNotificationOptions.Add(new SelectableOption() { Display = LanguageResources.WorkOrderNotificationWorkIsClosed, GuidValue = default(Guid), IntValue = 0, StrValue = "CO" });
                    _workOrderNotificationOptions.Add(new SelectableOption() { Display = LanguageResources.WorkOrderNotificationNever, GuidValue = default(Guid), IntValue = 0, StrValue = "NO" });
                    _workOrderNotificationOptions.Add(new SelectableOption() { Display = LanguageResources.WorkOrderNotificationStatusChanged, GuidValue = default(Guid), IntValue = 0, StrValue = "SC" });
                    _workOrderNotificationOptions.Add(new SelectableOption() { Display = LanguageResources.WorkOrderNotificationAnythingChanged, GuidValue = default(Guid), IntValue = 0, StrValue = "AL" });
                }
                return _workOrderNotificationOptions;
            }
        }
    }
}
