/*
 * Transaction-header record with TCH_ columns for number, type, reference, process status,
 * creation date, last user and a status Guid, plus extra fields for sites from and to, a serial
 * total, and a result with its message. It holds no logic.
 */
using System;
using ZenleLin.Models.Inventory;

namespace ZenleLin.Models.Inventory
{
    public class OpenTransaction  : QuaralinModelBase
    {
        public OpenTransaction ()
        {
        }


        public string TCH_c_TranNum { get; set; }

        public DateTime TCH_d_create_date { get; set; }

        public string TCH_c_ProcessStatus { get; set; }

        public string TCH_c_TranType { get; set; }

        public Guid TCH_u_ctm_u_row_id_ISM_Status { get; set; }

        public string TCH_c_last_mod_user { get; set; }   
        public string TCH_c_ReferenceNum { get; set; }

        // custom vars
        public string cStatus { get; set; }

        public string cSiteFrom { get; set; }

        public string cSiteTo { get; set; }

        public int nTotalSerials { get; set; }

        public string result        { get; set; }

        public string resultmsg     { get; set; }
    }
}
