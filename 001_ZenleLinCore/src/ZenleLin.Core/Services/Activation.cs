/*
 * Activates and deactivates this device against a remote web service, keeping the results in
 * AppContext.Current. Current must already be initialised, because it throws otherwise. Activate
 * first makes the site URL an https address and asks ResolveVDir for a virtual directory. It sets
 * BaseWebURI before posting the request. Only a response with both an ActivationGuid and an
 * hhm_u_row_id updates and saves the context. Deactivate sends a GET, and AppContext.Deactivate
 * reads its bAuthorized result.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ZenleLin.Core.Handheld;
using ZenleLin.Core.Models;

namespace ZenleLin.Core.Services
{
	/// <summary>
	/// Activation.
	/// </summary>
	public class Activation
	{
		#region NESTED TYPES

		/// <summary>
		/// V dirs.
		/// </summary>
		public class VDirInfo
		{
			/// <summary>
			/// Gets or sets the vdir.
			/// </summary>
			public string vdir { get; set; }
		}

		#endregion
		#region CONSTANTS

		private const string TRWEBSERIVCES = "trwebservices";

		#endregion
		#region HELPERS

		/// <summary>
		/// Resolves the V dir.
		/// </summary>
		/// <returns>The V dir.</returns>
		/// <param name="url">URL.</param>
		static async Task<string> ResolveVDir(string url, string customerId)
		{
			string vdir = string.Empty;

			if (!url.ToLower().StartsWith("http"))
			{
				url = string.Format("https://{0}", url);
			}

			try
			{
				var client = new HttpClient();

				string jsonResp = await client.GetStringAsync(String.Format("{0}/vdir.json?{1}", url, customerId));
				vdir = JsonConvert.DeserializeObject<VDirInfo>(jsonResp).vdir;
			}
			catch (Exception ex)
			{
				MvvmCross.Platform.Platform.MvxTrace.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Error, "Error Connecting to Web Service: " + ex.Message);
				MvvmCross.Platform.Platform.MvxTrace.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Error, ex.StackTrace);
				// Any failure, including a network error or unreadable JSON, ends up here, and
				// Activate then uses the plain site URL.
				vdir = string.Empty;
			}


			return vdir;

		}

		#endregion
		#region METHODWS

		/// <summary>
		/// Activate the specified activation.
		/// </summary>
		/// <returns>The async.</returns>
		/// <param name="activation">Activation.</param>
		public async static Task<ActivationModel.Response> Activate(ActivationModel.Request activation)
		{
			if (!activation.SiteURL.ToLower().StartsWith("http"))
			{
				activation.SiteURL = string.Format("https://{0}", activation.SiteURL);
			}


			string vdir = await ResolveVDir(activation.SiteURL, activation.CustomerId);

			// This is set even when activation fails, but it is only saved on the success path.
			AppContext.Current.CustomerId = activation.CustomerId;

			if (string.IsNullOrEmpty(vdir))
			{
				AppContext.Current.BaseWebURI = new Uri(activation.SiteURL);
			}
			else
			{
				AppContext.Current.BaseWebURI = new Uri(string.Format("{0}/{1}/", activation.SiteURL, vdir));
			}

			ActivationModel.Response activationResponse = await RestRequest.PostRequest<ActivationModel.Response, ActivationModel.Request>(TRWEBSERIVCES, "device/activate", activation, "QuaralinCore.svc");

			if ((activationResponse != null))
			{
				// If either value is missing, the response is returned unchanged and only
				// BaseWebURI and CustomerId have been changed.
				if (activationResponse.ActivationGuid != Guid.Empty)
				{
					if (activationResponse.hhm_u_row_id.HasValue)
					{
						activationResponse.WebServiceURL = activationResponse.WebServiceURL.ToLower();
						activationResponse.WebServiceURL = activationResponse.WebServiceURL.Replace("trwebservices/", string.Empty);

						AppContext.Current.BaseWebURI = new Uri(activationResponse.WebServiceURL);
						AppContext.Current.State = AppContext.AppStates.Activated;
						AppContext.Current.ActivationGuid = activationResponse.ActivationGuid;
						AppContext.Current.ActivationDate = activationResponse.ActivationDate;
						AppContext.Current.hhm_u_row_id = activationResponse.hhm_u_row_id.Value;
						AppContext.Current.AppMode = activation.AppName;
						AppContext.Current.CustomerId = activation.CustomerId;

						// Save is async void and is not awaited, so a storage failure does not
						// reach this method's caller.
						AppContext.Current.Save();

					}
				}
			}

			return activationResponse;
		}

		/// <summary>
		/// Deactivate this instance.
		/// </summary>
		internal static async Task<ResponseObject> Deactivate()
		{
			return await RestRequest.GetRequest<ResponseObject>(TRWEBSERIVCES, "device/deactivate", "QuaralinCore.svc");
		}

		#endregion
    }
}
