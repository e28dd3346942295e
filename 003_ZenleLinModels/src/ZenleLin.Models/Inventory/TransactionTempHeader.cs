/*
 * Holds one inventory transaction header and its detail lines, stored in a local SQLite table and
 * carried over a binary stream. Create stamps a new header with its key, dates and user.
 * CreateDetail makes a line tied to that key, and the caller then adds it to Details. Write emits
 * the header fields in a fixed order and then each detail, and Read consumes exactly that order,
 * so the two must change together. WriteRecord wraps Write's bytes in a flag and a length for a
 * list of records.
 */
namespace ZenleLin.Models.Inventory
{
    using Newtonsoft.Json;
    using SQLite.Net.Attributes;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class TransactionTempHeader : QuaralinModelBase
    {
        public TransactionTempHeader()
            : base()
        {
        }
        /// <summary>
        /// Backing list for Details. It is created with every instance, so Details is never null,
        /// and Read fills it directly.
        /// </summary>
        private List<TransactionTempDetail> _detail = new List<TransactionTempDetail>();

        /// <summary>
        /// Write never sends this value. Read takes a version argument instead and passes it only
        /// to TransactionTempDetail.Read.
        /// </summary>
        public const double PROTOCOL_VERSION = 1.2;

        /// <summary>
        /// Create fills this with a new Guid. CreateDetail copies it into each detail, so set it
        /// before making details.
        /// </summary>
        [PrimaryKey]
        public Guid tth_u_row_id { get; set; }
        public DateTime tth_d_create_date { get; set; }
        public string tth_c_create_user { get; set; }
        public DateTime tth_d_last_mod_date { get; set; }
        public string tth_c_last_mod_user { get; set; }
        public string tth_c_status { get; set; }
        public Guid? tth_u_owner_u_row_id { get; set; }
        public bool tth_b_create_container { get; set; }
        public string tth_c_container_temp_id { get; set; }
        public string tth_c_trannumn { get; set; }
        public Guid? tth_u_sim_u_row_id { get; set; }
        public Guid? tth_u_sim_u_row_id_from { get; set; }
        public Guid? tth_u_sim_u_row_id_to { get; set; }
        public string tth_c_processstatus { get; set; }
        public Guid? tth_u_ctm_u_row_id_ism_status { get; set; }
        public Guid? tth_u_lom_u_row_id { get; set; }
        public string tth_c_hhm_c_deviceid { get; set; }
        public string tth_c_trantype { get; set; }
        public string tth_c_transource { get; set; }
        public string tth_c_referencenum { get; set; }
        public string tth_c_com_c_id { get; set; }
        public string tth_c_bolid { get; set; }
        public string tth_c_palletid { get; set; }
        public string tth_c_carrier { get; set; }
        public string tth_c_waybill { get; set; }
        /// <summary>
        /// CreateDetail increments this without touching Details. Write sends this value and,
        /// later, Details.Count as separate numbers, so the two need not agree.
        /// </summary>
        public int tth_i_detail_count { get; set; }
        public byte[] tth_m_signature { get; set; }
        public string tth_c_email { get; set; }
        public string tth_c_bdm_c_id { get; set; }

        /// <summary>
        /// Returns a header with a fresh Guid and the user recorded as both creator and last
        /// modifier. Status stays null, and Write's plain Write(string) throws on null, so set
        /// tth_c_status before writing.
        /// </summary>
        public static TransactionTempHeader Create(string user_id)
        {
            TransactionTempHeader tt = new TransactionTempHeader();
            tt.tth_u_row_id = Guid.NewGuid();
            tt.tth_d_create_date = DateTime.Now;
            tt.tth_c_create_user = user_id;
            tt.tth_d_last_mod_date = DateTime.Now;
            tt.tth_c_last_mod_user = user_id;
            return tt;
        }
        /// <summary>
        /// Builds a detail with its own Guid, audit fields, status "I" and this header's key, and
        /// bumps tth_i_detail_count. It does not add the detail to Details, so callers must do
        /// that.
        /// </summary>
        public TransactionTempDetail CreateDetail(string user_id)
        {
            TransactionTempDetail ttd = new TransactionTempDetail();
            ttd.ttd_u_row_id = Guid.NewGuid();
            ttd.ttd_d_create_date = DateTime.Now;
            ttd.ttd_c_create_user = user_id;
            ttd.ttd_d_last_mod_date = DateTime.Now;
            ttd.ttd_c_last_mod_user = user_id;
            // Copies the key at this moment, so a later change to tth_u_row_id leaves earlier
            // details pointing at the old value.
            ttd.ttd_u_tth_u_row_id = tth_u_row_id;
            ttd.ttd_c_status = "I";
            tth_i_detail_count++;
            return ttd;
        }

        /// <summary>
        /// Kept out of the SQLite table; details travel with the header only through Write and
        /// Read. The list can be filled but not replaced.
        /// </summary>
        [Ignore]
        public List<TransactionTempDetail> Details {
            get 
            {
                return _detail;
            }
        }
        /// <summary>
        /// Neither stored by SQLite nor written by Write, so it is lost across a Write and Read
        /// round trip.
        /// </summary>
        [Ignore]
        public BillingEnitySummary BillingSummary { get; set; }

        /// <summary>
        /// The field order here is the wire format and must match Read line for line. Create user,
        /// last-mod user and status go through BinaryWriter.Write(string), which throws on null.
        /// The remaining strings and Guids go through helpers that are paired with ReadOptional
        /// calls.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            SerializationHelpers.Write(writer, tth_u_row_id);
            SerializationHelpers.Write(writer, tth_d_create_date);
            writer.Write(tth_c_create_user);
            SerializationHelpers.Write(writer, tth_d_last_mod_date);
            writer.Write(tth_c_last_mod_user);
            writer.Write(tth_c_status);
            SerializationHelpers.Write(writer, tth_u_owner_u_row_id);
            writer.Write(tth_b_create_container);
            SerializationHelpers.WriteOptional(writer, tth_c_container_temp_id);
            SerializationHelpers.WriteOptional(writer, tth_c_trannumn);
            SerializationHelpers.Write(writer, tth_u_sim_u_row_id);
            SerializationHelpers.Write(writer, tth_u_sim_u_row_id_from);
            SerializationHelpers.Write(writer, tth_u_sim_u_row_id_to);
            SerializationHelpers.WriteOptional(writer, tth_c_processstatus);
            SerializationHelpers.Write(writer, tth_u_ctm_u_row_id_ism_status);
            SerializationHelpers.Write(writer, tth_u_lom_u_row_id);
            SerializationHelpers.WriteOptional(writer, tth_c_hhm_c_deviceid);
            SerializationHelpers.WriteOptional(writer, tth_c_trantype);
            SerializationHelpers.WriteOptional(writer, tth_c_transource);
            SerializationHelpers.WriteOptional(writer, tth_c_referencenum);
            SerializationHelpers.WriteOptional(writer, tth_c_com_c_id);
            SerializationHelpers.WriteOptional(writer, tth_c_bolid);
            SerializationHelpers.WriteOptional(writer, tth_c_palletid);
            SerializationHelpers.WriteOptional(writer, tth_c_carrier);
            SerializationHelpers.WriteOptional(writer, tth_c_waybill);
            writer.Write(tth_i_detail_count);
            // A null signature becomes length 0 with no bytes. Read leaves the field null in that
            // case, so an empty array also comes back as null.
            if (tth_m_signature != null)
            {
                writer.Write(tth_m_signature.Length);
                writer.Write(tth_m_signature);
            }
            else
                writer.Write(0);
            SerializationHelpers.WriteOptional(writer, tth_c_email);
            SerializationHelpers.WriteOptional(writer, tth_c_bdm_c_id);
            // The count prefix tells Read exactly how many details to read; each detail then
            // writes its own fields inline.
            writer.Write(Details.Count);
            foreach (var c in Details)
            {
                c.Write(writer);
            }
        }

