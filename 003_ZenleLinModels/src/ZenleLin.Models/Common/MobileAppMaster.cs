namespace ZenleLin.Models.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;

    /// <summary>
    /// The mobile app the server configured for this device: its title and its menu modules.
    /// </summary>
    public class MobileAppMaster : QuaralinModelBase
    {
        [PrimaryKey]
        public Guid mam_u_row_id { get; set; }
        public string mam_c_app_type { get; set; }
        public string mam_c_app_version { get; set; }
        public string mam_c_app_title { get; set; }
        public string mam_c_database_version { get; set; }
        public string mam_c_auth_key { get; set; }
        public bool mam_b_enabled { get; set; }
        public bool mam_b_maintenance { get; set; }

        [Ignore]
        [JsonIgnore]
        public List<MobileAppModule> Modules { get; set; }
    }
}
