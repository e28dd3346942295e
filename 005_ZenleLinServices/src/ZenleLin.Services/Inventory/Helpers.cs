/*
 * Extension helpers that read typed values from a named child of an XElement, treating a null
 * element, a missing child or empty text as absent and returning a fallback. Generic reads go
 * through TryChangeType, which swallows conversion errors and returns the caller's default. The
 * date and Guid readers parse directly, so malformed text raises an exception instead.
 */
using System;
using System.Xml.Linq;

namespace ZenleLin.Services.Inventory
{
	public static class Helpers
	{
		public static T TryChangeType<T>(this object obj, T defaultValue)
		{
			try
			{
				// Nullable targets convert to their underlying type: for T of int?, "5" becomes
				// int 5, which the cast then turns into int?.
				return (T)Convert.ChangeType(obj, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
			}
			catch(Exception)
			{
				return defaultValue;
			}
		}

		public static T ReadValue<T>(this XElement element, string name, T defaultValue = default(T))
		{
			if(element == null) return defaultValue;

			var child = element.Element(name);

			if(child == null) return defaultValue;
			if(string.IsNullOrEmpty(child.Value)) return defaultValue;

			// Text such as "abc" read as int falls back to defaultValue rather than throwing.
			return child.Value.TryChangeType(defaultValue);
		}

		public static DateTime? ReadDateTime(this XElement element, string name)
		{
			if(element == null) return null;

			var child = element.Element(name);

			if(child == null) return null;
			if(string.IsNullOrEmpty(child.Value)) return null;

			// DateTime.Parse throws FormatException on text it cannot read.
			return DateTime.Parse(child.Value);
		}

		public static bool ReadBool(this XElement element, string name)
		{
			if(element == null) return false;

			var child = element.Element(name);

			if(child == null) return false;
			if(string.IsNullOrEmpty(child.Value)) return false;
			// Any other non-empty text counts as true, so "no" or "2" both read as true.
			if(child.Value == "0" || child.Value.ToLower() == "false") return false;

			return true;
		}

		public static Guid ReadGuid(this XElement element, string name)
		{
			if(element == null) return Guid.Empty;

			var child = element.Element(name);

			if(child == null) return Guid.Empty;
			if(string.IsNullOrEmpty(child.Value)) return Guid.Empty;

			// Guid.Parse throws FormatException on malformed text.
			return Guid.Parse(child.Value);
		}
		public static Guid? ReadNullableGuid(this XElement element, string name)
		{
			if(element == null) return null;

			var child = element.Element(name);

			if(child == null) return null;
			if(string.IsNullOrEmpty(child.Value)) return null;

			return Guid.Parse(child.Value);
		}
	}
}
