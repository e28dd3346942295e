/*
 * Application subclass whose constructor creates a Setup for this application instance, so that
 * setup runs when the app object is created.
 */
using Android.App;
using Android.Runtime;
using MvvmCross.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using ZenleLin.Core;
using ZenleLin.Core.Android;
using ZenleLin.Core.AppServices;
using EvteDex.WorkRequest.ViewModels;
using EvteDex.WorkRequest.Android.AppServices;
using MvvmCross.Platform.Plugins;
using MvvmCross.Plugins.Messenger;

namespace EvteDex.WorkRequest.Android
{
    public class AppMain : SharedApplication
    {
        public AppMain() : base()
        {
            // The Setup is kept only in a local variable; its constructor receives this
            // application.
            var setup = new Setup(this);
        }
    }
}
