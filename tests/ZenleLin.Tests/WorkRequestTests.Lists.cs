/*
 * Two tests drive Work Request view models through their commands and check what they leave behind
 * in storage, the upload outbox and the audit trail. The first wires the key-value storage answers
 * to a local dictionary and inserts an asset. It opens the new request from that asset, saves once
 * with required fields empty and once filled in, and checks the queued record, the remembered
 * e-mail, the list refresh flag and the audit entries. The second refreshes the server work list
 * and reads the filter it saved under WORK_ORDER_FILTER to check the filter count on the button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvteDex.WorkRequest.Resources;
using EvteDex.WorkRequest.ViewModels.Work;
using MvvmCross.Platform;
using Xunit;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.ViewModels;
using ZenleLin.Models;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Work;
using Fake = ZenleLin.Tests.CoreTests.Fake;

namespace ZenleLin.Tests
{
    /// <summary>
    /// The Work Request jobs whose screens use the sync part (006): the new work request and the server work list.
    /// </summary>
    public partial class WorkRequestTests
    {
        #region Tests

        [Fact]
        public async Task ANewWorkRequestIsCheckedAndQueuedForUploadWithItsRequester()
        {
            // The double cast through object lets the resolved IStorage be used as a Fake so its
            // Answers can be set.
            var storage = (Fake)(object)Mvx.Resolve<IStorage>();
            var kvp = new Dictionary<string, string>();
            // GetKVPAsync returns the stored value or, when the key is absent, its second argument
            // as the default; StoreKVPAsync writes into kvp, which is how the remembered e-mail is
            // read back further down.
            storage.Answers["GetKVPAsync"] = (m, a) => kvp.ContainsKey((string)a[0]) ? kvp[(string)a[0]] : a[1];
            storage.Answers["StoreKVPAsync"] = (m, a) => kvp[(string)a[0]] = (string)a[1];
            // The asset's location id is what the new request should inherit, as the assertion
            // below checks.
            var boiler = new AssetMaster { asm_u_row_id = Guid.NewGuid(), asm_c_description = "Boiler 2", asm_u_lom_u_row_id = Guid.NewGuid(), asm_u_sim_u_row_id = _database.Site };
            await RepositoryTests.Insert(boiler);

            // opened from an asset: the request is for the asset and its location
            var request = Load<NewScheduledWorkViewModel>(Opening<NewScheduledWorkViewModel>(
                QuaralinViewModel.StrLaunchArg.Create(NewScheduledWorkViewModel.STR_NEW_WORK_TYPE, NewScheduledWorkViewModel.STR_NEW_WORK_SCHED),
                QuaralinViewModel.GuidLaunchArg.Create(NewScheduledWorkViewModel.ASM_U_ROW_ID, boiler.asm_u_row_id)));
            // Loading from the launch arguments is asynchronous, so the work order fields are only
            // checked once the asset description has arrived.
            await Until(() => request.AssetDescription != null);
            Assert.Equal(new object[] { "WR", boiler.asm_u_lom_u_row_id, "Normal" }, new object[] { request.NewWorkOrder.wom_c_work_type, request.NewWorkOrder.wom_u_lom_u_row_id, request.NewWorkOrder.wom_c_priority });

            // no description, requester name, e-mail or phone: the checks say so and nothing is queued
            request.SaveCommand.Execute();
            // The list is the first argument of the recorded ShowValidationErrors call, and
            // Assert.Equal also checks the order of the four messages.
            var errors = (List<ValidationError>)_popups.Call("ShowValidationErrors")[0];
            Assert.Equal(new[] { LanguageResources.ValidationDescriptionRequired, LanguageResources.ValidationNameIsRequired, LanguageResources.ValidationEmailIsRequired, LanguageResources.ValidationPhoneIsRequired },
                errors.Select(e => e.ErrorMessage));
            // A failed check must neither queue an insert nor write an audit entry.
            Assert.DoesNotContain(RepositoryTests.Outbox.Calls, c => c.Key == "AddForInsert");
            Assert.Empty(await Repo.System.GetAuditTrailAsync());

            // filled in: queued for upload, the requester remembered, the lists told to refresh
            request.NewWorkOrder.wom_c_description = "Boiler leaking";
            request.NewWorkOrder.wom_c_requester_name = "John Smith";
            request.NewWorkOrder.wom_c_requester_email = "jsmith@example.com";
            request.NewWorkOrder.wom_c_requester_phone = "555-0100";
            request.SelectedPriority = request.WorkOrderPriorities.Single(p => p.StrValue == "High");
            // A filter is stored without refreshList set, so the later read proves that the save
            // set it.
            await Mvx.Resolve<IStorage>().SerializeAsync(WorkListFilterViewModel.WORK_ORDER_FILTER, new WorkOrderFilter { Status = "Open" });
            request.SaveCommand.Execute();
            // The ChangePresentation call on the dispatcher marks the end of the save; the outbox
            // and audit trail are only read after it.
            await Until(() => _dispatcher.Calls.Any(c => c.Key == "ChangePresentation"));
            // The record is the second argument of the AddForInsert call.
            var queued = (WorkOrderMaster)RepositoryTests.Outbox.Call("AddForInsert")[1];
            Assert.Equal(new object[] { request.NewWorkOrder.wom_u_row_id, "Boiler leaking", boiler.asm_u_row_id, "High", _database.Site, "Not Reviewed" },
                new object[] { queued.wom_u_row_id, queued.wom_c_description, queued.wom_u_asm_u_row_id, queued.wom_c_priority, queued.wom_u_sim_u_row_id, queued.wom_c_wo_status });
            Assert.Equal("jsmith@example.com", kvp["DEFAULT_WORK_EMAIL"]);
            Assert.True((await Mvx.Resolve<IStorage>().DeserializeAsync<WorkOrderFilter>(WorkListFilterViewModel.WORK_ORDER_FILTER)).refreshList);
            // Assert.Single checks that exactly one audit entry exists and returns it for the
            // checks that follow.
            var trail = Assert.Single(await Repo.System.GetAuditTrailAsync());
            Assert.Equal(new[] { "WorkOrder", "Boiler leaking", "Completed" }, new[] { trail.aud_c_type, trail.aud_c_description, trail.aud_c_type_state });
            Assert.Equal(new[] { "New Work Request.", "Submitted New Work order to Server.", "End Session Completed" },
                (await Repo.System.GetAuditTrailDetailAsync(trail.aud_i_row_id)).Select(d => d.atd_c_notes));
        }

        [Fact]
        public async Task TheServerWorkListCountsTheFiltersSavedForIt()
        {
            Fake networking;
            // The networking service is registered before the list view model is loaded, so it
            // resolves this instance.
            Mvx.RegisterSingleton<INetworking>(Fake.Of<INetworking>(out networking));
            var storage = Mvx.Resolve<IStorage>();

            // none saved: the open work requests of the site, one filter
            var list = Load<ServerWorkListViewModel>();
            // With nothing saved, RefreshList saves a default filter: open work requests of the
            // current site.
            await list.RefreshList();
            // A count of one gives the singular "Filter".
            Assert.Equal("Filter (1)", list.FilterButtonText);
            var saved = await storage.DeserializeAsync<WorkOrderFilter>(WorkListFilterViewModel.WORK_ORDER_FILTER);
            Assert.Equal(new object[] { "Open", "WR", _database.Site }, new object[] { saved.Status, saved.WorkType, saved.sim_u_row_id });

            // my requests, past due, any status: three filters
            saved.MyRequests = true;
            saved.DueDate = "LATE";
            saved.Status = "All";
            saved.Priority = "High";
            await storage.SerializeAsync(WorkListFilterViewModel.WORK_ORDER_FILTER, saved);
            await list.RefreshList();
            Assert.Equal("Filters (3)", list.FilterButtonText);
        }

        #endregion
    }
}
