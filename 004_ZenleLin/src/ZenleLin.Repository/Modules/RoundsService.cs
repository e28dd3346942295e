/*
 * Reads and writes round data in the local SQLite database through Db.Connection. It covers round
 * masters and their detail points, and round history masters (one run of a round, optionally tied
 * to a work order) with their history details. Reads return either plain entity rows or joined
 * display and summary projections whose counts are computed by SQL subqueries. The single-row
 * insert, update and delete methods write to the database first and then queue a matching entry
 * through Repo.Outbox. CreateOrGetRHM links the pieces: it looks up a history master by work
 * order, loads it if one exists, and otherwise builds and saves a new one through the
 * CreateRoundHistoryMaster overloads, which fill user and device from AppContext.Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Threading.Tasks;
using MvvmCross.Platform;
using SQLite;
using ZenleLin.Core.Database;
using Newtonsoft.Json;
using ZenleLin.Repository;
using ZenleLin.Core.Models;
using ZenleLin.Models.Rounds;
using ZenleLin.Models;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Rounds.ReadOnlyViews;
using ZenleLin.Repository;
using ZenleLin.Core;

namespace ZenleLin.Repository.Modules
{
    public partial class RoundsService
    {
        #region RoundHistoryMaster methods

        /// <summary>
        /// Matches the work order id with collate nocase, so the stored GUID text is found whatever
        /// its letter case. If several history masters share the work order, only the first row
        /// SQLite returns is used. Guid.Parse throws if the stored text is not a valid GUID.
        /// </summary>
        public async Task<Guid?> GetRhmGuid(Guid wom_u_row_id)
        {
            var strGuid = await Db.Connection.ExecuteScalarAsync<string>("SELECT rhm_u_row_id FROM RoundHistoryMaster where rhm_u_wom_u_row_id = ? collate nocase",
                                                            wom_u_row_id.ToDBFormat());
            // No matching row yields a null or empty string, which is reported as null rather than
            // an exception.
            if (string.IsNullOrEmpty(strGuid))
                return null;

            return Guid.Parse(strGuid);
        }

        /// <summary>
        /// Counts the work orders of a round that are not at handheld status 'C'. The ifnull is
        /// needed because NULL &lt;&gt; 'C' is not true in SQL, so without it work orders with no
        /// status would drop out of the count.
        /// </summary>
        public async Task<int> GetRoundsOnWorkOrderCount(Guid rom_u_row_id)
        {
            return await Db.Connection.ExecuteScalarAsync<int>(@"SELECT 
                    COUNT(*)
                    FROM workordermaster 
                   WHERE wom_u_rom_u_row_id = ? AND ifnull(wom_c_hh_wo_status,'') <> 'C'", rom_u_row_id);
        }

        /// <summary>
        /// Returns the stored nPointCount column of the round rather than counting its RoundDetail
        /// rows.
        /// </summary>
        public async Task<int> GetAssetCountFromRound(Guid rom_u_row_id)
        {
            return await Db.Connection.ExecuteScalarAsync<int>(@"SELECT 
                    nPointCount
                    FROM roundmaster
                   	WHERE rom_u_row_id = ?", rom_u_row_id);
        }

        /// <summary>
        /// Lists the history details of one history master in rhd_i_sort_order. Every join is a
        /// LEFT JOIN, so a detail with no asset, inspection or inspection history still appears,
        /// with those columns null. rhd_u_index and rhd_u_count always come back as 0 from this
        /// query.
        /// </summary>
        public async Task<List<RoundHistoryDetailsDisplay>> GetRoundHistoryDetailsForDisplayAsync(Guid rhm_u_row_id)
        {
            return await Db.Connection.QueryAsync<RoundHistoryDetailsDisplay>(@"
						SELECT  rhd_u_row_id,
								rhd_u_rhm_u_row_id,
								rhd_u_rod_u_row_id,
								rhd_c_scan_status,
								rhd_u_inm_u_row_id,
								rhd_d_scan_datetime,
								rhd_u_asm_u_row_id,
								rhd_i_sort_order,
								rhd_c_offround,
								rhd_u_ihm_u_row_id,
								rhd_c_notes,      
                                inm_c_description,                          
								asm.asm_u_row_id,
								asm.asm_c_description,
								asm.asm_c_asset_id,
								asm.cPointID,
								asm.ast_c_description,
								asm.ptm_c_description,
								asm.lom_c_description, 
								asm.cEquipmentSpecifications,
                                ihm.ihm_c_inspection_status,
                                rhm.rhm_u_rom_u_row_id,
                                0 as rhd_u_index,
                                0 as rhd_u_count
						FROM RoundHistoryDetail r  
							LEFT JOIN AssetMaster asm ON asm.asm_u_row_id = rhd_u_asm_u_row_id
                            LEFT JOIN InspectionHistoryMaster ihm on ihm_u_row_id = rhd_u_ihm_u_row_id
                            LEFT JOIN InspectionMaster inm on inm_u_row_id = rhd_u_inm_u_row_id
                            LEFT JOIN RoundHistoryMaster rhm on rhm_u_row_id = rhd_u_rhm_u_row_id
						WHERE  rhd_u_rhm_u_row_id = ?
	                    ORDER BY rhd_i_sort_order", rhm_u_row_id);

        }

        public async Task<RoundHistoryMaster> CreateOrGetRHM(Guid wom_u_row_id, Guid rom_u_row_id)
        {
            //part 1 - do we have a RHM for this WO?
            var rhm_u_guid = await Repo.Rounds.GetRhmGuid(wom_u_row_id);
            // When the work order already has a history master, that row is returned as stored.
            // rom_u_row_id plays no part in this branch, so the returned master may reference a
            // different round than the one passed in.
            if (rhm_u_guid != null)
            {
                return await Repo.Rounds.GetRoundHistoryMasterAsync(rhm_u_guid.Value);
            }
            else //part 2 - research and make one 
            {
                // The arguments are passed in the order (round, work order) that the overload
                // expects, which is the reverse of this method's parameters.
                var rhm = await Repo.Rounds.CreateRoundHistoryMaster(rom_u_row_id, wom_u_row_id);

                return rhm;
            }
        }

        public async Task<RoundHistoryDetail> GetRoundHistoryDetailAsync(Guid rhd_u_row_id)
        {
            var l = await Db.Connection.QueryAsync<RoundHistoryDetail>(@"select * from RoundHistoryDetail where rhd_u_row_id = ?", rhd_u_row_id);
            // FirstOrDefault gives null when no row has this id, and callers must allow for that.
            var rhd = l.FirstOrDefault();
            return rhd;
        }

        public async Task<RoundHistoryMaster> GetRoundHistoryMasterAsync(Guid rhm_u_row_id)
        {
            var l = await Db.Connection.QueryAsync<RoundHistoryMaster>(@"select * from RoundHistoryMaster where rhm_u_row_id = ?", rhm_u_row_id);
            var rhd = l.FirstOrDefault();
            return rhd;
        }

        public async Task<RoundHistoryMasterSummary> GetRoundHistoryMasterDisplaysAsync(Guid rhm_u_row_id)
        {
            // nPointsScanned counts only details that have a scan status and are not flagged
            // off-round. For example, 5 scanned details of which 1 is off-round give 4. The result
            // is null if the master does not exist.
            var l = await Db.Connection.QueryAsync<RoundHistoryMasterSummary>(@"
						SELECT
								rhm_u_row_id,
								rhm_d_create_date,
								rhm_c_create_user,
								rhm_d_last_mod_date,
								rhm_c_last_mod_user,
								rhm_u_rom_u_row_id,
								rhm_u_usm_u_row_id,
								rhm_i_activity_seconds_calculated,
								rhm_u_wom_u_row_id,
								rm.rom_c_description,
								rm.rom_c_round_id,
								rm.rom_c_perform_type,
								rm.rom_i_perform_value,
								rm.rom_i_est_time_hours,
								rm.rom_i_est_time_minutes,
								rm.rom_u_row_id,
								rm.rom_u_sim_u_row_id,
								rm.nPointCount, 
								(SELECT count(*) FROM RoundHistoryDetail rhd
								WHERE (RoundHistoryMaster.rhm_u_row_id = rhd.rhd_u_rhm_u_row_id AND rhd.rhd_c_scan_status IS NOT NULL AND rhd.rhd_c_offround IS NULL)) AS nPointsScanned
								FROM RoundHistoryMaster 
								LEFT JOIN RoundMaster rm  
							   	ON rm.rom_u_row_id = rhm_u_rom_u_row_id
								where rhm_u_row_id = ?
								ORDER BY rhm_d_last_mod_date DESC ", rhm_u_row_id.ToDBFormat());

            return l.FirstOrDefault();
        }

        public async Task<List<RoundHistoryMasterSummary>> GetRoundHistoryMasterPending()
        {
            // A master is pending when its round status is not 'C' (a null status counts as not
            // complete) and its work order exists with a status other than 'X'. A master with a
            // null work order id is excluded, because NULL IN (...) is never true.
            // nCompleteInspections counts inspections at status 'C' reached through this master's
            // details. nTotalInspections counts the round's detail points that carry an inspection
            // id. Results are listed newest-modified first.
            var l = await Db.Connection.QueryAsync<RoundHistoryMasterSummary>(@"
						SELECT
								rhm_u_row_id,
								rhm_d_create_date,
								rhm_c_create_user,
								rhm_d_last_mod_date,
								rhm_c_last_mod_user,
								rhm_u_rom_u_row_id,
								rhm_u_usm_u_row_id,
								rhm_i_activity_seconds_calculated,
								rhm_u_wom_u_row_id,
								rm.rom_c_description,
								rm.rom_c_round_id,
								rm.rom_c_perform_type,
								rm.rom_i_perform_value,
								rm.rom_i_est_time_hours,
								rm.rom_i_est_time_minutes,
								rm.rom_u_row_id,
								rm.rom_u_sim_u_row_id,
								rm.nPointCount, 
								(SELECT count(*) FROM RoundHistoryDetail rhd
								WHERE (RoundHistoryMaster.rhm_u_row_id = rhd.rhd_u_rhm_u_row_id AND rhd.rhd_c_scan_status IS NOT NULL AND rhd.rhd_c_offround IS NULL)) AS nPointsScanned,
								(SELECT count(*) FROM InspectionHistoryMaster ihm join RoundHistoryDetail rhd on ihm.ihm_u_rhd_u_row_id = rhd.rhd_u_row_id
								WHERE (RoundHistoryMaster.rhm_u_row_id = rhd.rhd_u_rhm_u_row_id AND ihm.ihm_c_inspection_status = 'C')) AS nCompleteInspections,
								(SELECT count(*) FROM RoundDetail rod 
								WHERE (RoundHistoryMaster.rhm_u_rom_u_row_id = rod.rod_u_rom_u_row_id and not rod.rod_u_inm_u_row_id is null )) AS nTotalInspections
								FROM RoundHistoryMaster 
								LEFT JOIN RoundMaster rm  
							   	ON rm.rom_u_row_id = rhm_u_rom_u_row_id
								where ifnull(rhm_c_round_status, '') <> 'C' and rhm_u_wom_u_row_id in (select wom_u_row_id from WorkOrderMaster where wom_c_status <> 'X')
								ORDER BY rhm_d_last_mod_date DESC");

            return l;
        }


        /// <summary>
        /// Returns a list of all round detail data for a given round master guid.
        /// </summary>
        /// <param name="rom_u_row_id"></param>
        /// <returns></returns>
        public async Task<List<RoundDetail>> GetRoundDetailsAsync(Guid rom_u_row_id)
        {
            var l = await Db.Connection.QueryAsync<RoundDetail>(@"select * from RoundDetail where rod_u_rom_u_row_id = ? order by rod_i_sort_order", rom_u_row_id);
            return l;
        }

        public async Task<List<RoundDetailsSummary>> GetRoundDetailsForDisplayAsync(Guid rod_u_rom_u_row_id)
        {
            // The LEFT JOIN keeps a round point even when its asset row is missing, with the asset
            // columns returned as null.
            var l = await Db.Connection.QueryAsync<RoundDetailsSummary>(@"
						SELECT  
								rod_u_row_id,
								ad.asm_c_description,
								ad.asm_c_asset_id,
								ad.lom_c_description
						FROM RoundDetail
							LEFT JOIN AssetMaster ad  
								   ON ad.asm_u_row_id = rod_u_asm_u_row_id
						WHERE  rod_u_rom_u_row_id = ?
	                    ORDER BY rod_i_sort_order", rod_u_rom_u_row_id.ToDBFormat());
            return l;
        }

        public async Task<RoundMaster> GetRoundMasterAsync(Guid rom_u_row_id)
        {
            var k = rom_u_row_id.ToDBFormat();
            var l = await Db.Connection.QueryAsync<RoundMaster>(@"
					select *
					from RoundMaster rm 
					where rm.rom_u_row_id = ? ", k);
            return l.FirstOrDefault();
        }

        public async Task<List<RoundMaster>> GetRoundMastersAsync(Guid sim_u_row_id, string filter = "")
        {
            // An empty or null filter lists every round of the site that has at least one point,
            // ordered by description.
            if (string.IsNullOrEmpty(filter))
            {
                var l = await Db.Connection.QueryAsync<RoundMaster>(@"
					select *
					from RoundMaster rm 
					where rm.rom_u_sim_u_row_id = ? AND rm.nPointCount > 0 order by rm.rom_c_description", sim_u_row_id);

                return l;
            }
            else
            {
                // The filter is wrapped as %filter%, so it matches anywhere in the description.
                // SQLite LIKE ignores ASCII case, so "pump" matches "Main Pump Room". Any % or _
                // typed in the filter act as wildcards.
                var l = await Db.Connection.QueryAsync<RoundMaster>(@"
					select *
					from RoundMaster rm 
					where rm.rom_u_sim_u_row_id = ? collate nocase
                      and rm.rom_c_description like ?
                      and rm.nPointCount > 0 
                    order by rm.rom_c_description", sim_u_row_id, $"%{filter}%");

                return l;
            }
        }

        public async Task<int> GetUnscannedRoundCount(Guid rhd_u_rhm_u_row_id)
        {
            // Counts the details of one history master that have no scan status yet, that is,
            // points still to be scanned.
            var nCount = await Db.Connection.ExecuteScalarAsync<int>(@"SELECT 
                    COUNT(*)
                    FROM RoundHistoryDetail
                    WHERE rhd_u_rhm_u_row_id = ? collate nocase
                    AND rhd_c_scan_status IS  NULL", rhd_u_rhm_u_row_id);

            return nCount;
        }

        public async Task<string> GetRhd_u_ihm_u_row_id(string rhd_u_row_id)
        {
            // Returns null when no detail has this id or the detail has no inspection attached.
            string ihm_u_row_id = await Db.Connection.ExecuteScalarAsync<string>(
                "select rhd_u_ihm_u_row_id from RoundHistoryDetail where rhd_u_row_id = ?",
                rhd_u_row_id);

            return ihm_u_row_id;
        }
        public async Task<Guid?> GetExistingWOMForRound(Guid rom_u_row_id)
        {
            // Reads the id as a Guid, so Guid.Empty is taken to mean no work order exists for the
            // round. If several work orders match, the first row returned is used.
            var strGuid = await Db.Connection.ExecuteScalarAsync<Guid>("select wom_u_row_id from WorkOrderMaster where wom_u_rom_u_row_id = ? collate nocase",
                                                            rom_u_row_id);
            if (strGuid == Guid.Empty)
                return null;

            return strGuid;
        }

        public async Task<int> InsertRoundHistoryDetailsAsync(List<RoundHistoryDetail> aList, IDBAsyncConnection cn=null)
        {
            // Callers may pass their own connection so the bulk insert runs on it, and otherwise
            // the shared connection is used. Unlike the single-row insert, no outbox entries are
            // queued here.
            if (cn == null)
            {
                cn = Db.Connection;
            }

            // The returned value is the row count reported by InsertAllAsync.
            var nCount = await cn.InsertAllAsync(aList);

            return nCount;
        }

        public async Task InsertRoundHistoryDetailAsync(RoundHistoryDetail r)
        {
            // The row is written before the outbox entry, so a failed insert throws and queues
            // nothing.
            await Db.Connection.InsertAsync(r);

            //do outbox update
            await Repo.Outbox.AddForInsert<RoundHistoryDetail>(0, r);
        }

        public async Task UpdateRoundHistoryDetailAsync(RoundHistoryDetail r)
        {
            await Db.Connection.UpdateAsync(r);

            //do outbox update
            await Repo.Outbox.AddForUpdate<RoundHistoryDetail>(0, r);
        }

        public async Task UpdateRoundHistoryMaster(RoundHistoryMaster rhm)
        {
            // The passed object itself is stamped with the current local time before saving, so
            // the caller sees the new last-modified date.
            rhm.rhm_d_last_mod_date = DateTime.Now.ToDBFormat();

            await Db.Connection.UpdateAsync(rhm);

            //do outbox update
            await Repo.Outbox.AddForUpdate<RoundHistoryMaster>(0, rhm);

        }

        public async Task<RoundHistoryMaster> CreateRoundHistoryMaster(Guid  rom_u_row_id)
        {
            // Creates a history master with no work order, using the current user and device from
            // AppContext.
            var hmm = await CreateRoundHistoryMaster(rom_u_row_id, null, 
                            ZenleLin.Core.Models.AppContext.Current.User.usm_u_row_id, 
                            ZenleLin.Core.Models.AppContext.Current.DeviceId, 
                            ZenleLin.Core.Models.AppContext.Current.User.UserName,
                            DateTime.Now);

            return hmm;

        }
        public async Task<RoundHistoryMaster> CreateRoundHistoryMaster(Guid rom_u_row_id, Guid wom_u_row_id)
        {
            var hmm = await CreateRoundHistoryMaster(rom_u_row_id, wom_u_row_id,
                            ZenleLin.Core.Models.AppContext.Current.User.usm_u_row_id,
                            ZenleLin.Core.Models.AppContext.Current.DeviceId,
                            ZenleLin.Core.Models.AppContext.Current.User.UserName,
                            DateTime.Now);

            return hmm;

        }
        public async Task<RoundHistoryMaster> CreateRoundHistoryMaster(Guid rom_u_row_id,Guid? wom_u_row_id, Guid usm_u_row_id, Guid hhm_u_row_id, string sUserName, DateTime startTime)
        {

            RoundHistoryMaster rhm = new RoundHistoryMaster();
            // Each history master gets a fresh GUID here, so repeated calls create separate rows.
            rhm.rhm_u_row_id = Guid.NewGuid();
            // Create and last-modified dates come from startTime, but the start and end dates
            // below use the clock at call time. They therefore differ whenever a caller passes an
            // earlier startTime.
            rhm.rhm_d_create_date = startTime.ToDBFormat();
            rhm.rhm_d_last_mod_date = startTime.ToDBFormat();   
            rhm.rhm_u_hhm_u_row_id = hhm_u_row_id;
            rhm.rhm_c_create_user = sUserName;
            rhm.rhm_c_last_mod_user = sUserName;
            rhm.rhm_u_rom_u_row_id = rom_u_row_id;
            rhm.rhm_u_usm_u_row_id = usm_u_row_id;
            rhm.rhm_i_activity_seconds_calculated = 0;
            rhm.rhm_u_wom_u_row_id = wom_u_row_id;

            // New masters begin at status "I", and the pending query lists every master whose
            // status is not 'C'.
            rhm.rhm_c_round_status = "I";
            rhm.rhm_d_end_date = DateTime.Now.ToDBFormat();
            rhm.rhm_d_start_date = DateTime.Now.ToDBFormat();

           // The save is awaited before returning, so the returned object matches the stored row.
           await Repo.Rounds.SaveNewRoundHistoryMasterAsync(rhm,sUserName);

            return rhm;

        }

        #endregion RoundHistoryMaster methods

        public async Task SetInspectionIdForRound(Guid ihm_u_row_id, Guid rhd_u_row_id)
        {
            // If no detail has this id, rhd is null and the next line throws a
            // NullReferenceException.
            var rhd = await GetRoundHistoryDetailAsync(rhd_u_row_id);
            rhd.rhd_u_ihm_u_row_id = ihm_u_row_id;
            await UpdateRoundHistoryDetailAsync(rhd);

            // UpdateRoundHistoryDetailAsync has already queued an update entry, so this call adds
            // one more for the same detail.
            await Repo.Outbox.AddForUpdate<RoundHistoryDetail>(0, rhd);
        }


        public async Task DeleteRoundHistoryRoundAsync(Guid rhm_u_row_id)
        {
            // The master is loaded before the delete so that its object is still available for the
            // outbox entry once the rows are gone.
            var rhm = await GetRoundHistoryMasterAsync(rhm_u_row_id);

            //delete round details first
            await Db.Connection.ExecuteAsync(
                "delete from RoundHistoryDetail where rhd_u_rhm_u_row_id = ?",
                rhm_u_row_id.ToDBFormat());

            //then round history master
            await Db.Connection.ExecuteAsync(
               "delete from RoundHistoryMaster where rhm_u_row_id = ?",
                rhm_u_row_id.ToDBFormat());

            //do an outbox for delete (just send rhm object)
            //inserts and updates for rhd will get cleaned up if user attempts resends.
            if (rhm != null)
            {
                // Only the master's delete is queued, and nothing is queued when no master was
                // found, even though the delete statements still ran.
                await Repo.Outbox.AddForDelete<RoundHistoryMaster>(0, rhm);
            }
        }
    }
}
