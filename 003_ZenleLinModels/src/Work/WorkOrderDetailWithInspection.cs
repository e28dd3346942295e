/*
 * Flat read model that puts work order detail columns, item columns and inspection header columns
 * side by side with a question count. Every row id here is a string.
 */
namespace ZenleLin.Models.Work
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;

    public class WorkOrderDetailWithInspection : QuaralinModelBase
    {
        /// <summary>
        /// The key is the string form of the detail id, so SQLite matches keys as text.
        /// </summary>
        [PrimaryKey]
        public string wod_u_row_id { get; set; }
        public string wod_u_wom_u_row_id { get; set; }
        public int wod_i_sort_order { get; set; }
        public string wod_u_inm_u_row_id { get; set; }
        public string inm_u_row_id { get; set; }
        public string inm_c_description { get; set; }
        public int nQuestionCount { get; set; }
        public string ihm_u_row_id { get; set; }
        public string ihm_c_inspection_status { get; set; }
    }
}
