/*
 * Json.NET converters nested in an otherwise empty class. The date converter reads and writes
 * DateTime values as en-US text. The IP converter reports that it can convert only the IPAddress
 * model type.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Globalization;

namespace ZenleLin.Core.Utils
{
	public class JSONMapper
	{
		public JSONMapper ()
		{

		}

		public class Windows_us_EN_DateConverter : DateTimeConverterBase
		{
			public Windows_us_EN_DateConverter ()
			{
			}

			public override object ReadJson (JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				var date = DateTime.Now;
				// Text that does not parse as en-US yields the current local time instead of
				// throwing.
				if (DateTime.TryParse (reader.Value.ToString (), new CultureInfo ("en-US"), DateTimeStyles.None, out date)) {
					return date;
				} else
					return DateTime.Now;

			}

			public override void WriteJson (JsonWriter writer, object value, JsonSerializer serializer)
			{
				var dt = (DateTime)value;
				// Writes the date with the en-US format, so ReadJson can parse it back with the
				// same culture.
				writer.WriteValue (dt.ToString (new CultureInfo ("en-US")));
			}
		}

		public class IPConverter : JsonConverter
		{
			public IPConverter ()
			{
			}

			public override bool CanConvert (Type objectType)
			{
				return (objectType == typeof(ZenleLin.Core.Models.Network.IPAddress));
			}

			public override object ReadJson (JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
			{
				return new ZenleLin.Core.Models.Network.IPAddress ();
			}

			public override void WriteJson (JsonWriter writer, object value, JsonSerializer serializer)
			{
				writer.WriteValue ("10.1.1.1");
			}
		}
	}
}
