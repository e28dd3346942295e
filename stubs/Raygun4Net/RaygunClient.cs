// Stand-in for Mindscape.Raygun4Net.RaygunClient (Xamarin.Android): Attach makes the Current client; it sends nothing,
// it keeps what the app gave it (the user, the user's details, each exception with its tags and custom data) in memory.
using System;
using System.Collections;
using System.Collections.Generic;
using Mindscape.Raygun4Net.Messages;

namespace Mindscape.Raygun4Net
{
    public class RaygunClient
    {
        #region Fields

        static readonly object _lock = new object();
        static RaygunClient _current;

        readonly List<RaygunReport> _reports = new List<RaygunReport>();

        #endregion

        #region Constructors

        RaygunClient(string apiKey)
        {
            ApiKey = apiKey;
        }

        #endregion

        #region Client

        /// <summary>The client made by Attach, or null before it.</summary>
        public static RaygunClient Current
        {
            get
            {
                lock (_lock)
                {
                    return _current;
                }
            }
        }

        public static void Attach(string apiKey)
        {
            lock (_lock)
            {
                _current = new RaygunClient(apiKey);
            }
        }

        public string ApiKey { get; }

        public string User { get; set; }

        public RaygunIdentifierMessage UserInfo { get; set; }

        /// <summary>The reports the app handed over, oldest first (stand-in: nothing is sent).</summary>
        public IReadOnlyList<RaygunReport> Reports
        {
            get
            {
                lock (_reports)
                {
                    return _reports.ToArray();
                }
            }
        }

        #endregion

        #region Sending

        public void SendInBackground(Exception exception, IList<string> tags, IDictionary userCustomData)
        {
            var report = new RaygunReport(exception, tags == null ? new string[0] : new List<string>(tags).ToArray(), userCustomData, User, UserInfo);
            lock (_reports)
            {
                _reports.Add(report);
            }
        }

        #endregion
    }

    /// <summary>Stand-in only: one exception the app handed to the client, with what came with it.</summary>
    public sealed class RaygunReport
    {
        internal RaygunReport(Exception exception, string[] tags, IDictionary userCustomData, string user, RaygunIdentifierMessage userInfo)
        {
            Exception = exception;
            Tags = tags;
            UserCustomData = userCustomData;
            User = user;
            UserInfo = userInfo;
        }

        public Exception Exception { get; }

        public IReadOnlyList<string> Tags { get; }

        public IDictionary UserCustomData { get; }

        public string User { get; }

        public RaygunIdentifierMessage UserInfo { get; }
    }
}
