/*
 * SQLite row for a round definition, keyed by rom_u_row_id, with an estimated duration split into
 * hours and minutes and a point count.
 */
using System;

using SQLite.Net.Attributes;

namespace ZenleLin.Models.Rounds
{
    public class RoundMaster : QuaralinModelBase
    {
        #region Constructors and Destructors

        public RoundMaster()
        {
        }

        #endregion

        public string rom_c_description { get; set; }

        public string rom_c_round_id { get; set; }

        public string rom_c_perform_type { get; set; }

        public int rom_i_perform_value { get; set; }

        public int rom_i_est_time_hours { get; set; }

        public int rom_i_est_time_minutes { get; set; }

        [PrimaryKey]
        public Guid rom_u_row_id { get; set; }

        public Guid rom_u_sim_u_row_id { get; set; }

        public int nPointCount { get; set; }

        /// <summary>
        /// Kept out of the table by [Ignore]. It formats the estimate as two-digit hours and
        /// minutes, so 0 and 45 give "00:45".
        /// </summary>
        [Ignore]
        public string EstDurationDisplay
        {
            get { return string.Format("{0:00}:{1:00}", rom_i_est_time_hours, rom_i_est_time_minutes); }
        }
    }
}
