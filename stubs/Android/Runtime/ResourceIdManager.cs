// Stand-in for Android.Runtime.ResourceIdManager (Mono.Android): once the application's generated Resource class is
// loaded, runs its UpdateIdValues(), which hands the application's resource ids to the library Resource classes.
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using Android.StandIn;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        #region Fields

        const int Idle = 0;
        const int Running = 1;
        const int Done = 2;

        static int _state;

        #endregion

        #region Update

        public static void UpdateIdValues()
        {
            if (Volatile.Read(ref _state) == Done || Interlocked.CompareExchange(ref _state, Running, Idle) != Idle)
            {
                return;
            }
            var update = ResourceNames.FindApplicationUpdate();
            if (update == null)
            {
                // This stub retries on a later call when nothing is found or the update throws;
                // Mono.Android's runs only once.
                Volatile.Write(ref _state, Idle);
                return;
            }
            try
            {
                update.Invoke(null, null);
                Volatile.Write(ref _state, Done);
            }
            catch (TargetInvocationException e)
            {
                Volatile.Write(ref _state, Idle);
                ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
            }
        }

        #endregion
    }
}
