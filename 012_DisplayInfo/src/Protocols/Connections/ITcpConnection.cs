/*
 * Extends a connection with its remote host, remote port and physical (MAC) address.
 */
using System.Net.NetworkInformation;

namespace DisplayInfo.Protocols.Connections {
    public interface ITcpConnection : IConnection {
        string RemoteHost { get; }
        int RemotePort { get; }
        PhysicalAddress PhysicalAddress { get; }
    }
}
