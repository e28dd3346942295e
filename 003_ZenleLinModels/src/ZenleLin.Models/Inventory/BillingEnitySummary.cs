/*
 * Billing entity summary pairing bem_ and beh_ ids and descriptions, with a computed Display
 * label.
 */
namespace ZenleLin.Models.Inventory
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class BillingEnitySummary:QuaralinModelBase
    {
        public Guid bem_u_row_id { get; set; }
        public Guid beh_u_row_id { get; set; }
        public string bem_c_description { get; set; }
        public string beh_c_description { get; set; }
        public string bem_c_id { get; set; }
        public string beh_c_id { get; set; }

        /// <summary>
        /// Computed label. When bem_c_id is empty, the result is just beh_c_id, which may be null.
        /// Otherwise the label joins the parts with slashes: for example "B1", null and "North"
        /// give "B1/", while "B1", "H2" and "North" give "B1/H2/North". Only beh_c_description is
        /// shown, never bem_c_description.
        /// </summary>
        public string Display
        {
            get
            {
                if (string.IsNullOrEmpty(beh_c_id))
                {
                    return (!string.IsNullOrEmpty(bem_c_id)) ? string.Format("{0}/{1}",bem_c_id, beh_c_id) : beh_c_id;
                }
                else
                {
                    return (!string.IsNullOrEmpty(bem_c_id)) ? string.Format("{0}/{1}/{2}",bem_c_id,beh_c_id,beh_c_description) : beh_c_id;
                }
            }
        }
    }
}
