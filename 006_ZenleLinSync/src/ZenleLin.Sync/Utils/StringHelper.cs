namespace ZenleLin.Sync.Utils
{
    public static class StringHelper
    {
        #region Methods

        /// <summary>
        /// True when the text is null, empty or only white space.
        /// </summary>
        public static bool IsBlank(string text)
        {
            return string.IsNullOrWhiteSpace(text);
        }

        #endregion
    }
}
