using System;
using Newtonsoft.Json;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inventory
{
    /// <summary>
    /// A data model for use with Linq Queries, note the use of "virtual" properties.
    /// </summary>
    public class InventoryTypeSummary : QuaralinModelBase
    {
        public InventoryTypeSummary()
        {
        }

        public Guid ism_u_row_id { get; set; }

        public virtual string DeviceType { get; set; }
        public virtual string DeviceModel { get; set; }
 
        public virtual string SerialNumber { get; set; } 

        public virtual string DeviceId { get; set; }
    }
}
