/*
 * Sends each sync HTTP call on a new HttpClient whose base address joins the host and the service,
 * adding the app's Authorization header when the app is authorized. Every submit and get method
 * goes through Send, which disposes the client after the call and turns an HttpRequestException
 * into a 503 response, so callers check status codes instead of catching network errors.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace ZenleLin.Sync.Services
{
    /// <summary>
    /// The sync's HTTP calls: {host}/{service}/{uri}, with the Authorization header of the other REST calls.
    /// </summary>
    public class Rest
    {
        #region Fields

        private static readonly Rest _instance = new Rest();

        #endregion

        #region Properties

        public static Rest Instance
        {
            get { return _instance; }
        }

        #endregion

        #region Methods

        public HttpClient GetClient(string host, string srvc)
        {
            var client = new HttpClient { BaseAddress = new Uri(string.Format("{0}/{1}/", host.TrimEnd('/'), srvc.Trim('/'))) };

            if (AppContext.Current.IsAuthorized)
            {
                // TryAddWithoutValidation sends the header text as it is, without HttpClient
                // checking its format.
                client.DefaultRequestHeaders.TryAddWithoutValidation("Authorization", AppContext.Current.AuthHeader.ToString());
            }

            return client;
        }

        public Task<HttpResponseMessage> SubmitData(string host, string srvc, string uri, byte[] data)
        {
            return Post(host, srvc, uri, new ByteArrayContent(data));
        }

        public Task<HttpResponseMessage> SubmitImage(string host, string srvc, string uri, byte[] image)
        {
            return Post(host, srvc, uri, new ByteArrayContent(image));
        }

        public Task<HttpResponseMessage> SubmitImage(string host, string srvc, string uri, HttpContent content)
        {
            return Post(host, srvc, uri, content);
        }

        public Task<HttpResponseMessage> SyncLegacyImage(string host, string srvc, string uri, HttpContent content)
        {
            return Post(host, srvc, uri, content);
        }

        public Task<HttpResponseMessage> GetData(string host, string srvc, string uri)
        {
            return Send(host, srvc, client => client.GetAsync(uri));
        }

        private Task<HttpResponseMessage> Post(string host, string srvc, string uri, HttpContent content)
        {
            return Send(host, srvc, client => client.PostAsync(uri, content));
        }

        private async Task<HttpResponseMessage> Send(string host, string srvc, Func<HttpClient, Task<HttpResponseMessage>> send)
        {
            // Only the client is disposed here; the returned response is left open for the caller.
            using (var client = GetClient(host, srvc))
            {
                try
                {
                    return await send(client);
                }
                catch (HttpRequestException ex)
                {
                    // the server cannot be reached: the callers read it from the status, as any other refusal
                    return new HttpResponseMessage(System.Net.HttpStatusCode.ServiceUnavailable) { ReasonPhrase = ex.Message };
                }
            }
        }

        #endregion
    }
}
