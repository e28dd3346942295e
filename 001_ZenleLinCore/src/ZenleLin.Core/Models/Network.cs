/*
 * Empty Network class that nests IPAddress, whose only member is a settable Address byte array.
 */
namespace ZenleLin.Core.Models
{
    public class Network
    {
        public Network()
        {
        }


        #region Nested classes

            public class IPAddress
            {
                public IPAddress()
                {
                }

                public byte[] Address { get; set; }
            }

        #endregion
    }
}
