// Stand-in for the ZenleLin web server's test automation routes (no app/service segment): GET Testing/GetTests lists the
// stored test scripts (TestSessionAutomation rows) in their sort order; POST Testing/UpdateTest stores a test's status
// (and whatever else of it was sent) and answers the stored test.
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    public static class TestingRoutes
    {
        #region Routes

        public static void Map(WebApplication app, DataStore store)
        {
            app.MapGet("/Testing/GetTests", () =>
            {
                lock (store.SyncRoot)
                {
                    return Rows.Json(store.Table("TestSessionAutomation").OrderBy(t => t.Int("tsa_i_sort_order")).ThenBy(t => t.Str("tsa_c_name")).ToList());
                }
            });

            app.MapPost("/Testing/UpdateTest", async (HttpRequest request) =>
            {
                var body = await Rows.ReadJson(request) as JObject;
                lock (store.SyncRoot)
                {
                    var test = body == null ? null : store.Table("TestSessionAutomation").FirstOrDefault(t => t.Is("tsa_u_row_id", body.Id("tsa_u_row_id")));
                    if (test == null)
                    {
                        return Results.NotFound();
                    }
                    foreach (var column in new[] { "tsa_c_status", "tsa_c_app", "tsa_c_area", "tsa_c_name", "tsa_i_sort_order", "tsa_c_script", "tsa_c_last_mod_user" })
                    {
                        var value = body.GetValue(column, StringComparison.OrdinalIgnoreCase);
                        if (value != null && value.Type != JTokenType.Null)
                        {
                            test[column] = value.DeepClone();
                        }
                    }
                    test["tsa_d_last_mod_date"] = DataStore.Now();
                    store.Save("TestSessionAutomation");
                    return Rows.Json(test);
                }
            });
        }

        #endregion
    }
}
