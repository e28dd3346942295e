/*
 * Queued sync record, keyed by an auto-incremented integer that SQLite assigns on insert. It holds
 * transaction, service, status and action text and the payload as a string.
 * HandheldRequest.CreateForOutbox copies every field declared here except out_i_aud_i_row_id.
 */
using System;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Sync
{
    public class Outbox : QuaralinModelBase
    {
        #region Constructors and Destructors

        public Outbox()
        {
        }

        #endregion

        [PrimaryKey]
        [AutoIncrement]
        public int out_i_row_id { get; set; }

        public int out_i_aud_i_row_id { get; set; }

        public Guid out_u_transaction_id { get; set; }

        public int out_i_transaction_record_count { get; set; }

        public string out_c_description { get; set; }

        public string out_c_service_name { get; set; }

        public string out_c_entity_tla { get; set; }

        public int out_i_retry_count { get; set; }

        public string out_d_date_stamp { get; set; }

        public string out_c_status { get; set; }

        public string out_c_action { get; set; }

        public string out_c_notes { get; set; }

        public string out_c_payload { get; set; }
    }
}
