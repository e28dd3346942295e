/*
 * Diagnostic code row keyed by Guid, with an id and description. For each of three outside billing
 * systems it has an enabled flag and that system's own code columns; the first system carries both
 * a diagnostic code and an access code.
 */
namespace ZenleLin.Models.Inventory
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;

    public class BillingDiagnosticMaster : QuaralinModelBase
    {
        [PrimaryKey]
        public Guid bdm_u_row_id { get; set; }
        public string bdm_c_description { get; set; }
        public string bdm_c_ID { get; set; }
        public bool bdm_b_CSG_Enabled { get; set; }
        public bool bdm_b_AMDOCS_Enabled { get; set; }
        public bool bdm_b_ICOMS_Enabled { get; set; }
        public string bdm_c_CSG_Diag_Code { get; set; }
        public string bdm_c_CSG_Access_Code { get; set; }
        public string bdm_c_AMDOCS_Diag_Code { get; set; }
        public string bdm_c_ICOMS_Problem_Code { get; set; }
    }
}
