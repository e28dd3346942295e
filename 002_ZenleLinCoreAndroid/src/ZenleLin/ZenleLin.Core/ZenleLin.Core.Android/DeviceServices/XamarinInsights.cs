/*
 * Implements IUsage by forwarding exceptions and page views to the repository's system store;
 * initialization, events and user details are ignored.
 */
using Android.OS;
using System;
using ZenleLin.Core.DeviceServices;
using ZenleLin.Core;
using System.Collections.Generic;
using ZenleLin.Models;
using Mindscape.Raygun4Net;

namespace ZenleLin.Core.Android.DeviceServices
{
    public class XamarinInsights : IUsage
    {
        public XamarinInsights() { }

        public void Init() { }

        public void SetUserId(string userId)
        {
        }

        public void LogEvent(string msg)
        {
        }

        /// <summary>
        /// Because this is async void, callers get no task, and the repository write continues
        /// after control returns to them.
        /// </summary>
        public async void LogException(string message, Exception ex)
        {
            var data = new Dictionary<string, string>();
            data.Add("Message", ex.StackTrace);
            data.Add("StackTrace", ex.Message);
            await Repo.System.AddExceptionAsync(message, String.Empty, ex);
        }

        /// <summary>
        /// Only the page name is stored; the data argument is not used.
        /// </summary>
        public void LogPageView(string pageName, string data)
        {
            Repo.System.AddPageView(pageName);
        }

       
        public void SetUserInfo(string userId, string fullName)
        {
        }
    }
}
