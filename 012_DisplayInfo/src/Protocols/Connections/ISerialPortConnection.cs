/*
 * Extends a connection with its serial port name, baud rate, parity, data bits, stop bits and
 * handshake.
 */
using System.IO.Ports;

namespace DisplayInfo.Protocols.Connections {
    public interface ISerialPortConnection : IConnection {
        string PortName { get; }
        int Baud { get; }
        Parity Parity { get; }
        int DataBits { get; }
        StopBits StopBits { get; }
        Handshake Handshake { get; }
    }
}
