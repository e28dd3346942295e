using System;
using System.Linq;
using System.Reflection;

namespace ZenleLin.Sync.Services
{
    public partial class Sync20
    {
        #region Upload Helpers

        /// <summary>
        /// The public readable properties of the item, but those named in ignore.
        /// </summary>
        private static PropertyInfo[] GetSerializableProperties(string[] ignore, object item)
        {
            return item.GetType().GetRuntimeProperties()
                .Where(prop => prop.CanRead && prop.GetMethod.IsPublic && !prop.GetMethod.IsStatic && !ignore.Contains(prop.Name))
                .ToArray();
        }

        #endregion
    }
}
