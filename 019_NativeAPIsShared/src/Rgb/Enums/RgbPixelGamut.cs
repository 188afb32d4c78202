/*
 * Gamut choices 0 to 2, with Auto at -1, outside that range.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum RgbPixelGamut
  {
    Rgb709 = 0x0000,
    Rgb601 = 0x0001,
    Rgb2020 = 0x0002,
    Auto = -1
  }
}
