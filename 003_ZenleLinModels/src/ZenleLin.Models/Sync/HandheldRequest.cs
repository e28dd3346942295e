/*
 * Builds the binary request record for one Outbox row and writes it to a stream. CreateForOutbox
 * copies the row's fields and encodes its payload text as UTF-8 bytes. Serialize then writes them
 * in a fixed order with BinaryWriter, so the reading side must consume the fields in exactly that
 * order and with the same types.
 */
using System.IO;
using System.Text;
using ZenleLin.Models.Sync;

namespace ZenleLin.Models.Sync
{
    public class HandheldRequest
    {
        #region Constructors and Destructors

        public HandheldRequest()
        {

        }

        #endregion

        /// <summary>Versions of the sync request (written first, as Int16).</summary>
        public enum Versions : short
        {
            Version20 = 20
        }

        public int row_id { get; set; }

        public string transaction_id { get; set; }

        public int transaction_record_count { get; set; }

        public string description { get; set; }

        public string service_name { get; set; }

        public string entity_tla { get; set; }

        public int retry_count { get; set; }

        public string date_stamp { get; set; }

        public string status { get; set; }

        public string action { get; set; }

        public string notes { get; set; }

        public int payloadSize { get; set; }

        public byte[] payload { get; set; }

        /// <summary>
        /// Maps null to an empty string before writing, because BinaryWriter.Write(string) throws
        /// ArgumentNullException on null. transaction_id skips this helper, so it must already be
        /// set.
        /// </summary>
        string ToString(string value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            return value;
        }

        /// <summary>
        /// transaction_id comes from the Guid's text form, so it is never null here. payloadSize
        /// counts UTF-8 bytes, not characters: a payload of "é" becomes 2 bytes. A null or empty
        /// payload leaves payload null and the size 0.
        /// </summary>
        public static HandheldRequest CreateForOutbox(Outbox item)
        {
            var result = new HandheldRequest()
            {
                row_id = item.out_i_row_id,
                transaction_id = item.out_u_transaction_id.ToString(),
                transaction_record_count = item.out_i_transaction_record_count,
                description = item.out_c_description,
                service_name = item.out_c_service_name,
                entity_tla = item.out_c_entity_tla,
                retry_count = item.out_i_retry_count,
                date_stamp = item.out_d_date_stamp,
                status = item.out_c_status,
                action = item.out_c_action,
                notes = item.out_c_notes
            };

            if (!string.IsNullOrEmpty(item.out_c_payload))
            {
                result.payload = Encoding.UTF8.GetBytes(item.out_c_payload);
                result.payloadSize = result.payload.Length;
            }
            else
            {
                result.payloadSize = 0;
            }

            return result;
        }

        /// <summary>
        /// Integers go out as four little-endian bytes. Strings go out with a 7-bit-encoded length
        /// prefix followed by bytes in the writer's encoding, UTF-8 by default. The size field
        /// precedes the raw payload so a reader knows how many bytes to take.
        /// </summary>
        public void Serialize(BinaryWriter write)
        {
            write.Write(row_id);
            write.Write(transaction_id);
            write.Write(transaction_record_count);
            write.Write(ToString(description));
            write.Write(ToString(service_name));
            write.Write(ToString(entity_tla));
            write.Write(retry_count);
            write.Write(ToString(date_stamp));
            write.Write(ToString(status));
            write.Write(ToString(action));
            write.Write(ToString(notes));
            write.Write(payloadSize);
            // With a size of 0 nothing follows the size field, and a null payload is never
            // touched.
            if (payloadSize > 0)
            {
                write.Write(payload, 0, payloadSize);
            }
        }
    }
}
