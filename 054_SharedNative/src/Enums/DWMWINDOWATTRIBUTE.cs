/*
 * Desktop Window Manager attribute ids, passed as uint to DwmGetWindowAttribute.
 */
namespace Shared.Native.Enums
{
    public enum DWMWINDOWATTRIBUTE : uint
    {
        NCRenderingEnabled = 1,
        /// <summary>
        /// Members count up by one from 1, so ExtendedFrameBounds is 9 and Cloaked is 14.
        /// </summary>
        NCRenderingPolicy,
        TransitionsForceDisabled,
        AllowNCPaint,
        CaptionButtonBounds,
        NonClientRtlLayout,
        ForceIconicRepresentation,
        Flip3DPolicy,
        ExtendedFrameBounds,
        HasIconicBitmap,
        DisallowPeek,
        ExcludedFromPeek,
        Cloak,
        Cloaked,
        FreezeRepresentation
    }
}
