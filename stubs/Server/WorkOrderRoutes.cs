// Stand-in for the ZenleLin web server's WorkOrders.svc: the user's sites, unassigned work, work order
// updates, the filtered work order list and a work order's notes and photos.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    public static class WorkOrderRoutes
    {
        #region Constants

        public const string WorkOrders = "/trwebservices/WorkOrders.svc";

        static readonly string[] _closedStatuses = { "Completed", "Closed", "Cancelled" };

        #endregion

        #region Routes

        public static void Map(WebApplication app, DataStore store)
        {
            var wo = app.MapGroup(WorkOrders);

            wo.MapGet("/users/{usm}/sites", (HttpRequest request, string usm) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    if (caller.UserRowId != Rows.ToGuid(usm))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }
                    var siteIds = store.Table("UserSite").Where(us => us.Is("usm_u_row_id", caller.UserRowId)).Select(us => us.Id("sim_u_row_id")).ToList();
                    var sites = store.Table("SiteMaster").Where(s => siteIds.Contains(s.Id("sim_u_row_id"))).OrderBy(s => s.Str("sim_c_site_id"));
                    return Rows.Json(sites.Select(s => new
                    {
                        bAuthorized = true.ToString(),
                        sMessage = string.Empty,
                        sim_u_row_id = s.Id("sim_u_row_id").Value,
                        sim_c_site_id = s.Str("sim_c_site_id"),
                        sim_c_description = s.Str("sim_c_description"),
                        sim_c_address_1 = s.Str("sim_c_address_1"),
                        sim_c_address_2 = s.Str("sim_c_address_2"),
                        sim_c_city = s.Str("sim_c_city"),
                        sim_c_state = s.Str("sim_c_state"),
                        sim_c_zip_code = s.Str("sim_c_zip_code"),
                        sim_c_phone = s.Str("sim_c_phone"),
                        nWOMAssignedCount = store.Table("WorkOrderMaster").Count(w =>
                            w.Is("wom_u_sim_u_row_id", s.Id("sim_u_row_id")) && w.Is("wom_u_usm_u_row_id", caller.UserRowId) && IsOpen(w)),
                    }).ToList());
                }
            });

            wo.MapGet("/sites/{sim}/unassignedworkorders", (HttpRequest request, string sim) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    var siteId = Rows.ToGuid(sim);
                    if (!caller.MayUseSite(store, siteId))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }
                    var unassigned = store.Table("WorkOrderMaster")
                        .Where(w => w.Is("wom_u_sim_u_row_id", siteId) && !w.Id("wom_u_usm_u_row_id").HasValue && IsOpen(w))
                        .OrderBy(w => DateOf(w, "wom_d_date_due") ?? DateTime.MaxValue).ThenBy(w => w.Int("wom_i_workordernum"));
                    return Rows.Json(unassigned.Select(w => Joined(store, w)).ToList());
                }
            });

            wo.MapPost("/workorder/master", async (HttpRequest request) =>
            {
                var body = await Rows.ReadJson(request);
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    var posted = (body as JArray)?.Children<JObject>().ToList() ?? (body is JObject single ? new List<JObject> { single } : new List<JObject>());
                    if (posted.Count == 0)
                    {
                        return Results.BadRequest();
                    }
                    if (posted.Any(w => !caller.MayUseSite(store, w.Id("wom_u_sim_u_row_id") ?? Find(store, w.Id("wom_u_row_id"))?.Id("wom_u_sim_u_row_id"))))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }
                    foreach (var w in posted)
                    {
                        Save(store, caller, w);
                    }
                    store.Save("WorkOrderMaster");
                    return Rows.Json(new
                    {
                        bAuthorized = true.ToString(),
                        sMessage = string.Format("{0} work order(s) saved.", posted.Count),
                        sActionCode = "Saved",
                        usm_u_row_id = caller.UserRowId.ToString(),
                        hhm_c_deviceid = caller.Device.Str("hhm_c_deviceID"),
                    });
                }
            });

            wo.MapPost("/workorder/list", async (HttpRequest request) =>
            {
                var filter = await Rows.ReadJson(request) as JObject ?? new JObject();
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    var siteId = filter.Id("sim_u_row_id");
                    if (siteId.HasValue && siteId != Guid.Empty && !caller.MayUseSite(store, siteId))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }
                    return Rows.Json(List(store, caller, filter).Select(w => Joined(store, w)).ToList());
                }
            });

            wo.MapGet("/workorder/notes/{kind}/{wom}", (HttpRequest request, string kind, string wom) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.User == null)
                    {
                        return Results.Unauthorized();
                    }
                    var workOrder = Find(store, Rows.ToGuid(wom));
                    if (workOrder == null)
                    {
                        return Rows.Json(new object[0]);
                    }
                    if (!caller.MayUseSite(store, workOrder.Id("wom_u_sim_u_row_id")))
                    {
                        return Results.StatusCode(StatusCodes.Status403Forbidden);
                    }
                    var notes = store.Table("WorkOrderActivity")
                        .Where(a => a.Is("woa_u_wom_u_row_id", workOrder.Id("wom_u_row_id")) && a.Matches("woa_c_activity_type", kind))
                        .OrderByDescending(a => DateOf(a, "woa_d_create_date"))
                        .Select(a =>
                        {
                            var note = (JObject)a.DeepClone();
                            note["CreatedByRequestor"] = a.Matches("woa_c_create_user", workOrder.Str("wom_c_create_user"));
                            return note;
                        });
                    return Rows.Json(notes.ToList());
                }
            });
        }

        #endregion

        #region Helpers

        static JObject Find(DataStore store, Guid? wom_u_row_id)
        {
            return store.Table("WorkOrderMaster").FirstOrDefault(w => w.Is("wom_u_row_id", wom_u_row_id));
        }

        public static bool IsOpen(JObject w)
        {
            return !w.Matches("wom_c_status", "X") && !_closedStatuses.Any(s => w.Matches("wom_c_wo_status", s));
        }

        public static DateTime? DateOf(JObject row, string column)
        {
            DateTime date;
            return DateTime.TryParse(row.Str(column), CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }

        /// <summary>The work order as the lists show it: its columns plus its location and assignee.</summary>
        static JObject Joined(DataStore store, JObject w)
        {
            var row = (JObject)w.DeepClone();
            var location = store.Table("LocationMaster").FirstOrDefault(l => l.Is("lom_u_row_id", w.Id("wom_u_lom_u_row_id")));
            var assignee = store.Table("UserMaster").FirstOrDefault(u => u.Is("usm_u_row_id", w.Id("wom_u_usm_u_row_id")));
            row["lom_c_description"] = location?.Str("lom_c_description");
            row["cAssignedTo"] = assignee == null ? null : string.Format("{0} {1}", assignee.Str("usm_c_first_name"), assignee.Str("usm_c_last_name"));
            return row;
        }

        /// <summary>Updates (or adds) a work order from the posted one's wom_* columns.</summary>
        static void Save(DataStore store, Caller caller, JObject posted)
        {
            var id = posted.Id("wom_u_row_id") ?? Guid.NewGuid();
            var table = store.Table("WorkOrderMaster");
            var row = Find(store, id);
            if (row == null)
            {
                row = new JObject { ["wom_u_row_id"] = id.ToString(), ["wom_d_create_date"] = DataStore.Now(), ["wom_c_create_user"] = caller.UserName };
                table.Add(row);
            }
            foreach (var property in posted.Properties().Where(p => p.Name.StartsWith("wom_", StringComparison.OrdinalIgnoreCase)))
            {
                var existing = row.Properties().FirstOrDefault(p => string.Equals(p.Name, property.Name, StringComparison.OrdinalIgnoreCase));
                row[existing?.Name ?? property.Name] = property.Value.DeepClone();
            }
            row["wom_u_row_id"] = id.ToString();
            if (row.Int("wom_i_workordernum") == 0)
            {
                row["wom_i_workordernum"] = table.Max(w => w.Int("wom_i_workordernum")) + 1;
            }
            row["wom_d_last_mod_date"] = DataStore.Now();
            row["wom_c_last_mod_user"] = caller.UserName;
        }

        /// <summary>The work orders a WorkOrderFilter selects, newest first, one page of them.</summary>
        static IEnumerable<JObject> List(DataStore store, Caller caller, JObject filter)
        {
            var today = DateTime.Today;
            var siteId = filter.Id("sim_u_row_id");
            var assetId = filter.Id("asm_u_row_id");
            var status = filter.Str("Status");
            var priority = filter.Str("Priority");
            var workType = filter.Str("WorkType");
            var dueDate = filter.Str("DueDate");
            var search = filter.Str("SearchText")?.Trim();

            var rows = store.Table("WorkOrderMaster").Where(w => !w.Matches("wom_c_status", "X"));
            if (siteId.HasValue && siteId != Guid.Empty)
            {
                rows = rows.Where(w => w.Is("wom_u_sim_u_row_id", siteId));
            }
            else
            {
                rows = rows.Where(w => caller.MayUseSite(store, w.Id("wom_u_sim_u_row_id")));
            }
            if (string.Equals(filter.Str("MyRequests"), "true", StringComparison.OrdinalIgnoreCase))
            {
                rows = rows.Where(w => w.Matches("wom_c_create_user", caller.UserName));
            }
            if (IsSet(status))
            {
                rows = status.Equals("Open", StringComparison.OrdinalIgnoreCase) ? rows.Where(IsOpen)
                    : status.Equals("Closed", StringComparison.OrdinalIgnoreCase) ? rows.Where(w => !IsOpen(w))
                    : rows.Where(w => w.Matches("wom_c_wo_status", status));
            }
            if (IsSet(priority))
            {
                rows = rows.Where(w => w.Matches("wom_c_priority", priority));
            }
            if (IsSet(workType))
            {
                rows = rows.Where(w => w.Matches("wom_c_work_type", workType));
            }
            if (IsSet(dueDate))
            {
                rows = rows.Where(w => IsDue(DateOf(w, "wom_d_date_due"), dueDate.ToUpperInvariant(), today));
            }
            if (assetId.HasValue && assetId != Guid.Empty)
            {
                rows = rows.Where(w => w.Is("wom_u_asm_u_row_id", assetId));
            }
            if (!string.IsNullOrEmpty(search))
            {
                rows = rows.Where(w => Searched(store, w).Any(text => text != null && text.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0));
            }

            var ordered = rows.OrderByDescending(w => DateOf(w, "wom_d_create_date")).ThenByDescending(w => w.Int("wom_i_workordernum")).ToList();
            var pageSize = filter.Int("PageSize");
            return pageSize > 0 ? ordered.Skip(Math.Max(0, filter.Int("PageNumber")) * pageSize).Take(pageSize) : ordered;
        }

        static bool IsSet(string value)
        {
            return !string.IsNullOrWhiteSpace(value) && !value.Equals("All", StringComparison.OrdinalIgnoreCase);
        }

        static bool IsDue(DateTime? due, string option, DateTime today)
        {
            if (option == "NONE")
            {
                return !due.HasValue;
            }
            if (!due.HasValue)
            {
                return false;
            }
            var day = due.Value.Date;
            switch (option)
            {
                case "TODAY": return day == today;
                case "TOMOR": return day == today.AddDays(1);
                case "LATE": return day < today;
                case "NEXT7D": return day >= today && day < today.AddDays(7);
                case "NEXT14D": return day >= today && day < today.AddDays(14);
                case "NEXT30D": return day >= today && day < today.AddDays(30);
                case "NEXT90D": return day >= today && day < today.AddDays(90);
                default: return true;
            }
        }

        /// <summary>The texts the search looks in: number, description, details, asset and location.</summary>
        static IEnumerable<string> Searched(DataStore store, JObject w)
        {
            yield return w.Str("wom_i_workordernum");
            yield return w.Str("wom_c_description");
            yield return w.Str("wom_c_details");
            yield return w.Str("wom_c_problem_location");
            var asset = store.Table("AssetMaster").FirstOrDefault(a => a.Is("asm_u_row_id", w.Id("wom_u_asm_u_row_id")));
            yield return asset?.Str("asm_c_asset_id");
            yield return asset?.Str("asm_c_description");
            var location = store.Table("LocationMaster").FirstOrDefault(l => l.Is("lom_u_row_id", w.Id("wom_u_lom_u_row_id")));
            yield return location?.Str("lom_c_id");
            yield return location?.Str("lom_c_description");
        }

        #endregion
    }
}
