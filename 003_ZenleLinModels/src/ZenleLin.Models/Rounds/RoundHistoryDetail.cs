/*
 * SQLite row for one detail line of a round history, keyed by the Guid rhd_u_row_id. Unlike
 * RoundHistoryMaster it has no base class. All dates are stored as strings, and only the rod_
 * reference is a nullable Guid, so the other references default to Guid.Empty when unset.
 */
using System;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Rounds
{
    public class RoundHistoryDetail
    {
        #region Constructors and Destructors

        public RoundHistoryDetail()
        {
        }

        #endregion

        [PrimaryKey]
        public Guid rhd_u_row_id { get; set; }

        public string rhd_d_create_date { get; set; }

        public string rhd_c_create_user { get; set; }

        public string rhd_d_last_mod_date { get; set; }

        public string rhd_c_last_mod_user { get; set; }

        public Guid rhd_u_rhm_u_row_id { get; set; }

        public Guid? rhd_u_rod_u_row_id { get; set; }

        public string rhd_c_scan_status { get; set; }

        public string rhd_d_scan_datetime { get; set; }

        public Guid rhd_u_inm_u_row_id { get; set; }

        public Guid rhd_u_ihm_u_row_id { get; set; }

        public Guid rhd_u_asm_u_row_id { get; set; }

        public string rhd_c_offround { get; set; }

        public string rhd_c_notes { get; set; }

        public int rhd_i_sort_order { get; set; }
    }
}
