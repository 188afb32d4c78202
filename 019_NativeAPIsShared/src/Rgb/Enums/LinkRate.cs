/*
 * Lists DisplayPort link rates, with Description text giving each rate's name and speed.
 */
using System.ComponentModel;

namespace NativeAPIs.Shared.Rgb.Enums
{
  public enum LinkRate
  {
    [Description("RBR - 1.62 Gbps")]
    RgbLinkrateRbr = 0,
    [Description("HBR - 2.7 Gbps")]
    RgbLinkrateHbr = 1,
    [Description("HBR2 - 5.4 Gbps")]
    RgbLinkrateHbr2 = 2,
  }
}
