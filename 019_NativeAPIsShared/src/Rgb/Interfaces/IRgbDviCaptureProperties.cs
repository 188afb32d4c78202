/*
 * Adds colour space to the common properties: a settable value, plus read-only default and
 * detected values.
 */
using Enums = NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.Shared.Rgb.Interfaces
{
    public interface IRgbDviCaptureProperties : IRgbCommonCaptureProperties
    {
        Enums.ColourSpace ColourSpace { get; set; }
        Enums.ColourSpace DefaultColourSpace { get; }
        Enums.ColourSpace DetectedColourSpace { get; }
    }
}
