/*
 * Backs the work order summary screen. Start loads the work order, either from the local
 * repository by a row id navigation parameter or from a passed payload, then fills in its asset,
 * location and work type lookups. DidAppear waits for Start through a shared completion source,
 * downloads "WN" and "PH" activities for orders not found locally, and then counts notes and
 * photos. The start command marks the order reviewed and started, logs activity records, and opens
 * the round detail, lockout or perform screen depending on work type and asset. A static timestamp
 * set on first appearance is the start time of most logged activities.
 */
using System;
using System.Linq;
using EvteDex.WorkRequest.Resources;
using System.Runtime.CompilerServices;
using ZenleLin.Models.Work;
using ZenleLin.Core.Services;
using MvvmCross.Core.ViewModels;
using ZenleLin.Core.Utils;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Common;
using ZenleLin.Models.Rounds;
using ZenleLin.Models.Assets;
using ZenleLin;
using EvteDex.WorkRequest.ViewModels.Work.Notes;
using EvteDex.WorkRequest.ViewModels.Misc;
using EvteDex.WorkRequest.ViewModels.Rounds;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core;
using System.Threading.Tasks;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    /// <summary>
    /// Start, DidAppear and the command handlers share state through the fields below; the commands
    /// read _workOrderMaster directly, so they rely on Start having set it.
    /// </summary>
    public class WorkOrderSummaryViewModel : QuaralinViewModel
    {
        protected WorkOrderMaster _workOrderMaster;

        /// <summary>
        /// Navigation key for the work order row id; Start reads it, and the same key carries the
        /// id to the photos, notes, round, lockout and perform screens.
        /// </summary>
        public const string WOM_U_ROW_ID = "WOM_U_ROW_ID";
        /// <summary>
        /// Key of a boolean navigation parameter that is read with a default of false and forwarded
        /// to the next screen; round detail receives it under "CREATED_NEW" instead.
        /// </summary>
        public const string CREATE_NEW = "CREATE_NEW";

        /// <summary>
        /// Set by StartRound and by the no-asset branch of StartWork; while false, BackWasClicked
        /// runs HandleCancel. The asset branch of StartWork does not set it.
        /// </summary>
        private bool _startWasPressed = false;

        /// <summary>
        /// Filled in by DidAppear and shown through NotesCount and PhotoCount.
        /// </summary>
        private int _photoCount = 0;
        private int _notesCount = 0;

        /// <summary>
        /// True when the work order came from the local repository; false only when a payload was
        /// passed and no local copy was found, which makes DidAppear download its activities.
        /// </summary>
        private bool _isLocal;
        /// <summary>
        /// Completed by Start once the work order is resolved, even to null, and awaited by
        /// DidAppear; TrySetResult does not throw if Start completes it a second time.
        /// </summary>
        private readonly TaskCompletionSource<bool> _loaded = new TaskCompletionSource<bool>();

        /// <summary>
        /// Static, so it is shared by every instance and outlives this screen; it is set only while
        /// null, and activity logging casts it to DateTime, so it must be set before those calls.
        /// </summary>
        static DateTime? _startViewTimeStamp = null;

        private IQuaralinPicture _workOrderImage;
        private string _workOrderImageCaption;


        public WorkOrderSummaryViewModel()
        {
        }

        //Gets the Work order that's passed in
        public WorkOrderMaster WorkOrderMaster { get { return _workOrderMaster; } }
        public static DateTime? StartViewTimeStamp { get { return _startViewTimeStamp; } set { _startViewTimeStamp = value; } }

        //Overall loader for the work order summary screen
        //Gets the WOM local with lookups to sync
        public async override void Start()
        {
            base.Start();
            // Returns null when the parameter is absent, which selects the payload path.
            Guid? row_id = GetGuidNavParam(WOM_U_ROW_ID);

            if (row_id != null)
            {
                _workOrderMaster = await ZenleLin.Repo.Work.GetWorkOrderMaster((Guid)row_id);
                _isLocal = true;
            }
            else
            {
                // A passed payload is looked up again by its row id so that a stored local copy is
                // preferred.
                _workOrderMaster = GetPayload<WorkOrderMaster>();

                if (_workOrderMaster != null)
                {
                    _workOrderMaster = await ZenleLin.Repo.Work.GetWorkOrderMaster(_workOrderMaster.wom_u_row_id);
                }

                if (_workOrderMaster == null)
                {
                    // The repository lookup overwrote the field with null, so the payload is read
                    // again and marked non-local.
                    _workOrderMaster = GetPayload<WorkOrderMaster>();
                    _isLocal = false;
                }
                else
                {
                    _isLocal = true;
                }
            }

            // Completed before the null return so that DidAppear never waits forever, and before
            // the lookups below, so DidAppear can continue while they are pending.
            _loaded.TrySetResult(true);
            if (_workOrderMaster == null)
                return;

            // The asset is fetched only when the order has one and it is not already attached; the
            // same pattern applies to the location below.
            if (_workOrderMaster.HasAsset && _workOrderMaster.ASM == null)
            {
                var wom = _workOrderMaster;
                wom.SetAssetMaster(await ZenleLin.Repo.Asset.GetAssetAsync((Guid)_workOrderMaster.wom_u_asm_u_row_id));
            }

            if (_workOrderMaster.HasLocation && _workOrderMaster.LOM == null)
            {
                var wom = _workOrderMaster;
                wom.SetLocationMaster(await ZenleLin.Repo.Location.GetLocationAsync((Guid)_workOrderMaster.wom_u_lom_u_row_id));
            }

            if (!string.IsNullOrEmpty(_workOrderMaster.wom_c_work_type))
            {
                var wom = _workOrderMaster;
                // Resolves the work type code into cWorkOrderType, which is skipped when the code
                // is null or empty.
                wom.cWorkOrderType = await ZenleLin.Repo.Work.ResolveWorkType(_workOrderMaster.wom_c_work_type);
            }

            // Bindings are notified only after the lookups, so the screen redraws once with the
            // asset, location and type filled in.
            RaisePropertyChanged(() => WorkOrderMaster);
            RaisePropertyChanged(() => WorkOrderImage);
            RaisePropertyChanged(() => CreateDate);
            Redraw();
        }


        //Overall function for navigating to this view
        //Updates counts for the notes and photos
        public async override void DidAppear()
        {
            base.DidAppear();

            // Only the first appearance sets the timestamp; later appearances, including those on
            // other instances, keep the earlier value.
            if (StartViewTimeStamp == null)
            {
                StartViewTimeStamp = DateTime.Now;
            }

            await _loaded.Task; // the screen may appear before Start has loaded its work order
            if (_workOrderMaster == null)
                return;

            // Only non-local orders download activities; any failure is swallowed, and the counts
            // below then come from whatever is already stored.
            if (_isLocal == false)
            {
                try
                {
                    //Downloads WN activities only
                    var notes = await ZenleLin.Core.Services.WorkOrder.GetWorkOrderNotes("WN", _workOrderMaster.wom_u_row_id);
                    foreach (var item in notes)
                    {
                        // Each downloaded activity is stamped with the parent row id before being
                        // stored with RefreshWOAList.
                        item.woa_u_wom_u_row_id = _workOrderMaster.wom_u_row_id;
                    }

                    await ZenleLin.Repo.Work.RefreshWOAList("WN", _workOrderMaster.wom_u_row_id, notes.ToList());

                    //Downloads PH activities only
                    var photos = await ZenleLin.Core.Services.WorkOrder.GetWorkOrderNotes("PH", _workOrderMaster.wom_u_row_id);
                    foreach (var item in photos)
                    {
                        item.woa_u_wom_u_row_id = _workOrderMaster.wom_u_row_id;
                    }

                    await ZenleLin.Repo.Work.RefreshWOAList("PH", _workOrderMaster.wom_u_row_id, photos.ToList());
                }
                catch (Exception) { }
            }

            // Notes are counted as "WN" activities, while photos use a separate count method.
            _notesCount = (await ZenleLin.Repo.Work.GetActivitiesForWOAsync(WorkOrderMaster.wom_u_row_id, "WN")).Count;
            _photoCount = await ZenleLin.Repo.Work.GetPhotoCountForWorkOrderAsync(_workOrderMaster.wom_u_row_id);

            RaisePropertyChanged(() => PhotoCount);
            RaisePropertyChanged(() => NotesCount);
        }


        public IQuaralinPicture WorkOrderImage
        {
            get { return _workOrderImage; }
            // Set stores the value and raises the change notification for bindings.
            set { Set(ref _workOrderImage, value); }
        }
        public string WorkOrderImageCaption
        {
            get { return _workOrderImageCaption; }
            set { Set(ref _workOrderImageCaption, value); }
        }

        public void ShowPhotos()
        {
            ShowViewModel<PhotosViewModel>(GuidLaunchArg.Create(WOM_U_ROW_ID, _workOrderMaster.wom_u_row_id));
        }


        /// <summary>
        /// Returns true on the first matching check. For example, if the lockout flag is 0 but the
        /// asset has a safety group id with a count of 2, the result is true and the safety notes
        /// are not read.
        /// </summary>
        private async Task<bool> NeedsLOTOScreen()
        {
            if (_workOrderMaster.HasAsset == false)
                return false;

            // Any nonzero value of the flag counts as required.
            if (_workOrderMaster.ASM.ast_b_require_lockout_tagout_confirmation != 0)
                return true;

            var ptmGuid = _workOrderMaster.ASM.asm_u_ptm_u_row_id;

            if (ptmGuid.HasValue)
            {
                var count = await ZenleLin.Repo.SafetyGroups.GetSafetyGroupCount((Guid)_workOrderMaster.ASM.asm_u_ptm_u_row_id);
                if (count > 0)
                    return true;
            }

            if (!string.IsNullOrEmpty(_workOrderMaster.ASM.cSafetyNotes))
                return true;

            return false;
        }

        private async Task AddViewWorkWOA(DateTime? endView = null)
        {
            if (endView == null)
                endView = DateTime.Now;
        }


        //Updates status from 'not reviewed' to reviewed
        private async Task OptionallySetReviewed()
        {
            try
            {
                // The comparison ignores case, so "NOT REVIEWED" also matches. A null status
                // throws inside the try and is ignored, as are repository failures.
                if (WorkOrderMaster.wom_c_wo_status.ToLower() == "Not Reviewed".ToLower())
                {
                    WorkOrderMaster.wom_c_wo_status = "Reviewed";

                    await ZenleLin.Repo.Work.UpdateWOM(this.WorkOrderMaster);

                    // Logs an "SC" activity that spans from the first-view timestamp to now.
                    await Repo.Work.AddWOAAsync(this.WorkOrderMaster.wom_u_row_id, "SC", "Work Status Changed [Not Reviewed] to [Reviewed]", (DateTime)_startViewTimeStamp, DateTime.Now);
                }
            }
            catch (Exception)
            {
            }
        }

        //Sets the start date to now if none is set
        private async Task OptionallySetStartDate()
        {
            // Only an empty start date is filled, so the first start is kept. The date is stored
            // as a string in the format given by ToDBFormat.
            if (string.IsNullOrEmpty(_workOrderMaster.wom_d_start_date))
            {
                WorkOrderMaster.wom_d_start_date = DateTime.Now.ToDBFormat();
                await ZenleLin.Repo.Work.UpdateWOM(_workOrderMaster);
            }
        }

        /// <summary>
        /// Because this is async void, BackWasClicked does not wait for it, and the base back
        /// handling runs while these steps are still pending.
        /// </summary>
        private async void HandleCancel()
        {
            await OptionallySetReviewed();
            await AddViewWorkWOA();
        }


        public override bool BackWasClicked()
        {
            if (_startWasPressed == false)
            {
                HandleCancel();
            }

            return base.BackWasClicked();
        }


        //Entry point for round work
        //Checks if asset is open on round to create new RHM or resume RHM
        private async Task StartRound()
        {
            // Counts the assets on the round linked to the work order; with zero assets, a popup
            // is shown and the screen closes before anything is marked or logged.
            var openAssetCount = await Repo.Rounds.GetAssetCountFromRound((Guid)WorkOrderMaster.wom_u_rom_u_row_id);

            if (openAssetCount == 0)
            {
                Popups.ShowPopup(EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderNoAssets);

                Close((IMvxViewModel)this);
                return;
            }

            _startWasPressed = true;

            await OptionallySetReviewed();
            await OptionallySetStartDate();
            await AddViewWorkWOA();

            // An existing round history for this work order is resumed; otherwise a new one is
            // created for the round and its id is used.
            Guid? rhmGuid = await Repo.Rounds.GetRhmGuid(this.WorkOrderMaster.wom_u_row_id);

            try
            {
                if (rhmGuid == null)
                {
                    var rhm = await Repo.Rounds.CreateRoundHistoryMaster((Guid)WorkOrderMaster.wom_u_rom_u_row_id, this.WorkOrderMaster.wom_u_row_id);
                    rhmGuid = rhm.rhm_u_row_id;
                }

                this.DropThisFromBackStack = true;

                // The CREATE_NEW value is forwarded under the key "CREATED_NEW" for the round
                // detail screen.
                ShowViewModel<RoundDetailViewModel>(GuidLaunchArg.Create("RHM_U_ROW_ID", (Guid)rhmGuid),
                    GuidLaunchArg.Create(WOM_U_ROW_ID, _workOrderMaster.wom_u_row_id),
                    BoolLaunchArg.Create("CREATED_NEW", GetBoolNavParam(CREATE_NEW, false).Value)
                );
            }
            catch (Exception e)
            {
                HandleDataError("opening your round", "Invalid Round", e, true);
            }
        }


        //Entry point for most all other work orders that require just an asset
        async void StartWork()
        {
            // Work types "RS" and "RU" take the round path; every other type goes through the
            // asset or no-asset start below.
            if (WorkOrderMaster.wom_c_work_type == "RS" || WorkOrderMaster.wom_c_work_type == "RU")
            {
                await StartRound();
            }
            else
            {
                if (WorkOrderMaster.HasAsset)
                {
                    await OptionallySetReviewed();
                    await OptionallySetStartDate();

                    // Both times are taken before the scanner opens. If it is 10:00:00.100, they
                    // are 10:00:00.050 and 10:00:00.075, and the second becomes the end time of
                    // the "WS" activity logged below.
                    var startTimePlus50ms = DateTime.Now.AddMilliseconds(-50);
                    var startTimePlus25ms = DateTime.Now.AddMilliseconds(-25);

                    // Marks when the scanner opened; it is the start time of the "SX", "US" and
                    // "SS" activities.
                    var startView = DateTime.Now;

                    BarcodeResult barcodeResult = await Popups.ShowScanner(LanguageResources.BarCodeStartScan,
                                        $"{LanguageResources.Asset}: {this._workOrderMaster.ASM.asm_c_asset_id}",
                                        this._workOrderMaster.ASM.asm_c_description,
                                        this._workOrderMaster.cLocationDescription,
                                        LanguageResources.BarCodeAutoScan);

                    // Cancelling logs "SX" and "WT" and leaves the screen open. The review status
                    // and start date set above are kept, and _startWasPressed stays false.
                    if (barcodeResult.IsCancelled)
                    {
                        await ZenleLin.Repo.Work.AddWOAAsync(this.WorkOrderMaster.wom_u_row_id,
                                                    "SX",
                                                    "Start Scan Cancel",
                                                    startView,
                                                    DateTime.Now);

                        //still add the work code history
                        await Repo.Work.AddWOAAsync(this.WorkOrderMaster.wom_u_row_id, "WT", (DateTime)_startViewTimeStamp, DateTime.Now);

                        return;
                    }

                    // An unable result is logged as "US" and work then starts without comparing
                    // any asset id.
                    if (barcodeResult.IsUnable)
                    {
                        await ZenleLin.Repo.Work.AddWOAAsync(this._workOrderMaster.wom_u_row_id,
                                                    "US",
                                                    "Unable Start Scan",
                                                    startView,
                                                    DateTime.Now);
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(barcodeResult.Text))
                        {
                            throw new Exception("Should always get a barcode back if not cancelled or not unable.");
                        }

                        // When the text contains '|', the second field is the asset id, so
                        // "A|PUMP-7" gives "PUMP-7"; without a separator, the whole text is used.
                        var splitBarcode = barcodeResult.Text.Split('|');

                        //the 1st character should be a single character
                        var assetId = splitBarcode.Length > 1 ? splitBarcode[1] : splitBarcode[0];


                        //WO passed in does not match the barcode passed in
                        if (assetId.ToUpper() != this._workOrderMaster.ASM.asm_c_asset_id.ToUpper())
                        {
                            // On a mismatch the popup is shown and nothing further is logged, so
                            // the user stays on this screen.
                            await Popups.ShowPopupAsync($"{LanguageResources.BarCodeNoMatchWorkOrderPartOne} '{assetId}' {LanguageResources.BarCodeNoMatchWorkOrderPartTwo}");
                            return;
                        }
                        else
                        {
                            await Repo.Work.AddWOAAsync(this._workOrderMaster.wom_u_row_id,
                                                    "SS",
                                                    "Scan Start",
                                                    startView,
                                                    DateTime.Now);
                        }
                    }


                    await AddViewWorkWOA(startTimePlus50ms);

                    // The "WS" activity runs from the first-view timestamp to the earlier captured
                    // time, not to now.
                    await ZenleLin.Repo.Work.AddWOAAsync(this._workOrderMaster.wom_u_row_id, "WS", "Work Started", (DateTime)_startViewTimeStamp, startTimePlus25ms);
                    await Repo.AuditTrail.BeginAsync(ZenleLin.Repository.Modules.AuditTrailService.EntityTypes.WorkOrder, _workOrderMaster.wom_u_row_id, _workOrderMaster.wom_c_description, "Started Work.");

                    this.DropThisFromBackStack = true;

                    // The lockout screen comes first when NeedsLOTOScreen finds a flag, a safety
                    // group or safety notes; otherwise the perform screen opens directly.
                    if (await NeedsLOTOScreen())
                    {
                        ShowViewModel<LotoViewModel>(GuidLaunchArg.Create(WorkOrderSummaryViewModel.WOM_U_ROW_ID, _workOrderMaster.wom_u_row_id),
                            BoolLaunchArg.Create(CREATE_NEW, GetBoolNavParam(CREATE_NEW, false).Value));
                    }
                    else
                    {
                        ShowViewModel<WorkOrderPerformViewModel>(GuidLaunchArg.Create(WorkOrderSummaryViewModel.WOM_U_ROW_ID, _workOrderMaster.wom_u_row_id),
                            BoolLaunchArg.Create(CREATE_NEW, GetBoolNavParam(CREATE_NEW, false).Value));
                    }
                }
                else
                {
                    // Orders without an asset skip the scanner and start immediately, with "WS"
                    // ending at the current time.
                    _startWasPressed = true;

                    await OptionallySetReviewed();
                    await OptionallySetStartDate();
                    await AddViewWorkWOA();

                    await ZenleLin.Repo.Work.AddWOAAsync(this._workOrderMaster.wom_u_row_id, "WS", "Work Started", (DateTime)_startViewTimeStamp, DateTime.Now);
                    await Repo.AuditTrail.BeginAsync(ZenleLin.Repository.Modules.AuditTrailService.EntityTypes.WorkOrder, _workOrderMaster.wom_u_row_id, _workOrderMaster.wom_c_description, "Started Work.");

                    this.DropThisFromBackStack = true;

                    ShowViewModel<WorkOrderPerformViewModel>(GuidLaunchArg.Create(WorkOrderSummaryViewModel.WOM_U_ROW_ID, _workOrderMaster.wom_u_row_id),
                        BoolLaunchArg.Create(CREATE_NEW, GetBoolNavParam(CREATE_NEW, false).Value));
                }
            }
        }

        //Returns a count of notes instead of result count
        public string NotesCount
        {
            get
            {
                // Shows the count wrapped in parentheses, for example "(3)" for three notes.
                return $"({_notesCount})";
            }
        }

        //Returns a count of photos instead of result count
        public string PhotoCount
        {
            get
            {
                return $"({_photoCount})";
            }
        }

        //Returns a formatted creation date 
        public string CreateDate
        {
            get
            {
                if (_workOrderMaster == null)
                    return "-";

                // DateManager.ToDate parses the stored create date; a null result shows "-", and
                // otherwise the "d" pattern gives the short date of the current culture.
                var date = DateManager.ToDate(_workOrderMaster.wom_d_create_date);

                return date == null ? "-" : ((DateTime)date).ToString("d");

            }
        }


        //Opens a notes screen for adding notes
        public void ShowNotes(string launchType)
        {
            // Passes the activity type and the work order's creating user to the notes list along
            // with the row id.
            ShowViewModel<NotesListViewModel>(GuidLaunchArg.Create(WOM_U_ROW_ID, WorkOrderMaster.wom_u_row_id),
                StrLaunchArg.Create("ACTIVITY_TYPE", launchType),
                StrLaunchArg.Create("CREATE_USER", WorkOrderMaster.wom_c_create_user));
        }


        public IMvxCommand AddNoteCommand
        {
            get
            {
                // Each read of these command properties returns a new MvxCommand instance.
                return new MvxCommand(() =>
                    ShowNotes("WN"));
            }
        }

        public IMvxCommand StartWorkCommand
        {
            get
            {
                return new MvxCommand(() =>
                    StartWork());
            }
        }
        public IMvxCommand ShowPhotosCommand
        {
            get
            {
                return new MvxCommand(() =>
                    ShowPhotos());
            }
        }

    }
}
