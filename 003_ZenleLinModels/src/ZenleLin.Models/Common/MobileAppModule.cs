/*
 * One module row of a mobile app's configuration, stored in SQLite under mad_u_row_id and read
 * from JSON. Besides its columns it holds a Features list that neither SQLite nor Json.NET stores.
 */
namespace ZenleLin.Models.Common
{
    using System;
    using System.Collections.Generic;
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;

    /// <summary>
    /// One menu module of the mobile app (a view model or a command) and its features.
    /// </summary>
    public class MobileAppModule : QuaralinModelBase
    {
        /// <summary>
        /// Created with the object and never replaced, because Features has only a getter. Callers
        /// fill it with Add, and it starts empty each time a row is loaded from the database or
        /// JSON.
        /// </summary>
        private List<MobileAppFeature> _features = new List<MobileAppFeature>();

        [PrimaryKey]
        public Guid mad_u_row_id { get; set; }
        public Guid? mad_u_mam_u_row_id { get; set; }
        public string mad_c_menu_group_name { get; set; }
        public string mad_c_module_name { get; set; }
        public string mad_c_viewmodel { get; set; }
        public string mad_c_command { get; set; }
        public string mad_c_parameters { get; set; }
        public int mad_i_menu_group_sort_order { get; set; }
        public int mad_i_sort_order { get; set; }
        public bool mad_b_enabled { get; set; }
        public bool mad_b_visible { get; set; }
        public string mad_c_default_image_name { get; set; }
        public string mad_c_icon_url { get; set; }
        public bool mad_b_show_on_menu { get; set; }
        public string mad_c_minimum_version { get; set; }
        public string mad_c_maximum_version { get; set; }
        public bool mad_b_create { get; set; }
        public bool mad_b_read { get; set; }
        public bool mad_b_update { get; set; }
        public bool mad_b_delete { get; set; }

        [Ignore]
        [JsonIgnore]
        public List<MobileAppFeature> Features
        {
            get { return _features; }
        }
    }
}
