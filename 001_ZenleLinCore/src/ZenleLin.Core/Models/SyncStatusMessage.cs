/*
 * Messenger message that reports sync progress as a status, a success flag, message text and an
 * extra integer.
 */
using System;

using MvvmCross.Plugins.Messenger;

namespace ZenleLin.Core.Models
{
    public class SyncStatusMessage : MvxMessage
    {
        #region Enum 

        /// <summary>
        /// SyncingDatabase equals StartNewSync (0) and Complete equals SyncCompleted (2), so
        /// subscribers can't tell the two names in each pair apart.
        /// </summary>
        public enum StatusTypes { StartNewSync, SyncHasStarted, SyncCompleted, Error, SyncingDatabase = StartNewSync, Complete = SyncCompleted }

        #endregion

        #region Properties

        public StatusTypes Status { get; set; }

        /// <summary>
        /// Only the four-argument constructor sets Success; the other constructors leave it false,
        /// and the one-argument constructor also leaves Status at StartNewSync.
        /// </summary>
        public bool Success { get; private set;}

        public string Message { get; set; }

        public int AdditionalInformation { get; set; }

        #endregion

        #region Constructor

        public SyncStatusMessage(object sender, StatusTypes status, bool success, string message) 
            : base(sender)
        {
            Status = status;
            Success = success;
            Message = message;
        }

        public SyncStatusMessage(object sender)
            : base(sender)
        {
        }

        public SyncStatusMessage(object sender, StatusTypes status) 
            : base(sender)
        {
            Status = status;
        }

        #endregion
    }
}
