// Stand-in for the ZenleLin web server's authentication: the client's auth header (JSON of
// AuthorizationModel.Request {UserId, Password, ActivationGuid, DeviceId, IPAddress, Mode}) checked against the data.
using System;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenleLinServer
{
    public class Caller
    {
        #region Properties

        /// <summary>The auth header as sent (null when none could be read).</summary>
        public JObject Header { get; private set; }

        /// <summary>The activated device (HandHeldMaster row) the header's ActivationGuid and DeviceId name.</summary>
        public JObject Device { get; private set; }

        /// <summary>The user (UserMaster row) whose user id and password the header carries, on an activated device.</summary>
        public JObject User { get; private set; }

        public Guid? UserRowId
        {
            get { return User?.Id("usm_u_row_id"); }
        }

        public string UserName
        {
            get { return User.Str("usm_c_user_name"); }
        }

        #endregion

        #region Methods

        /// <summary>Reads the "Authorization" header (or "Auth", sent on image uploads) and finds its device and user; hold SyncRoot.</summary>
        public static Caller From(HttpRequest request, DataStore store)
        {
            var caller = new Caller();
            var text = request.Headers["Authorization"].FirstOrDefault() ?? request.Headers["Auth"].FirstOrDefault();
            try
            {
                caller.Header = string.IsNullOrEmpty(text) ? null : DataStore.Parse(text) as JObject;
            }
            catch (JsonException)
            {
                caller.Header = null;
            }
            if (caller.Header == null)
            {
                return caller;
            }

            caller.Device = FindDevice(store, caller.Header.Id("ActivationGuid"), caller.Header.Id("DeviceId"));
            if (caller.Device != null)
            {
                caller.User = FindUser(store, caller.Header.Str("UserId"), caller.Header.Str("Password"));
            }
            return caller;
        }

        public static JObject FindDevice(DataStore store, Guid? activationGuid, Guid? deviceId)
        {
            if (!activationGuid.HasValue || activationGuid == Guid.Empty)
            {
                return null;
            }
            return store.Table("HandHeldMaster").FirstOrDefault(d =>
                d.Is("hhm_u_activationid", activationGuid) &&
                d.Matches("hhm_c_activation_status", "A") &&
                (!deviceId.HasValue || deviceId == Guid.Empty || d.Is("hhm_c_deviceID", deviceId)));
        }

        public static JObject FindUser(DataStore store, string userId, string password)
        {
            if (string.IsNullOrEmpty(userId) || password == null)
            {
                return null;
            }
            return store.Table("UserMaster").FirstOrDefault(u =>
                u.Matches("usm_c_user_name", userId) && u.Str("usm_c_password") == password);
        }

        /// <summary>May this caller's user use the site?</summary>
        public bool MayUseSite(DataStore store, Guid? sim_u_row_id)
        {
            return User != null && store.Table("UserSite").Any(us => us.Is("usm_u_row_id", UserRowId) && us.Is("sim_u_row_id", sim_u_row_id));
        }

        public string FullName()
        {
            return string.Format("{0} {1}", User.Str("usm_c_first_name"), User.Str("usm_c_last_name")).Trim();
        }

        #endregion
    }
}
