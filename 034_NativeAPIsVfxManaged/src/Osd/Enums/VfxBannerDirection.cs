/*
 * Banner direction; RightToLeft is zero, so a defaulted value selects it.
 */
namespace NativeAPIs.VfxManaged.Osd.Enums
{
    public enum VfxBannerDirection
    {
        RightToLeft = 0,
        LeftToRight = 1
    }
}
