/*
 * Response data mapped by Newtonsoft.Json. OptOut serializes every public property unless it is
 * marked as ignored, and bAuthorized is held as text rather than as a bool.
 */
using Newtonsoft.Json;

namespace ZenleLin.Core.Models
{
    [JsonObject(MemberSerialization.OptOut)]
    public class ResponseObject
    {
        public ResponseObject()
        {
        }

        public string bAuthorized { get; set; }

        public string sMessage { get; set; }

        public string sActionCode { get; set; }

        public string usm_u_row_id { get; set; }

        public string hhm_c_deviceid { get; set; }

    }
}
