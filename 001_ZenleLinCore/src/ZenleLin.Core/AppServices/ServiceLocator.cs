/*
 * Static accessors that fetch app-level services from the MvvmCross container on every read, so
 * each call returns whatever singleton is registered at that moment; the private constructor stops
 * instantiation.
 */
using ZenleLin.Core.DeviceServices;
using MvvmCross.Platform;

namespace ZenleLin.Core.AppServices
{
    public class Services
    {
        private Services() { }

        static public IAppInfo AppInfo
        {
            get 
            {
                return Mvx.GetSingleton<IAppInfo>();
            }
        }

        public static ICommonNavigation Navigation
        {
            get
            {
                return Mvx.GetSingleton<ICommonNavigation>();
            }
        }

        static public IAppUsageKeys AppUsageKeys
        {
            get
            {
                return Mvx.GetSingleton<IAppUsageKeys>();
            }
        }

        static public AppMenu AppMenu
        {
            // Unlike the other properties, the menu comes from its own static instance, not the
            // container.
            get { return AppMenu.Instance; }
        }



    }
}
