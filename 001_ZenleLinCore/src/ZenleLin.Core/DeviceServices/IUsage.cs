/*
 * Records analytics events, page views and exceptions, with an Init call and setters for user
 * identification.
 */
using System;

namespace ZenleLin.Core.DeviceServices
{
    public interface IUsage
    {
        void Init();

        void SetUserId(String userId);

        void LogEvent(String msg);

        void LogException(String message, Exception ex);

        void LogPageView(String msg, String data);

        void SetUserInfo(String userId, String fullName);
    }
}
