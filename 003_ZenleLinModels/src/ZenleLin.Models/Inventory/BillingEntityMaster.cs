/*
 * Billing entity row keyed by Guid, with status, description, id and notes. Its bem_ names match
 * those in BillingEnitySummary.
 */
namespace ZenleLin.Models.Inventory
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class BillingEntityMaster : QuaralinModelBase
    {
        [PrimaryKey]
        public Guid bem_u_row_id { get; set; }
        public string bem_c_status { get; set; }
        public string bem_c_description { get; set; }
        public string bem_c_id { get; set; }
        public string bem_c_notes { get; set; }
    }
}
