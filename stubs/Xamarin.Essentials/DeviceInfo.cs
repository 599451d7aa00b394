// Stand-in for Xamarin.Essentials.DeviceInfo: the stand-in device is an Android 13 device.
using System;

namespace Xamarin.Essentials
{
    public static class DeviceInfo
    {
        public static Version Version { get; } = new Version(13, 0);
    }
}
