/*
 * Plain record of a result code, site, alert and display hints; it has no key and does not derive
 * from QuaralinModelBase.
 */
using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inventory
{
    public class EISRecord
    {
        public EISRecord()
        {
        }

        public string ResultCode { get; set; }

        public string CurrentSiteId { get; set; }

        public string Alert { get; set; }

        public bool ShowPopup { get; set; }

        public string RowColor { get; set; }

        public string SerialNumber { get; set; }

        public string TCH_c_ProcessStatus { get; set; }

        public int nCount { get; set; }

    }
}
