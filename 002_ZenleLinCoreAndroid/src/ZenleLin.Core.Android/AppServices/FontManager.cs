using Android.Graphics;

namespace ZenleLin.Core.Android.AppServices
{
    /// <summary>
    /// The app's fonts: the icon font shows the StyleManager's icon characters.
    /// </summary>
    public static class FontManager
    {
        #region Fields

        private static Typeface _iconFont;

        #endregion

        #region Methods

        public static Typeface IconFont()
        {
            return _iconFont ?? (_iconFont = Typeface.Create("IconFont", TypefaceStyle.Normal));
        }

        #endregion
    }
}
