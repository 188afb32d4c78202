using System.Runtime.InteropServices;
using NativeAPIs.VfxManaged.Common.Structs;

namespace NativeAPIs.VfxManaged.Osd.Structs
{
    [StructLayout(LayoutKind.Sequential)]
    public struct VfxColourMap
    {
        public VfxManagedColour TopLeft;
        public VfxManagedColour TopCentre;
        public VfxManagedColour TopRight;
        public VfxManagedColour CentreLeft;
        public VfxManagedColour Centre;
        public VfxManagedColour CentreRight;
        public VfxManagedColour BottomLeft;
        public VfxManagedColour BottomCentre;
        public VfxManagedColour BottomRight;
    }
}
