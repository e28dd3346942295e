using System;
using Newtonsoft.Json;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Common
{
    public class AuditTrailDetail : QuaralinModelBase
    {
        public AuditTrailDetail()
        {
        }


        [PrimaryKey]
        [AutoIncrement]
        public int atd_i_row_id { get; set; }

        public int atd_i_aud_i_row_id { get; set; }

        /// <summary>
        /// atd_d_date_stamp - The date/time stamp for the Action
        /// </summary>

        // Set
        public string atd_d_date_stamp { get; set; }

        /// <summary>
        /// cNotes - The notes which was saved against the Detail
        /// </summary>
        // Set
        public string atd_c_notes { get; set; }

        [Ignore]
        public string DisplayDate
        {
            get
            {
                DateTime tempDate;
                return (DateTime.TryParse(atd_d_date_stamp, out tempDate)) ? tempDate.ToString() : "?";
            }
        }
    }
}
