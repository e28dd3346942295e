/*
 * SQLite row for one point of a round. It holds Guid references for round, asset and inm_ record,
 * a sort order and a cAddedToRound text flag. The primary key is the integer id, not rod_u_row_id.
 */
using System;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Rounds
{
    public class RoundDetail : QuaralinModelBase
    {
        #region Constructors and Destructors

        public RoundDetail()
        {
        }

        #endregion

        public Guid rod_u_rom_u_row_id { get; set; }

        public int rod_i_sort_order { get; set; }

        public Guid rod_u_row_id { get; set; }

        public Guid rod_u_asm_u_row_id { get; set; }

        public Guid rom_u_sim_u_row_id { get; set; }

        public Guid rod_u_inm_u_row_id { get; set; }

        public string cAddedToRound { get; set; }

        #region SQLite Properties

        [PrimaryKey]
        public int id { get; set; }

        #endregion
    }
}
