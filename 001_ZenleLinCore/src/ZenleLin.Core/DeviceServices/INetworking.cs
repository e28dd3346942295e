/*
 * Reports network connectivity and asks the platform to open a URI.
 */
using System;

namespace ZenleLin.Core.DeviceServices
{
    public interface INetworking
    {
        Boolean IsConnected { get; }
        
        Boolean OpenURL( String uri );
    }
}
