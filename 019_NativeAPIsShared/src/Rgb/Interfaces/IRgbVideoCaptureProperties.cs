/*
 * Adds hue, saturation and video standard to the analog capture properties.
 */
namespace NativeAPIs.Shared.Rgb.Interfaces
{
    public interface IRgbVideoCaptureProperties : IRgbCommonAnalogCaptureProperties
    {
        int Hue { get; set; }
        int Saturation { get; set; }
        VideoStandard VideoStandard { get; set; }
    }
}
