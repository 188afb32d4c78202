using System.Runtime.InteropServices;

namespace DisplayInfo.Native
{
    /// <summary>
    /// Screen information filled in by <see cref="NativeMethods.DGCDTGetScreenInformation"/>.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct NativeDGCDTScreenInfo
    {
    }
}
