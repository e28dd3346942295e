/*
 * Builds the inspection list of one work order. It reads the order's wom_u_asm_u_row_id and then
 * walks the order's details one at a time. A detail with an ihm_u_row_id has that inspection
 * loaded. A detail with only an inm_u_row_id gets a new work-order inspection from
 * Inspection.Create. A detail with neither is skipped, and the list keeps the order in which the
 * details arrive.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenleLin;
using ZenleLin.Models.Inspections;

namespace EvteDex.WorkRequest.Models.Inspections
{
    /// <summary>
    /// The inspections of a work order: one for each of its inspection details, opened where it was begun, else begun.
    /// </summary>
    public static class IhmService
    {
        #region Methods

        public static async Task<List<Inspection>> GetInspectionListForWorkOrder(Guid wom_u_row_id)
        {
            var inspections = new List<Inspection>();
            var asm_u_row_id = (await Repo.Work.GetWorkOrderMaster(wom_u_row_id)).wom_u_asm_u_row_id;
            foreach (var wod in await Repo.Work.GetWorkOrderDetailWithInspectionCount(wom_u_row_id))
            {
                if (!string.IsNullOrEmpty(wod.ihm_u_row_id))
                {
                    // Guid.Parse throws FormatException when the stored id is not a GUID string,
                    // and the whole list then fails.
                    inspections.Add(await Inspection.LoadIHMAsync(Guid.Parse(wod.ihm_u_row_id)));
                }
                else if (!string.IsNullOrEmpty(wod.inm_u_row_id))
                {
                    inspections.Add(await Inspection.Create(InspectionHistoryMaster.InspectionTypes.WorkOrder,
                        Guid.Parse(wod.inm_u_row_id), Guid.Parse(wod.wod_u_row_id), asm_u_row_id));
                }
            }
            return inspections;
        }

        #endregion
    }
}
