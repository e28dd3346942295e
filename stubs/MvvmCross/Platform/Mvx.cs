// Stand-in for MvvmCross 4's Mvx static IoC container: singletons, lazy singletons and type mappings.
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform
{
    /// <summary>
    /// Keeps registrations in two maps guarded by one lock, ready instances and factories.
    /// Registering a type in either map removes it from the other, so the latest registration wins.
    /// A Func singleton is wrapped in Lazy, so its constructor runs once, on first resolve.
    /// Resolution reads both maps under the lock, then runs any factory outside it.
    /// </summary>
    public static class Mvx
    {
        #region Fields

        static readonly object _lock = new object();
        static readonly Dictionary<Type, object> _singletons = new Dictionary<Type, object>();
        static readonly Dictionary<Type, Func<object>> _factories = new Dictionary<Type, Func<object>>();

        #endregion

        #region Registration

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            lock (_lock)
            {
                _factories.Remove(typeof(TInterface));
                _singletons[typeof(TInterface)] = instance;
            }
        }

        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            var lazy = new Lazy<TInterface>(constructor);
            lock (_lock)
            {
                _singletons.Remove(typeof(TInterface));
                _factories[typeof(TInterface)] = () => lazy.Value;
            }
        }

        /// <summary>
        /// This stub builds TType only through its parameterless constructor (the new()
        /// constraint), whereas MvvmCross's container fills constructor parameters from its
        /// registrations.
        /// </summary>
        public static void RegisterType<TInterface, TType>() where TInterface : class where TType : class, TInterface, new()
        {
            lock (_lock)
            {
                _singletons.Remove(typeof(TInterface));
                _factories[typeof(TInterface)] = () => new TType();
            }
        }

        #endregion

        #region Resolution

        public static bool CanResolve<T>() where T : class
        {
            lock (_lock)
            {
                return _singletons.ContainsKey(typeof(T)) || _factories.ContainsKey(typeof(T));
            }
        }

        public static bool TryResolve<T>(out T resolved) where T : class
        {
            object instance;
            Func<object> factory;
            lock (_lock)
            {
                _singletons.TryGetValue(typeof(T), out instance);
                _factories.TryGetValue(typeof(T), out factory);
            }
            resolved = (T)(instance ?? factory?.Invoke());
            return resolved != null;
        }

        public static T Resolve<T>() where T : class
        {
            T resolved;
            if (!TryResolve(out resolved))
            {
                throw new InvalidOperationException("Failed to resolve type " + typeof(T).FullName);
            }
            return resolved;
        }

        public static T GetSingleton<T>() where T : class
        {
            lock (_lock)
            {
                object instance;
                if (_singletons.TryGetValue(typeof(T), out instance))
                {
                    return (T)instance;
                }
            }
            return Resolve<T>();
        }

        public static T Create<T>() where T : class
        {
            return Resolve<T>();
        }

        #endregion

        #region Trace

        public static void Error(string message, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Error, MvxTrace.DefaultTag, message, args);
        }

        public static void TaggedTrace(string tag, string message, params object[] args)
        {
            MvxTrace.TaggedTrace(MvxTraceLevel.Diagnostic, tag, message, args);
        }

        #endregion
    }
}
