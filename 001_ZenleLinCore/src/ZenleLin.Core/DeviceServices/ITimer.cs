/*
 * A disposable timer, started and stopped explicitly, that raises Elapsed at its Interval.
 */
using System;

namespace ZenleLin.Core.DeviceServices
{
  public interface ITimer : IDisposable
    {
        event EventHandler Elapsed;

        void Start();

        void Stop();

        TimeSpan Interval { get; set; }
    }
}
