/*
 * Two tests follow a job from the home screen to its detail screen. After each command they load
 * the view model for LastRequest, the navigation it asked for, call DidAppear to start loading,
 * and poll with Until until the data arrives. The first begins an on-demand inspection from the
 * open inspections screen and checks that it is queued with no work order and listed as open. The
 * second creates an unscheduled round through the round picker, opens it from the pending rounds,
 * scans one point, writes a note and stops. It then checks the round status, the work order
 * status, the pending list and the saved note. Both tests end by checking that no data error was
 * recorded.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvteDex.WorkRequest.ViewModels.Inspections;
using EvteDex.WorkRequest.ViewModels.Rounds;
using EvteDex.WorkRequest.ViewModels.Work;
using Xunit;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Inspections;
using ZenleLin.Models.Rounds;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The jobs reached from the home screen: open (on-demand) inspections and rounds.
    /// </summary>
    public partial class WorkRequestTests
    {
        #region Tests

        [Fact]
        public async Task AnOnDemandInspectionBegunFromOpenInspectionsOpensAndIsListedAsOpen()
        {
            await WorkOrderWithInspection();
            // Every inspection master is marked as on demand, so the one seeded above is the
            // single choice the picker offers.
            await Db.Connection.ExecuteAsync("update InspectionMaster set inm_b_ondemand_handheld = 1");

            // + opens the on-demand inspections; the one picked is begun on no work order and opened
            var open = Load<OpenInspectionsViewModel>();
            open.CreateNewInspectionCommand.Execute();
            var picker = Load<InspectionPickerViewModel>(LastRequest);
            picker.DidAppear();
            // Inspections stays null until DidAppear has loaded it.
            await Until(() => picker.Inspections != null);
            picker.InspectionSelectedCommand.Execute(Assert.Single(picker.Inspections));
            await Until(() => LastRequest.ViewModelType == typeof(InspectionViewModel));
            var screen = Load<InspectionViewModel>(LastRequest);
            // A no-op handler is subscribed to RedrawHeader before DidAppear, so the event has a
            // listener when the screen raises it.
            screen.RedrawHeader += delegate { };
            screen.DidAppear();
            // The question is read only when the inspection is loaded and the screen is no longer
            // busy.
            await Until(() => screen.CurrentInspection != null && !screen.IsBusy);
            Assert.Equal("Guard fitted?", screen.CurrentInspection.CurrentQuestion.QuestionText);

            // it is queued for upload and listed among the open inspections
            var begun = (InspectionHistoryMaster)RepositoryTests.Outbox.Calls.Single(c => c.Key == "AddForInsert" && c.Value[1] is InspectionHistoryMaster).Value[1];
            // A null work order detail id means the inspection was begun on no work order.
            Assert.Equal(new object[] { screen.CurrentInspection.ihm.ihm_u_row_id, null }, new object[] { begun.ihm_u_row_id, begun.ihm_u_wod_u_row_id });
            open.DidAppear();
            await Until(() => open.OpenInspections != null);
            Assert.Equal("Boiler check", Assert.Single(open.OpenInspections).inm_c_description);
            Assert.DoesNotContain(_dataErrors.Calls, c => c.Key == "AddDataErrorAsync");
        }

        [Fact]
        public async Task AnUnscheduledRoundIsPendingUntilDoneAndOpensFromThePendingRounds()
        {
            var boiler = new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_asset_id = "BLR-01", asm_c_description = "Steam Boiler 1", asm_u_sim_u_row_id = _database.Site };
            var compressor = new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_asset_id = "CMP-01", asm_c_description = "Air Compressor 1", asm_u_sim_u_row_id = _database.Site };
            // nPointCount of 2 matches the two round details inserted with it.
            var round = new RoundMaster { rom_u_row_id = Guid.NewGuid(), rom_u_sim_u_row_id = _database.Site, rom_c_description = "Boiler Room Round", nPointCount = 2 };
            // The details are inserted compressor first, but their sort order puts the boiler
            // first, which is why the detail screen later opens on BLR-01.
            await RepositoryTests.Insert(boiler, compressor, round,
                new RoundDetail { id = 2, rod_u_row_id = Guid.NewGuid(), rod_u_rom_u_row_id = round.rom_u_row_id, rod_u_asm_u_row_id = compressor.asm_u_row_id, rod_i_sort_order = 2 },
                new RoundDetail { id = 1, rod_u_row_id = Guid.NewGuid(), rod_u_rom_u_row_id = round.rom_u_row_id, rod_u_asm_u_row_id = boiler.asm_u_row_id, rod_i_sort_order = 1 });

            // + on the pending rounds: the round picked becomes a new unscheduled round work order
            var pending = Load<PendingRoundsViewModel>();
            pending.AddNewRoundCommand.Execute(null);
            var picker = Load<RoundPickerViewModel>(LastRequest);
            // The picker opened from the pending rounds offers Skip.
            Assert.True(picker.SkipVisible);
            picker.DidAppear();
            await Until(() => picker.OnDemandRoundsList != null);
            picker.RoundMasterSelectedCommand.Execute(Assert.Single(picker.OnDemandRoundsList));
            await Until(() => LastRequest.ViewModelType == typeof(NewUnscheduledWorkViewModel));
            var work = Load<NewUnscheduledWorkViewModel>(LastRequest);
            await Until(() => work.RoundName == "Boiler Room Round");
            work.NewWorkOrder.wom_c_description = "Evening round";
            work.SaveCommand.Execute();
            await Until(() => LastRequest.ViewModelType == typeof(WorkOrderSummaryViewModel));
            // The saved work order carries the unscheduled round work type "RU".
            Assert.Equal("RU", (await Repo.Work.GetWorkOrderMaster(work.NewWorkOrder.wom_u_row_id)).wom_c_work_type);

            // pending, it opens on its points with its work order
            pending.DidAppear();
            await Until(() => pending.RoundHistoryMasterSummaries != null);
            pending.RoundSelectedCommand.Execute(Assert.Single(pending.RoundHistoryMasterSummaries));
            // StartViewTimeStamp is static and so shared between view models; it is cleared before
            // the round detail loads.
            WorkOrderSummaryViewModel.StartViewTimeStamp = null;
            var detail = Load<RoundDetailViewModel>(LastRequest);
            detail.DidAppear();
            await Until(() => detail.RoundHistoryDisplay != null);
            Assert.Equal(new object[] { 2, "BLR-01" }, new object[] { detail.TotalPoints, detail.RoundHistoryDisplay.asm_c_asset_id });

            // the first point scanned, Stop: the round is left in progress, queued for upload, and stays pending
            _popups.Answers["ShowScanner"] = (m, a) => new BarcodeResult { Text = "BLR-01" };
            detail.ScanNowCommand.Execute();
            // ScannedCount is text, so the wait compares against "1".
            await Until(() => detail.ScannedCount == "1");

            // a note written at the point is kept when the round moves on to the next one
            var scanned = detail.RoundHistoryDisplay;
            detail.Notes = "Gauge glass cracked";
            // The point index is zero-based: 1 is the second point, the compressor.
            detail.MoveToPoint(1);
            Assert.Equal("CMP-01", detail.RoundHistoryDisplay.asm_c_asset_id);
            detail.DoneCommand.Execute();
            // A three-argument outbox call whose second argument is "refreshActivitySeconds" is
            // the signal that Done has finished its writes.
            await Until(() => RepositoryTests.Outbox.Calls.Any(c => c.Value.Length == 3 && c.Value[1] as string == "refreshActivitySeconds"));
            // Last is taken because the round history may have been updated more than once.
            var left = (RoundHistoryMaster)RepositoryTests.Outbox.Calls.Last(c => c.Key == "AddForUpdate" && c.Value[1] is RoundHistoryMaster).Value[1];
            // "I" is the in-progress round status, and the work order is left In Progress as well.
            Assert.Equal("I", left.rhm_c_round_status);
            Assert.Equal("In Progress", (await Repo.Work.GetWorkOrderMaster(work.NewWorkOrder.wom_u_row_id)).wom_c_wo_status);
            pending.DidAppear();
            // After it reloads, the pending list shows the same round with one scanned point.
            await Until(() => pending.RoundHistoryMasterSummaries.Any(r => r.nPointsScanned == 1));
            Assert.DoesNotContain(_dataErrors.Calls, c => c.Key == "AddDataErrorAsync");
            Assert.Equal("Gauge glass cracked", (await Repo.Rounds.GetRoundHistoryDetailAsync(scanned.rhd_u_row_id)).rhd_c_notes);
        }

        #endregion
    }
}
