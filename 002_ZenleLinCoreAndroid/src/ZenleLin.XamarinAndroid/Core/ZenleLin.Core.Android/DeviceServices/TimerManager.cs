/*
 * Creates a stopped Timer with the given interval; it begins ticking only after Start.
 */
using System;
using Android.OS;
using ZenleLin.Core.DeviceServices;

namespace ZenleLin.Core.Android.DeviceServices
{
	public class TimerManager : ITimerManager
	{
		public TimerManager ()
		{
		}
		
		public ITimer CreateTimer (TimeSpan interval)
		{
			return new Timer { Interval = interval };
		}
	}
}
