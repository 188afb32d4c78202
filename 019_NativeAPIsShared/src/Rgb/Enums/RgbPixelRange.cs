/*
 * Full or limited pixel range, with Auto at -1.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum RgbPixelRange
  {
    RgbFull = 0x0000,
    RgbLimited = 0x0001,
    Auto = -1
  }
}
