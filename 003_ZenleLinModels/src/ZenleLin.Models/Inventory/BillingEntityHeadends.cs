/*
 * Row model for billing entity head ends stored through SQLite.Net, keyed by beh_u_row_id and
 * linked to its billing entity by Guid.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inventory
{
    public class BillingEntityHeadends
    {
        public BillingEntityHeadends()
        {
        }

        [PrimaryKey]
        public Guid beh_u_row_id { get; set; }

        public Guid beh_u_bem_u_row_id { get; set; }

        public string beh_c_status { get; set; }

        public string beh_c_description { get; set; }

        public string beh_c_id { get; set; }
    }
}
