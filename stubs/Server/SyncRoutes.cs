// Stand-in for the ZenleLin web server's binary sync (DownloadDataService; the format is written down at the top of
// the client's 006 Table.cs): checks the request's auth token against the user's password, applies the uploaded
// outbox records to its data (one HandheldResponse each), answers the app's tables for the caller's site (the rows
// changed since the client's last sync stamp, or all of them), logs each sync as a HandheldSyncSession with its
// HandheldSyncLog lines (the app's server log), serves the full data set and takes outbox photos.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    public static class SyncRoutes
    {
        #region Constants

        public const string DownloadDataService = "/DownloadDataService";

        const short Version20 = 20;
        const string Binary = "application/octet-stream";

        #endregion

        #region Routes

        public static void Map(WebApplication app, DataStore store)
        {
            app.MapPost(DownloadDataService, async (HttpRequest request) =>
            {
                var body = await ReadBytes(request);
                lock (store.SyncRoot)
                {
                    return Results.Bytes(Reply(writer => Sync(store, body, writer)), Binary);
                }
            });

            app.MapGet(DownloadDataService + "/database/{sim}", (HttpRequest request, string sim) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    var site = Rows.ToGuid(sim);
                    if (!caller.MayUseSite(store, site))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }
                    var scope = new SyncScope(store, caller.User, caller.Device, site, caller.Device.Str("hhm_c_cultureinfo_id"));
                    return Results.Bytes(Reply(writer =>
                    {
                        writer.Write(Version20);
                        writer.Write(string.Empty);
                        SyncTables.Write(writer, scope, null, Stamp());
                    }), Binary);
                }
            });

            app.MapPost("/trwebservices" + DownloadDataService + "/picture.ashx", async (HttpRequest request) =>
            {
                var bytes = await ReadBytes(request);
                lock (store.SyncRoot)
                {
                    if (Caller.From(request, store).User == null)
                    {
                        return Results.Unauthorized();
                    }
                    // the outbox item's file name "{type}.{id}" names the image
                    var name = (request.Query["out_c_payload"].FirstOrDefault() ?? string.Empty).Split('.');
                    var id = name.Length == 2 ? Rows.ToGuid(name[1]) : null;
                    var path = id.HasValue ? store.FilePath("images", name[0].ToLowerInvariant(), id.Value.ToString()) : null;
                    if (path == null || bytes.Length == 0)
                    {
                        return Results.BadRequest();
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, bytes);
                    return Results.Ok();
                }
            });
        }

        #endregion

        #region Sync

        /// <summary>Reads the request, refuses it or applies its uploads, then writes the reply.</summary>
        static void Sync(DataStore store, byte[] body, BinaryWriter writer)
        {
            var started = DateTime.Now;
            writer.Write(Version20);
            using (var reader = new BinaryReader(new MemoryStream(body)))
            {
                if (reader.ReadInt16() != Version20)
                {
                    writer.Write("This server takes version 20 sync requests only.");
                    return;
                }
                var header = Enumerable.Range(0, 20).Select(i => reader.ReadString()).ToArray();
                var transactions = new List<byte[]>();
                while (reader.ReadBoolean())
                {
                    transactions.Add(reader.ReadBytes(reader.ReadInt32()));
                }
                var since = reader.ReadBoolean() ? SyncTables.ParseStamp(reader.ReadString()) : null;
                reader.ReadDouble();
                reader.ReadString();
                var uploads = Enumerable.Range(0, reader.ReadInt32()).Select(i => Upload.Read(reader)).ToList();

                // header: 1 device id, 2 action, 3 usm_u_row_id, 4 activation guid, 5 sim_u_row_id, 6 device date stamp, 16 language, 19 auth token
                var device = Caller.FindDevice(store, Rows.ToGuid(header[4]), Rows.ToGuid(header[1]));
                var user = store.Table("UserMaster").FirstOrDefault(u => u.Is("usm_u_row_id", Rows.ToGuid(header[3])));
                var site = Rows.ToGuid(header[5]);
                var refusal = device == null ? "This device is not activated; please activate it again."
                    : user == null || header[19] != Token(header[3], header[2], user.Str("usm_c_password"), header[6]) ? "The user id or password is not valid."
                    : !store.Table("UserSite").Any(us => us.Is("usm_u_row_id", user.Id("usm_u_row_id")) && us.Is("sim_u_row_id", site)) ? "The user may not use this site."
                    : null;
                if (refusal != null)
                {
                    writer.Write(refusal);
                    if (user != null)
                    {
                        Log(store, user, header[12], started, "Refused", Line("Refused", refusal, started, 0));
                    }
                    return;
                }
                writer.Write(string.Empty);

                var results = uploads.Select(u => u.Apply(store)).Concat(transactions.Select(Upload.NotTaken)).ToList();
                var uploaded = Line("Upload", string.Format("{0} records taken, {1} refused", results.Count(r => r.Taken), results.Count(r => !r.Taken)), started, results.Count);
                var downloadStart = DateTime.Now;
                var sent = SyncTables.Write(writer, new SyncScope(store, user, device, site, header[16]), since, Stamp());
                var downloaded = Line("Download", string.Format("{0} tables, {1} rows {2}", sent.Tables, sent.Rows, since.HasValue ? "changed since the last sync" : "(all)"), downloadStart, sent.Rows);
                writer.Write(results.Count);
                foreach (var result in results)
                {
                    result.Write(writer);
                }
                Log(store, user, header[12], started, "Success", uploaded, downloaded);
            }
        }

        /// <summary>Records the sync as a session of the user with its log lines.</summary>
        static void Log(DataStore store, JObject user, string deviceName, DateTime started, string status, params JObject[] lines)
        {
            var session = Guid.NewGuid().ToString();
            store.Table("HandheldSyncSession").Add(new JObject
            {
                ["hhs_u_row_id"] = session,
                ["hhs_d_create_date"] = started.ToString(DataStore.DbDateFormat, System.Globalization.CultureInfo.InvariantCulture),
                ["hhs_c_status"] = status,
                ["hhs_c_description"] = "Sync from " + deviceName,
                ["hhs_d_syncstart"] = started.ToString(DataStore.DbDateFormat, System.Globalization.CultureInfo.InvariantCulture),
                ["hhs_d_syncend"] = DataStore.Now(),
                ["hhs_u_usm_u_row_id"] = user.Str("usm_u_row_id"),
            });
            foreach (var line in lines)
            {
                line["hhl_u_hhs_u_row_id"] = session;
                store.Table("HandheldSyncLog").Add(line);
            }
            store.Save("HandheldSyncSession");
            store.Save("HandheldSyncLog");
        }

        static JObject Line(string type, string details, DateTime started, int records)
        {
            return new JObject
            {
                ["hhl_u_row_id"] = Guid.NewGuid().ToString(),
                ["hhl_d_create_date"] = DataStore.Now(),
                ["hhl_c_logtype"] = type,
                ["hhl_c_logdetails"] = details,
                ["hhl_c_description"] = type,
                ["hhl_f_duration_seconds"] = (DateTime.Now - started).TotalSeconds,
                ["hhl_i_record_count"] = records,
            };
        }

        /// <summary>Base64(MD5(UTF8(usm_u_row_id + action + Base64(MD5(UTF8(password))) + device date stamp))).</summary>
        public static string Token(string usm_u_row_id, string action, string password, string deviceDateStamp)
        {
            var hashedPassword = Convert.ToBase64String(MD5.HashData(Encoding.UTF8.GetBytes(password ?? string.Empty)));
            return Convert.ToBase64String(MD5.HashData(Encoding.UTF8.GetBytes(usm_u_row_id + action + hashedPassword + deviceDateStamp)));
        }

        /// <summary>The server's time stamp of a reply (UTC).</summary>
        static string Stamp()
        {
            return DateTime.UtcNow.ToString(DataStore.DbDateFormat, System.Globalization.CultureInfo.InvariantCulture);
        }

        static byte[] Reply(Action<BinaryWriter> write)
        {
            using (var buffer = new MemoryStream())
            {
                using (var writer = new BinaryWriter(buffer))
                {
                    write(writer);
                }
                return buffer.ToArray();
            }
        }

        static async Task<byte[]> ReadBytes(HttpRequest request)
        {
            using (var buffer = new MemoryStream())
            {
                await request.Body.CopyToAsync(buffer);
                return buffer.ToArray();
            }
        }

        #endregion

        #region Uploads

        /// <summary>One uploaded outbox record (HandheldRequest) and what became of it (HandheldResponse).</summary>
        class Upload
        {
            int _rowId;
            string _description;
            string _action;
            string _payload;
            string _status = "Success";
            string _done = "None";
            string _failure = string.Empty;
            string _keyName = string.Empty;
            string _key = string.Empty;
            string _notes;

            public bool Taken
            {
                get { return _status == "Success"; }
            }

            public static Upload Read(BinaryReader reader)
            {
                var upload = new Upload();
                upload._rowId = reader.ReadInt32();
                reader.ReadString();
                reader.ReadInt32();
                upload._description = reader.ReadString();
                reader.ReadString();
                reader.ReadString();
                reader.ReadInt32();
                reader.ReadString();
                reader.ReadString();
                upload._action = reader.ReadString();
                reader.ReadString();
                upload._payload = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
                return upload;
            }

            /// <summary>EIS transactions belong to the EIS service; the sync does not take them.</summary>
            public static Upload NotTaken(byte[] transaction)
            {
                return new Upload
                {
                    _description = "transactiontempheader",
                    _keyName = "tth_u_row_id",
                    _key = transaction.Length >= 16 ? new Guid(transaction.Take(16).ToArray()).ToString() : string.Empty,
                }.Fail("NotSupportedModelType", "EIS transactions go to the EIS service.");
            }

            /// <summary>Inserts, updates or deletes the entity the record carries (JSON of the table's row).</summary>
            public Upload Apply(DataStore store)
            {
                var spec = SyncTables.Find(_description);
                if (spec == null || spec.Key == null || spec.View != null)
                {
                    return Fail("NotSupportedModelType", string.Format("{0} is not taken by the sync.", _description));
                }
                JObject entity;
                try
                {
                    entity = DataStore.Parse(_payload) as JObject;
                }
                catch (JsonException ex)
                {
                    return Fail("InvalidData", ex.Message);
                }
                var key = entity?.Id(spec.Key);
                _keyName = spec.Key;
                if (!key.HasValue)
                {
                    return Fail("InvalidData", string.Format("The {0} has no {1}.", _description, spec.Key));
                }
                _key = key.Value.ToString();
                entity[spec.Key] = _key;
                foreach (var hidden in spec.Hidden)
                {
                    entity.Remove(hidden);
                }

                var table = store.Table(spec.Name);
                var row = table.FirstOrDefault(r => r.Is(spec.Key, key));
                var action = (_action ?? string.Empty).Split('_')[0].ToLowerInvariant();
                if (spec.Name == "WorkOrderMaster" && entity.Int("wom_i_workordernum") == 0)
                {
                    // the server numbers work orders: a new one gets the next number, a known one keeps its own
                    entity["wom_i_workordernum"] = row != null ? row.Int("wom_i_workordernum") : table.Max(w => w.Int("wom_i_workordernum")) + 1;
                }
                switch (action)
                {
                    case "insert":
                        if (row == null)
                        {
                            table.Add(entity);
                        }
                        else
                        {
                            row.Merge(entity);
                        }
                        Done("Create", "Inserted");
                        break;
                    case "update":
                    case "refreshactivityseconds":
                        if (row == null)
                        {
                            return Fail("MissingRecord", string.Format("No {0} {1} to update.", _description, _key));
                        }
                        if (action == "refreshactivityseconds")
                        {
                            RefreshActivitySeconds(store, row); // the record only names the work order whose time is refreshed
                        }
                        else
                        {
                            row.Merge(entity);
                        }
                        Done("Update", "Updated");
                        break;
                    case "delete":
                        table.Remove(row);
                        Done("Delete", row == null ? "Already deleted" : "Deleted");
                        break;
                    default:
                        return Fail("InvalidData", string.Format("Unknown action '{0}'.", _action));
                }
                store.Save(spec.Name);
                return this;
            }

            /// <summary>The work order's calculated time worked is the sum of its activities'; the minutes the user gave stay.</summary>
            static void RefreshActivitySeconds(DataStore store, JObject workOrder)
            {
                var activities = store.Table("WorkOrderActivity").Where(a => a.Is("woa_u_wom_u_row_id", workOrder.Id("wom_u_row_id"))).ToList();
                workOrder["wom_i_activity_seconds_calculated"] = activities.Sum(a => a.Int("woa_i_activity_seconds_calculated"));
            }

            void Done(string action, string notes)
            {
                _done = action;
                _notes = notes;
            }

            Upload Fail(string failure, string notes)
            {
                _status = "Failed";
                _failure = failure;
                _notes = notes;
                return this;
            }

            public void Write(BinaryWriter writer)
            {
                writer.Write(_rowId);
                writer.Write(_status);
                writer.Write(_done);
                writer.Write(_failure);
                writer.Write(_description ?? string.Empty);
                writer.Write(_keyName);
                writer.Write(_key);
                writer.Write(_notes ?? string.Empty);
                writer.Write(0);
            }
        }

        #endregion
    }
}
