// Stand-in for the ZenleLin web server's stored files: images and thumbnails by object type and id
// (work-order activity photos "woa", inspection answer photos "ihd") and the print queue's documents.
using System;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;

namespace ZenleLinServer
{
    public static class FileRoutes
    {
        #region Routes

        public static void Map(WebApplication app, DataStore store)
        {
            var qc = app.MapGroup(DeviceRoutes.QuaralinCore);

            qc.MapGet("/images/{type}/{id}", (string type, string id) => Stored(store, store.FilePath("images", type.ToLowerInvariant(), Key(id))));

            qc.MapGet("/thumbnails/{type}/{id}", (string type, string id) =>
            {
                var thumbnail = store.FilePath("thumbnails", type.ToLowerInvariant(), Key(id));
                return Stored(store, thumbnail != null && File.Exists(thumbnail) ? thumbnail : store.FilePath("images", type.ToLowerInvariant(), Key(id)));
            });

            qc.MapPost("/images/{type}/{id}", async (HttpRequest request, string type, string id) =>
            {
                var path = store.FilePath("images", type.ToLowerInvariant(), Key(id));
                byte[] bytes;
                using (var buffer = new MemoryStream())
                {
                    await request.Body.CopyToAsync(buffer);
                    bytes = buffer.ToArray();
                }
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    var customerId = request.Headers["Customer_Id"].FirstOrDefault() ?? request.Headers["CustomerId"].FirstOrDefault();
                    if (caller.User == null || (customerId != null && !caller.Device.Matches("cus_c_customer_id", customerId)))
                    {
                        return Results.Unauthorized();
                    }
                    if (path == null || bytes.Length == 0)
                    {
                        return Results.BadRequest();
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.WriteAllBytes(path, bytes);
                    return Rows.Json(new { bAuthorized = true.ToString(), sMessage = string.Format("{0} bytes stored for {1}/{2}.", bytes.Length, type, id), sActionCode = "Stored", usm_u_row_id = caller.UserRowId.ToString(), hhm_c_deviceid = caller.Device.Str("hhm_c_deviceID") });
                }
            });

            app.MapGet("/documents/{name}", (string name) => Stored(store, store.FilePath("documents", name)));
        }

        #endregion

        #region Helpers

        /// <summary>Ids that are guids are stored under their lower-case text, as the client writes them.</summary>
        static string Key(string id)
        {
            var guid = Rows.ToGuid(id);
            return guid.HasValue ? guid.Value.ToString() : id;
        }

        static IResult Stored(DataStore store, string path)
        {
            lock (store.SyncRoot)
            {
                if (path == null || !File.Exists(path))
                {
                    return Results.NotFound();
                }
                var bytes = File.ReadAllBytes(path);
                return Results.Bytes(bytes, ContentType(bytes, path));
            }
        }

        static string ContentType(byte[] bytes, string path)
        {
            if (bytes.Length > 3 && bytes[0] == 0x89 && bytes[1] == (byte)'P' && bytes[2] == (byte)'N' && bytes[3] == (byte)'G')
            {
                return "image/png";
            }
            if (bytes.Length > 2 && bytes[0] == 0xFF && bytes[1] == 0xD8)
            {
                return "image/jpeg";
            }
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".txt": return "text/plain";
                case ".pdf": return "application/pdf";
                default: return "application/octet-stream";
            }
        }

        #endregion
    }
}
