/*
 * Runs one round session: when the screen appears it loads the work order, the round history
 * header, the round definition and the display rows, numbers the rows, writes audit notes and
 * picks which point to show. The user reaches a point by index, by selecting it in the review
 * list, or by scanning a barcode. Scanning sets the row's scan status to "S" or "U" in the
 * repository and then opens the point's inspection, creating one if none exists; a scan that
 * matches no point can add an off-round row. Notes typed for the current point are marked dirty
 * and saved before the point or tab changes, before a scan and on exit. A half-second timer shows
 * time worked from the shared StartViewTimeStamp on WorkOrderSummaryViewModel, and ExitRounds
 * stops the timer, marks the round complete or incomplete, updates the work order, queues an
 * outbox update and closes the screen.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ZenleLin;
using ZenleLin.Core;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Utils;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Rounds;
using ZenleLin.Models.Rounds.ReadOnlyViews;
using ZenleLin.Models.Work;
using ZenleLin.Repository.Modules;
using ZenleLin.Services;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using EvteDex.WorkRequest.Models.Inspections;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Work;
using EvteDex.WorkRequest.ViewModels.Work.Notes;
using ZenleLin.Models.Inspections;
using EvteDex.WorkRequest.ViewModels.Inspections;

namespace EvteDex.WorkRequest.ViewModels.Rounds
{
    public class RoundDetailViewModel : QuaralinViewModel
    {
        /// <summary>
        /// Read from navigation parameters in DidAppear and used for every repository lookup and
        /// audit note in this class.
        /// </summary>
        private Guid _wom_u_row_id;
        private Guid _rhm_u_row_id;
        /// <summary>
        /// Created in Start and stopped only in ExitRounds.
        /// </summary>
        private ITimer _timer;

        /// <summary>
        /// DidAppear loads this only while it is null, so the object is kept when the screen
        /// appears again, for example after returning from an inspection.
        /// </summary>
        private WorkOrderMaster _workOrderMaster;
        private RoundHistoryMaster _roundHistoryMaster;
        private RoundMaster _roundMaster;
        /// <summary>
        /// Zero-based position of the shown point in _roundHistoryDetails. GoToPrevPoint and
        /// GoToNextPoint change it before MoveToPoint checks it, and moving past the last point
        /// shows the Summary tab without resetting it, so it can stay at Count.
        /// </summary>
        private int _roundHistoryDisplayIndex;
        private RoundHistoryDetailsDisplay _roundHistoryDisplay;
        /// <summary>
        /// Reloaded in DidAppear and AddAsset. After each load every row gets its one-based
        /// rhd_u_index and the total rhd_u_count.
        /// </summary>
        private ObservableCollection<RoundHistoryDetailsDisplay> _roundHistoryDetails;
        /// <summary>
        /// Written by the timer callback under lock(this) and by the TimeWorked setter.
        /// </summary>
        public TimeSpan _timeWorked;

        /// <summary>
        /// Navigation parameter keys. CREATED_NEW defaults to false and sets CanDelete.
        /// </summary>
        public const string RHM_U_ROW_ID = "RHM_U_ROW_ID";
        public const string WOM_U_ROW_ID = "WOM_U_ROW_ID";
        public const string CREATED_NEW = "CREATED_NEW";

        public RoundDetailViewModel()
        {

        }


        #region Properties

        private string _pageTitle;

        public RoundHistoryMaster RoundHistoryMaster
        {
            get { return _roundHistoryMaster; }
        }

        public RoundMaster RoundMaster
        {
            get { return _roundMaster; }
        }

        public RoundHistoryDetailsDisplay RoundHistoryDisplay
        {
            get
            { return _roundHistoryDisplay; }
        }

        public ObservableCollection<RoundHistoryDetailsDisplay> RoundHistoryDisplayDetails
        {
            get
            { return _roundHistoryDetails; }
        }

        /// <summary>
        /// One-based for display, so index 0 shows as point 1.
        /// </summary>
        public int CurrentPointIndex
        {
            get
            {
                return _roundHistoryDisplayIndex + 1;
            }
        }

        /// <summary>
        /// Reads Count directly, so the rows must already have been loaded by DidAppear.
        /// </summary>
        public int TotalPoints
        {
            get { return _roundHistoryDetails.Count; }
        }

        /// <summary>
        /// Count minus the rows that are scanned ("S" or "U") and have no open inspection, where an
        /// open inspection means an inspection id that is set and not empty with a status other
        /// than "C". Example: 5 rows, 2 scanned with no inspection, 1 scanned with status "I": 5 -
        /// 2 = 3. Returns "0" before the rows load.
        /// </summary>
        public string RemainingPointsCount
        {
            get
            {
                if (_roundHistoryDetails != null)
                    return (_roundHistoryDetails.Count - _roundHistoryDetails.Where(rhd => !(rhd.rhd_u_inm_u_row_id.HasValue && rhd.rhd_u_inm_u_row_id != Guid.Empty && rhd.ihm_c_inspection_status != "C") && (rhd.rhd_c_scan_status == "S" || rhd.rhd_c_scan_status == "U")).Count()).ToString();

                return "0";
            }
        }

        /// <summary>
        /// True while at least one row has no scan status.
        /// </summary>
        public bool IsFirstMissedBtnEnabled
        {
            get
            {
                return _roundHistoryDetails.Where(x => string.IsNullOrEmpty(x.rhd_c_scan_status)).Count() > 0;
            }
        }

        /// <summary>
        /// Counts rows whose scan status contains "S" and that are not off-round, and that either
        /// have no inspection id or a completed ("C") inspection. Off-round rows are counted only
        /// in OffRoundCount.
        /// </summary>
        public string ScannedCount
        {
            get
            {
                if (_roundHistoryDetails != null)
                    return _roundHistoryDetails.Where(x => (!string.IsNullOrEmpty(x.rhd_c_scan_status) && x.rhd_c_scan_status.Contains("S") && string.IsNullOrEmpty(x.rhd_c_offround)) && (!(x.rhd_u_inm_u_row_id.HasValue && x.rhd_u_inm_u_row_id != Guid.Empty) || x.ihm_c_inspection_status == "C")).Count().ToString();
                return "0";
            }
        }

        /// <summary>
        /// Same rule as ScannedCount, but for scan status "U".
        /// </summary>
        public string UnableScanCount
        {
            get
            {
                if (_roundHistoryDetails != null)
                    return _roundHistoryDetails.Where(x => (!string.IsNullOrEmpty(x.rhd_c_scan_status) && x.rhd_c_scan_status.Contains("U") && string.IsNullOrEmpty(x.rhd_c_offround)) && (!(x.rhd_u_inm_u_row_id.HasValue && x.rhd_u_inm_u_row_id != Guid.Empty) || x.ihm_c_inspection_status == "C")).Count().ToString();
                return "0";
            }
        }

        /// <summary>
        /// AddAsset sets rhd_c_offround to "O", so each row it inserts is counted here.
        /// </summary>
        public string OffRoundCount
        {
            get
            {
                if (_roundHistoryDetails != null)
                    return _roundHistoryDetails.Where(x => !string.IsNullOrEmpty(x.rhd_c_offround)).Count().ToString();
                return "0";
            }
        }

        /// <summary>
        /// These three counts hold the number of work order activities of type "PN", "MU" and "WN".
        /// DidAppear reloads them each time the screen appears.
        /// </summary>
        private string _partsNeededCount = "0";
        public string PartsNeededCount
        {
            get { return _partsNeededCount; }
            set { Set(ref _partsNeededCount, value); }
        }

        private string _partsUsedCount = "0";
        public string PartsUsedCount
        {
            get { return _partsUsedCount; }
            set { Set(ref _partsUsedCount, value); }
        }

        private string _notesCount = "0";
        public string NotesCount
        {
            get { return _notesCount; }
            set { Set(ref _notesCount, value); }
        }

        public TimeSpan TimeWorked
        {
            get { return _timeWorked; }
            set
            {
                // Stores whole minutes only, from the Hours and Minutes parts of the value.
                // Example: 1h 25m 40s is stored as 85; the seconds are dropped.
                _workOrderMaster.wom_i_activity_minutes = (value.Hours * 60) + value.Minutes;
                Set(ref _timeWorked, value);
            }
        }

        public string PageTitle
        {
            get { return _pageTitle; }
        }

        /// <summary>
        /// The numeric values are what CurrentTabIndex exposes to the view.
        /// </summary>
        public enum RoundsTabs
        {
            Scan = 0,
            Asset = 1,
            Review = 2,
            Summary = 3,
        }

        private RoundsTabs _currentTab;
        public int CurrentTabIndex
        {
            get { return (int)_currentTab; }
        }

        #endregion

        #region Lifecycle

        public override void Start()
        {
            base.Start();
            _timer = Services.TimerManager.CreateTimer(TimeSpan.FromSeconds(0.5));
            // On each tick, under lock(this): if the work order already records activity minutes,
            // that fixed value is shown. Otherwise it shows the time since StartViewTimeStamp plus
            // the seconds stored earlier. Example: 300 stored seconds and a screen opened 2
            // minutes ago show 7 minutes. It writes _timeWorked directly so the TimeWorked setter
            // does not write minutes back into the work order. Exceptions are logged and not
            // rethrown.
            _timer.Elapsed += (sndr, args) => { lock (this) { try { if (_workOrderMaster == null || WorkOrderSummaryViewModel.StartViewTimeStamp == null) return; DateTime startTime = WorkOrderSummaryViewModel.StartViewTimeStamp.Value;  if (_workOrderMaster.wom_i_activity_minutes == 0) { _timeWorked = (DateTime.Now - startTime) + TimeSpan.FromSeconds(_workOrderMaster.wom_i_activity_seconds_calculated); } else _timeWorked = TimeSpan.FromMinutes(_workOrderMaster.wom_i_activity_minutes); RaisePropertyChanged(() => TimeWorked); } catch (Exception eTicker) { Logger.Instance.LogError(eTicker); } } };
            _timer.Start();
        }

        /// <summary>
        /// Runs on every appearance. The loaded objects are kept, but the rows and activity counts
        /// are fetched again each time, so status changes made on other screens are shown. Any
        /// exception in the block goes to HandleDataError.
        /// </summary>
        public override async void DidAppear()
        {
            base.DidAppear();
            bool firstLoad = false;
            try
            {
                _rhm_u_row_id = GetGuidNavParam(RoundDetailViewModel.RHM_U_ROW_ID).Value;
                _wom_u_row_id = GetGuidNavParam(RoundDetailViewModel.WOM_U_ROW_ID).Value;
                CanDelete = GetBoolNavParam(RoundDetailViewModel.CREATED_NEW, false).Value;
                if (WorkOrderSummaryViewModel.StartViewTimeStamp == null)
                    WorkOrderSummaryViewModel.StartViewTimeStamp = DateTime.Now; // opened from the pending rounds, not the work order

                if (_workOrderMaster == null)
                    _workOrderMaster = await Repo.Work.GetWorkOrderMaster(_wom_u_row_id);

                if (_roundHistoryMaster == null)
                {
                    _roundHistoryMaster = await Repo.Rounds.GetRoundHistoryMasterAsync(_rhm_u_row_id);
                    // Stamps the current handheld id on the header. The start date is set only
                    // when it is empty, so reopening a round keeps its first start.
                    _roundHistoryMaster.rhm_u_hhm_u_row_id = AppCtx.hhm_u_row_id;
                    if (string.IsNullOrEmpty(_roundHistoryMaster.rhm_d_start_date))
                        _roundHistoryMaster.rhm_d_start_date = DateTime.Now.ToDBFormat();
                }

                if (_roundMaster == null)
                {
                    // This branch runs once per view model instance, so "Started Round", the page
                    // title and firstLoad happen only on the first appearance.
                    _roundMaster = await Repo.Rounds.GetRoundMasterAsync(_roundHistoryMaster.rhm_u_rom_u_row_id);
                    await Repo.AuditTrail.BeginAsync(ZenleLin.Repository.Modules.AuditTrailService.EntityTypes.RoundHistoryMaster, _rhm_u_row_id, _roundMaster.rom_c_description, "Started Round.");
                    _pageTitle = _roundMaster.rom_c_description;
                    firstLoad = true;
                }

                _roundHistoryDetails = (await Repo.Rounds.GetRoundHistoryDetailsForDisplayAsync(_rhm_u_row_id)).ToObservableCollection();
                // Example: 4 rows get indexes 1 to 4, each with count 4.
                for (int i = 0; i < _roundHistoryDetails.Count; i++)
                {
                    _roundHistoryDetails[i].rhd_u_index = i + 1;
                    _roundHistoryDetails[i].rhd_u_count = _roundHistoryDetails.Count;
                }

                // These counts (completed, in-progress, scanned and unscanned) feed only the audit
                // note below.
                var count = _roundHistoryDetails.Where(rhd => rhd.ihm_c_inspection_status == "C").Count();
                var count1 = _roundHistoryDetails.Where(rhd => rhd.ihm_c_inspection_status == "I").Count();
                var count2 = _roundHistoryDetails.Where(rhd => !string.IsNullOrEmpty(rhd.rhd_c_scan_status)).Count();
                var count3 = _roundHistoryDetails.Where(rhd => string.IsNullOrEmpty(rhd.rhd_c_scan_status)).Count();

                string notes = $"Scan Count {count2}, Unscanned Count {count3}\r\nInspection Completed {count}, Not Completed {count1}";

                await Repo.AuditTrail.AddNote(_rhm_u_row_id, "Populating Round Screen.");
                await Repo.AuditTrail.AddNote(_rhm_u_row_id, notes);

                NotesCount = (await Repo.Work.GetActivitiesForWOAsync(_wom_u_row_id, "WN")).Count.ToString();
                PartsNeededCount = (await Repo.Work.GetActivitiesForWOAsync(_wom_u_row_id, "PN")).Count.ToString();
                PartsUsedCount = (await Repo.Work.GetActivitiesForWOAsync(_wom_u_row_id, "MU")).Count.ToString();

                // On first load the Asset tab opens at the first pending point. On later
                // appearances the view moves one point ahead if the current point's inspection is
                // now complete.
                if (firstLoad)
                {
                    ShowTab(RoundsTabs.Asset);
                    GoToFirstToBeDone();
                }
                else
                    MoveToNextPointIfCompleted();
                RaisePropertyChanged(() => PageTitle);
                RaisePropertyChanged(() => RoundMaster);
                RaisePropertyChanged(() => RoundHistoryDisplayDetails);
                RaisePropertyChanged(() => RemainingPointsCount);
                RaisePropertyChanged(() => ScannedCount);
                RaisePropertyChanged(() => UnableScanCount);
                RaisePropertyChanged(() => OffRoundCount);
            }
            catch (Exception ex)
            {
                HandleDataError("Opening up existing round",
                    $"rhm_u_row_id: {_rhm_u_row_id}", ex, true);
            }
        }

        #endregion

        #region Screen methods


        #region Navigation Related Methods
        /// <summary>
        /// Orders rows by rhd_i_sort_order and takes the first row that is unscanned or has an
        /// inspection history id whose status is not "C". It turns the sort order into an index by
        /// subtracting 1, which assumes sort orders start at 1 and follow list position: sort order
        /// 3 gives index 2. With no pending row, or a sort order past the list, it shows index 0.
        /// </summary>
        public void GoToFirstToBeDone()
        {
            if (_roundHistoryDetails != null)
            {
                var firstNotDone = _roundHistoryDetails.OrderBy(rnd => rnd.rhd_i_sort_order).Where(x => string.IsNullOrEmpty(x.rhd_c_scan_status) || (x.rhd_u_ihm_u_row_id.HasValue && x.rhd_u_ihm_u_row_id != Guid.Empty && x.ihm_c_inspection_status != "C")).FirstOrDefault();
                if (firstNotDone != null && firstNotDone.rhd_i_sort_order - 1 < _roundHistoryDetails.Count)
                {
                    MoveToPoint(firstNotDone.rhd_i_sort_order - 1);
                }
                else
                    MoveToPoint(0);
            }
        }

        /// <summary>
        /// Moves only one point. When the index is already at Count, the bounds check skips
        /// indexing.
        /// </summary>
        public void MoveToNextPointIfCompleted()
        {
            if (_roundHistoryDisplayIndex < _roundHistoryDetails.Count && _roundHistoryDetails[_roundHistoryDisplayIndex].ihm_c_inspection_status == "C")
            {
                MoveToPoint(_roundHistoryDisplayIndex + 1);
            }
        }

        /// <summary>
        /// A negative index is clamped to 0, so GoToPrevPoint at the first point stays there. An
        /// index past the last point switches to the Summary tab and leaves the shown point
        /// unchanged.
        /// </summary>
        public void MoveToPoint(int idx)
        {
            if (idx < 0)
                idx = 0;

            if (idx > _roundHistoryDetails.Count - 1)
            {
                ShowTab(RoundsTabs.Summary);
            }
            else
            {
                // Must run before _roundHistoryDisplay is replaced, because UpdateNotes reads the
                // outgoing row's id when it starts.
                UpdateNotes(Notes);
                _roundHistoryDisplay = _roundHistoryDetails[idx];
                _roundHistoryDisplayIndex = idx;
                RaisePropertyChanged(() => RoundHistoryDisplay);
                RaisePropertyChanged(() => InspectionSectionVisible);
                
                // Sets the backing field instead of the Notes setter, so loading a point's notes
                // does not mark them dirty.
                _notes = RoundHistoryDisplay.rhd_c_notes;
                RaisePropertyChanged(() => Notes);
                _notesDirty = false;
            }

            // Every call, whichever branch ran, hides Prev and Next and shows Done.
            IsPrevVisible = false;
            IsNextVisible = false;
            IsDoneVisible = true;
        }

        /// <summary>
        /// The order is: stop the timer, save notes, write audit notes, work out completion, save
        /// the header, add session time to the work order, finish the audit session, close or
        /// reschedule the initiating work order, record a time activity, queue an outbox update,
        /// close. If any step throws, HandleDataError reports it and Close is not reached.
        /// </summary>
        public async void ExitRounds()
        {
            try
            {
                _timer.Stop();

                #region Update notes if changed
                await UpdateNotes(Notes);
                #endregion Update notes if changed

                #region audit
                var count = _roundHistoryDetails.Where(rhd => rhd.ihm_c_inspection_status == "C").Count();
                var count1 = _roundHistoryDetails.Where(rhd => rhd.ihm_c_inspection_status == "I").Count();
                var count2 = _roundHistoryDetails.Where(rhd => !string.IsNullOrEmpty(rhd.rhd_c_scan_status)).Count();
                var count3 = _roundHistoryDetails.Where(rhd => string.IsNullOrEmpty(rhd.rhd_c_scan_status)).Count();

                string notes = $"Scan Count {count2}, Unscanned Count {count3} - Inspection Compled {count}, Not Completed {count1}";

                await Repo.AuditTrail.AddNote(_rhm_u_row_id, "Leaving Round");
                await Repo.AuditTrail.AddNote(_rhm_u_row_id, notes);
                #endregion

                // The round is "C" only when both counts from the repository are zero. For
                // example, 0 unanswered questions and 1 unscanned asset give "I".
                var incompleteInspectionCount = await Repo.Inspections.GetNonAnsweredInspectionCountForRound(_roundHistoryMaster.rhm_u_row_id);
                var unscannedAssetCount = await Repo.Rounds.GetUnscannedRoundCount(_roundHistoryMaster.rhm_u_row_id);
                bool isCompleted = (incompleteInspectionCount + unscannedAssetCount) == 0;

                _roundHistoryMaster.rhm_c_round_status = isCompleted ? "C" : "I";
                _roundHistoryMaster.rhm_d_end_date = DateTime.Now.ToDBFormat();
                _roundHistoryMaster.rhm_u_hhm_u_row_id = AppCtx.hhm_u_row_id;
                _roundHistoryMaster.rhm_d_last_mod_date = DateTime.Now.ToDBFormat();
                _roundHistoryMaster.rhm_c_last_mod_user = AppCtx.User.UserName;
                await Repo.Rounds.UpdateRoundHistoryMaster(_roundHistoryMaster);

                var noteString = string.Format("Unscanned: {0}\r\nOpen Inspection Questions: {1}", unscannedAssetCount, incompleteInspectionCount);

                // Update Work Order Details
                var ts = DateTime.Now - WorkOrderSummaryViewModel.StartViewTimeStamp.Value;
                // Adds the seconds of this session to the stored total. Convert.ToInt32 rounds a
                // double to the nearest integer, so 90.6 seconds adds 91.
                _workOrderMaster.wom_i_activity_seconds_calculated += Convert.ToInt32(ts.TotalSeconds);
                _workOrderMaster.wom_d_end_date = DateTime.Now.ToDBFormat();
                await Repo.Work.UpdateWOM(_workOrderMaster);

                await Repo.AuditTrail.FinishSessionAsync(_roundHistoryMaster.rhm_u_row_id, isCompleted, noteString);

                // When the round was started from a work order, completion marks it "C", logs a
                // "CO" activity and deletes it locally; otherwise it is set to "In Progress".
                if (_roundHistoryMaster.rhm_u_wom_u_row_id != null)
                {
                    #region Close or Reschedule initiating Work Order
                    if (isCompleted)
                    {
                        // Update Work Order Status
                        await Repo.Work.SetWorkOrderMasterStatus(_roundHistoryMaster.rhm_u_wom_u_row_id.Value, "Completed", "C");
                        await Repo.Work.AddWOAAsync(_roundHistoryMaster.rhm_u_wom_u_row_id.Value,  "CO", "Complete Work Order on Handheld", 0);

                        await Repo.Work.DeleteWOMAsync(_roundHistoryMaster.rhm_u_wom_u_row_id.Value);
                    }
                    else
                        await Repo.Work.SetWorkOrderMasterStatus(_roundHistoryMaster.rhm_u_wom_u_row_id.Value, "In Progress", "I");
                    #endregion
                }
                // Add offline activity so that time worked or off round count (if any) can be transmitted

                await Repo.Work.AddWOAAsync(_wom_u_row_id, "WT", WorkOrderSummaryViewModel.StartViewTimeStamp.Value, DateTime.Now);
                await Repo.Outbox.AddForAction(ActionTypes.WorkOrderUpdate, "refreshActivitySeconds", _workOrderMaster);
                Close(this);

            }
            catch (Exception ex)
            {
                HandleDataError("Closing Existing Round",
                    $"rhm_u_row_id: {_roundHistoryMaster.rhm_u_row_id}", ex, true);
            }

        }

        #endregion

        /// <summary>
        /// True only on the Asset tab, and only while the shown point carries an inspection id
        /// (rhd_u_inm_u_row_id) that is set and not empty.
        /// </summary>
        public bool InspectionSectionVisible
        {
            get
            {
                if (!AssetTabVisible)
                    return false;
                if (_roundHistoryDisplay == null)
                    return false;

                return (_roundHistoryDisplay.rhd_u_inm_u_row_id != null && _roundHistoryDisplay.rhd_u_inm_u_row_id != Guid.Empty);
            }
        }
        public bool AssetTabVisible
        {
            get
            {
                return _currentTab == RoundsTabs.Asset;
            }
        }

        /// <summary>
        /// Follows the same rule as AssetTabVisible.
        /// </summary>
        public bool ProgressNumbersVisible
        {
            get
            {
                return _currentTab == RoundsTabs.Asset;
            }
        }

        public bool ReviewTabVisible
        {
            get
            {
                return _currentTab == RoundsTabs.Review;
            }
        }

        public bool SummaryTabVisible
        {
            get
            {
                return _currentTab == RoundsTabs.Summary;
            }
        }

        /// <summary>
        /// Behind FirstMissedCommand: jumps to the first pending point, returns to the Asset tab
        /// and refreshes the header and counts. It returns true on every call.
        /// </summary>
        private bool FirstRoundMissed()
        {
            GoToFirstToBeDone();
            ShowTab(RoundsTabs.Asset);
            RaisePropertyChanged(() => PageTitle);
            RaisePropertyChanged(() => RoundMaster);
            RaisePropertyChanged(() => RoundHistoryDisplayDetails);
            RaisePropertyChanged(() => RemainingPointsCount);
            RaisePropertyChanged(() => ScannedCount);
            RaisePropertyChanged(() => UnableScanCount);
            RaisePropertyChanged(() => OffRoundCount);
            return true;
        }

        /// <summary>
        /// When the point has an inspection id, it looks for an inspection already linked to this
        /// row. If none exists it creates a Surveillance inspection for the row's asset, then opens
        /// InspectionViewModel with the from_rounds flag. A point with no inspection moves on to
        /// the next point.
        /// </summary>
        private async void ShowRoundInspection()
        {
            if (_roundHistoryDisplay.rhd_u_inm_u_row_id != null && _roundHistoryDisplay.rhd_u_inm_u_row_id != Guid.Empty)
            {
                // Find the summary
                var summary = await Repo.Inspections.GetForRoundDetail(_roundHistoryDisplay.rhd_u_row_id);
                string inspectionName = "?";
                Guid? startInspectionId = null;

                if (summary == null)
                {
                    try
                    {
                        IsBusy = true;
                        BusyMessage = LanguageResources.InspectionPleaseWaitCreating;
                        var inspection = await Inspection.Create(InspectionHistoryMaster.InspectionTypes.Surveillance, _roundHistoryDisplay.rhd_u_inm_u_row_id.Value, _roundHistoryDisplay.rhd_u_row_id, _roundHistoryDisplay.rhd_u_asm_u_row_id, null);
                        startInspectionId = inspection.ihm.ihm_u_row_id;
                        IsBusy = false;
                        inspectionName = inspection.Name;
                    }
                    catch (Exception ex)
                    {
                        // startInspectionId stays null after a failure, so no audit note is
                        // written and no inspection screen opens.
                        IsBusy = false;
                        HandleDataError("Opening Inspection on Round",
                                        $"rhm_u_row_id: {_roundHistoryMaster.rhm_u_row_id}, rhd_u_row_id: {_roundHistoryDisplay.rhd_u_row_id}", ex, false);
                    }
                }
                else
                {

                    startInspectionId = summary.ihm_u_row_id;
                    inspectionName = summary.inm_c_description;
                }

                if (startInspectionId != null)
                {
                    await Repo.AuditTrail.AddNote(_rhm_u_row_id, $"Starting Inspection on Round: {inspectionName}");
                    ShowViewModel<InspectionViewModel>(QuaralinViewModel.GuidLaunchArg.Create("ihm_u_row_id", startInspectionId.Value), QuaralinViewModel.GuidLaunchArg.Create(WOM_U_ROW_ID, _wom_u_row_id), QuaralinViewModel.BoolLaunchArg.Create("from_rounds", true));
                }
            }
            else
            {
                GoToNextPoint();
            }
        }

        /// <summary>
        /// The stored flag only counts on the Asset tab. MoveToPoint sets both Prev and Next flags
        /// false on each call.
        /// </summary>
        public bool IsPrevVisible
        {
            get { return _isPrevVisible && _currentTab == RoundsTabs.Asset; }
            set { Set(ref _isPrevVisible, value);}
        }

        public bool IsNextVisible
        {
            get { return _isNextVisible && _currentTab == RoundsTabs.Asset; }
            set { Set(ref _isNextVisible, value); }
        }

        private bool _isDoneVisible = true;
        public bool IsDoneVisible
        {
            get { return _isDoneVisible; }
            set { Set(ref _isDoneVisible, value); }
        }

        /// <summary>
        /// The value is ignored when no point is shown or when it equals the row's current notes.
        /// Otherwise both the row object and _notes are updated and marked dirty; UpdateNotes saves
        /// them later.
        /// </summary>
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (RoundHistoryDisplay != null)
                {
                    if (RoundHistoryDisplay.rhd_c_notes != value)
                    {
                        _notes = value;
                        _notesDirty = true;
                        RoundHistoryDisplay.rhd_c_notes = value;
                    }
                }
            }
        }

        /// <summary>
        /// Raises every tab-dependent property before Redraw, then saves any dirty notes for the
        /// shown point.
        /// </summary>
        public async Task ShowTab(RoundsTabs newTab)
        {
            _currentTab = newTab;

            RaisePropertyChanged(() => AssetTabVisible);
            RaisePropertyChanged(() => ReviewTabVisible);
            RaisePropertyChanged(() => SummaryTabVisible);
            RaisePropertyChanged(() => CurrentTabIndex);
            RaisePropertyChanged(() => IsPrevVisible);
            RaisePropertyChanged(() => IsNextVisible);
            RaisePropertyChanged(() => InspectionSectionVisible);
            RaisePropertyChanged(() => RoundHistoryDisplay);
            Redraw();

            #region Update notes if changed
            await UpdateNotes(Notes);
            #endregion Update notes if changed
        }

        public override bool BackWasClicked()
        {
            return false;
        }

        /// <summary>
        /// Looks up the scanned barcode as an asset in the current site. If the asset exists and
        /// the user confirms, it is added as an off-round row and shown. An unknown barcode only
        /// shows a popup.
        /// </summary>
        private async Task HandleOffRoundScan(string scanText)
        {
            // Find the asset
            string barcode = GetBarCode(scanText);
            var asset = await Repo.Asset.GetAssetAsyncByAssetIdSiteId(AppCtx.sim_u_row_id, barcode);
            var an = string.Empty;
            if (asset != null)
            {
                an = string.Format("{0}: {1} {2}", LanguageResources.Asset, barcode, LanguageResources.RoundAssetNotPartOfRound);
                if (await Popups.Confirm(an))
                {
                    await AddAsset(asset);

                    // Finds the new row in the reloaded list by its asset id.
                    MoveToPoint(scanText);
                }
            }
            else
            {
                an = string.Concat(LanguageResources.RoundInvalidPointId, barcode);
                await Popups.ShowPopupAsync(LanguageResources.RoundOffRoundScan, an);
            }
        }

        /// <summary>
        /// Inserts a row for the asset that is already marked scanned ("S") and off-round ("O"),
        /// has no round definition detail, and is sorted after the existing rows. The header id
        /// comes from the shown point, so a point must be displayed. The rows are then reloaded and
        /// renumbered.
        /// </summary>
        public async Task AddAsset(AssetMaster asset)
        {           
            var rhd = new RoundHistoryDetail();
            rhd.rhd_u_row_id = Guid.NewGuid();
            rhd.rhd_u_rhm_u_row_id = _roundHistoryDisplay.rhd_u_rhm_u_row_id;
            rhd.rhd_u_rod_u_row_id = null;
            rhd.rhd_c_create_user = AppCtx.User.UserName;
            rhd.rhd_d_create_date = DateTime.Now.ToDBFormat();
            rhd.rhd_c_last_mod_user = AppCtx.User.UserName;
            rhd.rhd_d_last_mod_date = DateTime.Now.ToDBFormat();
            rhd.rhd_c_scan_status = "S";
            rhd.rhd_d_scan_datetime = DateTime.Now.ToDBFormat();
            rhd.rhd_u_asm_u_row_id = asset.asm_u_row_id;
            rhd.rhd_i_sort_order = _roundHistoryDetails.Count;
            rhd.rhd_c_offround = "O";
            rhd.rhd_c_notes = String.Empty;
            await Repo.Rounds.InsertRoundHistoryDetailAsync(rhd);

            _roundHistoryDetails = (await Repo.Rounds.GetRoundHistoryDetailsForDisplayAsync(_roundHistoryMaster.rhm_u_row_id)).ToObservableCollection();

            for (int i = 0; i < _roundHistoryDetails.Count; i++)
            {
                _roundHistoryDetails[i].rhd_u_index = i + 1;
                _roundHistoryDetails[i].rhd_u_count = _roundHistoryDetails.Count;
            }

            var msg = $"Added off round scan: rhd_u_row_id = {rhd.rhd_u_row_id}, "
                    + $"rhm_u_row_id = {rhd.rhd_u_rhm_u_row_id}, "
                    + $"asm_u_row_id = {asset.asm_u_row_id}";
            await Repo.System.AddActivityLogEntry(SystemServices.SALTypes.RoundAssetAdded, msg);
        }

        public bool IsCorrectAssetForCurrentPoint(string scanText)
        {
            if (string.IsNullOrEmpty(scanText))
                return false;

            // Matches by substring: barcode "A12" matches asset id "A123".
            return _roundHistoryDisplay.asm_c_asset_id.Contains(GetBarCode(scanText));
        }

        /// <summary>
        /// Keeps only the text after the first '|': "X|A100" gives "A100", and "a|b|c" gives "b|c".
        /// Text without a pipe is returned unchanged.
        /// </summary>
        private string GetBarCode(string scanText)
        {
            if (scanText.IndexOfAny(new char[] { '|' }) >= 0)
            {
                scanText = scanText.Substring(scanText.IndexOf("|") + 1);
            }

            return scanText;
        }

        /// <summary>
        /// Updates the shown object so the UI reflects the status at once, then reloads the stored
        /// row and writes the same status and scan time with modification stamps.
        /// </summary>
        private async Task SetScanStatus(string newStatus)
        {
            _roundHistoryDisplay.rhd_c_scan_status = newStatus;
            _roundHistoryDisplay.rhd_d_scan_datetime = DateTime.Now.ToDBFormat();

            var rhd = await Repo.Rounds.GetRoundHistoryDetailAsync(_roundHistoryDisplay.rhd_u_row_id);
            rhd.rhd_c_scan_status = newStatus;
            rhd.rhd_d_scan_datetime = _roundHistoryDisplay.rhd_d_scan_datetime;
            rhd.rhd_c_last_mod_user = AppCtx.User.UserName;
            rhd.rhd_d_last_mod_date = DateTime.Now.ToDBFormat();
            await Repo.Rounds.UpdateRoundHistoryDetailAsync(rhd);
        }
        private bool _notesDirty = false;
        private string _notes;

        /// <summary>
        /// Does nothing unless notes are dirty. It writes the given text to the stored record of
        /// the shown point.
        /// </summary>
        private async Task UpdateNotes(string notes)
        {
            if (_notesDirty)
            {
                var rhd = await Repo.Rounds.GetRoundHistoryDetailAsync(_roundHistoryDisplay.rhd_u_row_id);
                rhd.rhd_c_notes = notes;
                rhd.rhd_c_last_mod_user = AppCtx.User.UserName;
                rhd.rhd_d_last_mod_date = DateTime.Now.ToDBFormat();
                await Repo.Rounds.UpdateRoundHistoryDetailAsync(rhd);
                _notesDirty = false;
            }
        }

        #endregion


        #region Commands

        /// <summary>
        /// Takes the first row whose asset id contains the barcode, then moves to the first row
        /// with the same asset row id, so an asset listed twice resolves to its earlier row.
        /// Returns false when no row matches.
        /// </summary>
        public bool MoveToPoint(string scanText)
        {
            var barcode = GetBarCode(scanText);
            var rh = _roundHistoryDetails.Where(x => !string.IsNullOrEmpty(x.asm_c_asset_id) && x.asm_c_asset_id.Contains(barcode)).FirstOrDefault();
            if (rh == null)
                return false;

            for (int i = 0; i < _roundHistoryDetails.Count; i++)
            {
                if (rh.asm_u_row_id == _roundHistoryDetails[i].asm_u_row_id)
                {
                    MoveToPoint(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An unscanned point opens the scanner; a scanned one opens its inspection. Each read of
        /// the property builds a new command.
        /// </summary>
        public IMvxCommand RoundInspectionCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (string.IsNullOrEmpty(_roundHistoryDisplay.rhd_c_scan_status))
                    {
                        ScanNow();
                    }
                    else
                        ShowRoundInspection();
                });
            }
        }

        /// <summary>
        /// Behaves exactly as RoundInspectionCommand.
        /// </summary>
        public IMvxCommand GoToScanCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (string.IsNullOrEmpty(_roundHistoryDisplay.rhd_c_scan_status))
                    {
                        ScanNow();
                    }
                    else
                        ShowRoundInspection();
                });
            }
        }

        public void ShowNotes(string launchType)
        {
            ShowViewModel<NotesListViewModel>(GuidLaunchArg.Create(WOM_U_ROW_ID, _workOrderMaster.wom_u_row_id),
                                              StrLaunchArg.Create("ACTIVITY_TYPE", launchType));
        }

        /// <summary>
        /// MoveToPoint clamps an index of -1 back to 0.
        /// </summary>
        public void GoToPrevPoint()
        {
            _roundHistoryDisplayIndex--;
            MoveToPoint(_roundHistoryDisplayIndex);
        }

        public void GoToNextPoint()
        {
            _roundHistoryDisplayIndex++;
            MoveToPoint(_roundHistoryDisplayIndex);
        }

        /// <summary>
        /// After the user confirms, the work order is saved with status "X", deleted locally and
        /// the screen closes. CanDelete comes from the CREATED_NEW parameter.
        /// </summary>
        private async void DeleteRound()
        {
            if (await Popups.Confirm(LanguageResources.ConfirmDeleteWorkWorkorder))
            {
                _workOrderMaster.wom_c_status = "X";
                await Repo.Work.UpdateWOM(_workOrderMaster);
                await Repo.Work.DeleteWOMAsync(_workOrderMaster.wom_u_row_id);
                Close(this);
            }
        }

        public bool CanDelete
        {
            get { return _canDelete; }
            set { Set(ref _canDelete, value); }
        }
        private bool _isNextVisible;
        private bool _isPrevVisible;
        private bool _canDelete;
        /// <summary>
        /// Saves notes, then opens the scanner showing the expected asset. Cancel returns to the
        /// Asset tab. "Unable" marks the point "U", unless it is off-round. A result longer than
        /// one character is matched against the current point, then against the other points, then
        /// treated as an off-round scan. A one-character result only refreshes the counts.
        /// </summary>
        private async void ScanNow()
        {
            await UpdateNotes(Notes);

            var result = await Popups.ShowScanner(LanguageResources.BarCodeStartScan,
                                                  string.Format("{0}: {1}", LanguageResources.Asset, RoundHistoryDisplay.asm_c_asset_id),
                                                  RoundHistoryDisplay.asm_c_description,
                                                  string.Empty,
                                                  LanguageResources.BarCodeAutoScan,
                                                  false,
                                                  null);
            if (result.IsCancelled)
            {
                _currentTab = RoundsTabs.Asset;
            }
            else if (result.IsUnable)
            {
                // Off-round rows are inserted already scanned, so they cannot be marked unable.
                if (_roundHistoryDisplay.rhd_c_offround == "O")
                {
                    await Popups.ShowPopupAsync(LanguageResources.RoundOffRoundAlreadyScanned);
                }
                else
                {
                    await Repo.AuditTrail.AddNote(_rhm_u_row_id, "Unable to on round.");
                    _currentTab = RoundsTabs.Asset;
                    await SetScanStatus("U");
                    ShowRoundInspection();
                }
            }
            else if (result.Text.Length > 1)
            {
                await Repo.AuditTrail.AddNote(_rhm_u_row_id, "Asset Scanned on round.");
                if (IsCorrectAssetForCurrentPoint(result.Text.TrimEnd('\r', '\n')))
                {
                    await SetScanStatus("S");
                    ShowRoundInspection();
                }
                else if (MoveToPoint(result.Text.TrimEnd('\r', '\n')))
                {
                    await SetScanStatus("S");
                    ShowRoundInspection();
                }
                else
                {
                    await HandleOffRoundScan(result.Text.TrimEnd('\r', '\n'));
                }
            }

            // Runs for every scanner outcome, including cancel.
            RaisePropertyChanged(() => RemainingPointsCount);
            RaisePropertyChanged(() => ScannedCount);
            RaisePropertyChanged(() => UnableScanCount);
            RaisePropertyChanged(() => OffRoundCount);
            RaisePropertyChanged(() => RoundHistoryDisplay);
        }
        
        public IMvxCommand ScanNowCommand => new MvxCommand(ScanNow);
        public IMvxCommand ShowAssetTabCommand => new MvxCommand(() => ShowTab(RoundsTabs.Asset));
        public IMvxCommand DeleteRoundCommand => new MvxCommand(DeleteRound);
        public IMvxCommand ShowReviewTabCommand => new MvxCommand(() => ShowTab(RoundsTabs.Review));
        public IMvxCommand ShowSummaryTabCommand => new MvxCommand(() => ShowTab(RoundsTabs.Summary));
        /// <summary>
        /// Receives a row tapped in the review list.
        /// </summary>
        public IMvxCommand RoundSelectedCommand => new MvxCommand<RoundHistoryDetailsDisplay>((rhd) => ShowRound(rhd));        
        
        public IMvxCommand FirstMissedCommand => new MvxCommand(() => FirstRoundMissed());
        public IMvxCommand PrevCommand => new MvxCommand(() => GoToPrevPoint());
        public IMvxCommand NextCommand => new MvxCommand(() => GoToNextPoint());
        public IMvxCommand DoneCommand => new MvxCommand(() => Done());        
        public IMvxCommand AddNoteCommand => new MvxCommand(() => ShowNotes("WN"));
        public IMvxCommand AddPartsNeededCommand => new MvxCommand(() => ShowNotes("PN"));
        public IMvxCommand AddPartsUsedCommand => new MvxCommand(() => ShowNotes("MU"));

        public void Done()
        {
            ExitRounds();
        }

        /// <summary>
        /// Matches by row id, then shows that point on the Asset tab.
        /// </summary>
        private void ShowRound(RoundHistoryDetailsDisplay roundHistoryDetailsDisplay)
        {
            for (int i = 0; i< _roundHistoryDetails.Count; i++)
            {
                if (roundHistoryDetailsDisplay.rhd_u_row_id == _roundHistoryDetails[i].rhd_u_row_id)
                {
                    MoveToPoint(i);
                    ShowTab(RoundsTabs.Asset);
                }
            }
        }
        #endregion
    }
}
