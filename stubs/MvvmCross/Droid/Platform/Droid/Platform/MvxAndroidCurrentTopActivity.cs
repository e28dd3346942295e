// Stand-in for MvvmCross 4's current top activity (MvvmCross.Platform.Droid.Platform).
// MvxAndroidSetup registers one MvxAndroidLifetimeMonitor as IMvxAndroidCurrentTopActivity and as
// IMvxAndroidActivityLifetimeListener; every MvxActivity reports its lifecycle to the listener, so Activity is the
// activity created, started or resumed last (OnResume is the one that matters), or null once that one is destroyed.
using Android.App;

namespace MvvmCross.Platform.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    /// <summary>
    /// This stub's listener has no OnRestart, OnPause or OnStop, which MvvmCross's interface also
    /// declares.
    /// </summary>
    public interface IMvxAndroidActivityLifetimeListener
    {
        void OnCreate(Activity activity);

        void OnStart(Activity activity);

        void OnResume(Activity activity);

        void OnDestroy(Activity activity);
    }

    public class MvxAndroidLifetimeMonitor : IMvxAndroidCurrentTopActivity, IMvxAndroidActivityLifetimeListener
    {
        #region Properties

        public Activity Activity { get; private set; }

        #endregion

        #region Methods

        public void OnCreate(Activity activity)
        {
            Activity = activity;
        }

        public void OnStart(Activity activity)
        {
            Activity = activity;
        }

        public void OnResume(Activity activity)
        {
            Activity = activity;
        }

        public void OnDestroy(Activity activity)
        {
            if (Activity == activity)
            {
                Activity = null;
            }
        }

        #endregion
    }
}
