/*
 * Logging contract with a settable verbosity of type Logger.VerbositySettings and methods for
 * errors, warnings, messages and diagnostics.
 */
using System;

namespace ZenleLin.Core.Utils
{
    public interface ILogger
    {
        Logger.VerbositySettings Verbosity
        {
            get;
            set;
        }

        void LogError(Exception ex);

        void LogError(string message, Exception ex);

        void LogError(string message);

        /// <summary>
        /// These three methods each take a message plus a params argument array.
        /// </summary>
        void LogWarning(string message, params object[] args);

        void LogMessage(string message, params object[] args);

        void LogDiagnostics(string message, params object[] args);

    }
}
