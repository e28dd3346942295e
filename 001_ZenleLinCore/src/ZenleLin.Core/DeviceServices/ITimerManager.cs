/*
 * Creates ITimer instances preset to a given interval.
 */
using System;

namespace ZenleLin.Core.DeviceServices
{
	public interface ITimerManager
	{
		ITimer CreateTimer(TimeSpan interval);
	}
}
