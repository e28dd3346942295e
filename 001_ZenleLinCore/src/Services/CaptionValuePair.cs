/*
 * Posts a CVPRequest to the "cvp" endpoint of trwebservices and returns the CVPResponse as it
 * comes back, with no checks of its own.
 */
using System.Threading.Tasks;
using ZenleLin.Models.Meta;

namespace ZenleLin.Core.Services
{
	public static class CaptionValuePair
	{
        private const string TRWEBSERIVCES = "trwebservices";

        public static async Task<CVPResponse> Get(CVPRequest cvpRequest)
        {
            var cvpResponse =
                 await RestRequest.PostRequest<CVPResponse, CVPRequest>(TRWEBSERIVCES, "cvp", cvpRequest);
            return cvpResponse;
           
        }
	}
}
