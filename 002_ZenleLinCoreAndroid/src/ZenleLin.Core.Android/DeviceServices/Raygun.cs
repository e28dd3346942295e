/*
 * Implements IUsage on top of the Raygun client. User identity goes only to Raygun. Page views are
 * recorded only through Repo.System. LogException sends the exception to Raygun in the background,
 * with tags and custom data read from Models.AppContext.Current, and then awaits a local save of
 * the same exception.
 */
using System;
using ZenleLin.Models;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Android.DeviceServices
{
	using Models = ZenleLin.Core.Models;
	public class Raygun : IUsage
	{
		public Raygun ()
		{
		}

		public void Init()
		{
		}

		public void SetUserId(string userId)
		{
			// Sets only the plain user string; SetUserInfo sets the fuller identifier.
			Mindscape.Raygun4Net.RaygunClient.Current.User = userId;
		}

		public void LogEvent(string msg)
		{
			
		}

		public void LogPageView(string msg, string data)
		{
			Repo.System.AddPageView (msg);
		}

		/// <summary>
		/// Declared async void, so callers cannot await it. The Raygun send starts first and the
		/// local AddExceptionAsync call runs after it. AppContext.Current.User and DeviceId are
		/// read directly, so both must be set before an exception is logged.
		/// </summary>
		public async void LogException(string message, Exception ex)
		{
			//Send exception to Raygun.io client
			Mindscape.Raygun4Net.RaygunClient.Current.SendInBackground(ex,
				new System.Collections.Generic.List<string>() 
					{ string.Format("usm_u_row_id: {0}", Models.AppContext.Current.User.usm_u_row_id),
						string.Format("device_id: {0}", Models.AppContext.Current.DeviceId.ToString()),
						Models.AppContext.Current.SiteId,
						Models.AppContext.Current.CustomerId,
						Models.AppContext.Current.AppMode,
						Models.AppContext.Current.State.ToString()
					},
				new System.Collections.Generic.Dictionary<string, object>
					{ {"usm_u_row_id", Models.AppContext.Current.User.usm_u_row_id},
						{"App Mode", Models.AppContext.Current.AppMode},
						{"Customer Id", Models.AppContext.Current.CustomerId},
						{"Device Id", Models.AppContext.Current.DeviceId.ToString()},
						{"Site Id", Models.AppContext.Current.SiteId},
						{"State", Models.AppContext.Current.State.ToString()}
					});
			await Repo.System.AddExceptionAsync (message, string.Empty, ex);
		}

		public void SetUserInfo(string userId, string fullName)
		{

			// Replaces any earlier UserInfo with a non-anonymous identifier keyed by userId and
			// carrying the full name.
			Mindscape.Raygun4Net.RaygunClient.Current.UserInfo = 
				new Mindscape.Raygun4Net.Messages.RaygunIdentifierMessage (userId) {
				IsAnonymous = false,
				FullName = fullName,
			};
		}
	}
}
