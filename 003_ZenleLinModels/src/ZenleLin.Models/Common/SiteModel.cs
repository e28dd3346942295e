/*
 * Site record read from JSON. Opt-in serialization means only properties marked with JsonProperty
 * are read or written. It also carries two URL templates for fetching a user's sites and a
 * computed address line that is never serialized.
 */
using System;
using Newtonsoft.Json;

namespace ZenleLin.Models.Common
{
    /// <summary>
    /// With OptIn, a property added without a JsonProperty attribute is silently skipped by
    /// Newtonsoft.Json.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SiteModel : QuaralinModelBase
    {
        /// <summary>
        /// Each template takes the user id in {0}; the second differs only by its "/v1" prefix.
        /// </summary>
        public const string STR_Maint_Get_Sites_URL = "/users/{0}/sites";
        public const string STR_Inventory_Get_Sites_URL = "/v1/users/{0}/sites";

        public SiteModel()
        {
        }

        /// <summary>
        /// Held as a string rather than a bool, so callers compare text.
        /// </summary>
        [JsonProperty(PropertyName = "bAuthorized")]
        public string bAuthorized { get; set; }
 
        [JsonProperty(PropertyName = "sMessage")]
        public string sMessage { get; set; }

        [JsonProperty(PropertyName = "sim_u_row_id")]
        public Guid sim_u_row_id { get; set; }

        [JsonProperty(PropertyName = "sim_c_site_id")]
        public string sim_c_site_id { get; set; }

        [JsonProperty(PropertyName = "sim_c_description")]
        public string sim_c_description { get; set; } 

        [JsonProperty(PropertyName = "sim_c_address_1")]
        public string sim_c_address_1 { get; set; }

        [JsonProperty(PropertyName = "sim_c_address_2")]
        public string sim_c_address_2 { get; set; } 

        [JsonProperty(PropertyName = "sim_c_city")]
        public string sim_c_city { get; set; } 

        [JsonProperty(PropertyName = "sim_c_state")]
        public string sim_c_state { get; set; } 

        [JsonProperty(PropertyName = "sim_c_zip_code")]
        public string sim_c_zip_code { get; set; } 

        [JsonProperty(PropertyName = "sim_c_phone")]
        public string sim_c_phone { get; set; }

        /// <summary>
        /// An int, so it reads 0 when the JSON has no such key.
        /// </summary>
        [JsonProperty(PropertyName = "nWOMAssignedCount")]
        public int nWOMAssignedCount { get; set; }

        /// <summary>
        /// Joins city and state with a comma: city "A" and state "B" give "A, B". A null city
        /// yields ", B", because string.Format treats null as empty.
        /// </summary>
        [JsonIgnore]
        public string SiteAddress { get { return string.Format("{0}, {1}", sim_c_city, sim_c_state); } }
    }
}
