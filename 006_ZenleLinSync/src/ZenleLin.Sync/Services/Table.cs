// The binary sync, both directions. Encoding: .NET BinaryWriter/BinaryReader (Int16, Int32, Double little-endian;
// Boolean one byte; String = 7-bit-encoded length + UTF-8 bytes); Guids travel as lower-case text, dates as
// "yyyy-MM-ddTHH:mm:ss.ffff" text.
//
// Request (Sync20.Sync: POST http://{cse_c_name}/DownloadDataService/, the body):
//   Int16 HandheldRequest.Versions.Version20;
//   20 Strings: device unique id, device id, action, usm_u_row_id, activation guid, sim_u_row_id, device_date_stamp,
//     action, customer id, build, version, serial number, device name, IP address, OEM, OS, language, OS version,
//     connection type, auth_token;
//   EIS transactions: per record Boolean true, Int32 byte count, the bytes of TransactionTempHeader.Write; then Boolean false;
//   DateTime? server time (UTC) of the last successful sync: Boolean has-value, then String (none: send every row);
//   Double AppContext.LocalDataVersion;
//   String data-server sequence name (empty when there is none);
//   outbox: Int32 count, then one HandheldRequest.Serialize record per outbox row.
// Reply:
//   Int16 HandheldResponse.Versions.Version20;
//   String header: not empty when the server refused the sync (nothing follows);
//   data (Deserializer): Double data version, String server time stamp (UTC), Int32 table count, the tables;
//   upload results (Sync20.ProcessUploadResults): Int32 count, then one HandheldResponse per outbox record.
// Full data set (DATABASE.DownloadFile: GET http://{cse_c_name}/DownloadDataService/database/{sim_u_row_id},
//   with the Authorization header): the reply above without the upload results, every table ReplaceAll.
//
// Table (read here):
//   String name; Boolean ReplaceAll; Int32 row count;
//   Int32 column count, then per column Column.Write: Char type (G Guid, I Int, D DateTime, N Number, S String),
//     String name, Boolean nullable;
//   Int32 primary-key count, then String per key column (no keys: rows are only inserted);
//   then per row, per column: Boolean has-value, then the value: I Int32, N Double, G/D/S String.
//   Table "$removerows": rows with cTableName, cKeyFieldName, uRowID: local rows to delete.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZenleLin.Sync.Services
{
    /// <summary>
    /// One table of the sync's data: its header, then its rows read one at a time into Params.
    /// </summary>
    public class Table
    {
        #region Fields

        private readonly List<string> _pKeys = new List<string>();

        #endregion

        #region Properties

        public string Name { get; private set; }

        public bool ReplaceAll { get; private set; }

        public int RowCount { get; private set; }

        public List<Column> Columns { get; private set; }

        public IEnumerable<string> PKeys
        {
            get { return _pKeys; }
        }

        /// <summary>The values of the row read last, in column order.</summary>
        public object[] Params { get; private set; }

        #endregion

        #region Reading

        public static Table Create(BinaryReader reader)
        {
            var tbl = new Table();
            tbl.Name = reader.ReadString();
            tbl.ReplaceAll = reader.ReadBoolean();
            tbl.RowCount = reader.ReadInt32();

            tbl.Columns = new List<Column>();
            int columnCount = reader.ReadInt32();
            for (int i = 0; i < columnCount; i++)
            {
                tbl.Columns.Add(Column.Create(reader));
            }

            int keyCount = reader.ReadInt32();
            for (int i = 0; i < keyCount; i++)
            {
                tbl._pKeys.Add(reader.ReadString());
            }

            tbl.Params = new object[columnCount];
            return tbl;
        }

        /// <summary>
        /// Reads the next row into Params.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                if (!reader.ReadBoolean())
                {
                    Params[i] = null;
                    continue;
                }

                switch (Columns[i].DataType)
                {
                    case Column.DataTypes.Int:
                        Params[i] = reader.ReadInt32();
                        break;
                    case Column.DataTypes.Number:
                        Params[i] = reader.ReadDouble();
                        break;
                    default:
                        Params[i] = reader.ReadString();
                        break;
                }
            }
        }

        #endregion

        #region SQL

        public string GetFullCreateScript()
        {
            return string.Format("create table if not exists {0} ({1})", Quote(Name),
                string.Join(", ", Columns.Select(col => Quote(col.Name) + " " + col.SQLiteType)));
        }

        /// <summary>
        /// Adds the columns the local table lacks.
        /// </summary>
        public List<string> GetAlterScripts(List<TableMetaData> localColumns)
        {
            return Columns
                .Where(col => !localColumns.Any(local => string.Equals(local.name, col.Name, StringComparison.OrdinalIgnoreCase)))
                .Select(col => string.Format("alter table {0} add column {1} {2}", Quote(Name), Quote(col.Name), col.SQLiteType))
                .ToList();
        }

        public string GetInsertQuery()
        {
            return string.Format("insert into {0} ({1}) values ({2})", Quote(Name),
                string.Join(", ", Columns.Select(col => Quote(col.Name))),
                string.Join(", ", Columns.Select(col => "@" + col.Name)));
        }

        /// <summary>
        /// Deletes a row by its primary key (null when the table has none).
        /// </summary>
        public string GetDeleteQuery()
        {
            if (_pKeys.Count == 0)
            {
                return null;
            }

            return string.Format("delete from {0} where {1}", Quote(Name),
                string.Join(" and ", _pKeys.Select(key => Quote(key) + " = ? collate nocase")));
        }

        private static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        #endregion
    }
}
