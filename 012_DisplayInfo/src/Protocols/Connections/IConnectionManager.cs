/*
 * Hands out serial and TCP connections from their settings and takes them back; serial connections
 * are released by object, TCP ones by host and port, and Release takes any IConnection; the MAC
 * address argument defaults to null.
 */
using System;
using System.IO.Ports;
using System.Net.NetworkInformation;

namespace DisplayInfo.Protocols.Connections {
    public interface IConnectionManager : IDisposable {
        IConnection AquireSerialPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake);
        void ReleaseSerialPort(IConnection serialPort);

        IConnection AquireTcpClient(string remoteHost, int remotePort, PhysicalAddress macAddress = null);
        void ReleaseTcpClient(string remoteHost, int remotePort);

        void Release(IConnection connection);
    }
}
