/*
 * Fetches this device's handheld master record and registers a notification channel for the
 * current user and device. Both methods read their identifiers from AppContext.Current, so the
 * device id, the user's usm_u_row_id, hhm_u_row_id and sim_u_row_id should be set before either is
 * called. UpdateNotificationChannel catches every exception, logs it and traces it, so its callers
 * never see a failure.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

using ZenleLin.Core.Handheld;
using ZenleLin.Core.Models;

namespace ZenleLin.Core.Services
{
    public class HandHeld
    {
        public HandHeld()
        {
        }

        /// <summary>
        /// Calls RapidResponse at "dhm/{DeviceId}" with "api" and returns the first element; First
        /// throws on an empty list and on a null list.
        /// </summary>
        public static async Task<HandHeldMaster> GetHandHeldMaster()
        {
            string apiName = string.Format("dhm/{0}", AppContext.Current.DeviceId);

            var results = 
                await RestRequest.GetRequest<List<HandHeldMaster>>
                    ("RapidResponse", apiName, "api");

            return results.First();
        }

        public static async Task UpdateNotificationChannel(string channelType, string channelUri)
        {
            try
            {
                var nchl = new NotificationChannel();

                nchl.usm_u_row_id = AppContext.Current.User.usm_u_row_id;
                nchl.hhm_u_row_id = AppContext.Current.hhm_u_row_id;
                nchl.sim_u_row_id = AppContext.Current.sim_u_row_id;
                nchl.hhm_c_device_id = AppContext.Current.DeviceId.ToString();

                nchl.hhm_c_notification_channel_uri = channelUri;
                nchl.hhm_c_notification_type = channelType;

                // The timestamps come from separate UtcNow reads, so they can differ slightly; the
                // expiration date is 30 days after the moment of registration.
                nchl.hhm_d_notification_channel_last_mod_date = DateTime.UtcNow.ToDBFormat();
                nchl.hhm_d_notification_channel_expiration_date = DateTime.UtcNow.AddDays(30).ToDBFormat();
                nchl.hhm_d_notification_channel_create_date = DateTime.UtcNow.ToDBFormat();

                    // The response is not inspected, so only an exception marks the update as
                    // failed.
                    var response = 
                        await RestRequest.PostRequest
                            <ResponseObject, NotificationChannel>("TrWebServices", "device/notificationchannel", nchl);
            }
            catch (Exception ex)
            {
                // Each failure is sent to the usage log and also traced at Error level, once with
                // the message and once with the stack trace.
                DeviceServices.Services.Usage.LogException("UpdateNotificationChannel", ex);
				MvvmCross.Platform.Platform.MvxTrace.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Error, ex.Message);
				MvvmCross.Platform.Platform.MvxTrace.Trace(MvvmCross.Platform.Platform.MvxTraceLevel.Error, ex.StackTrace);
            }
        }
    }
}
