using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace AgentClient.Core.Snom.SnomPhone.Utils
{
    /// <summary>
    /// The address of this machine on which the desk phone reaches the event listener.
    /// </summary>
    internal static class NetUtil
    {
        /// <summary>
        /// The first IPv4 address of the host that is not a loopback address, else the loopback
        /// address.
        /// </summary>
        public static IPAddress GetLocalIpAddress()
        {
            return Dns.GetHostAddresses(Dns.GetHostName())
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))
                ?? IPAddress.Loopback;
        }
    }
}
