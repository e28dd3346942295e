/*
 * Shows one work order activity, such as a note, parts needed, parts used or a log entry, and
 * creates it or edits it. DidAppear reads the IS_EDITING flag to pick a mode. When it is set, the
 * existing activity is loaded by WOA_U_ROW_ID. Otherwise a new activity is built for the work
 * order in WOM_U_ROW_ID, with the type from LAUNCH_TYPE, the device, the user and a fresh id.
 * FormName picks the screen title from the same type parameter. Save requires details text, then
 * updates or inserts by the same flag and closes; Cancel closes without writing.
 */
using System;
using ZenleLin.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using ZenleLin.Models.Work;
using ZenleLin;
using ZenleLin.Core;

namespace EvteDex.WorkRequest.ViewModels.Work.Notes
{
    public class NotesEditViewModel : ZenleLin.Core.ViewModels.QuaralinViewModel
    {
        WorkOrderActivity _woa;
        bool _isEditing;

        public const string IS_EDITING = "IS_EDITING";
        /// <summary>
        /// The key for this constant is "LAUNCH_TYPE", not its own name, so callers must pass the
        /// type under that key.
        /// </summary>
        public const string ACTIVITY_TYPE = "LAUNCH_TYPE";
        public const string WOA_U_ROW_ID = "WOA_U_ROW_ID";
        public const string WOM_U_ROW_ID = "WOM_U_ROW_ID";

        public NotesEditViewModel() { }

        public override async void DidAppear()
        {
            base.DidAppear();
            // This flag decides both how _woa is obtained here and whether Save updates or
            // inserts.
            _isEditing = GetBoolNavParam(IS_EDITING).Value;

            if (_isEditing)
            {
                _woa = await Repo.Work.GetWOAAsync(GetGuidNavParam(WOA_U_ROW_ID).Value);
            }
            else
            {
                // The type string is stored as passed, so it should be one of the WOActivityType
                // codes for FormName to match it.
                _woa = new WorkOrderActivity()
                {
                    woa_c_activity_type = GetStringNavParam(ACTIVITY_TYPE),
                    woa_u_wom_u_row_id = GetGuidNavParam(WOM_U_ROW_ID).Value,
                    woa_d_create_date = DateTime.Now.ToDBFormat(),
                    woa_c_hhm_c_deviceid = AppCtx.DeviceId.ToString(),
                    woa_c_create_user = AppCtx.User.UserName,
                    woa_u_usm_u_row_id = AppCtx.User.usm_u_row_id,
                    woa_u_row_id = Guid.NewGuid()
                };
            }

            // WorkOrderActivity has no setter, so the change is raised by hand once _woa has been
            // replaced.
            RaisePropertyChanged(() => WorkOrderActivity);
            RaisePropertyChanged(() => FormName);
            Redraw();

            IsNotesInFocus = true;
        }

        public string FormName
        {
            get
            {
                string form_name = String.Empty;
                // For example, "PN" gives the parts-needed title. "CO", an unknown code or a
                // missing one has no case of its own and falls to CommonNotes.
                switch (GetStringNavParam(ACTIVITY_TYPE))
                {
                    case WOActivityType.Notes:
                        form_name = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderNotes;
                        break;
                    case WOActivityType.PartsNeeded:
                        form_name = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderPartsNeeded;
                        break;
                    case WOActivityType.PartsUsed:
                        form_name = EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderPartsUsed;
                        break;
                    case WOActivityType.SystemLog:
                        form_name = EvteDex.WorkRequest.Resources.LanguageResources.LogBookEntry;
                        break;
                    default:
                        form_name = EvteDex.WorkRequest.Resources.LanguageResources.CommonNotes;
                        break;
                }
                return form_name;
            }
        }

        public WorkOrderActivity WorkOrderActivity {
            get { return _woa; }
        }

        /// <summary>
        /// Short codes stored in woa_c_activity_type. They are const strings so they can serve as
        /// case labels in FormName.
        /// </summary>
        public struct WOActivityType {
            public const string WorkOrderComplete = "CO";
            public const string Notes = "WN";
            public const string PartsNeeded = "PN";
            public const string PartsUsed = "MU";
            public const string SystemLog = "MLB";
        }

        public async void Save()
        {
            // Null or empty details show a popup and return before Close, so the screen stays open
            // and nothing is written.
            if (String.IsNullOrEmpty(_woa.woa_c_activity_details))
            {
                Popups.ShowPopup(EvteDex.WorkRequest.Resources.LanguageResources.CommonEntryRequired);
                return;
            }
            else
            {
                if (_isEditing)
                {
                    await Repo.Work.UpdateWorkOrderActivity(_woa);
                }
                else
                {
                    await Repo.Work.InsertWorkOrderActivity(_woa);
                }
            }
            // Close is reached only after the awaited write finishes.
            Close(this);
        }

        public void Cancel()
        {
            Close(this);
        }

        bool _isNotesInFocus;
        public bool IsNotesInFocus 
        {
            get
            {
                return _isNotesInFocus;
            }
            set
            {
                Set(ref _isNotesInFocus, value);
            }
        }

        public IMvxCommand SaveCommand
        {
            // Each read of the property creates a new command that wraps Save.
            get { return new MvxCommand(Save); }
        }

        public IMvxCommand CancelCommand
        {
            get { return new MvxCommand(Cancel); }
        }
    }
}
