/*
 * Drives the screen where a work order is carried out. On each appearance it loads the work order
 * once, then refreshes counts of parts-needed, parts-used and note activities, the count of
 * inspection-generated work orders, and the inspection summaries. A half-second timer keeps
 * TimeWorked current from a start timestamp shared through WorkOrderSummaryViewModel, unless
 * minutes were entered by hand. Done pauses the timer and offers a menu. Completing checks for
 * open inspections and minimum time, and a work order with an asset also needs an end scan.
 * FinalizeWO then records status, activities, outbox and audit entries and closes the screen.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Utils;
using ZenleLin.Core.ViewModels;
using ZenleLin.Repository.Modules;
using static ZenleLin.Repository.Modules.SystemServices;
using EvteDex.WorkRequest.Resources;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using MvvmCross.Core.ViewModels;
using ZenleLin.Models.Common;
using ZenleLin.Models.Work;
using ZenleLin.Repository;
using ZenleLin.Core;
using EvteDex.WorkRequest.Models.Inspections;
using static ZenleLin.Core.DeviceServices.Services;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class WorkOrderPerformViewModel : QuaralinViewModel
    {
   
        /// <summary>
        /// Loaded lazily in Populate and kept for the life of the view model, so in-memory edits
        /// such as entered minutes survive returning from child screens.
        /// </summary>
        private WorkOrderMaster _workOrderMaster;
        
		/// <summary>
		/// Created in Start, paused in Done, and stopped, disposed and set to null in FinalizeWO;
		/// its ticks run ElapsedTimer.
		/// </summary>
		private ITimer _timer;

        /// <summary>
        /// Navigation parameter key; when it is true, the Done menu also offers Delete.
        /// </summary>
        public const string CREATE_NEW = "CREATE_NEW";

        /// <summary>
        /// ElapsedTimer writes this field directly, bypassing the TimeWorked setter so the timer
        /// never overwrites the stored minutes.
        /// </summary>
        private TimeSpan _timeWorked;
        public override void Start()
        {
            base.Start();
            // A missing parameter defaults to false, so Delete is hidden unless the caller asks
            // for it.
            CanDelete = GetBoolNavParam(CREATE_NEW, false).Value;

           _timer = TimerManager.CreateTimer(TimeSpan.FromSeconds(0.5));
           _timer.Elapsed += ElapsedTimer;
           _timer.Start();
        }

        public WorkOrderMaster WorkOrderMaster
        {
            get
            {
                return _workOrderMaster;
            }
        }

        /// <summary>
        /// Maps each loaded inspection to a summary row; an empty input list gives an empty
        /// collection, which hides the inspection section.
        /// </summary>
        private ObservableCollection<InspectionSummary> GetHeadersForInspections(List<Inspection> inspections)
        {
            var summaries = new ObservableCollection<InspectionSummary>();
            foreach (var inspection in inspections)
            {
                var summary = new InspectionSummary();
                summary.ihm_u_row_id = inspection.ihm.ihm_u_row_id;
                summary.inm_c_description = inspection.Name;
                // The inspection id is left empty; rows are identified by ihm_u_row_id, which
                // ShowInspection passes on.
                summary.inm_c_inspectionid = string.Empty;
                summary.nQuestionCount = inspection.TotalQuestions;
                summary.AnsweredCount = inspection.AnsweredQuestionCount;
                summaries.Add(summary);
            }


            return summaries;
        }

        public ObservableCollection<InspectionSummary> Inspections { get; private set; }

        public void ShowInspection(InspectionSummary summary)
        {
            ShowViewModel<EvteDex.WorkRequest.ViewModels.Inspections.InspectionViewModel>(
                GuidLaunchArg.Create("ihm_u_row_id", summary.ihm_u_row_id),
                GuidLaunchArg.Create("WOM_U_ROW_ID", _workOrderMaster.wom_u_row_id));
        }

        public override void WillAppear()
        {
            base.WillAppear();

            // Populate runs on every appearance so counts and inspection progress refresh after
            // returning from the notes or inspection screens.
            Populate();
        }

        /// <summary>
        /// As async void, WillAppear cannot await it, so the bound properties fill in later when
        /// RaiseAllPropertiesChanged fires.
        /// </summary>
        public async void Populate()
        {
            // Because of the null-coalescing, the repository is queried only on first appearance;
            // later calls reuse the same instance.
            _workOrderMaster = _workOrderMaster ?? await ZenleLin.Repo.Work.GetWorkOrderMaster(GetGuidNavParam(WorkOrderSummaryViewModel.WOM_U_ROW_ID).Value);

            int nQuestions = await ZenleLin.Repo.Inspections.GetInspectionGeneratedWorkOrderCount(_workOrderMaster.wom_u_row_id);

            // The activity type codes PN, MU and WN match those that AddPartsNeededCommand,
            // AddPartsUsedCommand and AddNoteCommand pass to ShowNotes, so each count matches the
            // list that command opens.
            var workOrderActivities = await ZenleLin.Repo.Work.GetActivitiesForWOAsync(_workOrderMaster.wom_u_row_id, "PN");

            var wos = await ZenleLin.Repo.Work.GetActivitiesForWOAsync(_workOrderMaster.wom_u_row_id, "MU");

            var wog = await ZenleLin.Repo.Work.GetActivitiesForWOAsync(_workOrderMaster.wom_u_row_id, "WN");

            // These string properties have plain setters with no change notification; the single
            // RaiseAllPropertiesChanged below publishes them.
            PartsNeededCount = workOrderActivities.Count.ToString();
            PartsUsedCount = wos.Count.ToString();
            NotesCount = wog.Count.ToString();
            GeneratedWOCount = nQuestions.ToString();

            var inspections = await IhmService.GetInspectionListForWorkOrder(_workOrderMaster.wom_u_row_id);

            var summary = GetHeadersForInspections(inspections);

            Inspections = summary;
            // One notification pass covers the counts, Inspections and the derived
            // InspectionSectionVisible.
            RaiseAllPropertiesChanged();
        }

        public string PartsNeededCount { get; set; }

        public string PartsUsedCount { get; set; }

        public string NotesCount { get; set; }


        public string GeneratedWOCount { get; set; }

        public bool InspectionSectionVisible { 
            get
            {
                // Stays false until Populate has assigned Inspections.
                return Inspections == null ? false : Inspections.Count > 0;
            }
        }

        /// <summary>
        /// Returns true only when an end activity was recorded, either an unable-to-scan entry or a
        /// matching asset scan.
        /// </summary>
        public async Task<bool> EndScan()
        {
            // Captured before the scanner opens, so the recorded activity spans from before the
            // popup to after the result.
            var now = DateTime.Now;
            var result = await Popups.ShowScanner(LanguageResources.BarCodeStartScan,string.Format("{0}: {1}", LanguageResources.Asset, _workOrderMaster.ASM.asm_c_asset_id),_workOrderMaster.ASM.asm_c_description,_workOrderMaster.cLocationDescription, LanguageResources.BarCodeAutoScan);
                

            // Cancelling records nothing and returns false.
            if (result.IsCancelled) return false;

            if (result.IsUnable)
            {
                await ZenleLin.Repo.Work.AddWOAAsync(_workOrderMaster.wom_u_row_id, "UE", "Unable to Scan - End", now, DateTime.Now);
                return true;
            }

            if (!string.IsNullOrEmpty(result.Text))
            {
                // Scanned text may hold pipe-separated pieces, in which case the second piece is
                // used: "X|A100|Y" gives "A100", while plain "A100" gives "A100".
                var codePieces = result.Text.Split('|');

                var code = codePieces.Length > 1 ? codePieces[1] : codePieces[0];

                // Compared case-insensitively, so "a100" matches asset id "A100".
                if (code.ToUpper() == _workOrderMaster.ASM.asm_c_asset_id.ToUpper())
                {
                    await ZenleLin.Repo.Work.AddWOAAsync(_workOrderMaster.wom_u_row_id, "SE", "Scan Completed - End", now, DateTime.Now);
                    return true;
                }
                else
                {
                    Popups.ShowPopup(
                    string.Format("{0} {1} {2}",
                    LanguageResources.BarCodeNoMatchWorkOrderPartOne,
                    code,
                    LanguageResources.BarCodeNoMatchWorkOrderPartTwo));
                }
            }

            // Reached on a mismatch or on empty scanned text.
            return false;

        }
        public TimeSpan TimeWorked
        {
            get
            {
                return _timeWorked;
            }
            set
            {
                Set(ref _timeWorked, value);
                // Keeps only hours and minutes, e.g. 1h25m stores 85. Days are not included, so 26
                // hours stores 120. A non-zero value makes ElapsedTimer and CompleteWO use these
                // minutes instead of the running clock.
                WorkOrderMaster.wom_i_activity_minutes = value.Hours*60 + value.Minutes;
            }
        }

        public override bool BackWasClicked()
        {
            return false;
        }

        /// <summary>
        /// Fire-and-forget logging used from FinalizeWO's catch block so the error popup is not
        /// held up.
        /// </summary>
        private async void AddException(Exception ex)
        {
            await ZenleLin.Repo.System.AddExceptionAsync(ex.Message, "Error closing work.", ex);
        }

        public async void FinalizeWO(string status)
        {
            try
            {
                // Stopped first so no tick recomputes time while the work order is saved; _timer
                // is null afterwards.
                _timer.Stop();
                _timer.Dispose();
                _timer = null;
                // Holds the status letter ("C" or "I"), while wom_c_wo_status holds the display
                // text.
                _workOrderMaster.wom_c_hh_wo_status = status;
                
                // Time since the view started; with a start of 10:00:00 and now 10:03:30, 210
                // seconds are added. It is zero when no timestamp exists.
                var t = WorkOrderSummaryViewModel.StartViewTimeStamp.HasValue ? DateTime.Now - WorkOrderSummaryViewModel.StartViewTimeStamp.Value : TimeSpan.Zero;
                _workOrderMaster.wom_i_activity_seconds_calculated += Convert.ToInt32(t.TotalSeconds);
                
                switch (status)
                {
                    case "C":
                        // The SC entry is written before the assignment so it records the previous
                        // status text.
                        await ZenleLin.Repo.Work.AddWOAAsync(this.WorkOrderMaster.wom_u_row_id, "SC", String.Format("Work Status Changed [{0}] to [Completed]", this.WorkOrderMaster.wom_c_wo_status));
                        this.WorkOrderMaster.wom_c_wo_status = "Completed";
                        await ZenleLin.Repo.Work.AddWOAAsync(this.WorkOrderMaster.wom_u_row_id, "CO", "Complete Work Order on Handheld");
                        break;
                    case "I":
                        // A status change is logged only when the text actually changes; the IP
                        // entry is always written.
                        if (this._workOrderMaster.wom_c_wo_status != "In Progress")
                        {
                            await ZenleLin.Repo.Work.AddWOAAsync(this.WorkOrderMaster.wom_u_row_id, "SC", String.Format("Work Status Changed [{0}] to [In Progress]", this.WorkOrderMaster.wom_c_wo_status));
                            this.WorkOrderMaster.wom_c_wo_status = "In Progress";
                        }
                        await ZenleLin.Repo.Work.AddWOAAsync(this.WorkOrderMaster.wom_u_row_id, "IP", "Left In Process");
                        break;
                }

    
                this._workOrderMaster.wom_d_end_date = DateTime.Now.ToDBFormat();
               
                // Persists the status letter, status text, added seconds and end date set above.
                await ZenleLin.Repo.Work.UpdateWOM(this._workOrderMaster);

                if (WorkOrderSummaryViewModel.StartViewTimeStamp != null)
                {
                    // The WT activity spans from view start to now; without a start timestamp,
                    // only a log entry notes the gap.
                    await ZenleLin.Repo.Work.AddWOAAsync(this._workOrderMaster.wom_u_row_id, "WT", WorkOrderSummaryViewModel.StartViewTimeStamp.Value,DateTime.Now);
                }
                else
                {
                    await ZenleLin.Repo.System.AddActivityLogEntry(SALTypes.General, "Missing StartViewTimeStamp");
                }
               
                // Queues the updated work order for the outbox under the UPDATE_ASM action.
                await ZenleLin.Repo.Outbox.AddForAction(ActionTypes.UPDATE_ASM, "refreshActivitySeconds", this._workOrderMaster);

                await ZenleLin.Repo.System.AddActivityLogEntry(SALTypes.WorkOrderTimedComplete, String.Format("{0} {1}", _workOrderMaster.wom_i_workordernum, _workOrderMaster.wom_u_row_id));

                // The audit session is marked finished as completed only for status "C".
                await ZenleLin.Repo.AuditTrail.FinishSessionAsync(this._workOrderMaster.wom_u_row_id, status == "C",
                    status == "C" ? "Completed Work order" : "Left work order in Process");

                // Completed work orders are removed locally only after every record above has been
                // written.
                if (_workOrderMaster.wom_c_hh_wo_status == "C")
                {
                    await ZenleLin.Repo.Work.DeleteWOMAsync(_workOrderMaster.wom_u_row_id);
                }

                // Cleared so ElapsedTimer and the next work order do not reuse this start time.
                WorkOrderSummaryViewModel.StartViewTimeStamp = null;
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and shown, and the screen still closes below.
                AddException(ex);
                await Popups.ShowPopupAsync("Error closing work.", ex.Message);
            }

            this.Close(this);
        }

        public async void Done()
        {
            // The clock pauses while the menu is open; a dismissed menu or an unknown key restarts
            // it.
            _timer.Stop();

            var items = new List<MenuItem>();
            items.Add(new MenuItem() { Caption = LanguageResources.CommonInProgress, Key = "IP" });
            items.Add(new MenuItem() { Caption = LanguageResources.CommonComplete, Key = "CO" });
            // Delete is offered only when CREATE_NEW was passed as true.
            if (CanDelete) items.Add(new MenuItem() { Caption = LanguageResources.CommonDelete, Key = "DL" });

            var selection = await Popups.ShowMenu(LanguageResources.WorkOrder, items);

            if (selection != null)
            {
                switch (selection.Key)
                {
                    case "DL":
                        DeleteWork();
                        break;
                    case "IP":
                        SaveWO("I");
                        break;
                    case "CO":
                        CompleteWO();
                        break;
                    default:
                        _timer.Start();
                        break;
                }
            }
            else
            {
                _timer.Start();
            }
        }

        /// <summary>
        /// A work order with an asset must pass EndScan before it is finalized; a failed or
        /// cancelled scan leaves it unsaved.
        /// </summary>
        private async void SaveWO(string status)
        {
            if (_workOrderMaster.HasAsset)
            {
                bool success = await EndScan();

                if (success)
                {
                    FinalizeWO(status);
                }
                else
                {
                    return;
                }
            }
            else
            {
                FinalizeWO(status);
            }

        }

        /// <summary>
        /// Completion guards: no open inspections, and enough recorded time unless minutes were
        /// entered by hand.
        /// </summary>
        private async void CompleteWO()
        {
            // make sure new inspection do not exist
            var nqi = await ZenleLin.Repo.Work.GetWorkOrderDetailWithInspectionCount(_workOrderMaster.wom_u_row_id);

            // Any returned row blocks completion and resumes the clock.
            if (nqi.Count > 0)
            {
                Popups.ShowPopup(LanguageResources.WorkOrder, LanguageResources.WorkOrderMustCloseAllInspections);
                _timer.Start();
                return;
            }

            var t = WorkOrderSummaryViewModel.StartViewTimeStamp.HasValue ? DateTime.Now - WorkOrderSummaryViewModel.StartViewTimeStamp.Value : TimeSpan.Zero;


            // The minimum applies only when no minutes were entered. For example, 50 s elapsed
            // plus 60 s stored is 110 s, under 120, so the user is asked to enter time worked.
            if(_workOrderMaster.wom_i_activity_minutes == 0)
            {

                if (t.TotalSeconds + _workOrderMaster.wom_i_activity_seconds_calculated < 120)
                {
                    Popups.ShowPopup(LanguageResources.WorkOrder, LanguageResources.WorkOrderPleaseEnterTimeWorked);
                    _timer.Start();
                    return;
                }
            }

            SaveWO("C");
        }

        /// <summary>
        /// Opens the notes list for this work order filtered to one activity type, such as WN, PN
        /// or MU.
        /// </summary>
        public void ShowNotes(string launchType)
        {
            ShowViewModel<Work.Notes.NotesListViewModel>(
                GuidLaunchArg.Create("WOM_U_ROW_ID", WorkOrderMaster.wom_u_row_id),
                StrLaunchArg.Create("ACTIVITY_TYPE", launchType));
        }

        public IMvxCommand ShowInspectionCommand
        {
            get
            {
                // Each get builds a new command instance; the command only forwards the tapped
                // summary.
                return new MvxCommand<InspectionSummary>((summary) =>
                    {
                        ShowInspection(summary);
                    });
            }
        }

        public IMvxCommand AddNoteCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowNotes("WN");
                });
            }
        }

        public IMvxCommand DeleteCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    DeleteWork();
                });

            }
        }


        /// <summary>
        /// Only after confirmation, the work order is saved with status "X", deleted locally and
        /// the screen closed; declining changes nothing.
        /// </summary>
        private async void DeleteWork()
        {
            var result = await Popups.Confirm(LanguageResources.ConfirmDeleteWorkWorkorder);

            if (result)
            {
                _workOrderMaster.wom_c_status = "X";
                await ZenleLin.Repo.Work.UpdateWOM(_workOrderMaster);
                await ZenleLin.Repo.Work.DeleteWOMAsync(_workOrderMaster.wom_u_row_id);
                Close(this);
            }
        }

        public bool CanDelete
        {
            get
            {
                return _canDelete;
            }
            set
            {
                Set(ref _canDelete, value);
            }
        }

        private bool _canDelete = false;
        public IMvxCommand AddPartsNeededCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowNotes("PN");
                });

            }
        }

        public IMvxCommand AddPartsUsedCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    ShowNotes("MU");
                });

            }
        }

        public IMvxCommand DoneCommand
        {
            get
            {
                return new MvxCommand(Done);

            }
        }

		/// <summary>
		/// Recomputes TimeWorked each tick; the lock keeps overlapping ticks from writing
		/// _timeWorked at once.
		/// </summary>
		private void ElapsedTimer(object sndr, EventArgs args)
		{
			lock (this)
			{
				try
				{
					// Ticks before Populate has loaded the work order, or without a start
					// timestamp, do nothing.
					if (_workOrderMaster == null) return;

					var startViewTimeStamp = WorkOrderSummaryViewModel.StartViewTimeStamp;

					if (!startViewTimeStamp.HasValue) return;

					var started = startViewTimeStamp.Value;

					// With no manual minutes, time is live elapsed plus stored seconds: 90 s
					// elapsed and 300 s stored show 6:30. Otherwise the entered minutes are shown
					// unchanged.
					if (_workOrderMaster.wom_i_activity_minutes == 0)
					{
						var tempCurrentTime = DateTime.Now - started;
						var tempAddedTime = TimeSpan.FromSeconds(_workOrderMaster.wom_i_activity_seconds_calculated);

						_timeWorked = tempCurrentTime + tempAddedTime;

					}
					else
					{
						var tempCurrentTime = TimeSpan.FromMinutes(_workOrderMaster.wom_i_activity_minutes);

						_timeWorked = tempCurrentTime;
					}

					// Notifies through RaisePropertyChanged because _timeWorked was assigned
					// directly, not through Set.
					RaisePropertyChanged(() => TimeWorked);

				}
				catch (Exception ex)
				{
                    // Exceptions are logged here so a failing tick does not escape the timer
                    // callback.
                    Logger.Instance.LogError(ex);
				}
			}
		}
	}


}
