/*
 * Capture properties shared by every input kind: brightness and contrast, rotation, gamut and
 * range, and cropping.
 */
using NativeAPIs.Shared.Rgb.Enums;
using System.Drawing;

namespace NativeAPIs.Shared.Rgb.Interfaces
{
    public interface IRgbCommonCaptureProperties
    {
        int Brightness { get; set; }
        int Contrast { get; set; }
        RotationAngle Rotation { get; set; }
        RgbPixelGamut PixelGamut { get; set; }
        RgbPixelRange PixelRange { get; set; }
        /// <summary>
        /// Cropping is settable, while DefaultCropping and MinimumCropping are read-only reference
        /// rectangles.
        /// </summary>
        Rectangle Cropping { get; set; }
        Rectangle DefaultCropping { get; }
        Rectangle MinimumCropping { get; }
        /// <summary>
        /// IsCroppingEnabled is a separate switch from the Cropping rectangle itself.
        /// </summary>
        bool IsCroppingEnabled { get; set; }
        bool IsVideoOverscanCroppingAvailable { get; }
        Rectangle OverscanCropping { get; } // only applicaple when IsVideoOverscanCroppingAvailable is true
    }
}
