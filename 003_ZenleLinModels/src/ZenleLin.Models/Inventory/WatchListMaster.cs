/*
 * Watch list entry keyed by a string id, pairing a source type and value with a wlr_c_id-style
 * reason reference.
 */
namespace ZenleLin.Models.Inventory
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;

    public class WatchListMaster : QuaralinModelBase
    {
        [PrimaryKey]
        public string wlm_u_row_id { get; set; }
        public string wlm_c_wlr_c_id { get; set; }
        public string wlm_c_SourceType { get; set; }
        public string wlm_c_sourcevalue { get; set; }
    }
}
