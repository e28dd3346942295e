/*
 * Plain language record with description, culture ids, language id and code page. It declares no
 * base class and no key.
 */
namespace ZenleLin.Models.Common
{
    using SQLite.Net.Attributes;

    public class LanguageMaster
    {
        public string lam_c_description { get; set; }

        public string lam_c_cultureinfo_id { get; set; }

        public string lam_c_lang_id { get; set; }

        public string lam_c_map_cultureinfo { get; set; }

        public int lam_i_CodePage { get; set; }
    }
}
