/*
 * Site row keyed by its Guid, with an id, a description, contact and address fields, three
 * sim_0bs_ strings and an optional parent Guid.
 */
namespace ZenleLin.Models.Common
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class SiteMaster : QuaralinModelBase
    {
        public string sim_c_description { get; set; }
        public string sim_c_site_id { get; set; }
        public string sim_c_address_1 { get; set; }
        public string sim_c_address_2 { get; set; }
        public string sim_c_city { get; set; }
        public string sim_c_state { get; set; }
        public string sim_c_zip_code { get; set; }
        /// <summary>
        /// The key attribute sits mid-class; property order does not affect which column is the
        /// key.
        /// </summary>
        [PrimaryKey]
        public Guid sim_u_row_id { get; set; }
        public string sim_c_contact { get; set; }
        public string sim_c_phone { get; set; }
        public string sim_c_contact_email { get; set; }
        public string sim_0bs_c_default_billing_entity { get; set; }
        public string sim_0bs_c_location { get; set; }
        public string sim_0bs_c_default_headend { get; set; }
        /// <summary>
        /// Nullable, unlike the key, so a row may carry no parent id at all.
        /// </summary>
        public Guid? sim_u_parent_u_row_id { get; set; }

    }
}
