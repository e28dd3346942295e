/*
 * Sets up app startup: the constructor starts usage tracking when an IUsage service is registered,
 * then registers an app start that opens SplashViewModel first.
 */
using ZenleLin.Core.Resources;
using ZenleLin.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace ZenleLin.Core.AppServices
{
    public class App : MvxApplication
    {
        public App() 
        {
            var appStart = new MvxAppStart<SplashViewModel>();

            if (Mvx.CanResolve<DeviceServices.IUsage>())
            {
                DeviceServices.Services.Usage.Init();
            }
            
            Mvx.RegisterSingleton<IMvxAppStart>(appStart);
        }
    }
}
