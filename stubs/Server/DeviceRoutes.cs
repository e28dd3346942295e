// Stand-in for the ZenleLin web server's device and user routes: vdir lookup, activation, deactivation,
// login (device/authenticate), password reset requests, unassociate and ping.
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    public static class DeviceRoutes
    {
        #region Constants

        public const string QuaralinCore = "/trwebservices/QuaralinCore.svc";

        #endregion

        #region Routes

        public static void Map(WebApplication app, DataStore store)
        {
            app.MapGet("/vdir.json", (HttpRequest request) =>
            {
                var customerId = request.QueryString.Value?.TrimStart('?');
                lock (store.SyncRoot)
                {
                    var customer = store.Table("Customer").FirstOrDefault(c => c.Matches("cus_c_customer_id", customerId));
                    return customer == null ? Results.NotFound() : Rows.Json(new { vdir = customer.Str("cus_c_vdir") ?? string.Empty });
                }
            });

            var qc = app.MapGroup(QuaralinCore);
            qc.MapPost("/device/activate", async (HttpRequest request) =>
            {
                var body = await Rows.ReadJson(request) as JObject ?? new JObject();
                lock (store.SyncRoot)
                {
                    return Rows.Json(Activate(store, body, Program.RootUrl(request) + "trwebservices/"));
                }
            });

            qc.MapGet("/device/deactivate", (HttpRequest request) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.Device == null)
                    {
                        return Rows.Json(new { bAuthorized = false.ToString(), sMessage = "This device is not activated.", sActionCode = string.Empty, usm_u_row_id = string.Empty, hhm_c_deviceid = caller.Header.Str("DeviceId") ?? string.Empty });
                    }
                    caller.Device["hhm_c_activation_status"] = "D";
                    caller.Device["usm_u_row_id"] = null;
                    store.Save("HandHeldMaster");
                    return Rows.Json(new { bAuthorized = true.ToString(), sMessage = "The device has been deactivated.", sActionCode = "Deactivated", usm_u_row_id = caller.UserRowId?.ToString() ?? string.Empty, hhm_c_deviceid = caller.Device.Str("hhm_c_deviceID") });
                }
            });

            qc.MapGet("/device/authenticate", (HttpRequest request) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    if (caller.Header == null)
                    {
                        return Rows.Json(Refused("No user id and password were sent."));
                    }
                    if (caller.Device == null)
                    {
                        return Rows.Json(Refused("This device is not activated; please activate it again."));
                    }
                    if (caller.User == null)
                    {
                        return Rows.Json(Refused(null));
                    }
                    caller.Device["usm_u_row_id"] = caller.UserRowId.ToString();
                    store.Save("HandHeldMaster");
                    return Rows.Json(Accepted(caller, null));
                }
            });

            qc.MapGet("/user/{userName}/sendpasswordresetemail", (string userName) =>
            {
                lock (store.SyncRoot)
                {
                    var user = store.Table("UserMaster").FirstOrDefault(u => u.Matches("usm_c_user_name", userName));
                    store.Table("PasswordReset").Add(new JObject
                    {
                        ["prr_u_row_id"] = Guid.NewGuid().ToString(),
                        ["prr_d_create_date"] = DataStore.Now(),
                        ["prr_c_user_name"] = userName,
                        ["prr_u_usm_u_row_id"] = user?.Str("usm_u_row_id"),
                        ["prr_c_email"] = user?.Str("usm_c_email"),
                        ["prr_c_status"] = user == null ? "UnknownUser" : "Sent",
                    });
                    store.Save("PasswordReset");
                    return Rows.Json(Refused(user == null ? "Unknown user id " + userName + "." : "A password reset e-mail was sent to " + user.Str("usm_c_email") + "."));
                }
            });

            qc.MapGet("/user/unassociate", (HttpRequest request) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    var activationGuid = caller.Header?.Id("ActivationGuid");
                    var device = store.Table("HandHeldMaster").FirstOrDefault(d => d.Is("hhm_u_activationid", activationGuid));
                    if (device == null)
                    {
                        return Rows.Json(Refused("This device is not known."));
                    }
                    device["usm_u_row_id"] = null;
                    store.Save("HandHeldMaster");
                    return Rows.Json(new { Authorized = true, USM = Guid.Empty, FullName = string.Empty, Email = string.Empty, Phone = string.Empty, Message = "The user was unassociated from the device." });
                }
            });

            qc.MapGet("/device/action/ping", (HttpRequest request) =>
            {
                lock (store.SyncRoot)
                {
                    var caller = Caller.From(request, store);
                    return Rows.Json(caller.User == null ? Refused(caller.Device == null ? "This device is not activated." : "The user id or password is not valid.") : Accepted(caller, "pong"));
                }
            });
        }

        #endregion

        #region Helpers

        /// <summary>Registers the device when the customer, site id and PIN match the data; else says what was wrong.</summary>
        static object Activate(DataStore store, JObject body, string webServiceUrl)
        {
            var customerId = body.Str("CustomerId");
            var siteId = body.Str("SiteID");
            var customer = store.Table("Customer").FirstOrDefault(c => c.Matches("cus_c_customer_id", customerId));
            if (customer == null)
            {
                return Failed(string.Format("Unknown customer id '{0}'.", customerId));
            }
            var site = store.Table("SiteMaster").FirstOrDefault(s => s.Matches("sim_c_site_id", siteId));
            var customerSite = site == null ? null : store.Table("CustomerSite").FirstOrDefault(cs =>
                cs.Matches("cus_c_customer_id", customer.Str("cus_c_customer_id")) && cs.Is("sim_u_row_id", site.Id("sim_u_row_id")));
            if (customerSite == null)
            {
                return Failed(string.Format("Unknown site id '{0}' for customer '{1}'.", siteId, customerId));
            }
            if (customerSite.Str("csi_c_pin") != body.Str("SitePIN"))
            {
                return Failed(string.Format("The PIN is not valid for site '{0}'.", siteId));
            }
            var deviceId = body.Id("DeviceId");
            if (!deviceId.HasValue || deviceId == Guid.Empty)
            {
                return Failed("The device sent no device id.");
            }

            var devices = store.Table("HandHeldMaster");
            var device = devices.FirstOrDefault(d => d.Is("hhm_c_deviceID", deviceId));
            if (device == null)
            {
                device = new JObject { ["hhm_u_row_id"] = Guid.NewGuid().ToString(), ["hhm_c_deviceID"] = deviceId.ToString() };
                devices.Add(device);
            }
            var activationGuid = Guid.NewGuid();
            var now = DataStore.Now();
            var requestInfo = (JObject)body.DeepClone();
            requestInfo.Remove("SitePIN");
            device["hhm_c_activation_status"] = "A";
            device["hhm_u_activationid"] = activationGuid.ToString();
            device["hhm_d_activationdate"] = now;
            device["cus_c_customer_id"] = customer.Str("cus_c_customer_id");
            device["hhm_u_sim_u_row_id"] = site.Str("sim_u_row_id");
            device["sim_c_site_id"] = site.Str("sim_c_site_id");
            device["sim_c_description"] = site.Str("sim_c_description");
            device["hhm_c_description"] = body.Str("DeviceDescription");
            device["hhm_c_device_type"] = body.Str("DeviceType");
            device["hhm_c_device_oem"] = body.Str("DeviceOEM");
            device["hhm_c_device_os"] = body.Str("DeviceOS");
            device["hhm_c_device_os_version"] = body.Str("DeviceOSVersion");
            device["hhm_c_serialnumber"] = body.Str("DeviceSerialNumber");
            device["hhm_c_appname"] = body.Str("AppName");
            device["hhm_c_appversion"] = body.Str("AppVersion");
            device["hhm_c_cultureinfo_id"] = body.Str("LanguageCode");
            device["hhm_c_email"] = body.Str("Email");
            device["hhm_c_activationrequestinfo"] = requestInfo.ToString(Newtonsoft.Json.Formatting.None);
            device["usm_u_row_id"] = null;
            store.Save("HandHeldMaster");

            return new
            {
                ActivationGuid = activationGuid,
                hhm_u_row_id = device.Id("hhm_u_row_id"),
                WebServiceURL = webServiceUrl,
                ActivationDate = now,
                Message = string.Format("The device is activated for site {0}.", site.Str("sim_c_site_id")),
            };
        }

        static object Failed(string message)
        {
            return new { ActivationGuid = Guid.Empty, hhm_u_row_id = (Guid?)null, WebServiceURL = (string)null, ActivationDate = (string)null, Message = message };
        }

        /// <summary>AuthorizationModel.Response for a caller whose user id and password are right.</summary>
        public static object Accepted(Caller caller, string message)
        {
            return new
            {
                Authorized = true,
                USM = caller.UserRowId.Value,
                FullName = caller.FullName(),
                Email = caller.User.Str("usm_c_email"),
                Phone = caller.User.Str("usm_c_primary_phone"),
                Message = message,
            };
        }

        public static object Refused(string message)
        {
            return new { Authorized = false, USM = Guid.Empty, FullName = (string)null, Email = (string)null, Phone = (string)null, Message = message };
        }

        #endregion
    }
}
