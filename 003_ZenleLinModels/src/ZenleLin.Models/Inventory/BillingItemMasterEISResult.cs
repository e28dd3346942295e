/*
 * Plain result holder pairing a billing item id and row id with a result and its message.
 */
using System;

namespace ZenleLin.Models.Inventory
{
    public class BillingItemMasterEISResult
    {
        public BillingItemMasterEISResult()
        {
        }

        public string bim_c_id { get; set; }
    
        public string result { get; set; }

        public string resultmsg { get; set; }

        public Guid bim_u_row_id { get; set; }
    }
}
