/*
 * Plays a sound file by name, optionally together with device vibration.
 */
using System;

namespace ZenleLin.Core.DeviceServices
{
    public interface IAudio
    {
        void Play(String fileName);

        void PlayAndVibrate(String fileName);
    }
}
