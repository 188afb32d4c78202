/*
 * Lists the slant options a caller can request for an OSD font.
 */
namespace NativeAPIs.VfxEasy.Osd.Enums
{
    public enum OsdFontStyle
    {
        Normal,
        Oblique,
        Italic,
    }
}
