/*
 * Extension methods the sync uses to convert dates and ids between DateTime values and the text
 * forms the sync stores and reads.
 */
using System;
using ZenleLin.Models.Sync;

using ZenleLin.Models;
using System.Net.Http;
using ZenleLin.Core.Resources;
using ZenleLin.Sync.Services;
using System.Net.Http.Headers;
using SQLite.Net;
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
            // DateTime.Parse keeps an offset if the text has one, and ToLocalTime treats a date
            // without an offset as UTC. Either way the result is local time.
            return DateTime.Parse(strDate).ToLocalTime();
        }

        /// <summary>The device id as the sync writes ids: lower case.</summary>
        public static string ToDBFormat(this string id)
        {
            return id == null ? null : id.ToLower();
        }

        public static DateTime ToUniversalTimeNoMs(this DateTime dateTime)
        {
            var utc = dateTime.ToUniversalTime();
            // One second is 10,000,000 ticks, so the remainder is the sub-second part:
            // 12:00:05.678 UTC becomes 12:00:05.000.
            return utc.AddTicks(-(utc.Ticks % TimeSpan.TicksPerSecond));
        }

        /// <summary>Values as SyncHistory columns keep them: dates as text, numbers as they are.</summary>
        public static object ToDBValue(this DateTime dateTime)
        {
            // Unlike ToUTCJSON, this keeps the date's own time zone and does not convert it to
            // UTC.
            return dateTime.ToString("yyyy-MM-ddTHH:mm:ss.ffff");
        }

        public static object ToDBValue(this DateTime? dateTime)
        {
            return dateTime.HasValue ? dateTime.Value.ToDBValue() : null;
        }

        public static object ToDBValue(this double value)
        {
            return value;
        }

        public static object ToDBValue(this float value)
        {
            return value;
        }

        public static object ToDBValue(this int value)
        {
            return value;
        }
    }
}
