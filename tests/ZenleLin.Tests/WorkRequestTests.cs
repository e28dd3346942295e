/*
 * Runs the work-request flow end to end. A work order with one inspection master is seeded, view
 * models are loaded the way navigation would load them, and results are checked in the outbox
 * fake, the repository and the view models. InitializeAsync prepares the database and registers
 * every double the view models resolve, so it must come before any test body. One screen's
 * navigation is read from the dispatcher double and used to load the next screen. Screens start
 * work without awaiting it, so tests poll through Until instead of awaiting.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using EvteDex.WorkRequest.Models.Inspections;
using EvteDex.WorkRequest.ViewModels.Inspections;
using EvteDex.WorkRequest.ViewModels.Work;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Xunit;
using ZenleLin.Core.AppServices;
using ZenleLin.Core.Database;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models.Inspections;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using ZenleLin.Models.Work;
using Fake = ZenleLin.Tests.CoreTests.Fake;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The Work Request app (008) through its view models and inspection models on the temporary database of
    /// RepositoryTests, with popups, navigation and timers as test doubles.
    /// </summary>
    [Collection("Mvx")]
    public partial class WorkRequestTests : IAsyncLifetime
    {
        #region Setup

        /// <summary>
        /// The database fixture; its Site id and its static Insert and Outbox are used by the
        /// tests, and its lifetime follows InitializeAsync and DisposeAsync here.
        /// </summary>
        private readonly RepositoryTests _database = new RepositoryTests();
        /// <summary>
        /// Doubles kept so tests can script replies through Answers, keyed by method name, and
        /// inspect recorded Calls; _dataErrors stands in for ISystemDataServices.
        /// </summary>
        private Fake _popups, _dispatcher, _dataErrors, _appInfo;

        public async Task InitializeAsync()
        {
            // The database is set up first; the IAppInfo resolved next is cast to Fake, so it must
            // already be registered as one by then.
            await _database.InitializeAsync();
            Fake timers;
            _appInfo = (Fake)(object)Mvx.Resolve<IAppInfo>();
            // Every GetAppKey and GetVersion call on the app info double gets these fixed values.
            _appInfo.Answers["GetAppKey"] = (m, a) => "WR";
            _appInfo.Answers["GetVersion"] = (m, a) => new Version(3, 0, 9);
            // The out fake is discarded because no test scripts or inspects device info.
            Mvx.RegisterSingleton<IDeviceInfo>(Fake.Of<IDeviceInfo>(out _));
            Mvx.RegisterSingleton<IPopupDialog>(Fake.Of<IPopupDialog>(out _popups));
            Mvx.RegisterSingleton<IMvxViewDispatcher>(Fake.Of<IMvxViewDispatcher>(out _dispatcher));
            Mvx.RegisterSingleton<ISystemDataServices>(Fake.Of<ISystemDataServices>(out _dataErrors));
            Mvx.RegisterSingleton<ITimerManager>(Fake.Of<ITimerManager>(out timers));
            // Each CreateTimer call returns a new timer fake that the tests never drive, so no
            // timed behaviour runs during a test.
            timers.Answers["CreateTimer"] = (m, a) => Fake.Of<ZenleLin.Core.DeviceServices.ITimer>(out _);
            Mvx.RegisterSingleton<IUsage>(new NoUsage());
            // A real hub rather than a double, so messages published between view models are
            // delivered.
            Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        }

        public Task DisposeAsync()
        {
            return _database.DisposeAsync();
        }

        private MvxViewModelRequest LastRequest
        {
            // The first argument of the dispatcher's recorded ShowViewModel call is the request a
            // screen sent when navigating.
            get { return (MvxViewModelRequest)_dispatcher.Call("ShowViewModel")[0]; }
        }

        private static T Load<T>(MvxViewModelRequest request = null) where T : IMvxViewModel
        {
            // With no request, a bare one for T is built, so the view model loads without launch
            // arguments, as the filter screen does.
            return (T)new MvxViewModelLoader().LoadViewModel(request ?? new MvxViewModelRequest { ViewModelType = typeof(T) });
        }

        /// <summary>
        /// The request another screen sends when it opens V with these launch arguments.
        /// </summary>
        private MvxViewModelRequest Opening<V>(params QuaralinViewModel.ILaunchArg[] launchArgs) where V : IMvxViewModel
        {
            // A throwaway HomeViewModel sends the navigation, so the launch arguments are packed
            // exactly as a real screen packs them; the request lands on the dispatcher double.
            new CoreTests.HomeViewModel().ShowViewModel<V>(launchArgs);
            return LastRequest;
        }

        /// <summary>
        /// Waits for the work a screen started without waiting (async void).
        /// </summary>
        private static async Task Until(Func<bool> condition)
        {
            // Polls every 10 ms, at most 500 times (about five seconds), so a condition that never
            // holds fails the test instead of hanging it.
            for (var i = 0; i < 500 && !condition(); i++)
            {
                await Task.Delay(10);
            }
            // Checked once more after the loop, so a condition that became true during the last
            // delay still passes.
            Assert.True(condition());
        }

        /// <summary>
        /// An inspection master "Boiler check" with a yes/no and a number question in its first section and a
        /// text question that may be N/A in its second; a work order of the site that asks for it.
        /// </summary>
        private async Task<WorkOrderMaster> WorkOrderWithInspection(bool noNeedsNotes = false)
        {
            // Fresh ids on each call, so the seeded rows never clash with other rows in the
            // database.
            var inm = Guid.NewGuid();
            var guard = Guid.NewGuid();
            var pressure = Guid.NewGuid();
            var remarks = Guid.NewGuid();
            var first = Guid.NewGuid();
            var second = Guid.NewGuid();
            // wom_u_sim_u_row_id ties the work order to the fixture's site.
            var workOrder = new WorkOrderMaster { wom_u_row_id = Guid.NewGuid(), wom_u_sim_u_row_id = _database.Site, wom_i_workordernum = 7, wom_c_description = "Boiler service", wom_c_wo_status = "Open" };
            // Rows go in out of order: the second section before the first, and the pressure
            // detail before the guard detail. A test that still sees "Guard fitted?" first
            // therefore shows that sort order, not insert order, decides the sequence.
            // nQuestionCount 3 matches the three details. Only the guard question gets list
            // answers, and noNeedsNotes marks its "No" as needing notes.
            await RepositoryTests.Insert(
                new InspectionMaster { inm_u_row_id = inm.ToString(), inm_c_description = "Boiler check", nQuestionCount = 3 },
                new InspectionSection { ins_u_row_id = second.ToString(), ins_u_inm_u_row_id = inm.ToString(), ins_i_sort_order = 2, ins_c_description = "Remarks" },
                new InspectionSection { ins_u_row_id = first.ToString(), ins_u_inm_u_row_id = inm.ToString(), ins_i_sort_order = 1, ins_c_description = "Safety" },
                new InspectionQuestionMaster { iqm_u_row_id = guard.ToString(), iqm_c_question = "Guard fitted?" },
                new InspectionQuestionMaster { iqm_u_row_id = pressure.ToString(), iqm_c_question = "Pressure (bar)" },
                new InspectionQuestionMaster { iqm_u_row_id = remarks.ToString(), iqm_c_question = "Remarks", iqm_b_allow_na = true },
                new InspectionDetail { ind_u_row_id = Guid.NewGuid(), ind_u_ins_u_row_id = first, ind_u_iqm_u_row_id = pressure, ind_i_sort_order = 2, iqt_c_type = "N" },
                new InspectionDetail { ind_u_row_id = Guid.NewGuid(), ind_u_ins_u_row_id = first, ind_u_iqm_u_row_id = guard, ind_i_sort_order = 1, iqt_c_type = "Y" },
                new InspectionDetail { ind_u_row_id = Guid.NewGuid(), ind_u_ins_u_row_id = second, ind_u_iqm_u_row_id = remarks, ind_i_sort_order = 1, iqt_c_type = "T" },
                new InspectionQuestionAnswerMaster { iqa_u_row_id = Guid.NewGuid(), iqa_u_iqm_u_row_id = guard, iqa_c_description = "Yes", iqa_i_sort_order = 1 },
                new InspectionQuestionAnswerMaster { iqa_u_row_id = Guid.NewGuid(), iqa_u_iqm_u_row_id = guard, iqa_c_description = "No", iqa_i_sort_order = 2, iqa_b_notes_required = noNeedsNotes },
                workOrder,
                new WorkOrderDetail { wod_u_row_id = Guid.NewGuid(), wod_u_wom_u_row_id = workOrder.wom_u_row_id, wod_u_inm_u_row_id = inm, wod_i_sort_order = 1 });
            // The inspection is reached only through the WorkOrderDetail whose wod_u_inm_u_row_id
            // points at the master.
            return workOrder;
        }

        #endregion

        #region Tests

        [Fact]
        public async Task AWorkOrderInspectionIsBuiltFromItsMasterAnsweredAndFinished()
        {
            var workOrder = await WorkOrderWithInspection();

            // perform work: the work order's inspection is begun from its master
            var perform = Load<WorkOrderPerformViewModel>(Opening<WorkOrderPerformViewModel>(QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", workOrder.wom_u_row_id)));
            // WillAppear starts the load without awaiting it; Inspections stays null until the
            // load ends.
            perform.WillAppear();
            await Until(() => perform.Inspections != null);
            var summary = Assert.Single(perform.Inspections);
            Assert.Equal(new object[] { "Boiler check", 3 }, new object[] { summary.inm_c_description, summary.nQuestionCount });
            // Beginning the inspection queues one InspectionHistoryDetail insert per question,
            // three here, passed as the third argument of AddToTransactionForInsert.
            Assert.Equal(3, RepositoryTests.Outbox.Calls.Count(c => c.Key == "AddToTransactionForInsert" && c.Value[2] is InspectionHistoryDetail));

            // opened again it is the same inspection, not a second one
            Assert.Equal(summary.ihm_u_row_id, Assert.Single(await IhmService.GetInspectionListForWorkOrder(workOrder.wom_u_row_id)).ihm.ihm_u_row_id);

            // the inspection screen starts at the first question of the first section
            WorkOrderSummaryViewModel.StartViewTimeStamp = DateTime.Now;
            // The command navigates; LastRequest then holds the request that is loaded as the
            // inspection screen. The static StartViewTimeStamp is set just before this.
            perform.ShowInspectionCommand.Execute(summary);
            var screen = Load<InspectionViewModel>(LastRequest);
            // An empty handler, so the screen has a subscriber when it raises RedrawHeader.
            screen.RedrawHeader += delegate { };
            screen.DidAppear();
            // IsBusy is waited out as well, because CurrentInspection can be set before loading
            // ends.
            await Until(() => screen.CurrentInspection != null && !screen.IsBusy);
            var inspection = screen.CurrentInspection;
            Assert.Equal("Boiler check", screen.InspectionName);
            Assert.Equal("Guard fitted?", inspection.CurrentQuestion.QuestionText);
            // The answers follow their sort order, 1 then 2.
            Assert.Equal(new[] { "Yes", "No" }, inspection.AvailableAnswers.Select(a => a.Description));

            // a choice, a number and N/A; the summary counts follow
            inspection.ListAnswerSelectedCommand.Execute(inspection.AvailableAnswers[0]);
            // Selecting a list answer advances on its own and in the background, so the test waits
            // for the next question.
            await Until(() => inspection.CurrentQuestion.QuestionText == "Pressure (bar)");
            inspection.CurrentAnswerValue = "4.5";
            // A typed number does not advance by itself; NextQuestionAsync moves on.
            await inspection.NextQuestionAsync();
            Assert.Equal("Remarks", inspection.CurrentQuestion.QuestionText);
            // Remarks is section 2, sort order 1, hence "2 - 1".
            Assert.Equal("2 - 1", inspection.CurrentQuestionDisplay);
            // Guard and pressure are answered, so of 3 questions 2 are answered and 1 is not.
            Assert.Equal(new[] { 3, 2, 1 }, new[] { inspection.TotalQuestions, inspection.AnsweredQuestionCount, inspection.UnansweredQuestionCount });
            Assert.Equal("2 - 3", inspection.CurrentProgressDisplay);
            inspection.CurrentQuestionIsNA = true;
            // Marking the last question N/A answers it; the summary section appears once nothing
            // is left unanswered.
            await Until(() => screen.SummarySectionVisible);
            Assert.Equal(0, inspection.UnansweredQuestionCount);
            // With 3 of 3 answered the percentage is 100.
            Assert.Equal(100, inspection.PercentComplete);

            // finish: the inspection is complete, queued for upload and logged on the work order
            screen.FinishCommand.Execute();
            // Finish runs without being awaited; the queued AddForUpdate of the master marks the
            // point where it has finished.
            await Until(() => RepositoryTests.Outbox.Calls.Any(c => c.Key == "AddForUpdate" && c.Value[1] is InspectionHistoryMaster));
            // The completed status "C" is checked both in the queued copy and in the repository.
            Assert.Equal("C", ((InspectionHistoryMaster)RepositoryTests.Outbox.Call("AddForUpdate")[1]).ihm_c_inspection_status);
            Assert.Equal("C", (await Repo.Inspections.GetInspectionHistoryMasterAsync(summary.ihm_u_row_id)).ihm_c_inspection_status);
            // Completion logs three activities, compared after sorting by type.
            Assert.Equal(new[] { "IC", "IS", "IT" }, (await Repo.Work.GetActivitiesForWOAsync(workOrder.wom_u_row_id)).Select(a => a.woa_c_activity_type).OrderBy(t => t));
            // Once complete, the work order has no detail rows with an inspection count left.
            Assert.Empty(await Repo.Work.GetWorkOrderDetailWithInspectionCount(workOrder.wom_u_row_id));

            // the answers are stored: loaded again, all are answered as they were given
            var stored = await Inspection.LoadIHMAsync(summary.ihm_u_row_id);
            var questions = stored.Sections.SelectMany(s => s.Questions).ToList();
            Assert.Equal(3, stored.AnsweredQuestionCount);
            Assert.True(questions[0].Answers.Single(a => a.Description == "Yes").Selected);
            // The N/A answer reads back as the text "N/A".
            Assert.Equal(new[] { "Yes", "4.5", "N/A" }, questions.Select(q => q.AnswerText));
            Assert.True(questions[2].IsNAed);
            // No data error was recorded anywhere along the flow.
            Assert.DoesNotContain(_dataErrors.Calls, c => c.Key == "AddDataErrorAsync");
        }

        [Fact]
        public async Task AnAnswerThatNeedsNotesCountsOnlyWithItsNotes()
        {
            // Here "No" on the guard question needs notes.
            var workOrder = await WorkOrderWithInspection(noNeedsNotes: true);
            // The inspection is taken straight from the service, without any screen.
            var inspection = Assert.Single(await IhmService.GetInspectionListForWorkOrder(workOrder.wom_u_row_id));
            var guard = inspection.CurrentQuestion;

            // "No" needs notes: they are asked for; none given leaves the question unanswered where it is
            inspection.ListAnswerSelected(inspection.AvailableAnswers[1]);
            // No reply to GetNotesAsync is scripted yet, so the prompt gives no notes.
            await Until(() => _popups.Calls.Any(c => c.Key == "GetNotesAsync"));
            // An extra wait, giving a wrong advance time to show up before the checks.
            await Task.Delay(50);
            Assert.Same(guard, inspection.CurrentQuestion);
            Assert.Equal(Question.AnswerStatusTypes.AnsweredMissingRequiredNotes, guard.AnswerStatus);
            // An answer missing its required notes still counts as unanswered, so all 3 remain.
            Assert.Equal(3, inspection.UnansweredQuestionCount);

            // with the notes it is answered and the next question comes
            _popups.Answers["GetNotesAsync"] = (m, a) => "Guard cracked";
            await inspection.NextQuestionAsync();
            await Until(() => inspection.CurrentQuestion != guard);
            Assert.True(guard.IsAnswered);
            Assert.Equal("Guard cracked", guard.Notes);
            // With the guard answered, 2 questions remain.
            Assert.Equal(2, inspection.UnansweredQuestionCount);
        }

        [Fact]
        public async Task WorkDetailsCountTheAnswersOfTheWorkOrderInspection()
        {
            var workOrder = await WorkOrderWithInspection();
            var inspection = Assert.Single(await IhmService.GetInspectionListForWorkOrder(workOrder.wom_u_row_id));
            // The guard is answered through the service alone, before any screen opens.
            inspection.ListAnswerSelected(inspection.AvailableAnswers[0]);
            await Until(() => inspection.CurrentQuestion.QuestionText == "Pressure (bar)");

            var perform = Load<WorkOrderPerformViewModel>(Opening<WorkOrderPerformViewModel>(QuaralinViewModel.GuidLaunchArg.Create("WOM_U_ROW_ID", workOrder.wom_u_row_id)));
            perform.WillAppear();
            await Until(() => perform.Inspections != null);
            // 1 of 3 answered is 33.3%, shown as "1/3 - (33%)".
            Assert.Equal("1/3 - (33%)", Assert.Single(perform.Inspections).QuestionsAnsweredStatus);
        }

        [Fact]
        public async Task TheWorkListFilterIsSavedAndLoadedBackUntilCleared()
        {
            // no filter saved yet: open work requests of the site
            var filter = Load<WorkListFilterViewModel>();
            // The defaults arrive in the background, so the test waits for a status.
            await Until(() => filter.SelectedStatus != null);
            Assert.Equal(new[] { "Open", "WR", "All", "All" }, new[] { filter.SelectedStatus.StrValue, filter.SelectedWorkType.StrValue, filter.SelectedPriorty.StrValue, filter.SelectedDueDate.StrValue });
            Assert.False(filter.MyRequestsOnly);

            // my requests, high priority, past due: saved for the lists when searching
            filter.MyRequestsOnly = true;
            filter.SelectedPriorty = filter.PriorityOptions.Single(o => o.StrValue == WorkListFilterViewModel.PRIORITY_HIGH);
            filter.SelectedDueDate = filter.DueDateOptions.Single(o => o.StrValue == "LATE");
            // Searching saves the filter; the dispatcher's ChangePresentation call marks the point
            // where the search is done.
            filter.SearchNowCommand.Execute();
            await Until(() => _dispatcher.Calls.Any(c => c.Key == "ChangePresentation"));
            // The saved filter is read back from IStorage under the screen's key.
            var saved = await Mvx.Resolve<IStorage>().DeserializeAsync<WorkOrderFilter>(WorkListFilterViewModel.WORK_ORDER_FILTER);
            // PRIORITY_HIGH is stored as "High". Status, work type and mode keep their defaults,
            // and the fixture's site is saved with them.
            Assert.Equal(new object[] { true, "High", "LATE", "Open", "WR", "WR", _database.Site },
                new object[] { saved.MyRequests, saved.Priority, saved.DueDate, saved.Status, saved.WorkType, saved.Mode, saved.sim_u_row_id });

            // the filter screen opened again shows it; Clear goes back to the open work requests
            var again = Load<WorkListFilterViewModel>();
            // A second load of the screen reads the saved filter back in the background.
            await Until(() => again.MyRequestsOnly);
            Assert.Equal("High", again.SelectedPriorty.StrValue);
            // Clear resets the selections at once, as the checks right after show.
            again.ClearFilterCommand.Execute();
            Assert.Equal(new[] { "Open", "All", "All" }, new[] { again.SelectedStatus.StrValue, again.SelectedPriorty.StrValue, again.SelectedDueDate.StrValue });
            Assert.False(again.MyRequestsOnly);
        }

        #endregion
    }
}
