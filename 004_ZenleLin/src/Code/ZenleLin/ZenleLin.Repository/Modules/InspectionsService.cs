/*
 * Reads and writes inspection data in a local SQLite store through async queries: inspection
 * definitions and their sections, history headers with their details and answers, and summary rows
 * for work orders, rounds and on-demand use. Most methods accept an optional IDBAsyncConnection
 * and fall back to Db.Connection when none is passed, so a caller can run several calls on one
 * connection of its choosing. Creating or deleting a history header also queues a record through
 * Repo.Outbox. Summary queries build InspectionSummary rows by joining history headers to their
 * InspectionMaster definitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZenleLin.Models.Inspections;
using ZenleLin.Models.Inspections.ReadOnlyViews;
using ZenleLin.Core.Database;
using ZenleLin.Repository.Modules;
using ZenleLin.Core.Models;
using Newtonsoft.Json.Linq;
using SQLite.Net.Async;



namespace ZenleLin.Repository.Modules
{
    /// <summary>
    /// Holds no instance state; every method reads the static Db.Connection or a passed connection,
    /// and creation reads user and site from AppContext.Current.
    /// </summary>
    public class InspectionsService
    {
        #region Constructors

        public InspectionsService()
        {
        }

        #endregion


        #region Header Interface Methods (Work Order Details, Round Details, OnDemand Inspection Summary)

        /// <summary>
        /// Counts answer rows, not inspections: the joins walk work order to detail lines, their
        /// history headers, details and answers, keeping only answers whose question-answer
        /// definition has IQA_b_Generate_Work_Order = 1. One history with two such answers adds 2.
        /// </summary>
        public async Task<int> GetInspectionGeneratedWorkOrderCount(Guid wom_u_row_id)
        {
            return await Db.Connection.ExecuteScalarAsync<int>(@"SELECT COUNT(*)
					FROM WorkOrderMaster
					INNER JOIN WorkOrderDetail
					ON wod_u_wom_u_row_id = wom_u_row_id
					INNER JOIN InspectionHistoryMaster
					ON ihm_u_wod_u_row_id = wod_u_row_id
					INNER JOIN InspectionHistoryDetail
					ON ihd_u_ihm_u_row_id = ihm_u_row_id
					INNER JOIN InspectionHistoryAnswer
					ON iha_u_ihd_u_row_id = ihd_u_row_id
					INNER JOIN InspectionQuestionAnswerMaster
					ON IQA_u_row_id = iha_u_iqa_u_row_id
					AND IQA_b_Generate_Work_Order = 1
					WHERE wom_u_row_id = ?", wom_u_row_id);
        }


        /// <summary>
        /// Matches definitions whose site id is either the given sim_u_row_id or the fixed literal
        /// in the IN list, and keeps only on-demand handheld ones with at least one question,
        /// sorted by description.
        /// </summary>
        public async Task<List<InspectionMaster>> GetInspectionMasterListAsync(Guid sim_u_row_id)
        {
            return await Db.Connection.QueryAsync<InspectionMaster>(@"
					select *
					from InspectionMaster im 
					where im.inm_u_sim_u_row_id IN('00000000-0000-0000-0000-000000000000',?) AND im.inm_b_ondemand_handheld = 1 AND nQuestionCount > 0 order by im.inm_c_description", sim_u_row_id);
        }

        /// <summary>
        /// The search key is wrapped in % so it matches anywhere in the description, e.g. "pump"
        /// finds "Fire Pump Check". A null key concatenates to "%%", which matches every non-null
        /// description; % or _ typed by the user act as wildcards.
        /// </summary>
        public async Task<List<InspectionMaster>> GetInspectionMasterBySearchKeyAsync(Guid sim_u_row_id, string searchKey)
        {
            return await Db.Connection.QueryAsync<InspectionMaster>(
                    @"
					select *
					from InspectionMaster im 
					where im.inm_u_sim_u_row_id IN('00000000-0000-0000-0000-000000000000',?) AND im.inm_b_ondemand_handheld = 1 AND nQuestionCount > 0 
					AND im.inm_c_description like ? order by im.inm_c_description", sim_u_row_id, "%" + searchKey + "%");
        }

        public async Task<string> GetInspectionDescription(Guid inm_u_row_id, IDBAsyncConnection cn = null)
        {
            if (cn == null) cn = Db.Connection;
            return await cn.ExecuteScalarAsync<string>("select inm_c_description from InspectionMaster where inm_u_row_id = ?", inm_u_row_id);
        }

        /// <summary>
        /// Same lookup for callers holding the id as text; the string is bound as given, without
        /// conversion to Guid.
        /// </summary>
        public async Task<string> GetInspectionDescription(string inm_u_row_id, IDBAsyncConnection cn = null)
        {
            if (cn == null) cn = Db.Connection;
            return await cn.ExecuteScalarAsync<string>("select inm_c_description from InspectionMaster where inm_u_row_id = ?", inm_u_row_id);
        }

        /// <summary>
        /// Sections come back in ins_i_sort_order order, which is the order callers get for
        /// display.
        /// </summary>
        public async Task<List<InspectionSection>> GetInspectionSections(Guid inm_u_row_id, IDBAsyncConnection cn = null)
        {
            var sql = @"
select  * 
  from  InspectionSection
  where ins_u_inm_u_row_id = ?
  order by ins_i_sort_order";
            if (cn == null) cn = Db.Connection;
            return await cn.QueryAsync<InspectionSection>(sql, inm_u_row_id);
        }

        /// <summary>
        /// Only the answer's row id is used; a null answer throws before any SQL runs.
        /// </summary>
        public async Task DeleteInspectionHistoryAnswer(InspectionHistoryAnswer answer, IDBAsyncConnection cn = null)
        {
            var sql = "delete from InspectionHistoryAnswer where iha_u_row_id = ?";
            if (cn == null) cn = Db.Connection;
            await cn.ExecuteAsync(sql, answer.iha_u_row_id);
        }

        /// <summary>
        /// No ORDER BY, so the answers arrive in whatever order SQLite returns them.
        /// </summary>
        public async Task<List<InspectionHistoryAnswer>> GetSelectedAnswers(Guid ihd_u_row_id, IDBAsyncConnection cn = null)
        {
            var sql = "select * from InspectionHistoryAnswer where iha_u_ihd_u_row_id = ?";
            if (cn == null) cn = Db.Connection;
            return await cn.QueryAsync<InspectionHistoryAnswer>(sql, ihd_u_row_id);
        }

        /// <summary>
        /// A one-argument call binds here rather than to the overload with the optional connection,
        /// since C# prefers the candidate that needs no default filled in.
        /// </summary>
        public async Task<string> GetInspectionName(Guid inm_u_row_id)
        {
            return await GetInspectionName(inm_u_row_id, Db.Connection);
        }

        public async Task<string> GetInspectionName(Guid inm_u_row_id, IDBAsyncConnection cn = null)
        {
            if (cn == null) cn = Db.Connection;
            return await cn.ExecuteScalarAsync<string>("select inm_c_description from InspectionMaster where inm_u_row_id = ?", inm_u_row_id);

        }

        /// <summary>
        /// Two separate counts over the round's detail rows, left-joined to their history headers.
        /// Expected counts rows whose inspection id is neither null, empty nor the all-zero
        /// literal; completed counts rows whose joined header has status 'C'. Example: 5 details, 4
        /// with inspection ids, 1 completed gives 4 - 1 = 3. ifnull turns the sum over no rows into
        /// 0.
        /// </summary>
        public async Task<int> GetNonAnsweredInspectionCountForRound(Guid rhm_u_row_id)
        {
            var nExpectedInspections = await Db.Connection.ExecuteScalarAsync<int>(@"SELECT 
										ifnull(sum(case when ifnull(rhd_u_inm_u_row_id,'') not in ('', '00000000-0000-0000-0000-000000000000') then 1 else 0 end),0) as nExpectedInspectionCount
										FROM RoundHistoryDetail
										LEFT JOIN InspectionHistoryMaster ON ihm_u_rhd_u_row_id = rhd_u_row_id
										where rhd_u_rhm_u_row_id = ? collate nocase", rhm_u_row_id);

            var nInspectionsCompletedCount = await Db.Connection.ExecuteScalarAsync<int>(@"SELECT 
										ifnull(sum(case when ifnull(ihm_u_row_id,'') <> '' AND ihm_c_inspection_status == 'C' then 1 else 0 end),0) as nInspectionsCompletedCount
										FROM RoundHistoryDetail
										LEFT JOIN InspectionHistoryMaster ON ihm_u_rhd_u_row_id = rhd_u_row_id
										where rhd_u_rhm_u_row_id = ? collate nocase", rhm_u_row_id);

            return nExpectedInspections - nInspectionsCompletedCount;
        }

        /// <summary>
        /// Looks the status up by history header id and returns that single column.
        /// </summary>
        public async Task<string> GetInspectionStatusForRound(Guid ihm_u_row_id)
        {
            return await Db.Connection.ExecuteScalarAsync<string>(@"select ihm_c_inspection_status from InspectionHistoryMaster
				where ihm_u_row_id = ?", ihm_u_row_id);
        }

        /// <summary>
        /// FirstOrDefault yields null when no header has this id.
        /// </summary>
        public async Task<InspectionHistoryMaster> GetInspectionHistoryMasterAsync(Guid ihm_u_row_id, IDBAsyncConnection cn = null)
        {
            if (cn == null) cn = Db.Connection;
            return (await cn.QueryAsync<InspectionHistoryMaster>("select * from InspectionHistoryMaster where ihm_u_row_id = ?", ihm_u_row_id)).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first header linked to the round detail, or null when none is; with no ORDER
        /// BY, which row comes first is not fixed if several exist.
        /// </summary>
        public async Task<InspectionSummary> GetForRoundDetail(Guid rhd_u_row_id, IDBAsyncConnection cn = null)
        {
            var sql = @"
            select  ihm.ihm_u_row_id, inm.inm_c_description, ihm.ihm_c_inspection_status, inm.nQuestionCount, inm.inm_c_inspectionid
            ,inm_i_est_time_hours,inm_i_est_time_minutes
            from  InspectionHistoryMaster ihm
            join  InspectionMaster inm on inm.inm_u_row_id = ihm.ihm_u_inm_u_row_id
            where ihm_u_rhd_u_row_id = ?";
            if (cn == null) cn = Db.Connection;
            return (await cn.QueryAsync<InspectionSummary>(sql, rhd_u_row_id)).FirstOrDefault();
        }

        public async Task<InspectionSummary> GetForRoundDetail(Guid rhd_u_row_id)
        {
            return await GetForRoundDetail(rhd_u_row_id, Db.Connection);
        }

        /// <summary>
        /// Delegates to GetInspectionHeaders with the WorkOrder type, so the result covers headers
        /// on every detail line of the work order.
        /// </summary>
        public async Task<List<InspectionSummary>> GetForWorkOrder(Guid wom_u_row_id, Guid? asm_u_row_id, IDBAsyncConnection cn = null)
        {
            if (cn == null) cn = Db.Connection;
            return await GetInspectionHeaders(InspectionHistoryMaster.InspectionTypes.WorkOrder, wom_u_row_id, cn);
        }

        /// <summary>
        /// The quoted '?' is a string literal, not a bind parameter, so the unfiltered query binds
        /// nothing and Status is the text "?". A null or empty filter takes the unfiltered branch.
        /// </summary>
        public async Task<List<InspectionSummary>> GetOnDemandInspections(string filter)
        {
            string sql;

            if (string.IsNullOrEmpty(filter))
            {
                sql = @"
select  inm.inm_u_row_id, inm.inm_c_description, '?' Status ,inm.nQuestionCount, inm.inm_c_inspectionid
,inm_i_est_time_hours,inm_i_est_time_minutes
  from  InspectionMaster inm 
  where inm.inm_b_ondemand_handheld= 1 
   order by inm_c_description collate nocase";
                return await Db.Connection.QueryAsync<InspectionSummary>(sql);

            }
            else
            {
                sql = @"
select  inm.inm_u_row_id, inm.inm_c_description, '?' Status ,inm.nQuestionCount, inm.inm_c_inspectionid
,inm_i_est_time_hours,inm_i_est_time_minutes
  from  InspectionMaster inm 
  where inm.inm_b_ondemand_handheld = 1 
    and inm.inm_c_description like ?
    order by inm_c_description collate nocase";
                return await Db.Connection.QueryAsync<InspectionSummary>(sql, "%" + filter + "%");
            }
        }

        /// <summary>
        /// Open standalone inspections: headers tied to no work-order detail and no round detail,
        /// whose status is not 'C'. Headers with a null status also drop out, since NOT (NULL =
        /// 'C') is not true in SQL. The left join keeps headers with no details marked 'X', giving
        /// them an AnsweredCount of 0.
        /// </summary>
        public async Task<List<InspectionSummary>> GetOpenInspections()
        {
            var sql = @"
select  ihm.ihm_u_row_id, inm.inm_c_description, ihm.ihm_c_inspection_status, inm.nQuestionCount, inm.inm_c_inspectionid
,inm_i_est_time_hours, inm_i_est_time_minutes, count(ihd_u_row_id) AnsweredCount
  from  InspectionHistoryMaster ihm
  join  InspectionMaster inm on inm.inm_u_row_id = ihm.ihm_u_inm_u_row_id
 left join InspectionHistoryDetail ihd on ihd.ihd_u_ihm_u_row_id = ihm.ihm_u_row_id and ihd_c_answered_status = 'X' collate nocase
where ihm_u_wod_u_row_id is null 
  and ihm_u_rhd_u_row_id is null  
  and not ihm_c_inspection_status = 'C'
  group by ihm_u_row_id, inm_c_description, ihm_c_inspection_status, nQuestionCount, inm_c_inspectionid, inm_i_est_time_hours, inm_i_est_time_minutes
  order by inm_c_description collate nocase";
            return await Db.Connection.QueryAsync<InspectionSummary>(sql);
        }

        /// <summary>
        /// The SQL is built in three parts: the shared select and joins, a type-specific filter,
        /// then the GROUP BY, which has to come after the WHERE. The single bind value is parentId
        /// whichever filter is chosen.
        /// </summary>
        public async Task<List<InspectionSummary>> GetInspectionHeaders(InspectionHistoryMaster.InspectionTypes inspectionType, Guid parentId, IDBAsyncConnection cn = null)
        {
            var sql = @"
select  ihm.ihm_u_row_id, inm.inm_c_description, ihm.ihm_c_inspection_status Status, inm.nQuestionCount, inm.inm_c_inspectionid, count(ihd_u_row_id) AnsweredCount
  from  InspectionHistoryMaster ihm
   join InspectionMaster inm on inm.inm_u_row_id = ihm.ihm_u_inm_u_row_id
   left join InspectionHistoryDetail ihd on ihd.ihd_u_ihm_u_row_id = ihm.ihm_u_row_id collate nocase and ihd_c_answered_status = 'X' ";

            switch (inspectionType)
            {
                // Rounds filters on the asset id column, while Surveillance filters on the round
                // detail id; this matches where CreateInspectionHistory stores each parent.
                case InspectionHistoryMaster.InspectionTypes.Rounds:
                    sql += " where ihm.ihm_u_asm_u_row_id = ? ";
                    break;
                case InspectionHistoryMaster.InspectionTypes.Surveillance:
                    sql += " where ihm.ihm_u_rhd_u_row_id = ? ";
                    break;

                // Work orders have no direct column on the header, so the query reaches the work
                // order through WorkOrderDetail.
                case InspectionHistoryMaster.InspectionTypes.WorkOrder:
                    sql += @" join WorkOrderDetail whd on ihm.ihm_u_wod_u_row_id = whd.wod_u_row_id 
                                                                       where whd.wod_u_wom_u_row_id = ? collate nocase ";
                    break;
            }

            // Grouping collapses the left-joined detail rows, so each header yields one row whose
            // AnsweredCount counts its details with status 'X'.
            sql += " group by ihm_u_row_id, inm_c_description, Status, nQuestionCount, inm.inm_c_inspectionid";

            if (cn == null) cn = Db.Connection;
            return await cn.QueryAsync<InspectionSummary>(sql, parentId);
        }

        public async Task DeleteInspectionHistoryAll(Guid ihm_u_row_id)
        {
            // The header is read before the deletes because the outbox entry needs the full
            // record, which no longer exists afterwards.
            InspectionHistoryMaster inspection = await GetInspectionHistoryMasterAsync(ihm_u_row_id);
            // Answers go first: they are found through their detail rows, so deleting details
            // first would leave the answers unreachable by this subquery.
            await Db.Connection.ExecuteAsync(@"DELETE FROM InspectionHistoryAnswer
		        WHERE iha_u_ihd_u_row_id IN (SELECT ihd_u_row_id FROM InspectionHistoryDetail WHERE ihd_u_ihm_u_row_id = ?)", ihm_u_row_id);

            await Db.Connection.ExecuteAsync(@"DELETE FROM InspectionHistoryDetail WHERE ihd_u_ihm_u_row_id = ?", ihm_u_row_id);

            await Db.Connection.ExecuteAsync(@"DELETE FROM InspectionHistoryMaster WHERE ihm_u_row_id = ?", ihm_u_row_id);

            // When no header exists, the deletes still run but no outbox entry is queued.
            if (inspection != null)
                await Repo.Outbox.AddForDelete(0, inspection);

        }

        public async Task<InspectionHistoryMaster> CreateInspectionHistory(Guid inm_u_row_id
            , InspectionHistoryMaster.InspectionTypes inspectionType
            , Guid? parent_u_row_id
            , Guid? asm_u_row_id, IDBAsyncConnection cn = null)
        {
            // One timestamp is reused so start, end, create and modify dates are identical on a
            // new header, with total time 0 and status "I".
            var now = System.DateTime.Now;

            var ihm = new InspectionHistoryMaster
            {
                ihm_u_row_id = Guid.NewGuid(),
                ihm_u_inm_u_row_id = inm_u_row_id,
                ihm_u_hhm_u_row_id = AppContext.Current.hhm_u_row_id,
                ihm_u_usm_u_row_id = AppContext.Current.User.usm_u_row_id,
                ihm_c_inspection_status = "I",
                ihm_d_start_date = now,
                ihm_d_end_date = now,
                ihm_f_total_time = 0.0f,
                ihm_d_create_date = now,
                ihm_d_last_mod_date = now,
                ihm_c_create_user = AppContext.Current.User.UserName,
                ihm_c_last_mod_user = AppContext.Current.User.UserName,
                ihm_u_sim_u_row_id = AppContext.Current.sim_u_row_id,

            };

            // The parent id lands in a different column per type: asset id for Rounds, round
            // detail id for Surveillance, work order detail id for WorkOrder.
            switch (inspectionType)
            {
                case InspectionHistoryMaster.InspectionTypes.Rounds:
                    ihm.ihm_u_asm_u_row_id = parent_u_row_id;
                    break;
                case InspectionHistoryMaster.InspectionTypes.Surveillance:
                    ihm.ihm_u_rhd_u_row_id = parent_u_row_id;
                    // .Value throws InvalidOperationException when the parent id is null. The
                    // round is updated before the header is inserted, and always through
                    // Repo.Rounds rather than the passed connection.
                    await Repo.Rounds.SetInspectionIdForRound(ihm.ihm_u_row_id, parent_u_row_id.Value);
                    break;

                case InspectionHistoryMaster.InspectionTypes.WorkOrder:
                    ihm.ihm_u_wod_u_row_id = parent_u_row_id;
                    break;
            }
            // A supplied asset id overwrites the Rounds assignment above: Rounds with parent A and
            // asset B stores B.
            if (asm_u_row_id != null)
            {
                ihm.ihm_u_asm_u_row_id = asm_u_row_id.Value;
            }

            if (cn == null) cn = Db.Connection;
            // The insert uses the chosen connection, while the outbox record goes through
            // Repo.Outbox; the returned object is the same instance that was inserted.
            await cn.InsertAsync(ihm);
            await Repo.Outbox.AddForInsert(0, ihm);
            return ihm;
        }
        #endregion
    }





}
