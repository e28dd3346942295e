/*
 * Location row keyed by its Guid, with a description, a short id and a second Guid named after
 * SiteMaster's key.
 */
namespace ZenleLin.Models.Common
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class LocationMaster : QuaralinModelBase
    {
        [PrimaryKey]
        public System.Guid lom_u_row_id { get; set; }
        public string lom_c_description { get; set; }
        public System.Guid lom_u_sim_u_row_id { get; set; }
        public string lom_c_id { get; set; }
    }
}
