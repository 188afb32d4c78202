/*
 * Resolves the local host name and reports its first IPv4 address as text, or null when the host
 * has no IPv4 address.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Core.Utility.Network
{
    public class DnsIpAddressWrapper : IDnsIpAddressWrapper
    {
        public string IpAddress
        {
            get
            {
                IPAddress ipAddress = Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(ip => ip.AddressFamily == AddressFamily.InterNetwork);
                return ipAddress?.ToString(); 
            }
        }
    }
}
