/*
 * IUsage implementation in which every method does nothing, so calls to log events, exceptions and
 * page views or to set user details have no effect.
 */
using System;

namespace ZenleLin.Core.DeviceServices
{
    public class MockUsageService : IUsage
    {
        public MockUsageService() { }

        public void Init()
        {
        }

        public void SetUserId(string userId)
        {
        }

        public void LogEvent(string msg)
        {
        }

        public void LogException(string message, Exception ex)
        {
        }

        public void LogPageView(string msg, string data)
        {
        }

        public void SetUserInfo(string userId, string fullName)
        {
        }
    }
}
