/*
 * SQLite row holding a transaction type, two status strings, a Guid and an ordering string. Its
 * integer key is local.
 */
namespace ZenleLin.Models.Inventory
{
    using SQLite.Net.Attributes;
    using System;

    public class StatusByTranType : QuaralinModelBase
    {
        /// <summary>
        /// AutoIncrement makes SQLite assign this key on insert, so leave it 0 on new rows.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int tpm_i_local_row_id { get; set; }
        public string tpm_c_trantype { get; set; }
        public string to_status { get; set; }
        public Guid ctm_u_row_id { get; set; }
        public string cOrderBy { get; set; }
        public string FromStatus { get; set; }
    }
}
