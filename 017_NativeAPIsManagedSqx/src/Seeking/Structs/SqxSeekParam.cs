using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Seeking.Structs
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxSeekParam
    {
        public uint Size;
        public uint Flags;
        public double Rate;
        public long StartTime;
    }
}
