/*
 * Builds an IOsdFont from a name, size, slant, bold flag and local name.
 */
using NativeAPIs.VfxEasy.Osd.Enums;

namespace NativeAPIs.VfxEasy.Osd.Factories
{
    public interface IOsdFontFactory
    {
        IOsdFont CreateFont(string name, int size, OsdFontStyle osdFontStyle, bool isBold, string localName);
    }
}
