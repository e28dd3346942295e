/*
 * Summary of inventory by status and type with virtual properties, including a display string that
 * carries a count.
 */
using System;

namespace ZenleLin.Models.Inventory
{
    public class InventoryTypebyStatusSummary : QuaralinModelBase
    {
        public InventoryTypebyStatusSummary()
        {
        }

        public virtual Guid ism_u_ctm_u_row_id_ism_status { get; set; }

        public virtual string DeviceStatus { get; set; }

        public virtual string DeviceType { get; set; }

        public virtual string DeviceTypeWithCount { get; set; }
    }
}
