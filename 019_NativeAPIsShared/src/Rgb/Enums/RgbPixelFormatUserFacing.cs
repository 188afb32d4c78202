using System.ComponentModel;
using NativeAPIs.Shared.Rgb.Enums;

namespace NativeAPIs.Shared.Rgb.Enums
{
  // Used to take user's choice of pixel format
  public enum RgbPixelFormatUserFacing
  {
    [Description("RGB565")]
    Rgb565 = 0x0002,
    [Description("RGB888")]
    Rgb888 = 0x0003,
    [Description("YUY2")]
    Yuy2 = 0x0006,
    [Description("Automatic")]
    Auto = 0x0000
  }
}
