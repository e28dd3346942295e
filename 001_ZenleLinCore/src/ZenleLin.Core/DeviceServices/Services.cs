/*
 * Static accessors for device services, each resolved from the MvvmCross container as a singleton
 * on every read. Reading one whose interface is not registered fails inside the container, which
 * is why App checks CanResolve before touching Usage.
 */
using ZenleLin.Core.DeviceServices;
using MvvmCross.Platform;

namespace ZenleLin.Core.DeviceServices
{
	public class Services
	{
		/// <summary>
		/// The private constructor means the class only groups static properties.
		/// </summary>
		private Services() { }

		static public IAudio Audio
		{
			get { return Mvx.GetSingleton<IAudio>(); }
		}

		static public IStorage Storage
		{
			get { return Mvx.GetSingleton<IStorage>(); }
		}

		static public IPopupDialog PopupDialog
		{
			get { return Mvx.GetSingleton<IPopupDialog>(); }
		}

		static public IDeviceInfo DeviceInfo
		{
			get { return Mvx.GetSingleton<IDeviceInfo>(); }
		}
        static public IUsage Usage
        {
            get { return Mvx.GetSingleton<IUsage>(); }
           
        }

        static public IImaging Imaging
        {
            get { return Mvx.GetSingleton<IImaging>(); }
        }

        static public INetworking Networking
        {
            get { return Mvx.GetSingleton<INetworking>(); }
        }

        static public ILocation Location
        {
            get { return Mvx.GetSingleton<ILocation>(); }
        }

        static public ITimerManager TimerManager
        {
            get { return Mvx.GetSingleton<ITimerManager>(); }
        }
    }
}
