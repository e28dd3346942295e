/*
 * Row model for one run of an inspection, stored through SQLite.Net and keyed by ihm_u_row_id.
 * Optional Guid links tie a run to a site, asset, round, work order detail or handheld, and
 * nullable start and end dates allow a run that has not begun or finished. Two nested enums list
 * inspection kinds and statuses, while the stored status is a string.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

// ReSharper disable InconsistentNaming

namespace ZenleLin.Models.Inspections
{
    public class InspectionHistoryMaster : QuaralinModelBase
    {
        public InspectionHistoryMaster()
        {
        }

        [PrimaryKey]
        public Guid ihm_u_row_id { get; set; }

        public DateTime ihm_d_create_date { get; set; }

        public string ihm_c_create_user { get; set; }

        public DateTime ihm_d_last_mod_date { get; set; }

        public string ihm_c_last_mod_user { get; set; }

        public Guid ihm_u_inm_u_row_id { get; set; }

        public Guid ihm_u_usm_u_row_id { get; set; }

        public string ihm_c_inspection_status { get; set; }

        /// <summary>
        /// Null until the inspection starts or ends.
        /// </summary>
        public DateTime? ihm_d_start_date { get; set; }

        public DateTime? ihm_d_end_date { get; set; }

        /// <summary>
        /// A float, so fractional totals are kept.
        /// </summary>
        public float ihm_f_total_time { get; set; }

        public string ihm_c_notes { get; set; }

        public Guid? ihm_u_sim_u_row_id { get; set; }

        //For Asset Based Inspections
        public Guid? ihm_u_asm_u_row_id { get; set; }

        public string ihm_c_tag { get; set; }

        //For Round based Inspections
        public Guid? ihm_u_rhd_u_row_id { get; set; }

        //For wod
        public Guid? ihm_u_wod_u_row_id { get; set; }

        public Guid? ihm_u_hhm_u_row_id { get; set; }

        /// <summary>
        /// Both are plain ints and read 0 when unset.
        /// </summary>
        public Int32 ihm_i_activity_minutes { get; set; }

        public Int32 ihm_i_activity_seconds_calculated { get; set; }

        /// <summary>
        /// Values follow declaration order from 0: OnDemand 0, Asset 1, Round 2, WorkOrder 3,
        /// Rounds 4, Surveillance 5. Round and Rounds are separate values.
        /// </summary>
        public enum InspectionTypes
        {
            OnDemand,
            Asset,
            Round,
            WorkOrder,
            Rounds,
            Surveillance
        }

        /// <summary>
        /// Incomplete is 0 and Complete is 1. ihm_c_inspection_status is a string, so converting to
        /// and from this enum is done by callers.
        /// </summary>
        public enum InspectionStatusTypes
        {
            Incomplete,
            Complete
        }
    }
}
