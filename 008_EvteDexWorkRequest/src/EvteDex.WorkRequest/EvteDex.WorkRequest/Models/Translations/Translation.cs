/*
 * Model that pairs a tag with its English text and its translated text, plus a flag that marks it
 * as translated.
 */
using ZenleLin.Models;

namespace EvteDex.WorkRequest.Models.Translations
{
    public class Translation: QuaralinModelBase
    {
        public Translation()
        {

        }

        public string Tag { get; set; }
        public string EnglishVersion { get; set; }
        public string TranslatedVersion { get; set; }
        public bool IsTranslated { get; set; }
    }
}
