/*
 * Reads one binary reply record from a stream into typed fields. Deserialize reads, in order, an
 * Int32 row id, three strings mapped onto the status, action and failure enums, the table and key
 * names, a key string turned into a Guid, the notes, and a length-prefixed payload. This order
 * must match what the sender writes.
 */
using System;
using System.IO;
using ZenleLin.Models.Sync;

namespace ZenleLin.Models.Sync
{
    public class HandheldResponse
    {
        #region Constructors and Destructors

        public HandheldResponse()
        {

        }

        #endregion

        /// <summary>Versions of the sync reply (read first, as Int16).</summary>
        public enum Versions : short
        {
            Version20 = 20
        }

        public enum StatusTypes
        {
            Success,
            RolledBack,
            Failed
        }

        public enum ActionTypes
        {
            Create,
            Update,
            Delete,
            None
        }

        public enum FailureType
        {
            Exception,
            InvalidData,
            MissingRecord,
            NotSupportedModelType
        }

        public int out_i_row_id { get; set; }

        public StatusTypes status { get; set; }

        public ActionTypes action { get; set; }

        public FailureType failure { get; set; }

        public string table_name { get; set; }

        public string key_name { get; set; }

        public Guid key { get; set; }

        public string notes { get; set; }

        public int payload_size { get; set; }

        public byte[] payload { get; set; }

        public static HandheldResponse Deserialize(BinaryReader reader)
        {
            var result = new HandheldResponse();

            result.out_i_row_id = reader.ReadInt32();

            // Only exact, case-sensitive names are matched. Any other text leaves the enum at its
            // default value of 0, so an unknown status reads as Success, an unknown action as
            // Create and an unknown failure as Exception.
            switch (reader.ReadString())
            {
                case "Success": { result.status = StatusTypes.Success; } break;
                case "RolledBack": { result.status = StatusTypes.RolledBack; } break;
                case "Failed": { result.status = StatusTypes.Failed; } break;
            }

            switch (reader.ReadString())
            {
                case "Create": { result.action = ActionTypes.Create; } break;
                case "Update": { result.action = ActionTypes.Update; } break;
                case "Delete": { result.action = ActionTypes.Delete; } break;
                case "None": { result.action = ActionTypes.None; } break;
            }

            switch (reader.ReadString())
            {
                case "Exception": { result.failure = FailureType.Exception; } break;
                case "InvalidData": { result.failure = FailureType.InvalidData; } break;
                case "MissingRecord": { result.failure = FailureType.MissingRecord; } break;
                case "NotSupportedModelType": { result.failure = FailureType.NotSupportedModelType; } break;
            }

            result.table_name = reader.ReadString();

            result.key_name = reader.ReadString();
            {
                var key = reader.ReadString();

                // An empty key string becomes Guid.Empty. Non-empty text that is not a valid Guid
                // makes the Guid constructor throw FormatException, which aborts the whole read.
                result.key = !string.IsNullOrEmpty(key) ? new Guid(key) : Guid.Empty;
            }

            result.notes = reader.ReadString();

            // A size of 0 or less leaves payload null. ReadBytes returns fewer bytes than asked if
            // the stream ends early, so payload.Length can be smaller than payload_size.
            result.payload_size = reader.ReadInt32();
            if (result.payload_size > 0)
            {
                result.payload = reader.ReadBytes(result.payload_size);
            }

            return result;
        }
    }
}
