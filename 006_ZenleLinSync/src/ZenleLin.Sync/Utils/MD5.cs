namespace ZenleLin.Sync.Utils
{
    /// <summary>
    /// MD5 digest (RFC 1321) of the sync's auth token.
    /// </summary>
    public class MD5
    {
        #region Methods

        public byte[] Hash(byte[] data)
        {
            return System.Security.Cryptography.MD5.HashData(data);
        }

        #endregion
    }
}
