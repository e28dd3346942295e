/*
 * Holds one address line of a temporary transaction detail as an SQLite row and moves it through a
 * binary stream. Write and Read handle the same fields in the same order, using the
 * SerializationHelpers extensions for Guids and dates.
 */
using System;
using System.IO;

using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inventory
{
    public class TransactionTempAddress : QuaralinModelBase
    {
        public TransactionTempAddress()
        {
        }

        [PrimaryKey]
        public Guid tta_u_row_id { get; set; }
        public DateTime tta_d_create_date { get; set; }
        public string tta_c_create_user { get; set; }
        public DateTime tta_d_last_mod_date { get; set; }
        public string tta_c_last_mod_user { get; set; }
        public string tta_c_status { get; set; }

        public Guid tta_u_ttd_u_row_id { get; set; }

        public string tta_c_address { get; set; }
        public int tta_i_sort_order { get; set; }

        /// <summary>
        /// Only the address goes through the flagged optional form. The two user names and the
        /// status use plain BinaryWriter.Write(string), so they must be non-null or the call
        /// throws.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(tta_u_row_id);
            writer.Write(tta_d_create_date);
            writer.Write(tta_c_create_user);
            writer.Write(tta_d_last_mod_date);
            writer.Write(tta_c_last_mod_user);
            writer.Write(tta_c_status);
            writer.Write(tta_u_ttd_u_row_id);
            writer.WriteOptional(tta_c_address);
            writer.Write(tta_i_sort_order);
        }

        /// <summary>
        /// Any change to the field order here must be mirrored in Write, since the stream has no
        /// field markers to realign on.
        /// </summary>
        public static TransactionTempAddress Read(BinaryReader reader, double protocolVersion)
        {
            var ttd = new TransactionTempAddress();
            ttd.tta_u_row_id = reader.ReadGuid();
            ttd.tta_d_create_date = reader.ReadDateTime();
            ttd.tta_c_create_user = reader.ReadString();
            ttd.tta_d_last_mod_date = reader.ReadDateTime();
            ttd.tta_c_last_mod_user = reader.ReadString();
            ttd.tta_c_status = reader.ReadString();
            ttd.tta_u_ttd_u_row_id = reader.ReadGuid();
            ttd.tta_c_address = reader.ReadOptionalString();
            ttd.tta_i_sort_order = reader.ReadInt32();
            return ttd;
        }

    }
}
