using System.Runtime.InteropServices;

namespace NativeAPIs.VfxManaged.Common.Structs
{
    [StructLayout(LayoutKind.Sequential)]
    public struct VfxManagedColour
    {
        public float Red;
        public float Green;
        public float Blue;
        public float Alpha;
    }
}
