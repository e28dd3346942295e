/*
 * Signs a user in against trwebservices and wraps the related account calls (password reset email,
 * unassociate, ping). Authorize writes the credentials onto the shared AppContext.Current.User
 * before sending the request. On success it copies the returned profile onto that user and saves
 * the context. On failure it clears the stored password.
 */
using System;
using System.Threading.Tasks;
using ZenleLin.Core.Models;
using static ZenleLin.Core.Models.AuthorizationModel;

namespace ZenleLin.Core.Services
{
    public class Authorization
    {
        private const string TRWEBSERIVCES = "trwebservices";

        public Authorization()
        {
        }

        /// <summary>
        /// When resetAppState is false, a successful sign-in still updates and saves the user but
        /// leaves AppContext.Current.State as it was.
        /// </summary>
        public static async Task<Response> Authorize(string userName, string password, bool resetAppState = true)
        {
            AppContext.Current.User.UserName = userName;
            AppContext.Current.User.Password = password;

            var result =
                    await RestRequest.GetRequest<Response>(TRWEBSERIVCES, "device/authenticate");

            // A null result and a result with Authorized false both take the failure branch.
            if (result != null && result.Authorized)
            {
                AppContext.Current.User.usm_u_row_id = result.USM;
                AppContext.Current.User.FullName = result.FullName;
                AppContext.Current.User.Email = result.Email;
                AppContext.Current.User.Phone = result.Phone;
                if (resetAppState)
                {
                    AppContext.Current.State = AppContext.AppStates.Authorized;
                }

                AppContext.Current.Save();
            }
            else
            {
                // Only the password is cleared here; the user name set above stays and Save is not
                // called.
                AppContext.Current.User.Password = null;
            }

            return result;
        }

        public static async Task<Response> ForgotPassword(string userName)
        {
            var result = await RestRequest.GetRequest<Response>(TRWEBSERIVCES, 
                string.Format("user/{0}/sendpasswordresetemail", userName));
            return result;
        }

        public static async Task LogOut()
        {
            var result =
                await RestRequest.GetRequest<Response>(TRWEBSERIVCES, "user/unassociate");
        }

        /// <summary>
        /// The method is async void, so callers cannot await it; any exception from the request is
        /// caught and discarded.
        /// </summary>
        public static async void Ping()
        {
            try
            {
                var result =
                    await RestRequest.GetRequest<Response>(TRWEBSERIVCES, "device/action/ping");
            }
            catch (Exception)
            {
            }
        }
    }
}
