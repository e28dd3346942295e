/*
 * Boolean permission flags for one site Guid paired with a tom Guid and prefix. Enterprise and
 * site each have add, edit, copy and delete; user has add, edit and delete with no copy.
 */
namespace ZenleLin.Models.Common
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class SecurityPermissions : QuaralinModelBase
    {
        public Guid sim_u_row_id { get; set; }
        public Guid tom_u_row_id { get; set; }
        public string tom_c_prefix { get; set; }
        public bool _b_enterprise_add { get; set; }
        public bool _b_enterprise_edit { get; set; }
        public bool _b_enetrprise_copy { get; set; }
        public bool _b_enterprise_delete { get; set; }
        public bool _b_site_add { get; set; }
        public bool _b_site_edit { get; set; }
        public bool _b_site_copy { get; set; }
        public bool _b_site_delete { get; set; }
        public bool _b_user_add { get; set; }
        public bool _b_user_edit { get; set; }
        public bool _b_user_delete { get; set; }
        /// <summary>
        /// The visibility group has add, delete, set owner and set enterprise flags, with no edit
        /// or copy.
        /// </summary>
        public bool _b_visibility_add { get; set; }
        public bool _b_visibility_delete { get; set; }
        public bool _b_visibility_set_owner { get; set; }
        public bool _b_visibility_set_enterprise { get; set; }
    }
}
