// Stand-in for Android.OS.Bundle, Android.OS.IParcelable and Android.OS.IBinder (Mono.Android): a bundle of named
// values (an intent's extras), what may go into one, and a window token.
using System.Collections.Generic;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object
    {
        #region Fields

        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        #endregion

        #region Constructors

        internal Bundle()
        {
        }

        #endregion

        #region Methods

        public bool ContainsKey(string key)
        {
            return _values.ContainsKey(key);
        }

        public object Get(string key)
        {
            object value;
            return _values.TryGetValue(key, out value) ? value : null;
        }

        internal void Put(string key, object value)
        {
            _values[key] = value;
        }

        #endregion
    }

    public interface IParcelable
    {
    }

    public interface IBinder
    {
    }
}
