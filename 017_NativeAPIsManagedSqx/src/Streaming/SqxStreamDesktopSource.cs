/*
 * Describes a desktop capture source: a rectangle, a Desktop value and a frame rate, all as 64-bit
 * fields after a 32-bit Size.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxStreamDesktopSource
    {
        public uint Size;
        public ulong Left;
        public ulong Top;
        public ulong Right;
        public ulong Bottom;
        public ulong Desktop;
        public ulong FrameRate;
    }
}
