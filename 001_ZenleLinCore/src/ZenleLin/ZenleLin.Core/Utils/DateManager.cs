/*
 * String-to-date helpers. ToDateTime parses with the current culture and treats text without a
 * zone as local time. ToDate keeps only the date part and returns null when parsing fails.
 */
using System;
using System.Globalization;

namespace ZenleLin.Core.Utils
{
	public static class DateManager
	{
		public static DateTime ToDateTime (this string dateString)
		{
			return DateTime.Parse (dateString, CultureInfo.CurrentCulture, DateTimeStyles.AssumeLocal);
		}

		public static string NowDBFormat ()
		{
			return DateTime.Now.ToDBFormat ();
		}

		public static DateTime? ToDate (this string dateString)
		{
			try {
				
				var cultureString = "en-US";
				var winCulture = CultureInfo.CurrentCulture;
				var enUS = new CultureInfo (cultureString);
				var date = DateTime.Now;

				// On an en-US system the current culture parses directly. Otherwise the text is
				// read month-first as en-US, adjusted to UTC, then converted back to local time.
				if (winCulture.Equals (enUS))
				{
					if (DateTime.TryParse (dateString, out date))

                        return date.Date;
				}
				else if (DateTime.TryParse (dateString, enUS, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeLocal, out date))
				{
					return date.ToLocalTime ().Date;
				}
			}
			catch (Exception) {
				return null;
			}
			return null;
		}
	}
}
