namespace ZenleLin.Core
{
    /// <summary>
    /// Constants shared by the parts.
    /// </summary>
    public static class Constants
    {
        #region Database

        /// <summary>
        /// The app's database file in the personal folder (the one the device's database connection opens).
        /// Callers format in the environment, customer id and user name; the app keeps one database file
        /// for them all, so the name has no place for them.
        /// </summary>
        public const string DATABASE_FILENAME = "db.sqlite";

        #endregion
    }
}
