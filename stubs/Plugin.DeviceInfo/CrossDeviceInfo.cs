// Stand-in for Plugin.DeviceInfo: the device id is a GUID made on first use and kept in the file
// device_id in the data folder (TEACHER_DATA, else "data" under the current directory), so it stays
// the same from run to run.
using System;
using System.IO;

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        public static DeviceInfoImplementation Current { get; } = new DeviceInfoImplementation();
    }

    public class DeviceInfoImplementation
    {
        static readonly object locker = new object();

        public string Id
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("TEACHER_DATA");
                if (string.IsNullOrEmpty(folder))
                    folder = Path.Combine(Directory.GetCurrentDirectory(), "data");
                var path = Path.Combine(folder, "device_id");
                lock (locker)
                {
                    if (File.Exists(path))
                        return File.ReadAllText(path).Trim();
                    var id = Guid.NewGuid().ToString("N");
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(path, id);
                    return id;
                }
            }
        }
    }
}
