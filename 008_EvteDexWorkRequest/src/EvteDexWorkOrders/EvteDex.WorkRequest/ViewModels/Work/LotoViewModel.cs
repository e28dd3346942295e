/*
 * Drives a lockout/tag-out confirmation screen for one work order. Before the view appears, it
 * reads the WOM_U_ROW_ID navigation parameter and stamps the start time in _lotoStarted. It then
 * loads the work order and its asset's safety groups and notes, and redraws. The first Yes or No
 * tap uses up that start time, records work order activity and audit entries, then either opens
 * WorkOrderPerformViewModel or closes this screen. A load failure is logged and recorded, shown in
 * a popup, and the screen closes.
 */
using System;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.Utils;
using ZenleLin.Models.Work;
using MvvmCross.Core.ViewModels;
using ZenleLin.Repository.Modules;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class LotoViewModel : QuaralinViewModel
    {
        private WorkOrderMaster _workOrderMaster;

        /// <summary>
        /// Set in WillAppear and cleared by the first Yes or No tap; while null, taps return
        /// without recording anything.
        /// </summary>
        public DateTime? _lotoStarted;

        public WorkOrderMaster WorkOrderMaster
        {
            get { return _workOrderMaster; }
        }

        /// <summary>
        /// Records the exception against the work order id and shows the popup, closing the screen
        /// only after the popup call completes.
        /// </summary>
        private async void ShowErrorMessage(Exception ex, System.Guid wom_u_row_id)
        {
            await ZenleLin.Repo.System.AddExceptionAsync("Error loading lockout WOM_U_ROW_ID WOM_U_ROW_ID", wom_u_row_id.ToString(), ex);
            await Popups.ShowPopupAsync("System Error", "Error loading lock out information");
            Close(this);
        }

        public override void DidAppear()
        {
            base.DidAppear();
            DropThisFromBackStack = true;
        }

        public override async void WillAppear()
        {
            base.WillAppear();
            // If the parameter is missing, the .Value read below throws, and the catch logs "EMPTY
            // GUID" and reports Guid.Empty.
            var wom_u_row_id = GetGuidNavParam("WOM_U_ROW_ID");
            _lotoStarted = DateTime.Now;
            try
            {
                _workOrderMaster = await ZenleLin.Repo.Work.GetWorkOrderMaster(wom_u_row_id.Value);

                if (!_workOrderMaster.HasAsset)
                    throw new Exception("Must have asset to show LotoScreen");

                // When the asset has no asm_u_ptm_u_row_id, SafetyGroupsVisible is not assigned
                // here and keeps its earlier value.
                if (_workOrderMaster.ASM.asm_u_ptm_u_row_id != null)
                {
                    var safetyGroups = await ZenleLin.Repo.SafetyGroups.GetSafetyGroups(_workOrderMaster.ASM.asm_u_ptm_u_row_id.Value);
                    if (safetyGroups != null)
                    {
                        this.SafetyGroups = safetyGroups.Trim();
                        this.SafetyGroupsVisible = true;
                    }
                    else
                    {
                        this.SafetyGroupsVisible = false;
                    }
                }

                // A null or empty cSafetyNotes becomes string.Empty before trimming.
                string safetyNotes = String.IsNullOrEmpty(this._workOrderMaster.ASM.cSafetyNotes) ? string.Empty : this._workOrderMaster.ASM.cSafetyNotes;
                if (safetyNotes != null)
                {
                    this.SafetyNotes = safetyNotes.Trim();
                    this.SafetyNotesVisible = true;
                }
                else
                {
                    this.SafetyNotesVisible = false;
                }
                // Both visibility flags are auto-properties that raise no change notification of
                // their own, so bindings are told here once both are set.
                this.RaisePropertyChanged(() => this.SafetyNotesVisible);
                this.RaisePropertyChanged(() => this.SafetyGroupsVisible);

                this.Redraw();
            }
            catch (Exception ex)
            {
                Logger.Instance.LogError("Lockout/Tag Out - " + (wom_u_row_id.HasValue ? wom_u_row_id.Value.ToString() : "EMPTY GUID"), ex);
                ShowErrorMessage(ex, wom_u_row_id ?? Guid.Empty);
            }
        }

        public string SafetyNotes
        {
            get
            {
                return _safetyNotes;
            }
            set
            {
                base.Set(ref _safetyNotes, value);

            }
        }
        public string SafetyGroups
        {
            get
            {
                return _safeyGroups;
            }
            set
            {
                base.Set(ref _safeyGroups, value);

            }
        }

        public Boolean SafetyGroupsVisible { get; set; }
        public Boolean SafetyNotesVisible { get; set; }


        private string _safetyNotes;

        private string _safeyGroups;

        public async void YesTapped()
        {
            // The start time is copied and cleared before any await, so a second tap during the
            // writes finds null and returns; the LO record spans from that start time to now.
            var lotoStarted = this._lotoStarted;
            if (lotoStarted == null)
                return;
            this._lotoStarted = null;
            await ZenleLin.Repo.Work.AddWOAAsync(this._workOrderMaster.wom_u_row_id, "LO", "Lockout/Tag Out Confirmed", lotoStarted.Value, DateTime.Now);
            await ZenleLin.Repo.AuditTrail.AddNote(this._workOrderMaster.wom_u_row_id, "Lock out/Tag out Procedure Completed", null);
            // CREATE_NEW is forwarded from this screen's own navigation parameter, defaulting to
            // false when absent.
            ShowViewModel<WorkOrderPerformViewModel>(GuidLaunchArg.Create("WOM_U_ROW_ID", _workOrderMaster.wom_u_row_id), BoolLaunchArg.Create("CREATE_NEW", base.GetBoolNavParam("CREATE_NEW", false).Value));
        }

        public async void NoTapped()
        {
            var lotoStarted = this._lotoStarted;
            if (lotoStarted == null)
                return;
            this._lotoStarted = null;
            // The WT record spans from WorkOrderSummaryViewModel.StartViewTimeStamp rather than
            // this screen's start, while LN spans from _lotoStarted; the audit session is then
            // finished with false.
            await ZenleLin.Repo.Work.AddWOAAsync(this.WorkOrderMaster.wom_u_row_id, "WT", WorkOrderSummaryViewModel.StartViewTimeStamp.Value, DateTime.Now);
            await ZenleLin.Repo.Work.AddWOAAsync(this.WorkOrderMaster.wom_u_row_id, "LN", "Lock out/Tag out Not Confirmed", lotoStarted.Value, DateTime.Now);
            await ZenleLin.Repo.AuditTrail.FinishSessionAsync(this._workOrderMaster.wom_u_row_id, false, "Lock out/Tag out Not Completed", null);
            Close(this);
        }

        public IMvxCommand YesCommand
        {
            get { return new MvxCommand(YesTapped); }
        }

        public IMvxCommand NoCommand
        {
            get { return new MvxCommand(NoTapped); }
        }
    }
}
