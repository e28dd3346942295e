/*
 * Maps a language code such as "pt-BR" to a localized licence-agreement text by its lowercased
 * first two letters, returning the English text for any unmatched prefix.
 */
using System;

namespace ZenleLin.Core.Resources
{
    public partial class EULA
    {
        public EULA()
        {
        }

        public static string GetForLanguage(string language)
        {
			// The language must be non-null and at least two characters long, or this throws;
			// "FR-ca" becomes "fr".
			switch (language.ToLower().Substring(0, 2))
			{
				case "ar":
					return EULA_AR;
				case "de":
					return EULA_DE;
				case "es":
					return EULA_ES;
				case "fr":
					return EULA_FR;
				case "it":
					return EULA_IT;
				case "ja":
					return EULA_JA;
				case "nl":
					return EULA_NL;
				case "pl":
					return EULA_PL;
				case "pt":
					return EULA_PT;
				case "ru":
					return EULA_RU;
				case "th":
					return EULA_TH;
				case "tr":
					return EULA_TR;
				case "zh":
					return EULA_ZH;
				default:
					return EULA_EN;	
			}
        }
    }
}
