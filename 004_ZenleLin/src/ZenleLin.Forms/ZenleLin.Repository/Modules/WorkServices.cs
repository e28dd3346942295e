/*
 * Reads and writes work orders, their activities, details and lookup descriptions in the local
 * database through Db.Connection, and several writers queue a matching Repo.Outbox entry after the
 * local change. GetWorkOrderMaster fills in the location, asset and classification description for
 * one order, calling Repo.Location, Repo.Asset and this service's own lookup. The activity writers
 * funnel into one AddWOAAsync overload, which stamps device, user and time from AppContext.Current
 * and saves through InsertWorkOrderActivity. Some updates go through UpdateWOM and are queued.
 * Others, such as SetWorkOrderStartDate, SetWorkOrderEndDate and DeleteWOMAsync, change only the
 * local table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ZenleLin.Core;
using ZenleLin.Core.Database;
using ZenleLin.Core.Models;
using ZenleLin.Models.Assets;
using ZenleLin.Models.Common;
using ZenleLin.Models.Work;
using Newtonsoft.Json;

using ZenleLin.Core.Resources;

namespace ZenleLin.Repository.Modules
{
    public class WorkService
    {
        public WorkService()
        {
        }

        #region WorkOrderMaster Methods

        /// <summary>
        /// Returns null when no row matches, before any related lookup runs.
        /// </summary>
        public async Task<WorkOrderMaster> GetWorkOrderMaster(System.Guid wom_u_row_id)
        {
            var wom = (
                       await Db.Connection.QueryAsync<WorkOrderMaster>("select * from WorkOrderMaster where wom_u_row_id = ? collate nocase", wom_u_row_id)
                       ).FirstOrDefault();

            if (wom == null) return wom;

            // The location is attached only when the lookup finds one, while the asset below is
            // attached with whatever GetAssetAsync returns, null included.
            if (wom.wom_u_lom_u_row_id != null)
            {
                var lm = await Repo.Location.GetLocationAsync(wom.wom_u_lom_u_row_id.Value);
                if (lm != null)
                {
                    wom.SetLocationMaster(lm);
                }
            }

            if (wom.wom_u_asm_u_row_id != null)
            {
                wom.SetAssetMaster(await Repo.Asset.GetAssetAsync(wom.wom_u_asm_u_row_id.Value));
            }

            // Unlike the location and asset keys, the classification key is a string, so an empty
            // string counts as absent here.
            if (!string.IsNullOrEmpty(wom.wom_u_wcm_u_row_id))
            {
                wom.SetWorkClassificationMaster(await Repo.Work.GetWorkClassificationDescription(wom.wom_u_wcm_u_row_id));
            }

            return wom;
        }

        public async Task<List<WorkOrderMaster>> GetWorkOrders()
        {
            var womsList = await Db.Connection.QueryAsync<WorkOrderMaster>("select * from WorkOrderMaster");
            return womsList;
        }

        /// <summary>
        /// An empty searchDescription leaves out the like clause; otherwise it is wrapped as %text%
        /// and matched anywhere in the description. The filter then runs in memory over every row
        /// the site query returned.
        /// </summary>
        public async Task<List<WorkOrderSummary>> GetWorkOrderSummary(string searchDescription = "", string filter = "")
        {
            string query = string.Empty;
            // The current site id is always the first bound parameter and the search pattern, when
            // present, is the second, matching the order of the ? marks.
            var args = new List<object> { ZenleLin.Core.Models.AppContext.Current.sim_u_row_id.ToDBFormat() };

            if (searchDescription == string.Empty)
            {
                query = "select asm.lom_c_description asm_c_location, lom.lom_c_description, wom_c_problem_location wom_c_location,\n" +
                "                wom_c_problem_location wom_c_location, wom_u_row_id, wom_c_description, \n" +
                "                wom_c_details, wom_u_rom_u_row_id, wom_c_work_type, wom_d_date_due, wom_c_wo_status, wom_i_activity_minutes, wom_i_activity_seconds_calculated\n" +
                "                from WorkOrderMaster wom\n" +
                "                left outer join AssetMaster asm on wom.wom_u_asm_u_row_id = asm.asm_u_row_id collate nocase\n" +
                "                left outer join LocationMaster lom on wom.wom_u_lom_u_row_id = lom.lom_u_row_id collate nocase\n" +
                "                where wom_u_sim_u_row_id = ? ";
            }
            else
            {
                query =
                    "\n                select asm.lom_c_description asm_c_location, lom.lom_c_description, wom_c_problem_location wom_c_location, wom_u_row_id, wom_c_description, \n" +
                    "                wom_c_details, wom_u_rom_u_row_id, wom_c_work_type, wom_d_date_due, wom_c_wo_status, wom_i_activity_minutes, wom_i_activity_seconds_calculated\n" +
                    "                from  WorkOrderMaster wom\n" +
                    "                left outer join AssetMaster asm on wom.wom_u_asm_u_row_id = asm.asm_u_row_id collate nocase\n" +
                    "                left outer join LocationMaster lom on wom.wom_u_lom_u_row_id = lom.lom_u_row_id collate nocase\n" +
                    "                where wom_u_sim_u_row_id = ? \n" +
                    "                and wom.wom_c_description like ?";
                args.Add("%" + searchDescription + "%");
            }

            // Appended after whichever branch built the query, so the nocase collation applies to
            // the last comparison: the site id in the first form, the like pattern in the second.
            query += " collate nocase order by wom.wom_i_workordernum desc";
            query = query.TrimEnd('\r', '\n');

            var workOrderSummaries = await Db.Connection.QueryAsync<WorkOrderSummary>(query, args.ToArray());

            // An empty filter or "A" keeps every row. "D7", "PD", "IP" and "TW" are date or status
            // tests, and any other value is compared to the work type.
            if (filter != string.Empty)
            {
                if (filter != "A")
                {
                    if (filter == "D7")
                    {
                            // Rows without a due date are dropped. The lower bound is today's
                            // midnight and the upper bound is midnight seven days on, so if today
                            // is day 10, a due value of day 17 at 00:00 passes, but day 17 at
                            // 09:00 does not.
                            workOrderSummaries = workOrderSummaries.Where(i => 
								                                          !string.IsNullOrEmpty(i.wom_d_date_due) && 
												                          Convert.ToDateTime(i.wom_d_date_due) >= DateTime.Now.Date &&             
												                          Convert.ToDateTime(i.wom_d_date_due) <= DateTime.Now.AddDays(7).Date).ToList();
                    }
                    else if (filter == "PD")
                    {
                        // Keeps rows whose due value falls before today's midnight, so anything
                        // due earlier today is not included.
                        workOrderSummaries = workOrderSummaries.Where(i => 
									                                             !string.IsNullOrEmpty(i.wom_d_date_due) && 
												                                 Convert.ToDateTime(i.wom_d_date_due) < DateTime.Now.Date).ToList();
                    }
                    else if (filter == "IP")
                    {
                        workOrderSummaries = workOrderSummaries.Where(i => i.wom_c_wo_status == "In Progress" /* WO Status is In Progress*/).ToList();
                    }
                    else if (filter == "TW")
                    {
                        DateTime currentDateTime = DateTime.Today;
                        // Compares only the date part of the due value, so any time on today's
                        // date matches.
                        workOrderSummaries = workOrderSummaries.Where(i =>
                                                                      !string.IsNullOrEmpty(i.wom_d_date_due) &&
                                                                      Convert.ToDateTime(i.wom_d_date_due).Date == currentDateTime).ToList();
                    }
                    else
                    {
                        workOrderSummaries = workOrderSummaries.Where(i => i.wom_c_work_type == filter).ToList();
                    }
                }
            }

            return workOrderSummaries;
        }

        /// <summary>
        /// Unassigned means the order belongs to the given site and has no user row id set.
        /// </summary>
        public async Task<List<WorkOrderMaster>> GetUnassignedWorkOrders(string siteId)
        {
            var workOrderMasters = await Db.Connection.QueryAsync<WorkOrderMaster>("select * from WorkOrderMaster where wom_u_sim_u_row_id = ? collate nocase and wom_u_usm_u_row_id is null", siteId);
            return workOrderMasters;
        }
        

        /// <summary>
        /// The local insert happens first, then the order is queued to the outbox. The result is
        /// true whenever neither call throws.
        /// </summary>
        public async Task<bool> InsertWorkOrder(WorkOrderMaster workOrderMaster)
        {
            await Db.Connection.InsertAsync(workOrderMaster);
            await Repo.Outbox.AddForAction(ActionTypes.insert, "insert_suppresswoa", workOrderMaster);
            return true;
        }

        public async Task<string> GetSafetyNotes(WorkOrderMaster workOrderMaster)
        {
            if (workOrderMaster.wom_u_asm_u_row_id != null)
            {
                AssetMaster assetMaster = await Repo.Asset.GetAssetAsync(workOrderMaster.wom_u_asm_u_row_id.Value);
                // A null or empty note on the asset comes back as an empty string, so callers
                // always get a string when an asset id is set.
                string safetyNotes = string.IsNullOrEmpty(assetMaster.cSafetyNotes) ? string.Empty : assetMaster.cSafetyNotes;
                return safetyNotes;
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion WorkOrderMaster Methods

        #region WorkOrderActivity Methods

        /// <summary>
        /// Photo activities are those with type 'PH'. The same test is used by the three photo
        /// methods below.
        /// </summary>
        public async Task<bool> Does_WOM_HavePhoto(System.Guid wom_u_row_id)
        {
			var photoCount = await Db.Connection.ExecuteScalarAsync<int>("select count(*) from WorkOrderActivity where woa_u_wom_u_row_id = ? collate nocase and woa_c_activity_type = 'PH' ",
				wom_u_row_id);
			return photoCount>0;
        }

		public async Task<System.Guid> Get_WOA_Guid_ForPhoto(System.Guid wom_u_row_id)
		{
			// When several photo activities exist, the id comes from whichever matching row the
			// query yields first, since no order is given.
			var retVal = await Db.Connection.ExecuteScalarAsync<System.Guid>("select woa_u_row_id from WorkOrderActivity where woa_u_wom_u_row_id = ? collate nocase and woa_c_activity_type = 'PH' ",
				wom_u_row_id);
			return retVal;
		}

		public async Task<List<WorkOrderActivity>> GetPhotosForWorkOrderAsync(System.Guid wom_u_row_id)
		{
			var woas = await Db.Connection.QueryAsync<WorkOrderActivity>(
				"select * from WorkOrderActivity where woa_u_wom_u_row_id = ? collate nocase and woa_c_activity_type = 'PH' ", wom_u_row_id);
			return woas;
		}

		public async Task<int> GetPhotoCountForWorkOrderAsync(System.Guid wom_u_row_id)
		{

			var count = await Db.Connection.ExecuteScalarAsync<int>(
				"select count(*) from WorkOrderActivity where woa_u_wom_u_row_id = ? collate nocase and woa_c_activity_type = 'PH' ", wom_u_row_id);
			return count;
		}

		public async Task<WorkOrderActivity> GetWOAAsync(System.Guid woa_u_row_id)
		{
			var woas = await Db.Connection.QueryAsync<WorkOrderActivity>("select * from WorkOrderActivity where woa_u_row_id = ? collate nocase", woa_u_row_id);
			// First throws when no activity has this id, so callers must pass an existing row id.
			return woas.First();
		}

        /// <summary>
        /// Replaces the work order's local activities of one type with those the server sent.
        /// </summary>
        public async Task RefreshWOAList(string activityType, System.Guid wom_u_row_id, List<WorkOrderActivity> activities)
        {
            // Only rows of the given type for this order are removed, so other activity types
            // stay. The list is then inserted as given, whatever types its items carry.
            await Db.Connection.ExecuteAsync("delete from WorkOrderActivity where woa_u_wom_u_row_id = ? collate nocase and woa_c_activity_type = ? collate nocase",
                wom_u_row_id, activityType);
            await Db.Connection.InsertAllAsync(activities);
        }

        #endregion WorkOrderActivity Methods

        #region WorkClassificationMaster

        /// <summary>
        /// Returns the description of the first matching classification row. The list index needs
        /// at least one row to exist for a non-empty id.
        /// </summary>
        public async Task<string> GetWorkClassificationDescription(string wom_u_wcm_u_row_id)
        {
            if (!string.IsNullOrEmpty(wom_u_wcm_u_row_id))
            {
                string query = string.Empty;

                query = "select * from WorkClassificationMaster Where wcm_u_row_id = ? collate nocase";

                List<WorkClassificationMaster> workClassificationMasterList = await Db.Connection.QueryAsync<WorkClassificationMaster>(query, wom_u_wcm_u_row_id);

                return workClassificationMasterList[0].wcm_c_description;
            }
            else
            {
                return string.Empty;
            }
        }

        public async Task<string> ResolveWorkType(string wom_c_work_type)
        {
            if (!string.IsNullOrEmpty(wom_c_work_type))
            {
                string query = string.Empty;

                query = "select * from CodeTableMaster Where ctm_c_id = ? collate nocase and ctm_c_group = 'Work_Type' collate nocase";

                // Matches the code id within the 'Work_Type' group, ignoring case on both.
                var codeTableMaster = (await Db.Connection.QueryAsync<CodeTableMaster>(query, wom_c_work_type)).FirstOrDefault();

                return codeTableMaster.ctm_c_description;
            }
            else
            {
                return string.Empty;
            }
        }

        #endregion WorkClassificationMaster

        /// <summary>
        /// Unlike InsertWorkOrder, this only writes the local row and queues nothing to the outbox.
        /// </summary>
        public async Task AddWorkOrder(WorkOrderMaster workOrderMaster)
        {
            await Db.Connection.InsertAsync(workOrderMaster);
        }

        public async Task<WorkOrderActivity> AddWorkOrderActivity(Guid? wom_u_row_id, string activityType, string activityDetails = "", int activitySeconds = 0)
        {	
			// Value throws when wom_u_row_id is null. Passing no timestamp makes the created
			// activity use the current time.
			return await AddWOAAsync(wom_u_row_id.Value
                                    , activityType
                                    , activityDetails
                                    , activitySeconds
									, null);
        }

		/// <summary>
		/// All activity creation ends here. A new row id is generated each call, and both create
		/// and last-mod dates come from timeStamp when given, else from now.
		/// </summary>
		public async Task<WorkOrderActivity> AddWOAAsync(Guid wom_u_row_id
			, string activityType
			, string activityDetails = ""
			, int activitySeconds = 0
			, DateTime? timeStamp = null)
		{
			var workOrderActivity = new WorkOrderActivity();

			workOrderActivity.woa_u_wom_u_row_id = wom_u_row_id;
			workOrderActivity.woa_c_activity_type = activityType;
			workOrderActivity.woa_c_hhm_c_deviceid = ZenleLin.Core.Models.AppContext.Current.DeviceId.ToString();
			workOrderActivity.woa_c_create_user = ZenleLin.Core.Models.AppContext.Current.User.UserName;
			workOrderActivity.woa_c_activity_details = activityDetails;
			workOrderActivity.woa_i_activity_seconds_calculated = activitySeconds;
			workOrderActivity.woa_u_usm_u_row_id = ZenleLin.Core.Models.AppContext.Current.User.usm_u_row_id;
			workOrderActivity.woa_u_row_id = System.Guid.NewGuid();
			workOrderActivity.woa_d_create_date = timeStamp != null ? timeStamp.Value.ToDBFormat() : System.DateTime.Now.ToDBFormat();
			workOrderActivity.woa_d_last_mod_date = timeStamp != null ? timeStamp.Value.ToDBFormat() : System.DateTime.Now.ToDBFormat();
			workOrderActivity.woa_c_last_mod_user = ZenleLin.Core.Models.AppContext.Current.User.UserName;

			// Saving goes through InsertWorkOrderActivity, so the new activity is both written
			// locally and queued to the outbox before being returned.
			await InsertWorkOrderActivity(workOrderActivity);

			return workOrderActivity;

		}

		public async Task<WorkOrderActivity> AddWOAAsync(Guid wom_u_row_id, string activityType, string details, DateTime start, DateTime end)
		{
			var elapsed = (end - start);

			// Convert.ToInt32 rounds TotalSeconds, and the activity is stamped with the end time.
			// For example, a start of 09:00:00 and an end of 10:02:05 give 3725 seconds.
			var w = await AddWOAAsync(wom_u_row_id, activityType, details, Convert.ToInt32(elapsed.TotalSeconds), end);

			return w;
		}

		public async Task<WorkOrderActivity> AddWOAAsync(Guid wom_u_row_id, string activityType, DateTime start, DateTime end)
		{
			var elapsed = (end - start);
			// Hours is the hour part of the span, not its total, so a span of 25 hours formats as
			// "01:00:00". The 09:00:00 to 10:02:05 span gives "01:02:05".
			var details = string.Format("{0:00}:{1:00}:{2:00}", elapsed.Hours, elapsed.Minutes, elapsed.Seconds);			
			return await AddWOAAsync(wom_u_row_id, activityType, details, start, end);
		}

        #region WorkOrderMaster Methods

        /// <summary>
        /// Loads the row by primary key, sets the start date to now and updates it locally. Nothing
        /// is queued to the outbox.
        /// </summary>
        public async Task SetWorkOrderStartDate(Guid wom_u_row_id, string user)
        {
			var wom = await Db.Connection.GetAsync<WorkOrderMaster>(wom_u_row_id);
			wom.wom_d_start_date = System.DateTime.Now.ToDBFormat();
			await Db.Connection.UpdateAsync(wom);
        }

        public async Task InsertWorkOrderActivity(WorkOrderActivity workOrderActivity)
        {
            await Db.Connection.InsertAsync(workOrderActivity);
			await Repo.Outbox.AddForAction(ActionTypes.insert, "insert_suppresswom", workOrderActivity);
        }

		/// <summary>
		/// Unlike the activity insert, detail rows are queued with AddForInsert rather than a named
		/// action.
		/// </summary>
		public async Task InsertWorkOrderDetail(WorkOrderDetail wod)
		{
			await Db.Connection.InsertAsync(wod);
			await Repo.Outbox.AddForInsert(ActionTypes.insert, wod, true);
		}

        public async Task UpdateWorkOrderActivity(WorkOrderActivity workOrderActivity)
        {            
            await Db.Connection.UpdateAsync(workOrderActivity);
			// The update is queued with ActionTypes.insert, the same action type used by the other
			// writers here.
			await Repo.Outbox.AddForUpdate(ActionTypes.insert, workOrderActivity, true);
        }       
        
        /// <summary>
        /// Loads the order through GetWorkOrderMaster, so its related objects are attached. Besides
        /// both statuses, it stamps the end date with now and saves through UpdateWOM, which also
        /// queues the change.
        /// </summary>
        public async Task SetWorkOrderMasterStatus(Guid wom_u_row_id, string status, string hhStatus)
        {            
            var wom = await GetWorkOrderMaster(wom_u_row_id);
            wom.wom_c_wo_status = status;
            wom.wom_c_hh_wo_status = hhStatus;
            wom.wom_d_end_date = System.DateTime.Now.ToDBFormat();
            await UpdateWOM(wom);
        }

        public async Task SetWorkOrderEndDate(Guid wom_u_row_id, string sUser)
        {            
            // Sets end and last-modified dates to the same moment and records the given user. It
            // is raw SQL, so only this table changes and no outbox entry is made.
            await Db.Connection.ExecuteAsync(@"
					update WorkOrderMaster 
					set wom_d_end_date = ?
					,wom_d_last_mod_date = ?
					,wom_c_last_mod_user = ?
					where wom_u_row_id = ?", System.DateTime.Now.ToDBFormat(), System.DateTime.Now.ToDBFormat(), sUser, wom_u_row_id);
        }
        
        public async Task UpdateWOM(WorkOrderMaster wom)
        {
			await Db.Connection.UpdateAsync(wom);
			await Repo.Outbox.AddForAction(ActionTypes.insert, "update_suppresswoa", wom);
        }             

        #endregion WorkOrderMaster Methods
		
        #region GetActivitiesForWO

        public async Task<List<WorkOrderActivity>> GetActivitiesForWOAsync(System.Guid wom_u_row_id, string type = null)
        {
            if (type == null)
            {
                // A null type returns every activity of the order. Any other value is matched
                // case-insensitively.
                return await Db.Connection.QueryAsync<WorkOrderActivity>("select * from WorkOrderActivity where woa_u_wom_u_row_id = ? collate nocase", wom_u_row_id);
            }
            else
            {
                return await Db.Connection.QueryAsync<WorkOrderActivity>("select * from WorkOrderActivity where woa_u_wom_u_row_id = ? collate nocase and woa_c_activity_type = ? collate nocase", wom_u_row_id, type);
            }		
        } 

        public async Task<List<WorkOrderActivity>> GetNotesForWOAsync(System.Guid wom_u_row_id)
        {
            // Notes are activities of type 'WN' or 'NR'.
            return await Db.Connection.QueryAsync<WorkOrderActivity>(
				"select * from WorkOrderActivity where woa_u_wom_u_row_id = ? collate nocase and (woa_c_activity_type = 'WN' collate nocase OR woa_c_activity_type = 'NR' collate nocase)", wom_u_row_id);
        }       

        #endregion GetActivitiesForWO
        #region delete Work Order

        public async Task DeleteWOMAsync(System.Guid wom_u_row_id)
        {
			// Removes only the master row. Its activities and detail rows stay, and nothing is
			// queued.
			await Db.Connection.ExecuteAsync(" delete from WorkOrderMaster where wom_u_row_id = ?", wom_u_row_id);
        }

        public async Task<List<WorkOrderDetailWithInspection>> GetWorkOrderDetailWithInspectionCount(System.Guid wom_u_row_id)
        {
            // Detail rows with no inspection or no history row are still returned through the left
            // joins, while those whose history status is 'C' are left out. A detail with several
            // history rows appears once per row.
            var wods = await Db.Connection.QueryAsync<WorkOrderDetailWithInspection>(@"
					SELECT 
					 wod_i_sort_order
					,wod_u_row_id
					,wod_u_inm_u_row_id
					,inm_c_description
					,inm_u_row_id
					,nQuestionCount
					,ihm_c_inspection_status
					,ihm_u_row_id
					FROM WorkOrderDetail
					LEFT JOIN InspectionMaster on wod_u_inm_u_row_id = inm_u_row_id collate nocase
					LEFT JOIN InspectionHistoryMaster on ihm_u_wod_u_row_id = wod_u_row_id collate nocase
					WHERE wod_u_wom_u_row_id = ? AND (ihm_c_inspection_status <> 'C' OR ihm_c_inspection_status is null) ORDER BY wod_i_sort_order", wom_u_row_id.ToDBFormat());
            
            return wods;
        }

		/// <summary>
		/// Logs a 'woa_delete' entry in the system activity log, queues the delete to the outbox
		/// while the activity object is still at hand, then removes the local row by id.
		/// </summary>
		public async Task DeletWOA_Async(WorkOrderActivity woa)
        {       			
			var sal = new SystemActivityLog();
			sal.sal_d_create_date = DateTime.Now.ToDBFormat();
			sal.sal_c_create_user = Core.Models.AppContext.Current.User.UserName;
			sal.sal_c_activity_type = "woa_delete";
			sal.sal_c_reference_object = "woa";
			sal.sal_c_reference_u_row_id = woa.woa_u_row_id;
			
			await Repo.System.SaveSALAsync(sal);

			await Repo.Outbox.AddForDelete(ActionTypes.insert, woa);
			await Db.Connection.ExecuteAsync("delete from WorkOrderActivity where woa_u_row_id = ?", woa.woa_u_row_id);
        }
                

        #endregion delete Work Order

    }
}
