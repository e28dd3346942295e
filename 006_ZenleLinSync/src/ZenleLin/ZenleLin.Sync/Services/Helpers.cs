using System;
using ZenleLin.Models.Sync;

using ZenleLin.Models;
using System.Net.Http;
using ZenleLin.Core.Resources;
using ZenleLin.Sync.Services;
using System.Net.Http.Headers;
using SQLite.Net;
using ZenleLin.Repository.SqLite;
using ZenleLin.Core.Helpers;

namespace ZenleLin.Sync.Services
{
    public static class Helpers
    {
        public static string ToUTCJSON(this System.DateTime dateTime)
        {
            return dateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.ffff");
        }

        public static DateTime ToDateTime(this string strDate)
        {
            return DateTime.Parse(strDate).ToLocalTime();
        }
    }
}
