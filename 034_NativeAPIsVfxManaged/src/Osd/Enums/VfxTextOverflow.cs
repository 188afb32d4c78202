/*
 * Overflow mode passed to CreateTextFormat; Clip is zero, the default value.
 */
namespace NativeAPIs.VfxManaged.Osd.Enums
{
    public enum VfxTextOverflow
    {
        Clip = 0,
        Wrap = 1,
        Ellipsis = 2
    }
}
