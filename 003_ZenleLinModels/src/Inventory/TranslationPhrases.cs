/*
 * Model pairing a phrase description string with its translation text string.
 */
namespace ZenleLin.Models.Inventory
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;


    public class TranslationPhrases : QuaralinModelBase
    {
        public string trp_c_description { get; set; }
        public string tro_c_Translation_Text { get; set; }
    }
}
