// Stand-in for Android.App.Application (Mono.Android): the application object; its static Context is the application
// context (the last Application created, or a plain one made on first use when no Application class was started).
using Android.Content;

namespace Android.App
{
    public class Application : Context
    {
        #region Fields

        static readonly object _lock = new object();
        static Application _current;

        #endregion

        #region Constructors

        public Application()
        {
            lock (_lock)
            {
                _current = this;
            }
        }

        #endregion

        #region State

        public static Context Context
        {
            get
            {
                lock (_lock)
                {
                    // With no Application yet, this stub makes and keeps one; on Android the
                    // runtime sets it.
                    return _current ?? new Application();
                }
            }
        }

        #endregion

        #region Lifecycle

        /// <summary>Called by the device once the application object is created, before the first activity.</summary>
        public virtual void OnCreate()
        {
        }

        #endregion
    }
}
