// Stand-in for the ZenleLin web server's other QuaralinCore.svc routes: caption/value pairs (cvp) for assets,
// the print queue, translations and the server's sync sessions and log lines.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    public static class CoreRoutes
    {
        #region Routes

        public static void Map(WebApplication app, DataStore store)
        {
            var qc = app.MapGroup(DeviceRoutes.QuaralinCore);

            qc.MapPost("/cvp", async (HttpRequest request) =>
            {
                var body = await Rows.ReadJson(request) as JObject ?? new JObject();
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    return caller.User == null ? Results.Unauthorized() : Rows.Json(CaptionValuePairs(store, body));
                }
            });

            qc.MapGet("/printqueue/usm/{usm}/{status?}", (HttpRequest request, string usm, string status) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    var denied = Denied(caller, Rows.ToGuid(usm));
                    if (denied != null)
                    {
                        return denied;
                    }
                    var items = store.Table("PrintQueue")
                        .Where(p => p.Is("prq_u_usm_u_row_id", caller.UserRowId) && (status == null ? !p.Matches("prq_c_status", "I") : p.Matches("prq_c_status", status)))
                        .OrderByDescending(p => WorkOrderRoutes.DateOf(p, "prq_d_create_date"));
                    return Rows.Json(items.Select(p => PrintItem(request, p)).ToList());
                }
            });

            qc.MapGet("/printqueue/status/{prq}/{status}", (HttpRequest request, string prq, string status) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    var item = store.Table("PrintQueue").FirstOrDefault(p => p.Is("prq_u_row_id", Rows.ToGuid(prq)));
                    if (item == null)
                    {
                        return Results.NotFound();
                    }
                    if (!item.Is("prq_u_usm_u_row_id", caller.UserRowId))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }
                    item["prq_c_status"] = status;
                    item["prq_d_last_mod_date"] = DataStore.Now();
                    item["prq_c_last_mod_user"] = caller.UserName;
                    store.Save("PrintQueue");
                    return Rows.Json(new[] { PrintItem(request, item) });
                }
            });

            qc.MapGet("/translations/lam", () =>
            {
                lock (store.SyncRoot)
                {
                    return Rows.Json(store.Table("LanguageMaster").ToList());
                }
            });

            qc.MapGet("/translations/tro/{lam}", (string lam) =>
            {
                lock (store.SyncRoot)
                {
                    var objects = store.Table("TranslationObjects").Where(t => t.Is("tro_u_lam_u_row_id", Rows.ToGuid(lam)));
                    return Rows.Json(objects.Select(t => TranslationObject(store, t)).ToList());
                }
            });

            qc.MapGet("/translations/trp", () =>
            {
                lock (store.SyncRoot)
                {
                    return Rows.Json(store.Table("TranslationPhrases").OrderBy(p => p.Str("trp_c_description")).ToList());
                }
            });

            qc.MapPost("/translations/trp", async (HttpRequest request) =>
            {
                var body = await Rows.ReadJson(request) as JObject ?? new JObject();
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    var phrase = SavePhrase(store, body);
                    store.Save("TranslationPhrases");
                    return Rows.Json(phrase);
                }
            });

            qc.MapPost("/translations/tro", async (HttpRequest request) =>
            {
                var body = await Rows.ReadJson(request) as JObject ?? new JObject();
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    var phrase = store.Table("TranslationPhrases").FirstOrDefault(p => p.Matches("trp_c_description", body.Str("trp_c_description")))
                        ?? SavePhrase(store, new JObject { ["trp_c_description"] = body.Str("trp_c_description"), ["trp_b_sendtomobiledevice"] = body["trp_b_sendtomobiledevice"] ?? true });
                    var id = body.Id("tro_u_row_id");
                    var objects = store.Table("TranslationObjects");
                    var row = objects.FirstOrDefault(t => t.Is("tro_u_row_id", id));
                    if (row == null)
                    {
                        row = new JObject { ["tro_u_row_id"] = (id.HasValue && id != Guid.Empty ? id.Value : Guid.NewGuid()).ToString() };
                        objects.Add(row);
                    }
                    foreach (var column in new[] { "tro_c_source_object", "tro_u_source_u_row_id", "tro_c_translation_text", "tro_u_lam_u_row_id", "tro_c_translationstatus", "tro_c_reversetranslation" })
                    {
                        row[column] = body.Str(column);
                    }
                    row["tro_u_trp_u_row_id"] = phrase.Str("trp_u_row_id");
                    store.Save("TranslationPhrases");
                    store.Save("TranslationObjects");
                    return Rows.Json(TranslationObject(store, row));
                }
            });

            qc.MapGet("/v1/sync/hhs/usm/{usm}", (HttpRequest request, string usm) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    var denied = Denied(caller, Rows.ToGuid(usm));
                    if (denied != null)
                    {
                        return denied;
                    }
                    var sessions = store.Table("HandheldSyncSession").Where(s => s.Is("hhs_u_usm_u_row_id", caller.UserRowId))
                        .OrderByDescending(s => WorkOrderRoutes.DateOf(s, "hhs_d_create_date"));
                    return Rows.Json(sessions.ToList());
                }
            });

            qc.MapGet("/v1/sync/hhs/hhl/{hhs}", (HttpRequest request, string hhs) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    var session = store.Table("HandheldSyncSession").FirstOrDefault(s => s.Is("hhs_u_row_id", Rows.ToGuid(hhs)));
                    if (session != null && !session.Is("hhs_u_usm_u_row_id", caller.UserRowId))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }
                    var lines = store.Table("HandheldSyncLog").Where(l => session != null && l.Is("hhl_u_hhs_u_row_id", session.Id("hhs_u_row_id")))
                        .OrderBy(l => WorkOrderRoutes.DateOf(l, "hhl_d_create_date"));
                    return Rows.Json(lines.ToList());
                }
            });
        }

        #endregion

        #region Helpers

        /// <summary>401 without a valid user, 403 when the path names another user, else null.</summary>
        static IResult Denied(Caller caller, Guid? usm_u_row_id)
        {
            if (caller.User == null)
            {
                return Results.Unauthorized();
            }
            return caller.UserRowId == usm_u_row_id ? null : Results.StatusCode(StatusCodes.Status403Forbidden);
        }

        /// <summary>A print queue row with its document URL made absolute against this server.</summary>
        static JObject PrintItem(HttpRequest request, JObject item)
        {
            var row = (JObject)item.DeepClone();
            var url = item.Str("prq_c_document_url");
            if (!string.IsNullOrEmpty(url) && !Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                row["prq_c_document_url"] = Program.RootUrl(request) + url.TrimStart('/');
            }
            return row;
        }

        static JObject SavePhrase(DataStore store, JObject body)
        {
            var phrases = store.Table("TranslationPhrases");
            var id = body.Id("trp_u_row_id");
            var row = phrases.FirstOrDefault(p => p.Is("trp_u_row_id", id)) ?? phrases.FirstOrDefault(p => p.Matches("trp_c_description", body.Str("trp_c_description")));
            if (row == null)
            {
                row = new JObject { ["trp_u_row_id"] = (id.HasValue && id != Guid.Empty ? id.Value : Guid.NewGuid()).ToString(), ["trp_c_status"] = "A", ["trp_c_translationstatus"] = "U" };
                phrases.Add(row);
            }
            foreach (var property in body.Properties().Where(p => p.Name.StartsWith("trp_", StringComparison.OrdinalIgnoreCase) && !p.Name.Equals("trp_u_row_id", StringComparison.OrdinalIgnoreCase)))
            {
                row[property.Name] = property.Value.DeepClone();
            }
            return row;
        }

        /// <summary>A translation as the client reads it: the object's columns plus its phrase's text and mobile flag.</summary>
        static object TranslationObject(DataStore store, JObject t)
        {
            var phrase = store.Table("TranslationPhrases").FirstOrDefault(p => p.Is("trp_u_row_id", t.Id("tro_u_trp_u_row_id")));
            return new
            {
                tro_u_row_id = t.Id("tro_u_row_id"),
                tro_c_source_object = t.Str("tro_c_source_object"),
                tro_u_source_u_row_id = t.Id("tro_u_source_u_row_id"),
                tro_c_translation_text = t.Str("tro_c_translation_text"),
                tro_u_lam_u_row_id = t.Id("tro_u_lam_u_row_id"),
                tro_c_translationstatus = t.Str("tro_c_translationstatus"),
                tro_c_reversetranslation = t.Str("tro_c_reversetranslation"),
                trp_c_description = phrase?.Str("trp_c_description"),
                trp_b_sendtomobiledevice = phrase != null && string.Equals(phrase.Str("trp_b_sendtomobiledevice"), "true", StringComparison.OrdinalIgnoreCase),
            };
        }

        /// <summary>POST cvp: the asset summary or details procedure computed from the asset data.</summary>
        static object CaptionValuePairs(DataStore store, JObject body)
        {
            var procName = body.Str("procName");
            var parameters = (body.GetValue("params", StringComparison.OrdinalIgnoreCase) as JArray)?.Children<JObject>()
                .ToDictionary(p => p.Str("paramName") ?? string.Empty, p => p.Str("paramValue"), StringComparer.OrdinalIgnoreCase) ?? new Dictionary<string, string>();
            string assetId;
            if (!parameters.TryGetValue("asm_c_id", out assetId))
            {
                parameters.TryGetValue("asset_id", out assetId);
            }
            string site;
            parameters.TryGetValue("sim_u_row_id", out site);
            var siteId = Rows.ToGuid(site);

            var asset = store.Table("AssetMaster").FirstOrDefault(a =>
                (a.Matches("asm_c_asset_id", assetId) || a.Is("asm_u_row_id", Rows.ToGuid(assetId))) &&
                (!siteId.HasValue || siteId == Guid.Empty || a.Is("asm_u_sim_u_row_id", siteId)));
            if (asset == null)
            {
                return CvpResponse(null, new List<object>(), string.Format("Asset '{0}' was not found at this site.", assetId));
            }

            var location = store.Table("LocationMaster").FirstOrDefault(l => l.Is("lom_u_row_id", asset.Id("asm_u_lom_u_row_id")));
            var locationText = location?.Str("lom_c_description") ?? asset.Str("lom_c_description");
            var title = string.Format("{0} - {1}", asset.Str("asm_c_asset_id"), asset.Str("asm_c_description"));
            var critical = asset.Matches("cCriticalAsset", "Y");
            var loto = asset.Int("ast_b_require_lockout_tagout_confirmation") != 0;

            if (string.Equals(procName, "SPA_HH_CVP_AssetSummary", StringComparison.OrdinalIgnoreCase))
            {
                string workType;
                parameters.TryGetValue("wom_c_Work_Type", out workType);
                var work = store.Table("WorkOrderMaster").Where(w => w.Is("wom_u_asm_u_row_id", asset.Id("asm_u_row_id")) && !w.Matches("wom_c_status", "X")
                    && (string.IsNullOrEmpty(workType) || w.Matches("wom_c_work_type", workType))).ToList();
                var last = work.OrderByDescending(w => WorkOrderRoutes.DateOf(w, "wom_d_create_date")).FirstOrDefault();
                return CvpResponse(title, new List<object>
                {
                    Section("Asset",
                        Item("Asset ID", asset.Str("asm_c_asset_id")),
                        Item("Description", asset.Str("asm_c_description")),
                        Item("Type", asset.Str("ast_c_description")),
                        Item("Location", locationText),
                        Item("Status", asset.Matches("asm_c_status", "A") ? "Active" : "Inactive"),
                        Item("Critical", critical ? "Yes" : "No", valueColor: critical ? "#C80000" : null)),
                    Section("Work",
                        Item("Open work", work.Count(WorkOrderRoutes.IsOpen).ToString(), tag: "ShowOpenWorkCommand"),
                        Item("Work history", work.Count.ToString(), tag: "ShowWorkHistoryCommand"),
                        Item("Last request", last == null ? "None" : string.Format("#{0} {1}", last.Str("wom_i_workordernum"), last.Str("wom_c_description")))),
                    Section("More",
                        Item("Asset details", ">", tag: "ShowAssetDetailsCommand"),
                        Item("New work request", "+", tag: "AddWorkRequestCommand")),
                }, null);
            }
            if (string.Equals(procName, "SPA_HH_CVP_AssetDetails", StringComparison.OrdinalIgnoreCase))
            {
                var warranty = WorkOrderRoutes.DateOf(asset, "dWarrantyExpiration");
                return CvpResponse(title, new List<object>
                {
                    Section("General",
                        Item("Asset ID", asset.Str("asm_c_asset_id")),
                        Item("Description", asset.Str("asm_c_description")),
                        Item("Type", asset.Str("ast_c_description")),
                        Item("Class", asset.Str("ptm_c_description")),
                        Item("Location", locationText),
                        Item("Serial number", asset.Str("cSerialNumber")),
                        Item("Point ID", asset.Str("cPointID"))),
                    Section("Manufacturer",
                        Item("Manufacturer", asset.Str("cManufacturer")),
                        Item("Model", asset.Str("cModel")),
                        Item("In service", asset.Str("dDateInService")),
                        Item("Warranty expires", asset.Str("dWarrantyExpiration"), valueColor: warranty < DateTime.Today ? "#C80000" : null)),
                    Section("Safety",
                        Item("Energy source", asset.Str("cEnergySource")),
                        Item("Lockout/tagout required", loto ? "Yes" : "No"),
                        Item("Safety notes", string.IsNullOrEmpty(asset.Str("cSafetyNotes")) ? "None" : asset.Str("cSafetyNotes"))),
                    Section("Specifications",
                        Item("Specifications", asset.Str("cEquipmentSpecifications"))),
                }, null);
            }
            return CvpResponse(null, new List<object>(), string.Format("Unknown procedure '{0}'.", procName));
        }

        static object CvpResponse(string title, List<object> sections, string exception)
        {
            return new { sections, pageTitle = title, exception, stackTrace = (string)null };
        }

        static object Section(string title, params object[] items)
        {
            return new { sectionTitle = title, fields = items };
        }

        static object Item(string caption, string value, string tag = null, string valueColor = null)
        {
            return new
            {
                caption,
                value = value ?? string.Empty,
                tag,
                link = (string)null,
                linkJson = (string)null,
                captionColor = (string)null,
                valueColor,
                backgroundColor = (string)null,
                orientation = (string)null,
                valueAlignment = (string)null,
                leftIcon = (string)null,
                rightIcon = (string)null,
            };
        }

        #endregion
    }
}
