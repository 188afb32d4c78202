/*
 * VGA settings layered on the analog properties: scale, black level, phase, colour space and
 * balance.
 */
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.Shared.Rgb.Interfaces
{
  public interface IRgbVgaCaptureProperties : IRgbCommonAnalogCaptureProperties
  {
    int HorizontalScale { get; set; }
    int BlackLevel { get; set; }
    int Phase { get; set; }
    ColourSpace ColourSpace { get; set; }
    ColourBalance ColourBalance { get; set; }
  }
}
