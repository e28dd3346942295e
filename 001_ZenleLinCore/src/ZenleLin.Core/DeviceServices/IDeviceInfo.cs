/*
 * Reports device identity, OS, network and memory details as strings, flags simulators, and lets
 * callers turn sleep mode off and back on.
 */
using System;

namespace ZenleLin.Core.DeviceServices
{
    public interface IDeviceInfo
    {
        String GetIPAddress();
        
        String GetDeviceType();

        String GetDeviceOEM();

        String GetDeviceOS();

        String GetConnectionType();

        String GetDeviceVersion();

        String GetDeviceName();

        String GetDefaultLanguageCode();

        String GetDeviceUniqueID();

        String FreeRAM();

        Boolean IsSimulator { get; }

        void DisableSleepMode();

        void EnableSleepMode();
    }
}
