using SQLite.Net;
using SQLite.Net.Attributes;

namespace ZenleLin.Models.Common
{
    /// <summary>
    /// I chose a non-standard name because "Translations" conflicts in a couple of ways
    /// </summary>
    public class TranslationObjects
    {
        public TranslationObjects()
        {
        }

        [PrimaryKey]
        public string tro_u_row_id
        {
            get;
            set;
        }

        public string trp_c_description
        {
            get;
            set;
        }

        public string tro_c_translation_text
        {
            get;
            set;
        }
    }
}
