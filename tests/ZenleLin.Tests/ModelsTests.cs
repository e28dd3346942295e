/*
 * Checks three model types against the formats they are stored and sent in. Outbox and
 * WorkOrderActivity are round-tripped through SQLite tables built from their attributes. An Outbox
 * is turned into a HandheldRequest and written field by field with a BinaryWriter. A
 * HandheldResponse is parsed from fields written in the same layout. The two wire tests read or
 * write each field in a fixed order with a fixed type, so any reordered, added or retyped field
 * fails them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using SQLite;
using Xunit;
using ZenleLin.Models.Sync;
using ZenleLin.Models.Work;

namespace ZenleLin.Tests
{
    public class ModelsTests
    {
        [Fact]
        public void ModelsAreStoredAndReadBackThroughTheSQLiteNetAttributes()
        {
            // GetTempFileName creates an empty file, which SQLite opens as a new database; it is
            // deleted only after the using block has disposed the connection.
            var file = Path.GetTempFileName();
            // The second argument of SQLiteConnectionString is storeDateTimeAsTicks; passing false
            // stores DateTime values as text.
            using (var cn = new SQLiteConnection(new SQLiteConnectionString(file, false)))
            {
                cn.CreateTable<Outbox>();
                cn.CreateTable<WorkOrderActivity>();

                // [PrimaryKey, AutoIncrement] numbers the rows
                cn.Insert(new Outbox { out_c_description = "WorkOrderMaster", out_c_payload = "{}" });
                cn.Insert(new Outbox { out_c_description = "WorkOrderActivity", out_c_payload = "{\"a\":1}" });
                // The table starts empty, so the two inserts get keys 1 and 2, and Get with key 2
                // must return the second one.
                Assert.Equal("WorkOrderActivity", cn.Get<Outbox>(2).out_c_description);

                // a Guid [PrimaryKey] finds its row; [Ignore] keeps a property out of the table
                var id = Guid.NewGuid();
                // CreatedByRequestor is set true here and read back false, so the value read is
                // the default and was never written.
                cn.Insert(new WorkOrderActivity { woa_u_row_id = id, woa_c_activity_details = "note", CreatedByRequestor = true });
                var read = cn.Get<WorkOrderActivity>(id);
                Assert.Equal("note", read.woa_c_activity_details);
                Assert.False(read.CreatedByRequestor);

                // the base classes add no column: every column is a property the model declares
                var columns = cn.GetTableInfo("Outbox").Select(c => c.Name).ToList();
                // DeclaringType == typeof(Outbox) keeps only properties declared on Outbox itself,
                // so the sorted lists match only if the table has exactly those columns.
                Assert.Equal(typeof(Outbox).GetProperties().Where(p => p.DeclaringType == typeof(Outbox)).Select(p => p.Name).OrderBy(n => n),
                             columns.OrderBy(n => n));
                Assert.DoesNotContain("CreatedByRequestor", cn.GetTableInfo("WorkOrderActivity").Select(c => c.Name));
            }
            File.Delete(file);
        }

        [Fact]
        public void HandheldRequestWritesTheOutboxRowAsTheServerReadsIt()
        {
            var item = new Outbox { out_i_row_id = 7, out_u_transaction_id = Guid.NewGuid(), out_c_description = "WorkOrderMaster",
                                    out_c_service_name = "sync", out_c_status = "New", out_c_action = "insert", out_c_payload = "{\"x\":\"ü\"}" };

            var stream = new MemoryStream();
            HandheldRequest.CreateForOutbox(item).Serialize(new BinaryWriter(stream));
            // Rewinds the stream so the reader starts at the first field written.
            stream.Position = 0;
            var reader = new BinaryReader(stream);

            // BinaryWriter writes a string as a length prefix followed by its text, so each Read
            // call must match the type and order of the field written, or every later read goes
            // wrong.
            Assert.Equal(7, reader.ReadInt32());
            Assert.Equal(item.out_u_transaction_id.ToString(), reader.ReadString());
            Assert.Equal(0, reader.ReadInt32());
            Assert.Equal("WorkOrderMaster", reader.ReadString());
            Assert.Equal("sync", reader.ReadString());
            Assert.Equal("", reader.ReadString()); // a null entity_tla is written empty
            // This int is read only to step past it; its value is not checked.
            reader.ReadInt32();
            Assert.Equal("", reader.ReadString());
            Assert.Equal("New", reader.ReadString());
            Assert.Equal("insert", reader.ReadString());
            Assert.Equal("", reader.ReadString());
            // The payload is written as a byte count followed by UTF-8 bytes, not as a string. The
            // 9-character payload takes 10 bytes because ü is two bytes in UTF-8, and decoding
            // must restore it exactly.
            var size = reader.ReadInt32();
            Assert.Equal(item.out_c_payload, Encoding.UTF8.GetString(reader.ReadBytes(size)));
            // Position equal to Length means nothing was written after the payload.
            Assert.Equal(stream.Length, stream.Position);
        }

        [Fact]
        public void HandheldResponseReadsTheServersAnswer()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            var key = Guid.NewGuid();
            // The first response carries a Guid key as text and the second an empty key, so both
            // parse paths are exercised.
            foreach (var (status, keyText) in new[] { ("Failed", key.ToString()), ("Success", "") })
            {
                // Each response is an int, eight strings, then a byte count and that many bytes,
                // in that order.
                writer.Write(3);
                writer.Write(status);
                writer.Write("Update");
                writer.Write("MissingRecord");
                writer.Write("WorkOrderMaster");
                writer.Write("wom_u_row_id");
                writer.Write(keyText);
                writer.Write("gone");
                writer.Write(2);
                writer.Write(new byte[] { 1, 2 });
            }
            stream.Position = 0;
            var reader = new BinaryReader(stream);

            // Deserialize consumes exactly one response, so the second call on the same reader
            // starts at the next one.
            var failed = HandheldResponse.Deserialize(reader);
            Assert.Equal(HandheldResponse.StatusTypes.Failed, failed.status);
            Assert.Equal(HandheldResponse.ActionTypes.Update, failed.action);
            Assert.Equal(HandheldResponse.FailureType.MissingRecord, failed.failure);
            Assert.Equal(key, failed.key);
            Assert.Equal(new byte[] { 1, 2 }, failed.payload);

            var success = HandheldResponse.Deserialize(reader);
            Assert.Equal(HandheldResponse.StatusTypes.Success, success.status);
            // An empty key string comes back as Guid.Empty instead of failing the parse.
            Assert.Equal(Guid.Empty, success.key);
            Assert.Equal(stream.Length, stream.Position);
        }
    }
}
