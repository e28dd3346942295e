/*
 * Extension methods that write and read model fields on a BinaryWriter and BinaryReader in
 * matching pairs. A Guid goes out as its 16 raw bytes, and a DateTime as a length-prefixed string
 * in a fixed pattern. Every optional value is preceded by a bool flag, and the value itself is
 * written only when the flag is true. The stream holds no field markers, so a reader must call the
 * read methods in exactly the order the writes were made.
 */
using System;
using System.IO;

namespace ZenleLin.Models.Inventory
{
    public static class SerializationHelpers
    {
        public static string ToDBFormat(this DateTime dateTime)
        {
            // Keeps four fractional digits and no offset or Kind. A round trip therefore drops
            // precision below 0.1 ms, and the value parses back as Kind Unspecified.
            return dateTime.ToString("yyyy-MM-ddTHH:mm:ss.ffff");
        }

        public static DateTime ToDateTime(this string dateString)
        {
            return DateTime.Parse(dateString);
        }
            
        public static Guid ReadGuid(this BinaryReader reader)
        {
            // At end of stream ReadBytes returns fewer than 16 bytes, and the Guid constructor
            // then throws rather than building a partial value.
            return new Guid(reader.ReadBytes(16));
        }

        public static void Write(this BinaryWriter writer, Guid value)
        {
            writer.Write(value.ToByteArray());
        }

        public static DateTime ReadDateTime(this BinaryReader reader)
        {
            return DateTime.Parse(reader.ReadString());
        }

        public static void Write(this BinaryWriter writer, DateTime value)
        {
            writer.Write(value.ToDBFormat());
        }

        public static void Write(this BinaryWriter writer, DateTime? value)
        {
            if (value == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(value.Value.ToDBFormat());
            }
        }
        public static DateTime? ReadOptionalDateTime(this BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                return DateTime.Parse(reader.ReadString());
            }
            else
            {
                return null;
            }
        }



        public static void WriteOptional(this BinaryWriter writer, string value)
        {
            // BinaryWriter.Write(string) throws on null, so text that may be null goes through
            // this flagged form.
            if (value == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(value);
            }
        }
            
        public static string ReadOptionalString(this BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                return reader.ReadString();
            }
            else
            {
                return null;
            }
        }


        public static void Write(this BinaryWriter writer, Guid? value)
        {
            if (value == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(value.Value.ToByteArray());
            }
        }

        public static Guid? ReadOptionalGuid(this BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                return new Guid(reader.ReadBytes(16));
            }
            else
            {
                return null;
            }
        }

    }
}
