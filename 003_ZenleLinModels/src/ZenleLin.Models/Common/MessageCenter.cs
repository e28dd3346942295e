/*
 * Message record keyed by Guid. It holds create and modify audit fields, a status and owner,
 * separate desktop and mobile bodies, display order and mobile visibility, start and expiration
 * dates, notes, synopsis, author, an image Guid and a classification.
 */
namespace ZenleLin.Models.Common
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class MessageCenter:QuaralinModelBase
    {
        [PrimaryKey]
        public System.Guid msc_u_row_id{ get; set; }
        public System.DateTime msc_d_create_date { get; set; }
        public string msc_c_create_user { get; set; }
        public System.DateTime msc_d_last_mod_date{ get; set; }
        public string msc_c_last_mod_user { get; set; }
        public string msc_c_status{ get; set; }
        public string msc_c_owner { get; set; }
        public System.Guid msc_u_owner_u_row_id { get; set; }
        public string msc_c_description { get; set; }
        public string msc_c_desktop_body { get; set; }
        public string msc_c_mobile_body { get; set; }
        public bool msc_b_expires { get; set; }
        /// <summary>
        /// Non-nullable, so it always holds a value, which is DateTime.MinValue when never set;
        /// msc_b_expires is the separate flag kept beside it.
        /// </summary>
        public System.DateTime msc_d_expiration_date { get; set; }
        public int msc_i_display_order { get; set; }
        public bool msc_b_Display_on_Mobile_Device { get; set; }
        public System.DateTime msc_d_start_date { get; set; }
        public string msc_c_notes { get; set; }
        public string msc_c_synopsis { get; set; }
        public string msc_c_author { get; set; }
        /// <summary>
        /// A plain Guid, so an absent image can only appear as Guid.Empty.
        /// </summary>
        public System.Guid msc_u_image_u_row_id { get; set; }
        public bool msc_b_always_show { get; set; }
        public string msc_c_classification { get; set; }
        public int iRoleBasedMessageStatus { get; set; }
    }
}
