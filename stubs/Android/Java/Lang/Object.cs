// Stand-in for Java.Lang.Object and Java.Lang.ICharSequence (Mono.Android): the base of the Java-backed types, here a
// plain managed object with nothing to release, and the text interface of the spannable strings.
using System;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        #region Disposal

        /// <summary>Releases the Java peer; a managed stand-in holds none.</summary>
        public void Dispose()
        {
        }

        #endregion
    }

    public interface ICharSequence
    {
        int Length();
    }
}
