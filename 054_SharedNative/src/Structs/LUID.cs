/*
 * A 64-bit locally unique identifier split into low and high 32-bit halves.
 */
namespace Shared.Native.Structs
{
    public struct LUID
    {
        public int LowPart;
        public int HighPart;
    }
}
