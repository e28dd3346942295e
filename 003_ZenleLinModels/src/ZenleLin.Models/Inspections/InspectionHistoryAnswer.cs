/*
 * Row model for an answer given in inspection history, stored through SQLite.Net and keyed by
 * iha_u_row_id. It links to a detail row and to an answer option by Guid.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inspections
{
    public class InspectionHistoryAnswer : QuaralinModelBase
    {
        public InspectionHistoryAnswer()
        {
        }

        [PrimaryKey]
        public Guid iha_u_row_id { get; set; }

        // Set, Load
        public Guid iha_u_ihd_u_row_id { get; set; }

        // Set, Load
        public Guid iha_u_iqa_u_row_id { get; set; }

        /// <summary>
        /// Free text status, not checked against any set of values here.
        /// </summary>
        public string iha_c_status { get; set; }

        /// <summary>
        /// The DateTime fields are non-nullable and hold DateTime.MinValue until they are set.
        /// </summary>
        public DateTime iha_d_last_action_datetime { get; set; }

        public string iha_c_last_mod_user { get; set; }

        public DateTime iha_d_last_mod_date { get; set; }

        public string iha_c_create_user { get; set; }

        public DateTime iha_d_create_date { get; set; }
    }
}
