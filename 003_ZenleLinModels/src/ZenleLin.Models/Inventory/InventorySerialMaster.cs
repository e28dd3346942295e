/*
 * Model for one serialized inventory item, derived from QuaralinModelBase. It holds ownership,
 * site moves, status, warranty, attribute and transaction fields. Billing data comes in three
 * groups: current values, the user's pending update selection with a required flag, and a match
 * result. Nullable Guids mark optional links, while DateTime fields are non-nullable and read
 * DateTime.MinValue when unset.
 */
using System;
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inventory
{
    public class InventorySerialMaster : QuaralinModelBase
    {
        public InventorySerialMaster()
        {
        }

        /// <summary>
        /// No PrimaryKey attribute is set on this id.
        /// </summary>
        public Guid ism_u_row_id { get; set; }

        public DateTime ism_d_create_date { get; set; }

        public string ism_c_create_user { get; set; }

        public DateTime ism_d_last_mod_date { get; set; }

        public string ism_c_last_mod_user { get; set; }

        public string ism_c_status { get; set; }

        public string ism_c_owner { get; set; }

        /// <summary>
        /// Nullable Guids may be null when no link exists.
        /// </summary>
        public Guid? ism_u_owner_u_row_id { get; set; }

        public string ism_c_Serial { get; set; }

        public Guid? ism_u_sim_u_row_id { get; set; }

        public Guid? ism_u_sim_u_row_id_from { get; set; }

        public Guid? ism_u_sim_u_row_id_to { get; set; }

        public string ism_c_eu_requestflag { get; set; }

        /// <summary>
        /// Non-nullable, so it is DateTime.MinValue until it is set.
        /// </summary>
        public DateTime ism_d_eu_requestflagchange { get; set; }

        public string ism_c_eu_lastupdateresult { get; set; }

        public DateTime ism_d_eu_lastupdatereceived { get; set; }

        public Guid? ism_u_iim_u_row_id { get; set; }

        public Guid? ism_u_com_u_row_id { get; set; }

        /// <summary>
        /// A string despite the name, so it is not usable as a number without parsing.
        /// </summary>
        public string ism_i_id { get; set; }

        public string ism_c_trantype { get; set; }

        public string ism_c_trannum { get; set; }

        public string ism_c_repairfailurecode { get; set; }

        public DateTime ism_d_mfgwarrantyexp { get; set; }

        public DateTime ism_d_repairwarrantyexp { get; set; }

        public string ism_c_billingentity { get; set; }

        public Guid? ism_u_ctm_u_row_id_ism_status { get; set; }

        /// <summary>
        /// Int32 counters read 0 when unset.
        /// </summary>
        public Int32 ism_i_eu_updatecount { get; set; }

        public Guid? ism_u_lom_u_row_id { get; set; }

        public DateTime ism_d_statuschangedate { get; set; }

        public string ism_c_palletid { get; set; }

        public string ism_c_attribute1 { get; set; }

        public string ism_c_attribute2 { get; set; }

        public string ism_c_attribute3 { get; set; }

        public string ism_c_attribute4 { get; set; }

        public string ism_c_attribute5 { get; set; }

        /// <summary>
        /// An Int32, not a Guid like most links here.
        /// </summary>
        public Int32 ism_i_ish_i_id { get; set; }

        /// <summary>
        /// Non-nullable, unlike the other site links, so a missing value is Guid.Empty.
        /// </summary>
        public Guid ism_u_sim_u_row_id_last { get; set; }

        public Int32 ism_i_eu_fail_count { get; set; }

        public Boolean ism_b_passed_validation { get; set; }

        public DateTime ism_d_currentsitedate { get; set; }

        public Boolean ism_b_has_emm_data { get; set; }

        // ism_c_billing_current_* values

        public string ism_c_billing_current_entity { get; set; }

        /// <summary>
        /// Current billing values as last received.
        /// </summary>
        public string ism_c_billing_current_headend { get; set; }

        public string ism_c_billing_current_status { get; set; }

        public string ism_c_billing_current_location { get; set; }

        public DateTime ism_d_billing_current_updated { get; set; }

        public string ism_c_billing_current_update_exception { get; set; }

        // ism_c_billing_update_* user selection

        public string ism_c_billing_update_entity { get; set; }

        /// <summary>
        /// Pending user selection, kept apart from the current values above.
        /// </summary>
        public string ism_c_billing_update_headend { get; set; }

        public string ism_c_billing_update_status { get; set; }

        public string ism_c_billing_update_location { get; set; }

        /// <summary>
        /// Non-nullable, so it is false unless it is set.
        /// </summary>
        public Boolean ism_b_billing_update_required { get; set; }

        public Guid? ism_u_bim_u_row_id { get; set; }
        
        public Guid? ism_u_dnm_u_row_id { get; set; }

        // ism_c_billing_match* BIM match

        public string ism_c_billing_match_site { get; set; }

        /// <summary>
        /// Result of matching against the billing item master.
        /// </summary>
        public string ism_c_billing_match_status { get; set; }

        public DateTime ism_d_billing_match_last_mod_date { get; set; }

        // last  tran date

        public DateTime ism_d_last_tran_date { get; set; }
    }
}
