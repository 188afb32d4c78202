using System.Runtime.InteropServices;

namespace NativeAPIs.Shared.Windows
{
    [StructLayout(LayoutKind.Sequential)]
    public struct Win32Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
