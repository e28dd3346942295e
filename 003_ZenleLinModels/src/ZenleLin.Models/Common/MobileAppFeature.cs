namespace ZenleLin.Models.Common
{
    using System;
    using SQLite.Net.Attributes;

    /// <summary>
    /// A key/value setting of a mobile app module, with its rights.
    /// </summary>
    public class MobileAppFeature : QuaralinModelBase
    {
        [PrimaryKey]
        public Guid maf_u_row_id { get; set; }
        public Guid? maf_u_mad_u_row_id { get; set; }
        public string maf_c_key { get; set; }
        public string maf_c_value { get; set; }
        public bool maf_b_create { get; set; }
        public bool maf_b_read { get; set; }
        public bool maf_b_update { get; set; }
        public bool maf_b_delete { get; set; }
    }
}
