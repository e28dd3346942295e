/*
 * Reason row keyed by Guid, with status, action, notes, description and the short wlr_c_id that
 * watch-list rows name.
 */
namespace ZenleLin.Models.Inventory
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class WatchListReason : QuaralinModelBase
    {
        [PrimaryKey]
        public Guid wlr_u_row_id { get; set; }
        public string wlr_c_status { get; set; }
        public string wlr_c_action { get; set; }
        public string wlr_c_notes { get; set; }
        public string wlr_c_id { get; set; }
        public string wlr_c_description { get; set; }
    }
}
