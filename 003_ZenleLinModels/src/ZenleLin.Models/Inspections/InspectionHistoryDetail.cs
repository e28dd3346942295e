/*
 * Row model for one answered line of an inspection history, stored through SQLite.Net. It links to
 * a history master row and to an inspection detail row by Guid, and holds the answer, notes, an
 * optional image and audit fields.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inspections
{
    public class InspectionHistoryDetail : QuaralinModelBase
    {
        public InspectionHistoryDetail()
        {
        }

        [PrimaryKey]
        public Guid ihd_u_row_id { get; set; }

        /// <summary>
        /// Guid links, not nullable, so an unset link is Guid.Empty, not null.
        /// </summary>
        public Guid ihd_u_ihm_u_row_id { get; set; }

        public Guid ihd_u_ind_u_row_id { get; set; }

        public DateTime ihd_d_last_action_datetime { get; set; }

        public string ihd_c_answer { get; set; }

        public string ihd_c_notes { get; set; }

        /// <summary>
        /// Stored by SQLite.Net as a blob; it stays null until an image is assigned.
        /// </summary>
        public byte[] ihd_m_image { get; set; }

        // Set, Load
        public string ihd_c_answered_status { get; set; }

        // Set, Load
        public string ihd_c_status { get; set; }

        // Set, Load
        public string ihd_c_last_mod_user { get; set; }

        // Set, Load
        public DateTime ihd_d_last_mod_date { get; set; }

        // Set, Load
        public string ihd_c_create_user { get; set; }

        // Set, Load
        public DateTime ihd_d_create_date { get; set; }
    }
}
