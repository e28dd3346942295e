/*
 * Stores one activity-log entry as an SQLite row keyed by a Guid, keeping its creation date as
 * text. The display helper parses that text back into a culture-formatted short date and is left
 * out of both the table and JSON.
 */
using System;

using Newtonsoft.Json;

using SQLite.Net.Attributes;

namespace ZenleLin.Models.Common
{
    public class SystemActivityLog : QuaralinModelBase
    {
        public SystemActivityLog()
        {
        }

        [PrimaryKey]
        public Guid sal_u_row_id { get; set; }

        public string sal_d_create_date { get; set; }

        public string sal_c_create_user  { get; set; }
        public Guid sal_u_usm_u_row_id { get; set; }
        public Guid sal_u_sim_u_row_id { get; set; }
        public Guid sal_u_hhm_c_deviceid { get; set; }

        public string sal_c_activity_source { get; set; }
        public string sal_c_activity_type { get; set; }
        public string sal_c_activity_details { get; set; }
        public string sal_c_reference_object { get; set; }
        public Guid sal_c_reference_u_row_id { get; set; }

        #region helpers


        [Ignore]
        [JsonIgnore]
        public string cCreateDate
        {
            get
            {
                DateTime result;
                // TryParse uses the current culture. Null, empty or unreadable text gives an empty
                // string rather than an exception, and the short-date "d" pattern drops any time
                // part.
                if (DateTime.TryParse(this.sal_d_create_date, out result))
                {
                    return result.ToString("d");
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        #endregion helpers
    }
}
