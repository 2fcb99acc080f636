// Stand-in for Xamarin.Essentials' platform part: Xamarin.Essentials.Connectivity and NetworkAccess.
// The served package throws off-device; here the access is read from the machine's network
// interfaces (System.Net.NetworkInformation).
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public static class Connectivity
    {
        /// <summary>Internet while a network interface other than loopback is up, else None.</summary>
        public static NetworkAccess NetworkAccess =>
            NetworkInterface.GetAllNetworkInterfaces().Any(n =>
                n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up)
                ? NetworkAccess.Internet
                : NetworkAccess.None;
    }
}
