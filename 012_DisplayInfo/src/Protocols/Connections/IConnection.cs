/*
 * Abstracts a byte link to a device: connect and disconnect report success as bools, AquireLock
 * and ReleaseLock are a pair around use, and data moves as single bytes or buffer slices given by
 * index and length, under a settable timeout.
 */
using System;
using System.Threading.Tasks;

namespace DisplayInfo.Protocols.Connections {
    public interface IConnection : IDisposable {
        TimeSpan Timeout { get; set; }

        bool IsConnected { get; }
        bool Connect();
        bool Disconnect();
        Task<bool> ConnectAsync();

        void AquireLock();
        void ReleaseLock();

        bool HasReadableData();

        void WriteByte(byte value);
        byte ReadByte();

        void Write(byte[] data, int index, int length);
        int Read(byte[] data, int index, int length);
    }
}
