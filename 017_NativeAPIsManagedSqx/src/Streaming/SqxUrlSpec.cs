/*
 * Native-layout URL setting that holds Size and the path type to use.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxUrlSpec
    {
        public uint Size;
        public SqxUrlPathType PathType;
    }
}
