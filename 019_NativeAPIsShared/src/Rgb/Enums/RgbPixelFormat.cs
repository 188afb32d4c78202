/*
 * Capture pixel formats, with Auto at zero.
 */
namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum RgbPixelFormat
  {
    Auto = 0x0000,
    Rgb555 = 0x0001,
    Rgb565 = 0x0002,
    Rgb888 = 0x0003,
    Grey = 0x0004,
    Rgb24 = 0x0005,
    Yuy2 = 0x0006,
    YuYu = 0x0007,
    UyVy = 0x0008,
    Nv12 = 0x0009,
    Yv12 = 0x000a,
    Rgb10 = 0x000b,
    Y410 = 0x000c,
    /// <summary>
    /// Unknown is -1, outside the 0x0000 to 0x000c range used by the other members.
    /// </summary>
    Unknown = -1
  }
}
