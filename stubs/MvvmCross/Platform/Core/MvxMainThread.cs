// Stand-in for MvvmCross 4's main (UI) thread dispatching.
// Hook for the platform part: register one IMvxMainThreadDispatcher in Mvx, e.g.
//     Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(dispatcher);
// RequestMainThreadAction(action) must run the action on the UI thread (inline when it is called
// on the UI thread already). Property changes of MvxNotifyPropertyChanged/MvxViewModel, binding
// target updates and MvxViewDispatcher go through MvxMainThread.Run; with no dispatcher registered
// (tests) the action runs inline.
using System;

namespace MvvmCross.Platform.Core
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action);
    }

    public static class MvxMainThread
    {
        #region Methods

        public static void Run(Action action)
        {
            IMvxMainThreadDispatcher dispatcher;
            if (Mvx.TryResolve(out dispatcher))
            {
                dispatcher.RequestMainThreadAction(action);
            }
            else
            {
                action();
            }
        }

        #endregion
    }
}
