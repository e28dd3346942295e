/*
 * Creates a round history master with one detail for each point of its round, stores them locally,
 * then queues each one for upload through the outbox. All details are built before anything is
 * saved, and the master is inserted and queued before its details.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ZenleLin.Core.Database;
using ZenleLin.Models.Rounds;

namespace ZenleLin.Repository.Modules
{
    public partial class RoundsService
    {
        #region RoundHistoryMaster methods

        /// <summary>
        /// Saves a new round history with one unscanned detail for each point of its round, and queues them for upload.
        /// </summary>
        public async Task SaveNewRoundHistoryMasterAsync(RoundHistoryMaster rhm, string sUserName)
        {
            // Each detail copies the round point's asset, item and sort order, and takes the
            // master's create date as both its create and last-modified date. A round of 5 points
            // yields 5 details with identical timestamps.
            var details = (await GetRoundDetailsAsync(rhm.rhm_u_rom_u_row_id)).Select(rod => new RoundHistoryDetail
            {
                rhd_u_row_id = Guid.NewGuid(),
                rhd_u_rhm_u_row_id = rhm.rhm_u_row_id,
                rhd_u_rod_u_row_id = rod.rod_u_row_id,
                rhd_u_asm_u_row_id = rod.rod_u_asm_u_row_id,
                rhd_u_inm_u_row_id = rod.rod_u_inm_u_row_id,
                rhd_i_sort_order = rod.rod_i_sort_order,
                rhd_c_create_user = sUserName,
                rhd_d_create_date = rhm.rhm_d_create_date,
                rhd_c_last_mod_user = sUserName,
                rhd_d_last_mod_date = rhm.rhm_d_create_date
            }).ToList();

            // The local inserts come first, so if either throws, nothing has been queued yet.
            await Db.Connection.InsertAsync(rhm);
            await InsertRoundHistoryDetailsAsync(details);

            // One outbox item is added per row, the master first and then each detail in round
            // order.
            await Repo.Outbox.AddForInsert(0, rhm);
            foreach (var rhd in details)
            {
                await Repo.Outbox.AddForInsert(0, rhd);
            }
        }

        #endregion RoundHistoryMaster methods
    }
}
