/*
 * Reports whether an input supports ganging and gets or sets its layout.
 */
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.Shared.Rgb.Interfaces
{
    public interface IRgbInputGangingProperties
    {
        bool IsGangingSupported { get; }
        RgbGangType GangType { get; set; }
    }
}
