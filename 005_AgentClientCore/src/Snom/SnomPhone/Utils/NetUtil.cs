using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace AgentClient.Core.Snom.SnomPhone.Utils
{
    /// <summary>
    /// The address of this computer that the desk phone sends its events to.
    /// </summary>
    internal static class NetUtil
    {
        /// <summary>
        /// The first IPv4 address of this host other than loopback, else loopback.
        /// </summary>
        public static IPAddress GetLocalIpAddress()
        {
            return Dns.GetHostAddresses(Dns.GetHostName())
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)) ?? IPAddress.Loopback;
        }
    }
}
