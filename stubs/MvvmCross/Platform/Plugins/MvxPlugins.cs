// Stand-in for MvvmCross 4's plugin loading: a plugin loader ensures its services are registered
// in Mvx; the plugin manager loads a plugin through its loader's static Instance; a bootstrap
// action names the loader of a plugin to load at start (the platform setup runs it).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPluginLoader
    {
        void EnsureLoaded();
    }

    public interface IMvxPluginManager
    {
        void EnsurePluginLoaded<TLoader>() where TLoader : IMvxPluginLoader;
    }

    public class MvxPluginManager : IMvxPluginManager
    {
        #region Fields

        private readonly HashSet<Type> _loaded = new HashSet<Type>();

        #endregion

        #region Methods

        public void EnsurePluginLoaded<TLoader>() where TLoader : IMvxPluginLoader
        {
            lock (_loaded)
            {
                if (!_loaded.Add(typeof(TLoader)))
                {
                    return;
                }
            }
            var instance = typeof(TLoader).GetProperty("Instance", BindingFlags.Public | BindingFlags.Static);
            var loader = (IMvxPluginLoader)(instance != null ? instance.GetValue(null) : Activator.CreateInstance(typeof(TLoader)));
            loader.EnsureLoaded();
        }

        #endregion
    }

    public class MvxPluginBootstrapAction<TLoader> where TLoader : IMvxPluginLoader
    {
        #region Methods

        public virtual void Run()
        {
            Mvx.Resolve<IMvxPluginManager>().EnsurePluginLoaded<TLoader>();
        }

        #endregion
    }
}
