/*
 * User record keyed by Guid, with names, contact details, a creation date, a site Guid, language
 * and culture ids, credentials, user type, company and date format.
 */
using System;
using SQLite.Net.Attributes;
using Newtonsoft.Json;

namespace ZenleLin.Models.Common
{
    public class UserMaster : QuaralinModelBase
    {
        [PrimaryKey]
        public Guid usm_u_row_id { get; set; }
        public string usm_c_user_name { get; set; }
        public string usm_c_first_name { get; set; }
        public string usm_c_last_name { get; set; }
        public string usm_c_email { get; set; }
        public string usm_c_primary_phone { get; set; }
        public DateTime usm_d_create_date { get; set; }
        public Guid usm_u_sim_u_row_id { get; set; }
        /// <summary>
        /// Named after LanguageMaster's lam_c_lang_id.
        /// </summary>
        public string lam_c_lang_id { get; set; }
        /// <summary>
        /// Its casing differs from LanguageMaster's lam_c_cultureinfo_id, so keep it as is when
        /// matching columns.
        /// </summary>
        public string lam_c_CultureInfo_ID { get; set; }
        public string usm_c_password { get; set; }
        public string usm_c_user_type { get; set; }
        public string usm_c_company_name { get; set; }
        public string usm_c_date_format { get; set; }
        public string usm_c_pin { get; set; }
    }
}
