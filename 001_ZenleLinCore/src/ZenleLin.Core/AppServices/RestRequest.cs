/*
 * Wraps HTTP calls to the backend services. Each method builds a new client, adds authorization
 * headers from the shared app context, composes the address from base URI, app, service and method
 * path, and logs it. A non-success status becomes a NetworkCallException carrying the status code
 * and reason phrase. Post and the typed get deserialize the JSON reply into the caller's type,
 * while delete and the untyped get only confirm success.
 */
using ZenleLin.Core.Models;
using ZenleLin.Models.Common;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZenleLin.Core.Services
{
    public class RestRequest
    {
        const string STR_AuthHeader = @"Authorization";

        /// <summary>
        /// Raised by every method here when the server answers with a non-success status; it
        /// carries the reason phrase, not the response body.
        /// </summary>
        public class NetworkCallException : Exception
        {
            public String ResponseMessage { get; private set; }
            public HttpStatusCode ResponseCode { get; private set; }

            public NetworkCallException(HttpStatusCode responseCode, String responseMessage)
            {
                ResponseCode = responseCode;
                ResponseMessage = responseMessage;
            }
        }

        /// <summary>
        /// Deletes a resource. When the context is authorized, it sends the auth data serialized as
        /// JSON in an Auth header, plus a CustomerId header, unlike the other methods, which use
        /// the Authorization header.
        /// </summary>
        public static async Task DeleteRequest(string app, string methodUrl, string service = "QuaralinCore.svc", Authorization auth = null)
        {
            HttpClient httpClient = new HttpClient();

            if (AppContext.Current.IsAuthorized)
            {
                httpClient.DefaultRequestHeaders.Add("Auth", JsonConvert.SerializeObject(AppContext.Current.AuthHeader));
                httpClient.DefaultRequestHeaders.Add("CustomerId", AppContext.Current.CustomerId);
            }

            // Example: base "B/", app "trwebservices", service "WorkOrders.svc" and path "x/1"
            // give "B/trwebservices/WorkOrders.svc/x/1"; no separator goes between base and app,
            // so the base must end with a slash.
            var uri = new Uri(string.Format("{0}{1}/{2}/{3}", AppContext.Current.BaseWebURI, app, service, methodUrl));
            MvxTrace.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic, "Deleting Resource:" + uri);

            //get the response
            var response = await httpClient.DeleteAsync(uri);

            if (!response.IsSuccessStatusCode)
            {
                //throw my custom exception and give it the statuscode and content of the response
                throw new NetworkCallException(response.StatusCode, response.ReasonPhrase);
            }
        }
        /// <summary>
        /// Posts the payload as UTF-8 JSON and deserializes the reply into T. The Authorization
        /// header is added only when the context is authorized, and TryAddWithoutValidation lets
        /// its value through without header format checks.
        /// </summary>
        public static async Task<T> PostRequest<T, J>(string app, string methodUrl, J payload, string service = "QuaralinCore.svc", Authorization auth = null) where T : class, new()
        {
            HttpClient httpClient = new HttpClient();

            if (AppContext.Current.IsAuthorized)
                httpClient.DefaultRequestHeaders.TryAddWithoutValidation(STR_AuthHeader, AppContext.Current.AuthHeader.ToString());

            var uri = new Uri(string.Format("{0}{1}/{2}/{3}", AppContext.Current.BaseWebURI, app, service, methodUrl));
            MvxTrace.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic, "Posting Resource:" + uri);

            StringContent sc = new StringContent(JsonConvert.SerializeObject(payload), System.Text.Encoding.UTF8, "application/json");

            //get the response
            HttpResponseMessage response = await httpClient.PostAsync(uri, sc);

            if (!response.IsSuccessStatusCode)
            {
                //throw my custom exception and give it the statuscode and content of the response
                throw new NetworkCallException(response.StatusCode, response.ReasonPhrase);
            }

            String resultString = await response.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<T>(resultString);
        }

        /// <summary>
        /// Sends a GET only to confirm success, and the body is never read. The Authorization
        /// header is added even when the context is not authorized.
        /// </summary>
        public static async Task GetRequest(string app, string methodUrl, string service = "QuaralinCore.svc")
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation(STR_AuthHeader, AppContext.Current.AuthHeader.ToString());

            var uri = string.Format("{0}{1}/{2}/{3}", AppContext.Current.BaseWebURI, app, service, methodUrl);
            MvxTrace.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic, "Requesting Resource:" + uri);

            // The using disposes the response once the status is checked, including when the
            // exception is thrown.
            using (var response = await client.GetAsync(uri))
            {
                if (!response.IsSuccessStatusCode)
                {
                    //throw my custom exception and give it the statuscode and content of the response
                    throw new NetworkCallException(response.StatusCode, response.ReasonPhrase);
                }
            };
        }
        /// <summary>
        /// Uses the same headers and address as the untyped form, then reads the body as a UTF-8
        /// stream and deserializes it into T.
        /// </summary>
        public static async Task<T> GetRequest<T>(string app, string methodUrl, string service = "QuaralinCore.svc") where T : class, new()
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.TryAddWithoutValidation(STR_AuthHeader, AppContext.Current.AuthHeader.ToString());

            var uri = string.Format("{0}{1}/{2}/{3}", AppContext.Current.BaseWebURI, app, service, methodUrl);
            MvxTrace.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Diagnostic, "Requesting Resource:" + uri);

            using (HttpResponseMessage response = await client.GetAsync(uri))
            {
                if (!response.IsSuccessStatusCode)
                {
                    //throw my custom exception and give it the statuscode and content of the response
                    throw new NetworkCallException(response.StatusCode, response.ReasonPhrase);
                }

                using (Stream s = await response.Content.ReadAsStreamAsync())
                {
                    using (var reader = new StreamReader(s, Encoding.UTF8))
                    {
                        var eventsString = reader.ReadToEnd();

                        return JsonConvert.DeserializeObject<T>(eventsString);
                    }
                }
            }
        }
    }
}
