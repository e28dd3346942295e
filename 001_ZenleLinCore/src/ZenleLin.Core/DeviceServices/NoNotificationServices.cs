/*
 * Notification service whose two methods do nothing, so fetching or updating a channel has no
 * effect.
 */
namespace ZenleLin.Core.DeviceServices
{
    public class NoNotificationServices : INotificationServices
    {
        public NoNotificationServices() { }

        public void GetNotificationChannelId()
        {
        }

        public void UpdateNotificationChannel(string channelType, string notificationChannelId)
        {
        }
    }
}
