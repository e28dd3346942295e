/*
 * Summary row for one inventory history entry, stored through SQLite.Net and keyed by an integer
 * history id rather than the serial's Guid.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inventory
{
    public class InventorySummary : QuaralinModelBase
    {
        public InventorySummary()
        {
        }

        public Guid ism_u_row_id { get; set; }

        public string ism_c_serial { get; set; }

        public Guid? wlm_u_row_id { get; set; }

        public string wlm_c_wlr_c_id { get; set; }

        public string cStatus { get; set; }

        public string cStatusID { get; set; }

        public string iim_c_description { get; set; }

        public DateTime? ism_d_CurrentSiteDate { get; set; }

        public string iim_c_FcstName { get; set; }

        public Boolean bCanBeInstalled { get; set; }

        /// <summary>
        /// The key is the history id, so two rows may share the same ism_u_row_id.
        /// </summary>
        [PrimaryKey]
        public int ism_i_history_id { get; set; }

        /// <summary>
        /// An int flag, 0 unless set.
        /// </summary>
        public int remove { get; set; }
    }
}
