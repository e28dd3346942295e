/*
 * Registers one shared AppInfo instance as the IAppInfo service in the MvvmCross container.
 */
using MvvmCross.Platform;
using ZenleLin.Core.AppServices;
using EvteDex.WorkRequest.AppServices;

namespace EvteDex.WorkRequest.Common
{
    public class Setup
    {
        public static void Init()
        {
            Mvx.RegisterSingleton<IAppInfo>(new AppInfo());
        }
    }
}
