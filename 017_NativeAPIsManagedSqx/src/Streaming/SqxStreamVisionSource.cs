/*
 * Vision input source: an input number, the capture rectangle edges and a frame rate, all unsigned
 * 32-bit, after Size.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxStreamVisionSource
    {
        public uint Size;
        public uint VisionInput;
        public uint Left;
        public uint Top;
        public uint Right;
        public uint Bottom;
        public uint FrameRate;
    }
}
