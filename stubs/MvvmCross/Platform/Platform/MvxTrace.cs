// Stand-in for MvvmCross 4's trace: MvxTraceLevel, IMvxTrace and the static MvxTrace.
// Messages go to the IMvxTrace registered in Mvx, else to System.Diagnostics.Debug.
using System;

namespace MvvmCross.Platform.Platform
{
    public enum MvxTraceLevel
    {
        Diagnostic,
        Warning,
        Error
    }

    public interface IMvxTrace
    {
        void Trace(MvxTraceLevel level, string tag, string message, params object[] args);

        void Trace(MvxTraceLevel level, string tag, string message);

        void Trace(MvxTraceLevel level, string tag, Func<string> message);
    }

    /// <summary>
    /// This stub offers only Trace and TaggedTrace, unlike MvvmCross's MvxTrace, which also has
    /// Warning and Error shorthands.
    /// </summary>
    public static class MvxTrace
    {
        #region Fields

        public const string DefaultTag = "mvx";

        #endregion

        #region Methods

        public static void Trace(string message, params object[] args)
        {
            TaggedTrace(MvxTraceLevel.Diagnostic, DefaultTag, message, args);
        }

        public static void Trace(MvxTraceLevel level, string message)
        {
            TaggedTrace(level, DefaultTag, message);
        }

        public static void TaggedTrace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            IMvxTrace trace;
            if (Mvx.TryResolve(out trace))
            {
                if (args == null || args.Length == 0)
                {
                    trace.Trace(level, tag, message);
                }
                else
                {
                    trace.Trace(level, tag, message, args);
                }
                return;
            }
            if (args != null && args.Length > 0)
            {
                try
                {
                    message = string.Format(message, args);
                }
                catch (FormatException)
                {
                    message = message + " " + string.Join(" ", args);
                }
            }
            System.Diagnostics.Debug.WriteLine(level + " " + tag + ": " + message);
        }

        #endregion
    }
}
