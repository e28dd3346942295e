namespace ZenleLin.Repository.Modules
{
    /// <summary>
    /// Audit trail row ids passed with the work order changes queued in the outbox.
    /// </summary>
    public static class ActionTypes
    {
        #region Constants

        public const int insert = 0;

        public const int UPDATE_ASM = 0;

        public const int WorkOrderUpdate = 0;

        #endregion
    }
}
