/*
 * Builds service addresses from the current context's base web URI, a fixed segment, an object
 * type id and an object Guid, then fetches full images or thumbnails through
 * Imaging.DownloadImageFromUrl or posts a picture's bytes. The download methods pass the cache
 * flag straight through and return null when no data comes back. The upload sends customer and
 * auth headers and reports its outcome as a bool, so callers never see its exceptions.
 */
using System;

using System.Text;
using System.Threading.Tasks;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core.Models;

using static ZenleLin.Core.DeviceServices.Services;
using Newtonsoft.Json;

namespace ZenleLin.Services.Images
{
	public class ImageServices
	{
		/// <summary>
		/// Path segment placed between the base URI and the service name in every address built
		/// here.
		/// </summary>
		const string TRWEBSERIVCES = "trwebservices";

		public ImageServices()
		{

		}



		public async static Task<IQuaralinPicture> DownloadImage(string objectTypeId, Guid objectId, bool useCache = true)
		{

			// The Guid is written in its default hyphenated form, giving
			// {base}/trwebservices/QuaralinCore.svc/images/{typeId}/{guid}.
			var strURI = string.Format("{0}/{1}/QuaralinCore.svc/images/{2}/{3}", AppContext.Current.BaseWebURI, TRWEBSERIVCES, objectTypeId, objectId.ToString());
			var data = await Imaging.DownloadImageFromUrl(strURI, useCache);

			if( data != null )
			{
				var picture = data;
				return picture;
			}

			return null;
		}

		/// <summary>
		/// Unlike DownloadImage, the cache flag has no default here, so every caller must choose
		/// it.
		/// </summary>
		public static async Task<IQuaralinPicture> DownloadThumbnailAsync(string objectTypeId, Guid objectId, bool useCache)
		{

			var strURI = string.Format("{0}/{1}/QuaralinCore.svc/thumbnails/{2}/{3}", AppContext.Current.BaseWebURI, TRWEBSERIVCES, objectTypeId, objectId.ToString());
			var data = await Imaging.DownloadImageFromUrl(strURI, useCache);

			if( data != null )
			{
				var picture = data;
				return picture;
			}

			return null;
		}

		public async static Task<bool> UploadImage(IQuaralinPicture image, string objectTypeId, Guid objectId)
		{
			// Same images path as DownloadImage, so an upload targets the address a later download
			// reads from.
			var strURI = string.Format("{0}/{1}/QuaralinCore.svc/images/{2}/{3}", AppContext.Current.BaseWebURI, TRWEBSERIVCES, objectTypeId, objectId.ToString());
			try
			{
				var up = new System.Net.Http.HttpClient();
				up.DefaultRequestHeaders.Add("Customer_Id", AppContext.Current.CustomerId);
				// The auth header value is the context's AuthHeader serialized as JSON text.
				up.DefaultRequestHeaders.Add("Auth", JsonConvert.SerializeObject(AppContext.Current.AuthHeader));
				var content = new System.Net.Http.ByteArrayContent(image.GetBytes());
				var response = await up.PostAsync(strURI, content);
				// A non-success status returns false without logging; only exceptions are logged.
				return response.IsSuccessStatusCode;
			} catch(Exception ex){
				// Any exception, including one from GetBytes or the network, is logged with the
				// target address and turned into false.
				ZenleLin.Core.DeviceServices.Services.Usage.LogException("UPLOAD IMAGE -> " + strURI, ex);
				return false;
			}
		}
	}
}
