/*
 * Extension helpers that turn a sequence into an ObservableCollection, write Guid and DateTime
 * values as fixed-format strings, look text up through the language manager, and parse hex text
 * into a Color. Each method works on its own and none of them keeps state.
 */
using System;
using System.Collections.Generic;

using ZenleLin.Core.AppServices;

using Newtonsoft.Json;
using ZenleLin.Core.Rows;
using System.Globalization;
using ZenleLin.Models;
using System.Collections.ObjectModel;
using System.Linq.Expressions;


namespace ZenleLin.Core
{
     public static class ExtensionMethods
     {
          /// <summary>
          /// Items are copied in enumeration order; a null source throws once the foreach starts.
          /// </summary>
          public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> coll)
          {
               var c = new ObservableCollection<T>();
               foreach (var e in coll) c.Add(e);
               return c;
          }

          public static string ToDBFormat(this Guid uid)
          {
               return uid.ToString().ToLower();
          }

          public static string ToDBFormat(this DateTime dateTime)
          {
               // present into the required form...
               // "2014-07-09T00:00:00.0000"
               return dateTime.ToString("yyyy-MM-ddTHH:mm:ss.ffff");
          }

          public static string Translate(this string text)
          {
               return Utils.LanguageManager.Instance.Resolve(text, text);
          }

          public static Color ToColor(this string value)
          {
			if (value != null) {
				//value is expected in the format of:   
				//		hex (or)
				//		#hex

				string colour = value.ToString().Trim( '#', 'X', 'x');

				uint cvalue;

				if (uint.TryParse(
					colour,
					System.Globalization.NumberStyles.AllowHexSpecifier | System.Globalization.NumberStyles.HexNumber,
					CultureInfo.CurrentCulture,
					out cvalue)) {

					// Example: "#FF8000" trims to "FF8000", which parses to 0x00FF8000 and splits
					// into a=0, r=255, g=128, b=0.
					byte a = (byte)((cvalue >> 24) & 0xff);
					byte r = (byte)((cvalue >> 16) & 0xff);
					byte g = (byte)((cvalue >> 8) & 0xff);
					byte b = (byte)((cvalue >> 0) & 0xff);
					// An alpha of zero counts as fully opaque, so six-digit input gives a=255 and
					// a fully transparent color can't be expressed.
					if (a == 0) {
						a = 255;
					}

					return Color.ColorFromARGB(a, r, g, b);
				}

				// Text that doesn't parse as hex gives opaque black, the same result as null input
				// below.
				return Color.ColorFromARGB(255, 0, 0, 0);
			}

               return Color.ColorFromARGB(255, 0, 0, 0);
          }
          
     }
}
