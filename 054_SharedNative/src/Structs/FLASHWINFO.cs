/*
 * FlashWindowEx arguments: dwFlags takes FlashWindow values, cbSize the struct's size.
 */
namespace Shared.Native.Structs
{
    public struct FLASHWINFO
    {
        public uint cbSize;
        public System.IntPtr hwnd;
        public uint dwFlags;
        public uint uCount;
        public uint dwTimeout;
    }
}
