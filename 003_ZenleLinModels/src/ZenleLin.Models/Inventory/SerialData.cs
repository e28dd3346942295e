/*
 * Per-serial record that combines ism_ and iim_ prefixed columns with c-prefixed lookup, status
 * and site values, five address values with five numbered caption fields, and four billing
 * strings. It has no key attribute or logic, so every value is set from outside.
 */
using System;

namespace ZenleLin.Models.Inventory
{
    public class SerialData : QuaralinModelBase
    {
        #region Constructors and Destructors

        public SerialData()
        {
        }

        #endregion

        public string cLookup    { get; set; }

        public string cDetailType { get; set; }

        public int    ism_i_ID   { get; set; }

        public string ism_c_Serial { get; set; }

        public string cStatus { get; set; }

        public string cCurrentSiteID { get; set; }

        public string cToSiteID {get; set;}

        public DateTime ism_d_create_date { get; set; }

        public DateTime ism_d_last_mod_date { get; set; }

        public string  ism_c_last_mod_user { get; set; }

        public string ism_c_TranType { get; set; }

        public string ism_c_TranNum { get; set; }

        public string iim_c_Model { get; set; }

        /// <summary>
        /// cResultMessage sits among the five address values but is a separate field, and the five
        /// caption properties below are numbered 1 to 5 like these address values.
        /// </summary>
        public string   cAddress1 { get; set; }
        public string   cAddress2 { get; set; } 
        public string   cAddress3 { get; set; }
        public string   cAddress4 { get; set; }
        public string   cResultMessage { get; set; }
        public string   cAddress5 { get; set; }

        public string iim_c_Address1Caption { get; set; }
        public string iim_c_Address2Caption { get; set; }
        public string iim_c_Address3Caption { get; set; }
        public string iim_c_Address4Caption { get; set; }
        public string iim_c_Address5Caption { get; set; }

        /// <summary>
        /// All four billing values, including ism_c_billing_current_updated, are plain strings, so
        /// no date parsing happens here.
        /// </summary>
        public string ism_c_billing_current_entity { get; set; }
        public string ism_c_billing_current_status { get; set; }
        public string ism_c_billing_current_location { get; set; }
        public string ism_c_billing_current_updated { get; set; }
        public string THH_c_ReferenceNum { get; set; }
    }
}
