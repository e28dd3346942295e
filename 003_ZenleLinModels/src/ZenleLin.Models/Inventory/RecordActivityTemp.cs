/*
 * Row with a referenced object name string, that object's row Guid and a flag string.
 */
namespace ZenleLin.Models.Inventory
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class RecordActivityTemp : QuaralinModelBase
    {
        public string rat_c_reference_object { get; set; }
        public Guid rat_u_reference_u_row_id { get; set; }
        public string rat_c_flag { get; set; }
    }
}
