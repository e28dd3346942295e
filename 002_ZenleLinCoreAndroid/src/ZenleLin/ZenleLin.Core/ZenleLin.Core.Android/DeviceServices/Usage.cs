/*
 * Implements IUsage with every method left empty, so any events, page views, exceptions and user
 * details passed to it are accepted and discarded.
 */
using System;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Android.DeviceServices
{
	public class Usage : IUsage
    {
		public Usage ()
		{
		}

        public void LogEvent (string msg)
		{}
        public void LogException(string message, Exception ex)
        {}
        public void LogPageView (string msg, string data)
		{}
        public void Init() { }

        public void SetUserId(string userId)
        {
        }

        public void SetUserInfo(string userId, string fullName)
        {
        }
	}
}
