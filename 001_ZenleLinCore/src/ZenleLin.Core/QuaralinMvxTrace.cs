/*
 * MvvmCross trace sink that filters by level. The parameterless constructor switches tracing off
 * entirely, while the level constructor lets through messages whose level is at or above the given
 * one. All three Trace overloads apply the same two checks in the same order: the off switch
 * first, then the level.
 */
using System;
using MvvmCross.Platform.Platform;

namespace ZenleLin.Core
{
    public class QuaralinMvxTrace : IMvxTrace
    {
        private MvxTraceLevel _level;
        /// <summary>
        /// Starts true; only the level constructor clears it.
        /// </summary>
        private bool _noTrace = true;

        public QuaralinMvxTrace(MvxTraceLevel level)
        {
            _level = level;
            _noTrace = false;
        }

        public QuaralinMvxTrace()
        {
            _noTrace = true;
        }

        public void Trace(MvxTraceLevel level, string tag, string message, params object[] args)
        {
            if (_noTrace) return;

            // The comparison uses the enum's numeric order, so any level whose value is at least
            // the configured one passes.
            if (level >= _level)
            {
                try
                {
                }
                catch (FormatException)
                {
                    Trace(MvxTraceLevel.Error, tag, "Exception during trace of {0} {1} {2}", level, message);
                }
            }
        }

        public void Trace(MvxTraceLevel level, string tag, string message)
        {
            if (_noTrace) return;

            if (level >= _level)
            {
            }
        }

        public void Trace(MvxTraceLevel level, string tag, Func<string> message)
        {
            if (_noTrace) return;

            if (level >= _level)
            {
            }
        }
    }
}
