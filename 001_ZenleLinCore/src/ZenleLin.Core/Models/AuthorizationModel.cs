/*
 * Data shapes for device authentication: Request carries the user's credentials with the
 * activation and device ids and turns itself into JSON text, and Response holds the authorization
 * result, user details and message.
 */
using System;
using Newtonsoft.Json;

namespace ZenleLin.Core.Models
{
    /// <summary>
    /// Credentials sent in the Authorization header and the answer of device/authenticate.
    /// </summary>
    public class AuthorizationModel
    {
        #region Request

        /// <summary>
        /// OptOut serialization includes every public property of the request.
        /// </summary>
        [JsonObject(MemberSerialization.OptOut)]
        public class Request
        {
            public Request()
            {
            }

            public string UserId { get; set; }

            public string Password { get; set; }

            public Guid ActivationGuid { get; set; }

            public Guid DeviceId { get; set; }

            public string IPAddress { get; set; }

            public string Mode { get; set; }

            /// <summary>
            /// The header text: the request as JSON.
            /// </summary>
            public override string ToString()
            {
                // The JSON holds every property of the request, Password included, as Json.NET
                // writes them.
                return JsonConvert.SerializeObject(this);
            }
        }

        #endregion
        #region Response

        [JsonObject(MemberSerialization.OptOut)]
        public class Response
        {
            /// <summary>
            /// When false, Message is the field that can carry the text returned.
            /// </summary>
            public bool Authorized { get; set; }

            public Guid USM { get; set; }

            public string FullName { get; set; }

            public string Email { get; set; }

            public string Phone { get; set; }

            public string Message { get; set; }
        }

        #endregion
    }
}
