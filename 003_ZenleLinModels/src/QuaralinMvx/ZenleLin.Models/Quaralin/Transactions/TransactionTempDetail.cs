/*
 * Holds one line of a temporary transaction as an SQLite row that also owns an in-memory list of
 * TransactionTempAddress children. Write emits the detail fields, then an int count, then each
 * address record. Read rebuilds the detail and its addresses from that layout, using
 * protocolVersion to decide whether the bim Guid is present. CreateAddress builds a child tied to
 * this detail's ttd_u_row_id and appends it to the list. Validate checks the children for blank
 * address text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using SQLite.Net.Attributes;

namespace ZenleLin.Models.Inventory
{
    public class TransactionTempDetail : QuaralinModelBase
    {
        /// <summary>
        /// Created with the object, so Addresses is never null. The getter hands out this same
        /// list, and callers add to it directly.
        /// </summary>
        List<TransactionTempAddress> _addresses = new List<TransactionTempAddress>();

        public TransactionTempDetail()
        {
        }

        [PrimaryKey]
        public Guid ttd_u_row_id {get; set;}
        public DateTime ttd_d_create_date {get; set;}
        public string ttd_c_create_user {get; set;}
        public DateTime ttd_d_last_mod_date {get; set;}
        public string ttd_c_last_mod_user {get; set;}
        public string ttd_c_status {get; set;}


        public Guid ttd_u_tth_u_row_id {get; set;}
        public int ttd_i_sort_order {get; set;}
        public string ttd_c_serial {get; set;}
        public Guid? ttd_u_iim_u_row_id {get; set;}
        public string ttd_c_reparefailurecode {get; set;}
        public DateTime? ttd_d_mfgwarrantyexp {get; set;}
        public DateTime? ttd_d_repairwarrantyexp {get; set;}
        public string ttd_c_billingentity {get; set;}
        public string ttd_c_model {get; set;}
        public string ttd_c_exceptionmsg {get; set;}
        public string ttd_c_detailtype {get; set;}
        public string ttd_c_attribute1 {get; set;}
        public string ttd_c_attribute2 {get; set;}
        public string ttd_c_attribute3 {get; set;}
        public string ttd_c_attribute4 {get; set;}
        public string ttd_c_attribute5 {get; set;}
        public string ttd_c_headend {get; set;}


        /// <summary>
        /// These carry no [Ignore], so SQLite.Net maps them as columns, and Write and Read also
        /// carry them in the stream.
        /// </summary>
        public string cErrorMessage { get; set; }
        public string cRowColor { get; set; }


        public Guid? ttd_u_bim_u_row_id { get; set; }




        /// <summary>
        /// The nullable Guids and dates pick the Write(Guid?) and Write(DateTime?) overloads, each
        /// prefixed with a bool flag. The plain user and status strings are written directly and
        /// must be non-null.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(ttd_u_row_id);
            writer.Write(ttd_d_create_date);
            writer.Write(ttd_c_create_user);
            writer.Write(ttd_d_last_mod_date);
            writer.Write(ttd_c_last_mod_user);
            writer.Write(ttd_c_status);
            writer.Write(ttd_u_tth_u_row_id);
            writer.Write(ttd_i_sort_order);
            writer.WriteOptional(ttd_c_serial);
            writer.Write(ttd_u_iim_u_row_id);
            // Written on every call. A stream produced here therefore lines up only when read back
            // with protocolVersion above 1.0.
            writer.Write(ttd_u_bim_u_row_id);
            writer.WriteOptional(ttd_c_reparefailurecode);
            writer.Write(ttd_d_mfgwarrantyexp);
            writer.Write(ttd_d_repairwarrantyexp);
            writer.WriteOptional(ttd_c_billingentity);
            writer.WriteOptional(ttd_c_model);
            writer.WriteOptional(ttd_c_exceptionmsg);

            writer.WriteOptional(ttd_c_detailtype);
            writer.WriteOptional(ttd_c_attribute1);
            writer.WriteOptional(ttd_c_attribute2);
            writer.WriteOptional(ttd_c_attribute3);
            writer.WriteOptional(ttd_c_attribute4);
            writer.WriteOptional(ttd_c_attribute5);
            writer.WriteOptional(ttd_c_headend);


            writer.WriteOptional(cErrorMessage);
            writer.WriteOptional(cRowColor);




            // The count comes first so Read knows how many address records follow. A new detail
            // has an empty Addresses list, giving a count of 0 and no records.
            writer.Write(Addresses.Count);
            foreach (var addr in Addresses)
            {
                addr.Write(writer);
            }
        }

        /// <summary>
        /// Both dates come from separate DateTime.Now calls, so they can differ slightly. idx
        /// becomes the sort order exactly as given, with no check for duplicates.
        /// </summary>
        public TransactionTempAddress CreateAddress(string user_id, int idx)
        {
            var addr = new TransactionTempAddress();
            addr.tta_u_row_id = Guid.NewGuid();
            addr.tta_d_create_date = DateTime.Now;
            addr.tta_c_create_user = user_id;
            addr.tta_d_last_mod_date = DateTime.Now;
            addr.tta_c_last_mod_user = user_id;
            addr.tta_u_ttd_u_row_id = ttd_u_row_id;
            // New addresses get status "I". The caller receives the same object that was appended,
            // so later edits to it show up in Addresses.
            addr.tta_c_status = "I";
            addr.tta_i_sort_order = idx;
            this.Addresses.Add(addr);
            return addr;
        }

        public static TransactionTempDetail Read(BinaryReader reader, double protocolVersion)
        {
            var ttd = new TransactionTempDetail();
            ttd.ttd_u_row_id = reader.ReadGuid();
            ttd.ttd_d_create_date = reader.ReadDateTime();
            ttd.ttd_c_create_user = reader.ReadString();
            ttd.ttd_d_last_mod_date = reader.ReadDateTime();
            ttd.ttd_c_last_mod_user = reader.ReadString();
            ttd.ttd_c_status = reader.ReadString();
            ttd.ttd_u_tth_u_row_id = reader.ReadGuid();
            ttd.ttd_i_sort_order = reader.ReadInt32();
            ttd.ttd_c_serial = reader.ReadOptionalString();
            ttd.ttd_u_iim_u_row_id = reader.ReadOptionalGuid();
            // At protocol 1.0 or below the bim Guid is absent from the stream and stays null, and
            // reading moves straight on to the failure code.
            if (protocolVersion > 1.0)
            {
                ttd.ttd_u_bim_u_row_id = reader.ReadOptionalGuid();
            }
            ttd.ttd_c_reparefailurecode = reader.ReadOptionalString();
            ttd.ttd_d_mfgwarrantyexp = reader.ReadOptionalDateTime();
            ttd.ttd_d_repairwarrantyexp = reader.ReadOptionalDateTime();
            ttd.ttd_c_billingentity = reader.ReadOptionalString();
            ttd.ttd_c_model = reader.ReadOptionalString();
            ttd.ttd_c_exceptionmsg = reader.ReadOptionalString();

            ttd.ttd_c_detailtype = reader.ReadOptionalString();
            ttd.ttd_c_attribute1 = reader.ReadOptionalString();
            ttd.ttd_c_attribute2 = reader.ReadOptionalString();
            ttd.ttd_c_attribute3 = reader.ReadOptionalString();
            ttd.ttd_c_attribute4 = reader.ReadOptionalString();
            ttd.ttd_c_attribute5 = reader.ReadOptionalString();
            ttd.ttd_c_headend = reader.ReadOptionalString();

            ttd.cErrorMessage = reader.ReadOptionalString();
            ttd.cRowColor = reader.ReadOptionalString();

            // A count of zero or less skips the loop and yields no addresses. Each address record
            // is read with the same protocolVersion.
            int address_count = reader.ReadInt32();
            for (var i=0; i<address_count; i++)
            {
                ttd.Addresses.Add(TransactionTempAddress.Read(reader, protocolVersion));
            }
            return ttd;
        }

        [Ignore]
        public List<TransactionTempAddress> Addresses 
        {
            get
            {
                return _addresses;
            }
        }


        /// <summary>
        /// ClearErrors runs first, then one "Missing Address" error is added for each address whose
        /// text is null or empty. For example, three addresses with two blank give two errors, and
        /// no addresses give none.
        /// </summary>
        public override void Validate()
        {
            this.ClearErrors ();
            foreach (var addr in this.Addresses.Where(a => string.IsNullOrEmpty(a.tta_c_address)))
            {
                this.AddError(ValidationError.Create(ValidationError.ErrorTypes.Error, "Missing Address"));
            }
        }
    }
}
