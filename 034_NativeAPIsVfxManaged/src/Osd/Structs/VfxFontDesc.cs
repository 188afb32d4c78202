using System.Runtime.InteropServices;
using NativeAPIs.VfxManaged.Osd.Enums;

namespace NativeAPIs.VfxManaged.Osd.Structs
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VfxFontDesc
    {
        public string Name;
        public DWriteFontWeight Weight;
        public DWriteFontStyle Style;
        public DWriteFontStretch Stretch;
        public int Size;
        public string LocalName;
    }
}
