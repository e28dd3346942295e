/*
 * Work classification row with an id and description, keyed by its row id as a string.
 */
namespace ZenleLin.Models.Work
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;

    public class WorkClassificationMaster : QuaralinModelBase
    {
        public string wcm_c_ID { get; set; }
        public string wcm_c_description { get; set; }
        [PrimaryKey]
        public string wcm_u_row_id { get; set; }
    }
}
