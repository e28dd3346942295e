// Stand-in for the Android package manager: finds the app on the device - its assembly, its Application class and the
// activity its manifest marks as the launcher ([Activity(MainLauncher = true)]).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;

namespace Device
{
    internal static class AppFinder
    {
        #region Finding

        /// <summary>The app's assembly: the one named (by name or .dll path), else the one beside the device holding a
        /// launcher activity.</summary>
        internal static Assembly FindApp(string setting)
        {
            if (!string.IsNullOrEmpty(setting))
            {
                return setting.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || File.Exists(setting)
                    ? Assembly.LoadFrom(Path.GetFullPath(setting))
                    : Assembly.Load(new AssemblyName(setting));
            }
            var apps = new List<Assembly>();
            foreach (var file in Directory.GetFiles(System.AppContext.BaseDirectory, "*.dll"))
            {
                var name = Path.GetFileNameWithoutExtension(file);
                if (name == typeof(AppFinder).Assembly.GetName().Name || name == typeof(Activity).Assembly.GetName().Name
                    || name.StartsWith("System.", StringComparison.Ordinal) || name.StartsWith("Microsoft.", StringComparison.Ordinal))
                {
                    continue;
                }
                Assembly assembly;
                try
                {
                    assembly = Assembly.Load(AssemblyName.GetAssemblyName(file));
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                if (Launchers(assembly).Any())
                {
                    apps.Add(assembly);
                }
            }
            if (apps.Count != 1)
            {
                throw new InvalidOperationException(apps.Count == 0
                    ? "no app beside the device (no activity with MainLauncher = true); build the device with its app or give --app"
                    : "several apps beside the device (" + string.Join(", ", apps.Select(a => a.GetName().Name)) + "); choose one with --app");
            }
            return apps[0];
        }

        /// <summary>The app's own Application class, or null when it has none (Android then uses a plain one).</summary>
        internal static Type FindApplication(Assembly app)
        {
            var classes = Types(app).Where(t => !t.IsAbstract && typeof(Application).IsAssignableFrom(t)).ToList();
            // Keeps only classes that no other found class derives from: with Base : Application
            // and App : Base, only App is left. Android instead uses the one class its manifest
            // names.
            var leaves = classes.Where(t => !classes.Any(other => other != t && t.IsAssignableFrom(other))).ToList();
            if (leaves.Count > 1)
            {
                throw new InvalidOperationException("several Application classes in " + app.GetName().Name + ": " + string.Join(", ", leaves.Select(t => t.FullName)));
            }
            return leaves.FirstOrDefault();
        }

        internal static Type FindLauncher(Assembly app)
        {
            var launchers = Launchers(app).ToList();
            // More than one launcher is an error here, while on Android an app may have several
            // launcher activities, each with its own icon.
            if (launchers.Count != 1)
            {
                throw new InvalidOperationException(launchers.Count == 0
                    ? "no activity with MainLauncher = true in " + app.GetName().Name
                    : "several launcher activities in " + app.GetName().Name + ": " + string.Join(", ", launchers.Select(t => t.FullName)));
            }
            return launchers[0];
        }

        static IEnumerable<Type> Launchers(Assembly assembly)
        {
            return Types(assembly).Where(t => !t.IsAbstract && typeof(Activity).IsAssignableFrom(t)
                && (t.GetCustomAttribute<ActivityAttribute>(false)?.MainLauncher ?? false));
        }

        static IEnumerable<Type> Types(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        #endregion
    }
}
