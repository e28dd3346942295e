/*
 * Keeps a sender string given at construction and offers the notification-channel methods of
 * INotificationServices. The Android attributes register the class as a broadcast receiver for
 * push receive, registration and retry intents, filtered by the category as written and limited to
 * senders holding the send permission.
 */
using ZenleLin.Core.DeviceServices;
using Android.App;
using Android.Widget;
using Android.Content;
using ZenleLin.Core.Android.AppServices;
using Android.OS;
using MvvmCross.Platform;
using ZenleLin.Core.Android.Models;
using ZenleLin.Core.Android.Views;

namespace ZenleLin.Core.Android.DeviceServices
{
    [IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new[] { "com.google.android.c2dm.intent.REGISTRATION" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [IntentFilter(new[] { "com.google.android.gcm.intent.RETRY" }, Categories = new[] { "@PACKAGE_NAME@" })]
    [BroadcastReceiver(Permission = "com.google.android.c2dm.permission.SEND")]
    public class NotificationServices : INotificationServices
    {
        // Set once by the constructor; null or empty values are accepted here.
        string _senders;

        public NotificationServices (string sender)   
        {
            _senders = sender;
        }
       	
		public void GetNotificationChannelId() {
		
			// The branch is entered only when a non-empty sender was supplied.
			if(!string.IsNullOrEmpty(_senders)) 
			{
			}
		}

		public void UpdateNotificationChannel(string channelType, string deviceToken)
		{
		}
    }
}
