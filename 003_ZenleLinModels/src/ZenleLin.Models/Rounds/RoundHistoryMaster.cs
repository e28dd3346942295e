/*
 * SQLite header row for one run of a round, keyed by the Guid rhm_u_row_id. It holds create,
 * modify, start and end dates as strings, a status string, an activity time in seconds and Guid
 * references. The wom_ reference is the only nullable one, so it can be left unset.
 */
using System;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Rounds
{
    public class RoundHistoryMaster : QuaralinModelBase
    {
        #region Constructors and Destructors

        public RoundHistoryMaster()
        {
        }

        #endregion

        [PrimaryKey]
        public Guid rhm_u_row_id { get; set; }

        public string rhm_d_create_date { get; set; }

        public string rhm_c_create_user { get; set; }

        public string rhm_d_last_mod_date { get; set; }

        public string rhm_c_last_mod_user { get; set; }

        public Guid rhm_u_rom_u_row_id { get; set; }

        public Guid rhm_u_usm_u_row_id { get; set; }

        public int rhm_i_activity_seconds_calculated { get; set; }

        public Guid? rhm_u_wom_u_row_id { get; set; }

        public Guid rhm_u_hhm_u_row_id { get; set; }

        public string rhm_c_round_status { get; set; }

        public string rhm_d_start_date { get; set; }

        public string rhm_d_end_date { get; set; }
    }
}
