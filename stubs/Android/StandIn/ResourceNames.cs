// Stand-in for Android's resource table: finds a resource's kind and name from its id in the generated Resource
// classes of the loaded assemblies (the app's and its libraries'), as aapt would have recorded them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Android.StandIn
{
    internal static class ResourceNames
    {
        #region Fields

        static readonly object _lock = new object();
        static readonly HashSet<Assembly> _scanned = new HashSet<Assembly>();
        static readonly List<Type> _resourceClasses = new List<Type>();

        #endregion

        #region Lookup

        /// <summary>The name of resource <paramref name="id"/> of the given kind ("Layout", "Drawable"...), or null.</summary>
        internal static string Find(int id, string kind)
        {
            foreach (var resource in ResourceClasses())
            {
                var name = FindIn(resource.GetNestedType(kind), id);
                if (name != null)
                {
                    return name;
                }
            }
            // An unknown id gives null here, whereas Android's Resources.GetResourceEntryName
            // throws Resources.NotFoundException.
            return null;
        }

        /// <summary>"kind/name" of resource <paramref name="id"/> (for instance "drawable/NavArrow"), or its number.</summary>
        internal static string Describe(int id)
        {
            foreach (var resource in ResourceClasses())
            {
                foreach (var kind in resource.GetNestedTypes())
                {
                    var name = FindIn(kind, id);
                    if (name != null)
                    {
                        // The result has no package part, unlike Android's
                        // Resources.GetResourceName, which gives package:type/entry.
                        return kind.Name.ToLowerInvariant() + "/" + name;
                    }
                }
            }
            // An unknown id gives its number as text here, whereas Android's name lookups throw
            // Resources.NotFoundException.
            return "#0x" + id.ToString("x8");
        }

        /// <summary>The UpdateIdValues method of the application's Resource class, or null while none is loaded.</summary>
        internal static MethodInfo FindApplicationUpdate()
        {
            foreach (var resource in ResourceClasses())
            {
                var update = resource.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                if (update != null)
                {
                    return update;
                }
            }
            return null;
        }

        static string FindIn(Type kind, int id)
        {
            if (kind == null)
            {
                return null;
            }
            foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                if (field.FieldType == typeof(int) && (int)field.GetValue(null) == id)
                {
                    return field.Name;
                }
            }
            return null;
        }

        static List<Type> ResourceClasses()
        {
            lock (_lock)
            {
                foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                {
                    if (!_scanned.Add(assembly) || IsPlatform(assembly))
                    {
                        continue;
                    }
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = e.Types;
                    }
                    foreach (var type in types)
                    {
                        if (type != null && type.Name == "Resource" && !type.IsNested && type.IsPublic)
                        {
                            _resourceClasses.Add(type);
                        }
                    }
                }
                return new List<Type>(_resourceClasses);
            }
        }

        static bool IsPlatform(Assembly assembly)
        {
            if (assembly.IsDynamic)
            {
                return true;
            }
            var name = assembly.GetName().Name ?? string.Empty;
            return name == "System" || name == "mscorlib" || name == "netstandard"
                || name.StartsWith("System.", StringComparison.Ordinal) || name.StartsWith("Microsoft.", StringComparison.Ordinal);
        }

        #endregion
    }
}
