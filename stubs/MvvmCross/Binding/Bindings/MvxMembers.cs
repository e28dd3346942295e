// Stand-in helpers of the MvvmCross 4 binding engine: member lookup by name (on the object's class,
// then on its interfaces) and value conversion between source and target types.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Binding.Bindings
{
    public static class MvxMembers
    {
        #region Methods

        public static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
                if (property != null)
                {
                    return property;
                }
            }
            return type.GetInterfaces().SelectMany(i => i.GetProperties()).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0);
        }

        public static EventInfo FindEvent(Type type, string name)
        {
            return type.GetEvent(name, BindingFlags.Public | BindingFlags.Instance)
                ?? type.GetInterfaces().Select(i => i.GetEvent(name)).FirstOrDefault(e => e != null);
        }

        public static object ConvertTo(object value, Type type)
        {
            if (value == null)
            {
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            }
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            var underlying = Nullable.GetUnderlyingType(type) ?? type;
            var text = value as string;
            if (text != null && text.Length == 0 && underlying != type)
            {
                return null;
            }
            if (underlying == typeof(bool) && !(value is IConvertible))
            {
                return true; // as MvvmCross: any other object is true for a bool target
            }
            if (underlying.IsEnum)
            {
                return text != null ? Enum.Parse(underlying, text, true) : Enum.ToObject(underlying, value);
            }
            if (underlying == typeof(Guid))
            {
                return Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
        }

        #endregion
    }
}
