using System;

namespace ZenleLin.Core.AppServices
{
    /// <summary>
    /// An error of the application, carrying the message to show and the error it came from.
    /// </summary>
    public class AppException : Exception
    {
        #region Constructor

        public AppException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// The application error for ex (ex itself when it is one already).
        /// </summary>
        public static Exception Translate(Exception ex)
        {
            return ex as AppException ?? new AppException(ex.Message, ex);
        }

        #endregion
    }
}
