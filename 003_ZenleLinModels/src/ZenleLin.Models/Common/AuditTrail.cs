using System;
using Newtonsoft.Json;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Common
{
    public class AuditTrail : QuaralinModelBase
    {
        public AuditTrail()
        {
        }

        [PrimaryKey,AutoIncrement]
        public int aud_i_row_id { get; set; }

        /// <summary>
        /// aud_u_obj_row_id - The object identifier for the inspection, result, inventory, asset, work order, etc.
        /// </summary>

        // Set
        public virtual string aud_u_obj_row_id { get; set; }

        /// <summary>
        /// Description of the audit
        /// </summary>

        // Set
        public virtual string aud_c_description { get; set; }


        /// <summary>
        /// aud_c_type - Inspection, Work Order, Installation.
        /// </summary>

        // Set
        public virtual string aud_c_type { get; set; }


        /// <summary>
        /// aud_c_type_state - Init, Install, Removal, complete.
        /// </summary>

        // Set
        public virtual string aud_c_type_state { get; set; }


        /// <summary>
        /// aud_d_create_date - creation date
        /// </summary>

        // Set
        public virtual string aud_d_create_date { get; set; }


        /// <summary>
        /// aud_d_updated_date - the last updated date
        /// </summary>

        // Set
        public virtual string aud_d_updated_date { get; set; }

        [JsonIgnore]
        [Ignore]
        public string cCreateDate
        {
            get
            {
                DateTime creationDate;
                return (DateTime.TryParse(this.aud_d_create_date, out creationDate)) ? creationDate.ToString("G") : string.Empty;
            }
        }

        /// <summary>
        /// cNotes - The notes which was saved against the Detail
        /// </summary>
        // Set
        public virtual string aud_c_notes { get; set; }

    }
}
