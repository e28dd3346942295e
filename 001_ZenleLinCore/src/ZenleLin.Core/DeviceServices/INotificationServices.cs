/*
 * Requests a notification channel id, returning nothing, and updates a channel by type and id.
 */
using System;

namespace ZenleLin.Core.DeviceServices
{
    public interface INotificationServices
    {
        void GetNotificationChannelId();

        void UpdateNotificationChannel(String channelType, String notificationChannelId);
    }
}
