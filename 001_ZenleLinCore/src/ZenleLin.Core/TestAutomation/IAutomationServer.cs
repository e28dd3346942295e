/*
 * Test automation server contract that raises property-change notifications and reports its IP
 * address and connected count.
 */
using System.ComponentModel;

namespace ZenleLin.Core.TestAutomation
{
    public interface IAutomationServer : INotifyPropertyChanged
    {
        string IPAddress { get; }
        int ConnectedCount { get; }
        void StartListening();
        void StopListening();
        /// <summary>
        /// Sends size bytes from buffer, starting at offset.
        /// </summary>
        void SendResponse(byte[] buffer, int offset, int size);
    }
}
