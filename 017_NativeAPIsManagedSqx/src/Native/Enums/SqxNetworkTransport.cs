/*
 * Lists the network transports, with display text held in Description attributes.
 */
using System.ComponentModel;

namespace NativeAPIs.ManagedSqx.Native.Enums
{
    public enum SqxNetworkTransport
    {
        [Description("Automatic")]
        Auto = 0,
        [Description("UDP Unicast")]
        UdpUnicast = 1,
        [Description("UDP Multicast")]
        UdpMulticast = 2,
        [Description("TCP")]
        TcpUnicast = 3,
        /// <summary>
        /// Takes the value 4 implicitly, following TcpUnicast.
        /// </summary>
        [Description("HTTP TCP")]
        HttpTcp,
        /// <summary>
        /// Udp and Tcp are aliases that share values 1 and 3 with the unicast members, and they
        /// have no Description.
        /// </summary>
        Udp = UdpUnicast,
        Tcp = TcpUnicast
    }
}
