/*
 * Two-state live stream status: Off at zero, One at one.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
    public enum LiveStreamStatus
    {
        Off = 0,
        One = 1
    }
}
