/*
 * Reads a binary sync payload into a SQLite database. Deserialize reads a version number, a server
 * date and a table count, then for each table a header from Table.Create followed by its rows from
 * Table.Read, so every read must follow stream order. Ordinary tables are written with prepared
 * insert and delete statements. Tables whose names begin with "$" go to HandleSpecialCases, where
 * "$removerows" deletes the listed rows and writes an audit record for each one. RowCount,
 * DataVersion and ServerDateStamp hold the results of the last call.
 */
using System;
using ZenleLin.Models.Sync;
using System.Linq;

using System.IO;
using SQLite.Net;
using ZenleLin.Models;
using ZenleLin.Models.Common;

namespace ZenleLin.Sync.Services
{
    public class Deserializer
    {
        /// <summary>
        /// Counts the rows written to ordinary tables in the current call. Rows removed through
        /// "$removerows" are not counted.
        /// </summary>
        int _rowCount;
        public Deserializer()
        {
        }

        void RemoveRows(SQLiteConnection cn, Table tbl, BinaryReader reader)
        {
            // Every row is read even when its delete fails, which leaves the reader at the start
            // of the next table.
            for (int i = 0; i < tbl.RowCount; ++i)
            {
                tbl.Read(reader);

                int position;
                // Columns are matched by lower-cased name. First throws if the row set lacks
                // ctablename, ckeyfieldname or urowid.
                position = tbl.Columns.IndexOf(tbl.Columns.Where(col => col.Name.ToLower() == "ctablename").First());
                string tableName = tbl.Params[position].ToString();

                position = tbl.Columns.IndexOf(tbl.Columns.Where(col => col.Name.ToLower() == "ckeyfieldname").First());
                string keyFieldName = tbl.Params[position].ToString();

                position = tbl.Columns.IndexOf(tbl.Columns.Where(col => col.Name.ToLower() == "urowid").First());
                var rowId = tbl.Params[position].ToString();

                string sql = string.Format("delete from {0} where {1} = ?",
                    QuoteIdentifier(tableName), QuoteIdentifier(keyFieldName));

                AuditTrail aud = new AuditTrail();
                aud.aud_c_type = string.Format("Delete {0} From Server", tableName);
                aud.aud_c_notes = "N/A";
                aud.aud_u_obj_row_id = rowId;
                aud.aud_d_create_date = ZenleLin.Core.Utils.DateManager.NowDBFormat();
                aud.aud_d_updated_date = ZenleLin.Core.Utils.DateManager.NowDBFormat();
                aud.aud_c_description = string.Format("{0} {1} = {2}", tableName, keyFieldName, rowId);
                aud.aud_c_type_state = "Completed";
                // The audit row is inserted before the delete runs, so it is written whether or
                // not the delete succeeds.
                cn.Insert(aud);

                try
                {
                    cn.Execute(sql, rowId);
                }
                catch (Exception)
                {
                }
            }
        }

        private static string QuoteIdentifier(string identifier)
        {
            // Wraps the name in double quotes and doubles any quote inside it, so my"tbl becomes
            // "my""tbl".
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        void HandleSpecialCases(SQLiteConnection cn, Table tbl, BinaryReader reader)
        {
            switch (tbl.Name.ToLower())
            {
                case "$removerows":
                    this.RemoveRows(cn, tbl, reader);
                    break;

            }
        }

        public void Deserialize(SQLiteConnection cn, BinaryReader reader)
        {
            _rowCount = 0;
            
            DataVersion = reader.ReadDouble();
            ServerDateStamp = Helpers.ToDateTime(reader.ReadString());

            int tableCount = reader.ReadInt32();

            for (int i = 0; i < tableCount; i++)
            {
                var tbl = Table.Create(reader);

                if (tbl.Name.StartsWith("$"))
                {
                    this.HandleSpecialCases(cn, tbl, reader);
                }
                else
                {
                    {
                        using (var pstInsert = PreparedStatement.CreateForInsert(cn, tbl))
                        using (var pstDelete = PreparedStatement.CreateForDelete(cn, tbl))
                        {
                            // With ReplaceAll, the whole table is emptied once before its rows are
                            // read. Otherwise each row first runs the delete statement with its
                            // own values and is then inserted.
                            if (tbl.ReplaceAll)
                            {
                                cn.Execute(string.Format("delete from {0}", QuoteIdentifier(tbl.Name)));
                            }

                            for (int r = 0; r < tbl.RowCount; r++)
                            {
                                tbl.Read(reader);

                                if (!tbl.ReplaceAll)
                                {
                                    pstDelete.Execute(tbl.Params);
                                }

                                pstInsert.Execute(tbl.Params);
                                
                                _rowCount++;
                            }
                        }
                    }
                }
            }
        }

        public int RowCount { get { return _rowCount; } }
        public double DataVersion { get; private set; }

        public DateTime ServerDateStamp { get; private set; }
    }
}
