namespace ZenleLin.Core.Models.Common
{
    /// <summary>
    /// The first row a query selected and the row before it (null when there is none).
    /// </summary>
    public class SelectFirstByQueryResult<T> where T : class
    {
        #region Properties

        public T Item { get; set; }

        public T Prior { get; set; }

        #endregion
    }
}
