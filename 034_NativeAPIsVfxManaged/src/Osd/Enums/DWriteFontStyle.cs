/*
 * Font style codes in DirectWrite's order: Normal 0, Oblique 1, Italic 2.
 */
namespace NativeAPIs.VfxManaged.Osd.Enums
{
    public enum DWriteFontStyle
    {
        Normal = 0,
        Oblique = 1,
        Italic = 2
    }
}
