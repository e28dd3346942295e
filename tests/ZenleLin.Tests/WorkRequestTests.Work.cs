/*
 * Drives the work-request view models end to end on the shared database set-up. Each test seeds
 * rows, opens a view model with Opening and Load, fires its lifecycle calls and commands, and
 * waits with Until on what it loads asynchronously. It then checks the navigation requested, the
 * popup and dispatcher doubles, the outbox calls and the stored rows. The Camera double lets a
 * test choose when a picture arrives, so a screen can be made to reappear before or after the
 * picture comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvteDex.WorkRequest.ViewModels.Assets;
using EvteDex.WorkRequest.ViewModels.Inspections;
using EvteDex.WorkRequest.ViewModels.Misc;
using EvteDex.WorkRequest.ViewModels.Work;
using EvteDex.WorkRequest.ViewModels.Work.Notes;
using MvvmCross.Platform;
using Xunit;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Elements;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Common;
using ZenleLin.Models.Inspections;
using ZenleLin.Models.Work;
using Fake = ZenleLin.Tests.CoreTests.Fake;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The work order jobs: new unscheduled work, lock-out/tag-out, perform work, notes and photos.
    /// </summary>
    public partial class WorkRequestTests
    {
        #region Setup

        /// <summary>The camera: the picture comes when the test hands it over.</summary>
        private class Camera : IImaging
        {
            /// <summary>
            /// Completed by the test; GetPicture returns its task, so the picture stays pending
            /// until SetResult is called.
            /// </summary>
            public readonly TaskCompletionSource<IQuaralinPicture> Taken = new TaskCompletionSource<IQuaralinPicture>();
            /// <summary>
            /// Null until GetPicture is called; tests wait on it to know the camera was asked, and
            /// with which source.
            /// </summary>
            public ImagesPickerSource? Source;

            /// <summary>
            /// The asset id is ignored; every call returns the same pending task.
            /// </summary>
            public Task<IQuaralinPicture> GetPicture(ImagesPickerSource source, string assetId = "")
            {
                Source = source;
                return Taken.Task;
            }

            /// <summary>
            /// Downloaded and local pictures always answer null.
            /// </summary>
            public Task<IQuaralinPicture> DownloadImageFromUrl(string url, bool useCache = true)
            {
                return Task.FromResult<IQuaralinPicture>(null);
            }

            public Task<IQuaralinPicture> GetLocalPicture(string pictureName)
            {
                return Task.FromResult<IQuaralinPicture>(null);
            }
        }

        /// <summary>An asset of the site in a location, its point type bound to two safety groups.</summary>
        private async Task<AssetMaster> AssetWithSafetyGroups()
        {
            // The point type id is what links the asset to both safety groups through the joins
            // below.
            var pointType = Guid.NewGuid();
            // The safety notes and the lock-out confirmation flag are what the lock-out test
            // reads; the location id is new and has no LocationMaster row.
            var boiler = new AssetMaster
            {
                asm_u_row_id = Guid.NewGuid(), asm_c_asset_id = "BLR-01", asm_c_description = "Steam Boiler 1", asm_u_sim_u_row_id = _database.Site,
                asm_u_lom_u_row_id = Guid.NewGuid(), asm_u_ptm_u_row_id = pointType, cSafetyNotes = "Close gas valve GV-1.", ast_b_require_lockout_tagout_confirmation = 1
            };
            var electric = new SafetyGroupMaster { sfm_u_row_id = Guid.NewGuid(), sfm_c_description = "LOTO-ELEC", sfm_c_details = "Lock the disconnect." };
            var mechanical = new SafetyGroupMaster { sfm_u_row_id = Guid.NewGuid(), sfm_c_description = "LOTO-MECH", sfm_c_details = "Block the belt." };
            // Each join names its group and the point type as strings, with source ptm. The code
            // row in the Work_Type group gives WU the description Unscheduled Work, which the
            // summary shows.
            await RepositoryTests.Insert(boiler, electric, mechanical,
                new SafetyGroupJoin { sgj_u_sfm_u_row_id = electric.sfm_u_row_id.ToString(), sgj_c_source = "ptm", sgj_u_source_row_id = pointType.ToString() },
                new SafetyGroupJoin { sgj_u_sfm_u_row_id = mechanical.sfm_u_row_id.ToString(), sgj_c_source = "ptm", sgj_u_source_row_id = pointType.ToString() },
                new CodeTableMaster { ctm_u_row_id = Guid.NewGuid(), ctm_c_group = "Work_Type", ctm_c_id = "WU", ctm_c_description = "Unscheduled Work" });
            return boiler;
        }

        #endregion

        #region Tests

        [Fact]
        public async Task UnscheduledWorkIsMadeFromThePickedAssetAndInspectionAndOpensItsSummary()
        {
            var boiler = await AssetWithSafetyGroups();
            // Seeds the inspection the picker offers; the update below then sets
            // inm_b_ondemand_handheld on every InspectionMaster row before the picker lists them.
            await WorkOrderWithInspection();
            await Db.Connection.ExecuteAsync("update InspectionMaster set inm_b_ondemand_handheld = 1");

            // the wizard: an asset, then an inspection
            var assets = Load<AssetPickerWizardViewModel>(Opening<AssetPickerWizardViewModel>(QuaralinViewModel.DateLaunchArg.Create("START_WORK", DateTime.Now),
                QuaralinViewModel.BoolLaunchArg.Create("WIZARD", true), QuaralinViewModel.StrLaunchArg.Create("NEW_WORK_TYPE", "NEW_WORK_UNSCHEDULED")));
            assets.DidAppear();
            assets.AssetSelectedCommand.Execute(boiler);
            // Picking the asset requests the inspection picker, read back from the last navigation
            // request.
            var inspections = Load<InspectionPickerViewModel>(LastRequest);
            inspections.DidAppear();
            await Until(() => inspections.Inspections != null);
            // Exactly one inspection is offered, and it is the one picked.
            inspections.InspectionSelectedCommand.Execute(Assert.Single(inspections.Inspections));

            // the new work names both; saved, it is a local work order asking for the inspection, queued for upload
            var work = Load<NewUnscheduledWorkViewModel>(LastRequest);
            // The description joins the inspection's description and the asset's with a dash; it
            // is waited for because it is filled asynchronously.
            await Until(() => work.NewWorkOrder.wom_c_description == "Boiler check - Steam Boiler 1");
            work.SaveCommand.Execute();
            await Until(() => LastRequest.ViewModelType == typeof(WorkOrderSummaryViewModel));
            var saved = await Repo.Work.GetWorkOrderMaster(work.NewWorkOrder.wom_u_row_id);
            // The saved row has type WU and status Reviewed, and carries the asset and the asset's
            // location.
            Assert.Equal(new object[] { "WU", "Reviewed", boiler.asm_u_row_id, boiler.asm_u_lom_u_row_id }, new object[] { saved.wom_c_work_type, saved.wom_c_wo_status, saved.wom_u_asm_u_row_id, saved.wom_u_lom_u_row_id });
            Assert.Equal("Boiler check", Assert.Single(await Repo.Work.GetWorkOrderDetailWithInspectionCount(saved.wom_u_row_id)).inm_c_description);
            // The outbox got the very instance the view model holds, not a copy; Value[2] is the
            // queued row.
            Assert.Same(work.NewWorkOrder, RepositoryTests.Outbox.Calls.First(c => c.Key == "AddForAction" && c.Value[2] is WorkOrderMaster).Value[2]);

            // its summary opens on it, as new
            var summary = Load<WorkOrderSummaryViewModel>(LastRequest);
            // cWorkOrderType is filled after the master itself, so the wait covers both.
            await Until(() => summary.WorkOrderMaster != null && summary.WorkOrderMaster.cWorkOrderType != null);
            Assert.Equal("Unscheduled Work", summary.WorkOrderMaster.cWorkOrderType);
            // The summary is opened with CREATE_NEW set to true.
            Assert.True(summary.GetBoolNavParam(WorkOrderSummaryViewModel.CREATE_NEW).Value);
        }

        [Fact]
        public async Task LockOutTagOutShowsTheSafetyNotesAndEveryGroupAndYesGoesOnToPerformWork()
        {
            var boiler = await AssetWithSafetyGroups();
            // The work order reaches the safety data only through its asset.
            var workOrder = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_u_sim_u_row_id = _database.Site, wom_u_asm_u_row_id = boiler.asm_u_row_id, wom_c_description = "Relief valve" };
            await RepositoryTests.Insert(workOrder);

            var loto = Load<LotoViewModel>(Opening<LotoViewModel>(QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", workOrder.wom_u_row_id)));
            loto.WillAppear();
            await Until(() => loto.SafetyNotes != null);
            Assert.Equal("Close gas valve GV-1.", loto.SafetyNotes);
            // Each group appears as its description in brackets.
            Assert.Contains("[LOTO-ELEC]", loto.SafetyGroups);
            Assert.Contains("[LOTO-MECH]", loto.SafetyGroups);

            loto.YesCommand.Execute();
            loto.YesCommand.Execute(); // tapped twice: the lock-out is confirmed once
            // Yes requests the perform-work screen.
            await Until(() => LastRequest.ViewModelType == typeof(WorkOrderPerformViewModel));
            // A single LO activity: the second tap added no second row.
            Assert.Equal("LO", Assert.Single(await Repo.Work.GetActivitiesForWOAsync(workOrder.wom_u_row_id)).woa_c_activity_type);
        }

        [Fact]
        public async Task PerformWorkCompletedAfterTheScreenReappearedQueuesTheCompletedWorkAndItsTime()
        {
            // The handheld status starts at I; Complete is expected to change it to C.
            var workOrder = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_u_sim_u_row_id = _database.Site, wom_c_description = "Tighten belts", wom_c_wo_status = "Reviewed", wom_c_hh_wo_status = "I" };
            await RepositoryTests.Insert(workOrder);
            WorkOrderSummaryViewModel.StartViewTimeStamp = DateTime.Now;
            // CREATE_NEW marks this as new work, which puts Delete on the Stop menu.
            var perform = Load<WorkOrderPerformViewModel>(Opening<WorkOrderPerformViewModel>(QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", workOrder.wom_u_row_id),
                QuaralinViewModel.BoolLaunchArg.Create("CREATE_NEW", true)));
            perform.WillAppear();
            await Until(() => perform.Inspections != null);

            // the time worked given, then the screen comes back (from the notes, the end scan)
            perform.TimeWorked = new TimeSpan(1, 30, 0);
            // Kept so the wait below can tell when the second WillAppear has reloaded the list.
            var shown = perform.Inspections;
            perform.WillAppear();
            await Until(() => perform.Inspections != shown);

            // Stop offers In Progress, Complete and Delete (new work); Complete queues the completed work order with its time
            _popups.Answers["ShowMenu"] = (m, a) => ((List<MenuItem>)a[1]).Single(i => i.Key == "CO");
            perform.DoneCommand.Execute();
            // Waits until the dispatcher is asked to change presentation.
            await Until(() => _dispatcher.Calls.Any(c => c.Key == "ChangePresentation"));
            Assert.Equal(new[] { "IP", "CO", "DL" }, ((List<MenuItem>)_popups.Call("ShowMenu")[1]).Select(i => i.Key));
            // The last three-argument outbox call tagged update_suppresswoa carries the work order
            // as its third argument.
            var queued = (WorkOrderMaster)RepositoryTests.Outbox.Calls.Last(c => c.Value.Length == 3 && c.Value[1] as string == "update_suppresswoa").Value[2];
            // Trace: TimeWorked of 1:30 becomes 90 minutes, so the value set before the second
            // WillAppear survived it.
            Assert.Equal(new object[] { "Completed", "C", 90 }, new object[] { queued.wom_c_wo_status, queued.wom_c_hh_wo_status, queued.wom_i_activity_minutes });
            // The local work order row is gone once the completed work is queued.
            Assert.Null(await Repo.Work.GetWorkOrderMaster(workOrder.wom_u_row_id));
        }

        [Fact]
        public async Task WorkStartedAndLeftInProgressIsASessionOfTheAuditTrail()
        {
            var workOrder = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_u_sim_u_row_id = _database.Site, wom_c_description = "Tighten belts", wom_c_wo_status = "Reviewed" };
            await RepositoryTests.Insert(workOrder);
            WorkOrderSummaryViewModel.StartViewTimeStamp = DateTime.Now;
            var summary = Load<WorkOrderSummaryViewModel>(Opening<WorkOrderSummaryViewModel>(QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", workOrder.wom_u_row_id)));
            await Until(() => summary.WorkOrderMaster != null);

            // Start, then Stop In Progress on perform work
            summary.StartWorkCommand.Execute();
            await Until(() => LastRequest.ViewModelType == typeof(WorkOrderPerformViewModel));
            var perform = Load<WorkOrderPerformViewModel>(LastRequest);
            perform.WillAppear();
            await Until(() => perform.Inspections != null);
            // This time the menu answers with IP, leaving the work in progress.
            _popups.Answers["ShowMenu"] = (m, a) => ((List<MenuItem>)a[1]).Single(i => i.Key == "IP");
            perform.DoneCommand.Execute();
            await Until(() => _dispatcher.Calls.Any(c => c.Key == "ChangePresentation"));

            // One trail row for the work order, in the state Left in Process.
            var trail = Assert.Single(await Repo.System.GetAuditTrailAsync());
            Assert.Equal(new[] { "WorkOrder", "Tighten belts", "Left in Process" }, new[] { trail.aud_c_type, trail.aud_c_description, trail.aud_c_type_state });
            Assert.Contains("End Session In Process", (await Repo.System.GetAuditTrailDetailAsync(trail.aud_i_row_id)).Select(d => d.atd_c_notes));

            // a save that fails says so before the screen closes
            var again = Load<WorkOrderPerformViewModel>(LastRequest);
            again.WillAppear();
            await Until(() => again.Inspections != null);
            // Dropping the table makes the next save fail.
            await Db.Connection.ExecuteAsync("drop table WorkOrderActivity");
            again.DoneCommand.Execute();
            // The screen still closes: a second presentation change follows the failure.
            await Until(() => _dispatcher.Calls.Count(c => c.Key == "ChangePresentation") == 2);
            // The error text is the popup's first argument.
            Assert.Equal("Error closing work.", _popups.Call("ShowPopupAsync")[0]);
        }

        [Fact]
        public async Task NotesOfAWorkOrderAreAddedEditedAndDeleted()
        {
            var workOrder = await WorkOrderWithInspection();
            // The PN activity type sets which notes the list shows and saves.
            var notes = Load<NotesListViewModel>(Opening<NotesListViewModel>(QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", workOrder.wom_u_row_id),
                QuaralinViewModel.StrLaunchArg.Create("ACTIVITY_TYPE", "PN")));

            // add: an empty note is refused, a written one stored
            notes.AddCommand.Execute();
            var add = Load<NotesEditViewModel>(LastRequest);
            add.DidAppear();
            await Until(() => add.WorkOrderActivity != null);
            // PN notes use the parts-needed form name.
            Assert.Equal(EvteDex.WorkRequest.Resources.LanguageResources.WorkOrderPartsNeeded, add.FormName);
            add.SaveCommand.Execute();
            // Saving an empty note shows the required-entry popup before Execute returns.
            Assert.Equal(EvteDex.WorkRequest.Resources.LanguageResources.CommonEntryRequired, _popups.Call("ShowPopup")[0]);
            add.WorkOrderActivity.woa_c_activity_details = "2 x belt B-52";
            add.SaveCommand.Execute();
            // The saved note reaches the outbox as an action on a WorkOrderActivity.
            await Until(() => RepositoryTests.Outbox.Calls.Any(c => c.Key == "AddForAction" && c.Value[2] is WorkOrderActivity));
            // The list reloads its notes when it appears again.
            notes.DidAppear();
            await Until(() => notes.HasNotes);

            // edit
            notes.EditNoteCommand.Execute(Assert.Single(notes.NotesItems));
            var edit = Load<NotesEditViewModel>(LastRequest);
            edit.DidAppear();
            await Until(() => edit.WorkOrderActivity != null);
            edit.WorkOrderActivity.woa_c_activity_details = "3 x belt B-52";
            edit.SaveCommand.Execute();
            // An edited note is queued as an update.
            await Until(() => RepositoryTests.Outbox.Calls.Any(c => c.Key == "AddForUpdate"));
            // Still one PN row, now holding the edited text.
            Assert.Equal("3 x belt B-52", Assert.Single(await Repo.Work.GetActivitiesForWOAsync(workOrder.wom_u_row_id, "PN")).woa_c_activity_details);

            // delete
            notes.DidAppear();
            // Waits for the reloaded list to show the edited text before deleting that note.
            await Until(() => notes.NotesItems.SingleOrDefault()?.woa_c_activity_details == "3 x belt B-52");
            // The delete command takes the note wrapped in a ClickInfo.
            notes.DeleteNoteCommand.Execute(new ClickInfo<WorkOrderActivity> { SelectedItem = notes.NotesItems.Single() });
            await Until(() => !notes.HasNotes);
            Assert.Empty(await Repo.Work.GetActivitiesForWOAsync(workOrder.wom_u_row_id, "PN"));
        }

        [Fact]
        public async Task APhotoTakenComesBackAfterThePhotosScreenReappearedAndIsStoredWithItsCaption()
        {
            var workOrder = await WorkOrderWithInspection();
            Fake picture;
            var camera = new Camera();
            // Replaces the registered imaging service with this test's camera.
            Mvx.RegisterSingleton<IImaging>(camera);
            var photo = Fake.Of<IQuaralinPicture>(out picture);
            // Bytes the picture double returns; their content is not checked.
            picture.Answers["GetBytes"] = (m, a) => new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' };
            _popups.Answers["ShowMenu"] = (m, a) => ((List<MenuItem>)a[1]).Single(i => i.Key == "CAMERA");
            _popups.Answers["GetNotesAsync"] = (m, a) => "Fan housing";

            var photos = Load<PhotosViewModel>(Opening<PhotosViewModel>(QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", workOrder.wom_u_row_id)));
            // The screen first shows that there are no photos.
            await Until(() => photos.NoPhotosVisible);
            photos.AddPhotoCommand.Execute();
            await Until(() => camera.Source == ImagesPickerSource.Camera);

            // as on Android: the screen comes back from the camera before the picture does
            photos.DidAppear();
            // The picture completes only after DidAppear, so the reappearing screen must still
            // pick up the photo that was pending.
            camera.Taken.SetResult(photo);
            await Until(() => photos.PhotoListVisible);
            var stored = Assert.Single(photos.Photos);
            // Stored as a PH activity, with the caption as its details.
            Assert.Equal(new[] { "PH", "Fan housing" }, new[] { stored.woa_c_activity_type, stored.woa_c_activity_details });
            // The second and third arguments of AddImageUplaod are the object type woa and the
            // activity's row id.
            Assert.Equal(new object[] { "woa", stored.woa_u_row_id }, RepositoryTests.Outbox.Call("AddImageUplaod").Skip(1).Take(2));

            // the photo viewer is opened on it
            photos.WOASelectedCommand.Execute(stored);
            var viewer = Load<PhotoViewerViewModel>(LastRequest);
            // The viewer gets the same object type and row id as its navigation parameters.
            Assert.Equal(new object[] { "woa", stored.woa_u_row_id }, new object[] { viewer.GetStringNavParam(PhotoViewerViewModel.OBJECT_TYPE), viewer.GetGuidNavParam(PhotoViewerViewModel.OBJECT_ID) });
        }

        [Fact]
        public async Task APhotoThatComesBackBeforeThePhotosScreenReappearsAsksOnceForItsCaptionAndIsStoredOnce()
        {
            var workOrder = await WorkOrderWithInspection();
            var camera = new Camera();
            Mvx.RegisterSingleton<IImaging>(camera);
            // Left pending, so the test decides when the caption is answered.
            var caption = new TaskCompletionSource<string>();
            _popups.Answers["ShowMenu"] = (m, a) => ((List<MenuItem>)a[1]).Single(i => i.Key == "CAMERA");
            _popups.Answers["GetNotesAsync"] = (m, a) => caption.Task;
            var photos = Load<PhotosViewModel>(Opening<PhotosViewModel>(QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", workOrder.wom_u_row_id)));
            await Until(() => photos.NoPhotosVisible);
            photos.AddPhotoCommand.Execute();
            await Until(() => camera.Source == ImagesPickerSource.Camera);

            // the picture comes back and its caption is asked; the screen reappears before it is answered
            camera.Taken.SetResult(Fake.Of<IQuaralinPicture>(out _));
            // Waits until the caption has been asked for.
            await Until(() => _popups.Calls.Any(c => c.Key == "GetNotesAsync"));
            // The screen reappears while the caption is still pending.
            photos.DidAppear();
            // Reappearing does not ask for the caption a second time.
            Assert.Single(_popups.Calls, c => c.Key == "GetNotesAsync");
            caption.SetResult("Fan housing");
            await Until(() => photos.PhotoListVisible);
            // The photo is stored once, with the caption given.
            Assert.Equal("Fan housing", Assert.Single(photos.Photos).woa_c_activity_details);
        }

        #endregion
    }
}
