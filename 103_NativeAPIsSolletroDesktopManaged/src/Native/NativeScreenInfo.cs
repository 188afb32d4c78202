/*
 * Part of the stand-in for the SOLLETRO display driver's desktop API (see SolletroDesktopManaged):
 * what the driver reports of one Nordevia screen.
 */
namespace NativeAPIs.SolletroDesktopManaged.Native
{
    public struct NativeScreenInfo
    {
        public uint Flags;
        public short RefreshRate;
        public short BitsPerPixel;
        public int OffsetX;
        public int OffsetY;
        public uint ResolutionX;
        public uint ResolutionY;
        public int VisibleOffsetX;
        public int VisibleOffsetY;
        public uint VisibleResolutionX;
        public uint VisibleResolutionY;
        public short BootOrder;
        public short ScreenOrder;
        public bool IsDisplayManagementSupported;
        public bool IsDisplayManagementConfigured;
        public string DisplayConnectionString;
    }
}
