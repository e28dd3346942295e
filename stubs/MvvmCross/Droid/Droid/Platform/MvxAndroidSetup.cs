// Stand-in for MvvmCross 4's Android setup (MvvmCross.Droid.Platform).
// The app constructs its Setup (a subclass) with the application context; the latest one constructed is the app's.
// The first MvxActivity.OnCreate calls EnsureInitialized, which runs Initialize once, in this order:
//   1. IoC: the plugin manager (IMvxPluginManager);
//   2. CreateApp, registered as IMvxApplication (IMvxAppStart is never started here: the launcher activity shows
//      the first view model itself);
//   3. LoadPlugins: runs every MvxPluginBootstrapAction<T> subclass of the setup's assembly;
//   4. CreateViewsContainer, registered as IMvxAndroidViewsContainer (and as IMvxAndroidViewModelRequestTranslator
//      when it is one);
//   5. CreateViewPresenter, registered as IMvxAndroidViewPresenter and IMvxViewPresenter;
//   6. FillTargetFactories with a new registry, registered as IMvxTargetBindingFactoryRegistry;
//   7. IMvxViewDispatcher (an MvxViewDispatcher over the presenter), IMvxMainThreadDispatcher (the Android main
//      looper) and IMvxAndroidCurrentTopActivity (fed by the activities' lifecycle).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.StandIn;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Droid.Platform
{
    public abstract class MvxAndroidSetup
    {
        #region Fields

        private static readonly object _lock = new object();
        private static MvxAndroidSetup _current;
        private readonly Context _applicationContext;
        private bool _initialized;

        #endregion

        #region Constructor

        protected MvxAndroidSetup(Context applicationContext)
        {
            _applicationContext = applicationContext;
            lock (_lock)
            {
                _current = this;
            }
        }

        #endregion

        #region Initialization

        /// <summary>Initializes the app's setup (the one constructed last) unless that was done already.</summary>
        public static void EnsureInitialized()
        {
            MvxAndroidSetup setup;
            lock (_lock)
            {
                setup = _current;
            }
            setup?.Initialize();
        }

        public void Initialize()
        {
            lock (_lock)
            {
                if (_initialized)
                {
                    return;
                }
                _initialized = true;
            }

            var pluginManager = new MvxPluginManager();
            Mvx.RegisterSingleton<IMvxPluginManager>(pluginManager);

            Mvx.RegisterSingleton(CreateApp());

            LoadPlugins(pluginManager);

            var container = CreateViewsContainer(_applicationContext);
            Mvx.RegisterSingleton(container);
            var translator = container as IMvxAndroidViewModelRequestTranslator;
            if (translator != null)
            {
                Mvx.RegisterSingleton(translator);
            }

            var presenter = CreateViewPresenter();
            Mvx.RegisterSingleton(presenter);
            Mvx.RegisterSingleton<IMvxViewPresenter>(presenter);

            var registry = new MvxTargetBindingFactoryRegistry();
            Mvx.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
            FillTargetFactories(registry);

            Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxViewDispatcher(presenter));
            Mvx.RegisterSingleton<IMvxMainThreadDispatcher>(new MvxAndroidMainThreadDispatcher());
            var monitor = new MvxAndroidLifetimeMonitor();
            Mvx.RegisterSingleton<IMvxAndroidActivityLifetimeListener>(monitor);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(monitor);
        }

        #endregion

        #region Overridables

        protected abstract IMvxApplication CreateApp();

        public virtual void LoadPlugins(IMvxPluginManager pluginManager)
        {
            var bootstraps = GetType().Assembly.GetTypes().Where(t => !t.IsAbstract && IsBootstrapAction(t));
            foreach (var bootstrap in bootstraps)
            {
                bootstrap.GetMethod("Run").Invoke(Activator.CreateInstance(bootstrap), null);
            }
        }

        protected abstract IMvxAndroidViewsContainer CreateViewsContainer(Context applicationContext);

        protected abstract IMvxAndroidViewPresenter CreateViewPresenter();

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }

        /// <summary>The assemblies holding the app's view models: the setup's own.</summary>
        protected virtual IEnumerable<Assembly> GetViewModelAssemblies()
        {
            return new[] { GetType().Assembly };
        }

        private static bool IsBootstrapAction(Type type)
        {
            for (var t = type.BaseType; t != null; t = t.BaseType)
            {
                if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(MvxPluginBootstrapAction<>))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Main thread

        /// <summary>Runs actions on the Android main looper: at once on the UI thread, else posted to it.</summary>
        private sealed class MvxAndroidMainThreadDispatcher : IMvxMainThreadDispatcher
        {
            private readonly Handler _handler = new Handler(Looper.MainLooper);

            public bool RequestMainThreadAction(Action action)
            {
                if (MainThread.IsCurrent)
                {
                    action();
                    return true;
                }
                return _handler.Post(action);
            }
        }

        #endregion
    }
}
