namespace ZenleLin.Sync.Models
{
    /// <summary>
    /// Descriptions of the sync's notices in its history details.
    /// </summary>
    public static class NotificationType
    {
        #region Constants

        /// <summary>
        /// Failed syncs are recorded under the description "Sync".
        /// </summary>
        public const string FAIL_ON_SYNC = "Sync";

        #endregion
    }
}
