/*
 * Top-level stream description. It holds Size and Version, the interface and stream type, the
 * protocol, and the encoder and URL settings. It also holds one struct for each source kind, all
 * laid out inline with 8-byte packing, so one value carries the vision, desktop, user and network
 * settings side by side.
 */
using System.Runtime.InteropServices;

namespace NativeAPIs.ManagedSqx.Streaming
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct SqxStreamInfo
    {
        public uint Size;
        public uint Version;
        public SqxInterfaceType InterfaceType;
        public SqxInterfaceSpec InterfaceSpec;
        public SqxStreamTypes Type;
        public SqxStreamProtocol Protocol;
        public StreamParams Params;
        public SqxUrlSpec UrlSpec;
        public SqxStreamVisionSource VisionSource;
        public SqxStreamDesktopSource DesktopSource;
        public SqxStreamUser UserSource;
        public SqxStreamNetworkSource NetworkSource;
    }
}
