// Stand-in for Android.OS.Handler and Looper (Mono.Android): the one looper is the main thread's
// (Android.StandIn.MainThread); a handler posts work to it.
using System;
using Android.StandIn;

namespace Android.OS
{
    public class Looper : Java.Lang.Object
    {
        Looper()
        {
        }

        public static Looper MainLooper { get; } = new Looper();
    }

    public class Handler : Java.Lang.Object
    {
        /// <summary>A handler of the given looper; the device has only the main one.</summary>
        public Handler(Looper looper)
        {
        }

        public bool Post(Action action)
        {
            MainThread.Post(action);
            // Always true here; Android gives false once the looper is quitting.
            return true;
        }
    }
}
