/*
 * Data shapes for the device activation exchange: Request holds the device, app, site and user
 * details sent, and Response holds the activation Guid, service address, date and message
 * returned.
 */
using System;
using Newtonsoft.Json;

namespace ZenleLin.Core.Models
{
    /// <summary>
    /// Body and answer of the device activation call (device/activate).
    /// </summary>
    public class ActivationModel
    {
        #region Request

        /// <summary>
        /// With OptOut, Json.NET serializes every public property unless it is marked to be
        /// ignored.
        /// </summary>
        [JsonObject(MemberSerialization.OptOut)]
        public class Request
        {
            public string DeviceOEM { get; set; }

            public string DeviceType { get; set; }

            public string DeviceOS { get; set; }

            public string DeviceOSVersion { get; set; }

            /// <summary>
            /// A Guid, so it is serialized in Guid text form rather than as a free string.
            /// </summary>
            public Guid DeviceId { get; set; }

            public string DeviceDescription { get; set; }

            public string AppVersion { get; set; }

            public string AppName { get; set; }

            public string DeviceSerialNumber { get; set; }

            public string LanguageCode { get; set; }

            public string SiteURL { get; set; }

            public string CustomerId { get; set; }

            public string SiteID { get; set; }

            public string SitePIN { get; set; }

            public string Email { get; set; }
        }

        #endregion
        #region Response

        [JsonObject(MemberSerialization.OptOut)]
        public class Response
        {
            public Guid ActivationGuid { get; set; }

            /// <summary>
            /// Nullable, so a missing or null value in the answer leaves it null instead of
            /// failing.
            /// </summary>
            public Guid? hhm_u_row_id { get; set; }

            public string WebServiceURL { get; set; }

            /// <summary>
            /// Nullable, so a response without a date still deserializes.
            /// </summary>
            public DateTime? ActivationDate { get; set; }

            public string Message { get; set; }
        }

        #endregion
    }
}
