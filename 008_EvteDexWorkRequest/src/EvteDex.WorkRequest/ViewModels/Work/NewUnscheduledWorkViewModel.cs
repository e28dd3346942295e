/*
 * Builds and saves a work order for unscheduled work on the handheld. Start fills NewWorkOrder
 * from navigation parameters: the current user, a "Reviewed" status, an optional asset and its
 * location, an optional inspection, an optional round and a description built from the inspection
 * and asset names. SaveWorkOrder validates, then opens an audit trail session around the insert.
 * It next adds an inspection detail row and round history when those ids were given, and records a
 * "CR" activity. Start must run first, because the save reads _inm_u_row_id and _startWork, which
 * only Start sets.
 */
using System;
using System.Linq;
using ZenleLin.Core.ViewModels;
using EvteDex.WorkRequest.Resources;
using ZenleLin.Core.Database;
using ZenleLin.Core.Models;
using ZenleLin;
using ZenleLin.Core;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Work;
using ZenleLin.Models;
using ZenleLin.Models.Rounds;

namespace EvteDex.WorkRequest.ViewModels.Work
{
    public class NewUnscheduledWorkViewModel : NewWorkOrderBaseViewModel
    {
        /// <summary>
        /// Null until Start reads START_WORK; SaveWorkOrder passes its Value as the start time of
        /// the "CR" activity.
        /// </summary>
        protected DateTime? _startWork = null;

        public NewUnscheduledWorkViewModel()
        {
        }

        public override async void Start()
        {
            base.Start();

            // New work order for unscheduled work. Give it a state
            NewWorkOrder.wom_u_usm_u_row_id = AppCtx.User.usm_u_row_id;
            NewWorkOrder.wom_c_wo_status = "Reviewed";       

            // If an asset guid was passed in, set it in the wo
            Guid? asset = GetGuidNavParam("ASM_U_ROW_ID");
            if (asset != null)
            {
                // The asset id is kept even when the lookup returns null, in which case
                // AssetDescription and the location stay unset.
                NewWorkOrder.wom_u_asm_u_row_id = asset;
                var asset_master = await Repo.Asset.GetAssetAsync(asset.Value);
                if (asset_master != null)
                {
                    AssetDescription = asset_master.asm_c_description;

                    // The work order takes the asset's location id, so a chosen asset also fixes
                    // the location.
                    NewWorkOrder.wom_u_lom_u_row_id = asset_master.asm_u_lom_u_row_id;
                }
            }

            // If an inspection guid was passed, set it in the wo
            _inm_u_row_id = GetGuidNavParam("INM_U_ROW_ID");
            if (_inm_u_row_id != null)
            {
                string desc = await Repo.Inspections.GetInspectionDescription(_inm_u_row_id.Value);
                if (desc != null)
                {
                    InspectionName = desc;
                }
            }

            // For example, inspection "Pump check" and asset "Pump 3" give "Pump check - Pump 3".
            // If both are empty, the description is left as it was before this step.
            if (!String.IsNullOrEmpty(InspectionName) && !String.IsNullOrEmpty(AssetDescription))
            {
                NewWorkOrder.wom_c_description = String.Format("{0} - {1}", InspectionName, AssetDescription);
            }
            else if (!String.IsNullOrEmpty(InspectionName))
            {
                NewWorkOrder.wom_c_description = InspectionName;
            }
            else if (!String.IsNullOrEmpty(AssetDescription))
            {
                NewWorkOrder.wom_c_description = AssetDescription;
            }

            // A null default leaves _startWork null when the parameter is absent.
            _startWork = GetDateTimeNavParam("START_WORK", null);

            NewWorkOrder.wom_u_rom_u_row_id = GetGuidNavParam("ROM_U_ROW_ID");
            if (NewWorkOrder.wom_u_rom_u_row_id != null) {
                RoundMaster rom = await Repo.Rounds.GetRoundMasterAsync(NewWorkOrder.wom_u_rom_u_row_id.Value);
                if (rom != null) {
                    RoundName = rom.rom_c_description;
                }
            }

            // The fields were set on the object directly, so the whole NewWorkOrder is announced
            // once at the end.
            RaisePropertyChanged(() => NewWorkOrder);
        }

        protected override async void SaveWorkOrder()
        {
            // Any validation error shows a popup and stops the save, so nothing is written.
            var errors = Validate();
            if (errors.Any())
            {
                Popups.ShowValidationErrors(errors);
            }
            else
            {
                // The audit session opens before the insert and is finished after it, so both
                // notes belong to this work order's session.
                await Repo.AuditTrail.BeginAsync(ZenleLin.Repository.Modules.AuditTrailService.EntityTypes.WorkOrder, NewWorkOrder.wom_u_row_id, NewWorkOrder.wom_c_description, "New Unscheduled Work.");
                await Repo.AuditTrail.AddNote(NewWorkOrder.wom_u_row_id, "Saved to Local Database and Submitted to the Server.");
                // The start date is stamped at save time, not when the screen opened.
                NewWorkOrder.wom_d_start_date = DateTime.Now.ToDBFormat();
                await Repo.Work.InsertWorkOrder(NewWorkOrder);

                await Repo.AuditTrail.AddNote(NewWorkOrder.wom_u_row_id, "Started Timer and Loaded Work Order.");
                await Repo.AuditTrail.FinishSessionAsync(NewWorkOrder.wom_u_row_id, false);

                // A detail row is only created when an inspection id came in. Sort order 1 makes
                // it the first detail.
                if (_inm_u_row_id != null)
                {
                    WorkOrderDetail wod = new WorkOrderDetail();
                    wod.wod_u_row_id = Guid.NewGuid();
                    wod.wod_i_sort_order = 1;
                    wod.wod_u_inm_u_row_id = _inm_u_row_id.Value;
                    wod.wod_u_wom_u_row_id = NewWorkOrder.wom_u_row_id;
                    wod.wod_d_create_date = DateTime.Now.ToDBFormat();
                    wod.wod_d_last_mod_date = DateTime.Now.ToDBFormat();
                    wod.wod_c_status = "A"; //show it so you can go start the inspection right away from WO
                    wod.wod_c_create_user = AppContext.Current.User.UserName;
                    wod.wod_c_last_mod_user = AppContext.Current.User.UserName;
                    await Repo.Work.InsertWorkOrderDetail(wod);
                }

                if (NewWorkOrder.wom_u_rom_u_row_id != null)
                {
                    // Links the round to the new work order through a round history record.
                    await Repo.Rounds.CreateRoundHistoryMaster(NewWorkOrder.wom_u_rom_u_row_id.Value, NewWorkOrder.wom_u_row_id);                
                }

                await Repo.Work.AddWOAAsync(NewWorkOrder.wom_u_row_id, "CR", "Create Work Order on Handheld.", _startWork.Value, DateTime.Now);

                // The flag is set before ShowViewModel so it is in place when the summary screen
                // opens.
                DropThisFromBackStack = true;
                ShowViewModel<WorkOrderSummaryViewModel>(new ILaunchArg[]
                {
                    GuidLaunchArg.Create("WOM_U_ROW_ID", NewWorkOrder.wom_u_row_id),
                    BoolLaunchArg.Create("CREATE_NEW", true)
                });
            }
        }
    }
}
