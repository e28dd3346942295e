/*
 * Row model for an asset's work order history entries stored through SQLite.Net. Every column,
 * including the key, the ids, the dates and the rank, is a string, so numeric or date parsing and
 * ordering is left to callers.
 */
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Assets
{
    public class AssetWorkOrderHistory : QuaralinModelBase
    {
        public AssetWorkOrderHistory()
        {
        }

        /// <summary>
        /// A string primary key, so row identity depends on the exact text, including letter case.
        /// </summary>
        [PrimaryKey]
        public string wom_u_row_id { get; set; }

        public string wom_i_WorkOrderNum { get; set; }

        public string wom_c_Work_Type { get; set; }

        public string wom_d_Date_Due { get; set; }

        public string wom_d_Start_Date { get; set; }

        public string wom_d_End_Date { get; set; }

        public string wom_c_WO_Status { get; set; }

        public string usm_c_FullName { get; set; }

        public string wom_c_description { get; set; }

        public string cWorkNotes { get; set; }

        public string cInspectionHistory { get; set; }

        public string wom_u_asm_u_row_id { get; set; }

        public string wom_d_create_date { get; set; }

        /// <summary>
        /// Held as text, so sorting on it compares characters: "10" sorts before "2".
        /// </summary>
        public string nRank { get; set; }

        public string wom_c_Details { get; set; }

    }
}
