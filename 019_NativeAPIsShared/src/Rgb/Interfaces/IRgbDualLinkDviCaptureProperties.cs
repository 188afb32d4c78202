/*
 * Extends the DVI properties with a settable integer equalisation value.
 */
namespace NativeAPIs.Shared.Rgb.Interfaces
{
    public interface IRgbDualLinkDviCaptureProperties : IRgbDviCaptureProperties
    {
        int Equalisation { get; set; }
    }
}
