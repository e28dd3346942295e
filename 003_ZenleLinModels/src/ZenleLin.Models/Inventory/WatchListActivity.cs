/*
 * Watch list activity row keyed by Guid, with create date and user, status, and source type and
 * value. Its header, reason and site references are strings rather than Guids.
 */
namespace ZenleLin.Models.Inventory
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class WatchListActivity : QuaralinModelBase
    {
        [PrimaryKey]
        public Guid wla_u_row_id { get; set; }
        public DateTime wla_d_create_date { get; set; }
        public string wla_c_create_user { get; set; }
        public string wla_c_status { get; set; }
        public string wla_c_sourcetype { get; set; }
        public string wla_c_sourcevalue { get; set; }
        public string wla_u_tth_u_row_id { get; set; }
        public string wla_c_wlr_c_id { get; set; }
        public string wla_u_sim_u_row_id { get; set; }
    }
}
