/*
 * Interop struct describing a GPU transfer, laid out sequentially with 8-byte packing, so field
 * order and sizes fix the native layout.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.Shared.Rgb.Structs
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct GpuTransferDescriptor
    {
        public uint Size;
        public uint BufferPointer;
        public ulong Width;
        public ulong Height;
        public uint OglByteFormat;
        public uint OglColourFormat;
        public uint FormatSize;
        public uint OlgObjectPointer;
        public uint NumberBuffers;
        /// <summary>
        /// An enum field is marshalled as its underlying int, four bytes.
        /// </summary>
        public Enums.GraphicsHardware GpuBrand;
        public uint BufferSize;
    }
}
