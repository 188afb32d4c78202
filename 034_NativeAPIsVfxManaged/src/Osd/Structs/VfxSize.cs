using System.Runtime.InteropServices;

namespace NativeAPIs.VfxManaged.Osd.Structs
{
    [StructLayout(LayoutKind.Sequential)]
    public struct VfxSize
    {
        public int Width;
        public int Height;
    }
}
