/*
 * Launcher activity that attaches Raygun reporting, hides the action bar and shows the splash form
 * with its view model.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mindscape.Raygun4Net;
using EvteDex.WorkRequest.Forms.Work;
using EvteDex.WorkRequest.ViewModels.Work;
using ZenleLin.Core.ViewModels;
using ZenleLin.Core.Forms;

namespace EvteDex.WorkRequest.Android.Views.Common
{
    /// <summary>
    /// MainLauncher makes this the launcher entry point. ClearTaskOnLaunch drops other activities
    /// in the task when the app is relaunched from the launcher.
    /// </summary>
    [Activity(Label = "Work Request", MainLauncher = true, ClearTaskOnLaunch = true, Icon = "@mipmap/icon", Theme = "@style/Theme.Splash", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashView : ZenleLin.Core.Android.Views.QuaralinDialogViewController
    {
        public SplashView()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            RaygunClient.Attach(RaygunUsageKey.ApplicationUsageKey);

            if (ActionBar != null)
            {
                ActionBar.Hide();
            }

            // ViewModel and form are set directly because Android, not MvvmCross navigation,
            // starts this activity.
            ViewModel = new SplashViewModel();
            CurrentForm = new SplashForm();
        }
    }
}
