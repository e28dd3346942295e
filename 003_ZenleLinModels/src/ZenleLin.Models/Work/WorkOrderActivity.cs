/*
 * Work order activity row keyed by Guid and linked to a work order Guid. It holds dates and cost
 * as strings, minutes and seconds, details, a device id, an optional user and photo bytes. It also
 * has two fields that are not stored.
 */
namespace ZenleLin.Models.Work
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class WorkOrderActivity : QuaralinModelBase
    {
        [PrimaryKey]
        public System.Guid woa_u_row_id { get; set; }
        /// <summary>
        /// Stored as text, and cCreateDate parses it for display.
        /// </summary>
        public string woa_d_create_date { get; set; }
        public string woa_c_create_user { get; set; }
        public string woa_d_last_mod_date { get; set; }
        public string woa_c_last_mod_user { get; set; }
        public string woa_c_activity_type { get; set; }
        public string woa_c_hhm_c_deviceid { get; set; }
        public System.Guid woa_u_wom_u_row_id { get; set; }
        public string woa_f_cost { get; set; }
        public System.Guid? woa_u_usm_u_row_id { get; set; }
        public int woa_i_activity_minutes { get; set; }
        public int woa_i_activity_seconds_calculated { get; set; }
        public string woa_c_activity_details { get; set; }
        public byte[] woa_m_Photo { get; set; }

        /// <summary>
        /// Kept out of the SQLite table, so it holds a value only in memory.
        /// </summary>
        [Ignore]
        public bool CreatedByRequestor { get; set; }

        /// <summary>
        ///  Shortened Date Time value
        /// </summary>
        [Ignore]
        [JsonIgnore]
        public string cCreateDate
        {
            get
            {
                DateTime dtParse;
                // Parses with the current culture; a null or unparsable value falls through to the
                // empty string.
                if (DateTime.TryParse(woa_d_create_date, out dtParse))
                {
                    // "g" is the general short date plus short time pattern of the current
                    // culture.
                    return dtParse.ToString("g");
                }
                return string.Empty;
            }
        }   
    }
}
