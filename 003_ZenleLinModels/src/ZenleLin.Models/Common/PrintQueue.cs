/*
 * Model for print queue entries, serialized with Newtonsoft.Json and derived from
 * QuaralinModelBase. It also carries string.Format path templates for fetching a user's entries
 * and for updating an entry's status.
 */
using System;

using SQLite.Net.Attributes;
using ZenleLin.Models;
using Newtonsoft.Json;

namespace ZenleLin.Models.Common
{
    [JsonObject()]
    public class PrintQueue : QuaralinModelBase
    {
        public PrintQueue()
        {
        }

        /// <summary>
        /// Format templates: string.Format(GetForUserPath, id) gives "printqueue/usm/" followed by
        /// the id, and the second template adds a status segment after it.
        /// </summary>
        public const string GetForUserPath = "printqueue/usm/{0}";
        public const string GetForUserPathAndStatus = "printqueue/usm/{0}/{1}";

        /// <summary>
        /// Unlike the SQLite row models, this key has no PrimaryKey attribute.
        /// </summary>
        public Guid prq_u_row_id { get; set; }

        public string prq_d_create_date { get; set; }

        public string prq_c_create_user { get; set; }

        public string prq_d_last_mod_date { get; set; }

        public string prq_c_last_mod_user { get; set; }

        public string prq_c_status { get; set; }

        public string prq_u_usm_u_row_id { get; set; }

        public string prq_u_hhm_u_row_id { get; set; }

        public string prq_c_description { get; set; }

        public string prq_c_document_url { get; set; }

        /// <summary>
        /// Takes two arguments, filling the {0} and {1} segments after "printqueue/status/".
        /// </summary>
        public const string UpdateStatusPath = "printqueue/status/{0}/{1}";
    }
}
