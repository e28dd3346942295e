/*
 * Raises Elapsed repeatedly on a thread-pool timer whose first delay and period both equal
 * Interval. Start replaces any running timer, tagging the new one with an incremented id. Stop and
 * Dispose halt and release it under a lock on this instance.
 */
using System;
using System.Threading;
using Android.OS;
using ZenleLin.Core.DeviceServices;
using Timer_ = System.Threading.Timer;

namespace ZenleLin.Core.Android.DeviceServices
{
	public class Timer : ITimer, IDisposable
	{
		public event EventHandler Elapsed;
			
		public Timer ()
		{
		}
		
		#region Timer_implementation
		public void TimerTick (object obj)
		{
			int id = (int)obj;
			// Callbacks still queued from a replaced timer carry an older id and are dropped here.
			if (id == _timerId && Elapsed != null && _timer != null) {
				Elapsed (this, null);
			}
		}
		
		public void Start ()
		{
			lock (this) {
				if (_timer != null) {
					_timer.Change (Timeout.Infinite, Timeout.Infinite);
					_timer.Dispose ();
					_timer = null;
				}
				_timer = new Timer_ (TimerTick, ++_timerId, Interval, Interval);
			}
		}
		
		public void Stop ()
		{
			lock (this) {
				if (_timer != null) {
					_timer.Change (Timeout.Infinite, Timeout.Infinite);
					_timer.Dispose ();
					_timer = null;
				}
			}
		}
		
		public TimeSpan Interval { get;set; }
		#endregion
		
		private Timer_ _timer;
		private int _timerId = 0;
		public bool _isStarted = false;
		
		#region IDisposable implementation
		public void Dispose ()
		{
			lock (this)
				Stop ();
		}
		#endregion
	}
}
