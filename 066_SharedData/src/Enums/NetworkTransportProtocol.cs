/*
 * Transport choices for a network source, each carrying a Description text; Auto is 0 and so the
 * default.
 */
using System.ComponentModel;

namespace Shared.Data.Enums
{
    public enum NetworkTransportProtocol
    {
        [Description("Automatic")]
        Auto,
        [Description("UDP Unicast")]
        UdpUnicast,
        [Description("UDP Multicast")]
        UdpMulticast,
        [Description("TCP")]
        TcpUnicast
    }
}
