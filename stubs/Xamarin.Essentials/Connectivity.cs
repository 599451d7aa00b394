// Stand-in for Xamarin.Essentials.Connectivity: the network access is read from the machine's
// network interfaces. An interface other than loopback that is up counts as Internet; loopback
// alone as Local.
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        None,
        Local,
        Internet
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess
        {
            get
            {
                var up = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(x => x.OperationalStatus == OperationalStatus.Up).ToList();
                if (up.Any(x => x.NetworkInterfaceType != NetworkInterfaceType.Loopback))
                    return NetworkAccess.Internet;
                return up.Count > 0 ? NetworkAccess.Local : NetworkAccess.None;
            }
        }
    }
}
