// Stand-in for Android.Net.Uri (Mono.Android): a parsed uri string.
using Android.OS;

namespace Android.Net
{
    public class Uri : Java.Lang.Object, IParcelable
    {
        #region Fields

        readonly string _text;

        #endregion

        #region Constructors

        Uri(string text)
        {
            // A null string gives an empty uri here, whereas Android's Uri.Parse throws on null.
            _text = text ?? string.Empty;
        }

        public static Uri FromFile(Java.IO.File file)
        {
            return new Uri("file://" + file.Path);
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        #endregion

        #region State

        /// <summary>The part before the first ':', or null.</summary>
        public string Scheme
        {
            get
            {
                int colon = _text.IndexOf(':');
                return colon > 0 ? _text.Substring(0, colon) : null;
            }
        }

        /// <summary>The path (after the scheme and authority).</summary>
        public string Path
        {
            get
            {
                System.Uri parsed;
                if (System.Uri.TryCreate(_text, System.UriKind.Absolute, out parsed))
                {
                    return System.Uri.UnescapeDataString(parsed.AbsolutePath);
                }
                return Scheme == null ? _text : null;
            }
        }

        public override string ToString()
        {
            return _text;
        }

        #endregion
    }
}