        /// <summary>
        /// Writes the transaction as one record of a list in the sync request: Boolean true (a record follows),
        /// Int32 byte count, then the bytes of Write (the list ends with Boolean false).
        /// </summary>
        public void WriteRecord(BinaryWriter writer)
        {
            // Write goes to a separate buffer first, because the byte count must come before the
            // bytes.
            using (var buffer = new MemoryStream())
            {
                // Disposing recordWriter flushes it and closes buffer too. MemoryStream.ToArray
                // still returns the data after close, so taking the bytes after this block works.
                using (var recordWriter = new BinaryWriter(buffer))
                {
                    Write(recordWriter);
                }
                var bytes = buffer.ToArray();
                writer.Write(true);
                // The length prefix lets a reader take exactly this record's bytes before parsing
                // them.
                writer.Write(bytes.Length);
                writer.Write(bytes);
            }
        }

        /// <summary>
        /// Reads the layout that Write produces, not WriteRecord's, so a caller reading records
        /// must first consume the Boolean flag and the Int32 length. protocolVersion does not
        /// change how header fields are read.
        /// </summary>
        public static TransactionTempHeader Read(BinaryReader reader, double protocolVersion)
        {
            var retVal = new TransactionTempHeader();
            retVal.tth_u_row_id = SerializationHelpers.ReadGuid(reader);
            retVal.tth_d_create_date = SerializationHelpers.ReadDateTime(reader);
            retVal.tth_c_create_user = reader.ReadString();
            retVal.tth_d_last_mod_date = SerializationHelpers.ReadDateTime(reader);
            retVal.tth_c_last_mod_user = reader.ReadString();
            retVal.tth_c_status = reader.ReadString();
            retVal.tth_u_owner_u_row_id = SerializationHelpers.ReadOptionalGuid(reader);
            retVal.tth_b_create_container = reader.ReadBoolean();
            retVal.tth_c_container_temp_id = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_trannumn = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_u_sim_u_row_id = SerializationHelpers.ReadOptionalGuid(reader);
            retVal.tth_u_sim_u_row_id_from = SerializationHelpers.ReadOptionalGuid(reader);
            retVal.tth_u_sim_u_row_id_to = SerializationHelpers.ReadOptionalGuid(reader);
            retVal.tth_c_processstatus = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_u_ctm_u_row_id_ism_status = SerializationHelpers.ReadOptionalGuid(reader);
            retVal.tth_u_lom_u_row_id = SerializationHelpers.ReadOptionalGuid(reader);
            retVal.tth_c_hhm_c_deviceid = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_trantype = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_transource = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_referencenum = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_com_c_id = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_bolid = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_palletid = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_carrier = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_waybill = SerializationHelpers.ReadOptionalString(reader);
            // Restores the counter as it was sent; it is not recomputed from the details read
            // below.
            retVal.tth_i_detail_count = reader.ReadInt32();
            int nLength = reader.ReadInt32();
            // Zero or a negative value reads no bytes and leaves the signature null. For example,
            // a 300-byte signature arrives as 300 followed by the bytes that ReadBytes(300) takes.
            if (nLength > 0)
            {
                retVal.tth_m_signature = reader.ReadBytes(nLength);
            }
            retVal.tth_c_email = SerializationHelpers.ReadOptionalString(reader);
            retVal.tth_c_bdm_c_id = SerializationHelpers.ReadOptionalString(reader);
            int cnt = reader.ReadInt32();
            for (int i = 0; i < cnt; i++)
            {
                // Each detail reads its fields straight from the same reader, so a change to the
                // detail format shifts everything after it.
                retVal.Details.Add(TransactionTempDetail.Read(reader, protocolVersion));
            }
            return retVal;
        }

    }
}
