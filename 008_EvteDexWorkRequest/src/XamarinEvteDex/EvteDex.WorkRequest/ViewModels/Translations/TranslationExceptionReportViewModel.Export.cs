/*
 * Exports untranslated strings. Export picks the entries of _translationList whose IsTranslated is
 * false. Inside PerformNetworkOperation, it sends each entry's EnglishVersion to LanguageManager
 * as a phrase flagged for mobile devices, one awaited call at a time.
 */
using System.Linq;
using ZenleLin.Core.Utils;

namespace EvteDex.WorkRequest.ViewModels.Translations
{
    public partial class TranslationExceptionReportViewModel
    {
        #region Export List

        /// <summary>
        /// Sends the strings not translated yet to the server as phrases to translate.
        /// </summary>
        private async void Export()
        {
            // ToList fixes the set to send before the network work starts, so later changes to the
            // list don't alter what is sent.
            var untranslated = _translationList.Where(item => !item.IsTranslated).ToList();
            await PerformNetworkOperation(async () =>
            {
                foreach (var translation in untranslated)
                {
                    await LanguageManager.Instance.UpdateTranslation(new LanguageManager.TranslationPhrases
                    {
                        trp_c_description = translation.EnglishVersion,
                        trp_b_sendtomobiledevice = true
                    });
                }
            });
        }

        #endregion
    }
}
