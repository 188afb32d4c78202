/*
 * Lists network transport protocols, with Automatic as the zero default and Unknown last.
 */
namespace Server.Domain.Enums
{
    public enum NetworkTransportProtocol
    {
        Automatic,

        UdpUnicast,

        UdpMulticast,

        TcpUnicast,

        HttpTcp,

        Unknown
    }
}
