using System.Runtime.InteropServices;

namespace Shared.Native
{
    [StructLayout(LayoutKind.Sequential)]
    public struct User32Rect
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
