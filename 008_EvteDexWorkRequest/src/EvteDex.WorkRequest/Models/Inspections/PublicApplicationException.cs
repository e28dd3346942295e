using System;
using ZenleLin.Core.AppServices;

namespace EvteDex.WorkRequest.Models.Inspections
{
    /// <summary>
    /// An application error whose message is meant for the user.
    /// </summary>
    public class PublicApplicationException : AppException
    {
        #region Constructor

        public PublicApplicationException(string message)
            : base(message, null)
        {
        }

        #endregion
    }
}
